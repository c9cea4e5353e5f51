using UnityEngine;

/// <summary>
/// Empty subclass of CurvePoint that adds no members of its own.
/// </summary>
public class ICurvePoint : CurvePoint {

}
