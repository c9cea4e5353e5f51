// Stands for the river editor asset's river tool.
using UnityEngine;

public class RiverTool : MonoBehaviour
{
}
