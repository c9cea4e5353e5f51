// Stand-in for Unity's AndroidJavaObject: a device stand-in that logs the call.
namespace UnityEngine
{
	public class AndroidJavaObject
	{
		readonly string className;

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
			Debug.Log("AndroidJavaObject new " + className + "(" + string.Join(", ", args) + ")");
		}

		public void CallStatic(string methodName, params object[] args) =>
			Debug.Log("AndroidJavaObject " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
	}
}
