using UnityEngine;

/// <summary>
/// ExecuteInEditMode makes its Unity callbacks run in the editor as well as in play mode.
/// </summary>
[ExecuteInEditMode]
public class IRiverTool : RiverTool {

}
