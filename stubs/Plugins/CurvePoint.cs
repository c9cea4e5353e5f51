// Stands for the river editor asset's curve point.
using UnityEngine;

public class CurvePoint : MonoBehaviour
{
}
