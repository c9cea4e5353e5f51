/*
 * A component whose Start and Update bodies are both empty.
 */
using UnityEngine;

public class buttonHandler : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}
