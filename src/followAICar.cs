/*
 * Every frame sets aicontrol's target to targetAi's transform.
 */
using UnityEngine;

public class followAICar : MonoBehaviour
{
	public CarAIControlLighto targetAi;

	public CarAIControlLighto aicontrol;

	private void Update()
	{
		this.aicontrol.target = this.targetAi.transform;
	}
}
