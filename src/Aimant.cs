/*
 * Attaches physics objects to the magnet and releases them again. The sphere collider comes on one
 * second after Start. Each collision with a layer-11 object tagged "Aimant" then tries to join
 * that object's CanMagnet to this rigidbody with a FixedJoint and adds it to AttachedObj.
 * DettachObj, called through the mission's SecondBT, lets every held object go. FixedUpdate keeps
 * firstJoin just above the "PlayerLadder" transform, except while Config.Step is 2 or 6.
 */
using UnityEngine;
using System.Collections.Generic;

public class Aimant : MonoBehaviour
{
	private ManageGUI myGui;
	public bool isMagnet;
	public List<CanMagnet> AttachedObj;

	public Transform firstJoin;

	private Transform Target;

	private WreckMain myWreckMission;

	private void Awake ()
	{
		myGui=(ManageGUI)GameObject.Find("GuiControl").GetComponent(typeof(ManageGUI));
	AttachedObj=new List<CanMagnet>();
	Target=GameObject.Find("PlayerLadder").transform;

	}

	void Start ()
	{
		myGui.RefreshSecondBTTexture(false);
		if(Config.currentMISSION.Type==37)
		{
		myWreckMission=GameObject.Find("Mission").GetComponent<WreckMain>();
		}

		Invoke("enableMagnet",1f);
		GetComponent<SphereCollider>().enabled=false;
	}
	void OnCollisionEnter(Collision check)
	{
		if(check.gameObject.layer==11 && check.gameObject.CompareTag("Aimant"))
		{
			CanMagnet tmpCan=(CanMagnet)check.gameObject.GetComponent(typeof(CanMagnet));
				AttachObject(tmpCan);
		}

	}
	void enableMagnet()
	{
		GetComponent<SphereCollider>().enabled=true;

	}
	void AttachObject(CanMagnet tmpCan)
	{
		// An object that is already joined, already delivered, or still in its release countdown
		// is skipped. CanMagnet counts that countdown down to exactly 0, so a dropped object can't
		// be grabbed again for about a second.
		if(tmpCan!=null && !tmpCan.isConnect && !tmpCan.isInTrash && tmpCan.countBeforeConnect==0f) 
		{
			isMagnet=true;
			audio.Play();
			tmpCan.isConnect=true;
			tmpCan.isConnectedOnce=true;
			// While carried the object uses massFly (8 by default, against 80 for massGround);
			// DettachObj puts massGround back.
			tmpCan.rigidbody.mass= tmpCan.massFly;
				if(tmpCan.myAi!=null)
				{
					tmpCan.RemoveCarAIScript();
					tmpCan.myAi.CarDestroy();
				}
			myGui.RefreshSecondBTTexture(isMagnet);

			FixedJoint joint = tmpCan.gameObject.AddComponent<FixedJoint>();
			
		joint.connectedBody = rigidbody;
			// myWreckMission is only looked up in Start under this same mission type, so the two
			// checks have to match.
			if(Config.currentMISSION.Type==37)
			{
				myWreckMission.AttachCar();
			}
			AttachedObj.Add(tmpCan);
		}
	}

	public void DettachObj()
	{
		// The release work runs only while something is held, but the flag, the button texture and
		// the list are reset in every case.
		if(isMagnet)
		{
			audio.Play();
			foreach(CanMagnet tmpCan in AttachedObj)
			{
							tmpCan.isConnect=false;
							tmpCan.countBeforeConnect=1f;
							tmpCan.rigidbody.mass=tmpCan.massGround;
							Destroy(tmpCan.gameObject.GetComponent<FixedJoint>());
			}
		}

		isMagnet=false;
		myGui.RefreshSecondBTTexture(false);
		AttachedObj.Clear();
	}



	void FixedUpdate ()
	{
		if(Config.Step==2 || Config.Step==6)
		{
			if(firstJoin.rigidbody.isKinematic)
			{
			firstJoin.rigidbody.isKinematic=false;
			}
			return;
		}
	firstJoin.position=Target.position+Vector3.up*0.2f;
	firstJoin.rotation=Target.rotation;
	}
}
