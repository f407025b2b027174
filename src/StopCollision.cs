/*
 * Bus stop trigger. When a Player body inside has a local forward speed of 7 or less, the stop
 * marks itself done, brakes, and runs the stop sequence once after 1 s. On pickup levels, the
 * children walk forward, and a child named Campos places the side camera for 5 s while gameplay UI
 * is hidden and the brake held. Other stops spawn walking passengers at a bus door. Each path then
 * calls GameManager's StopDone.
 */
using UnityEngine;
using System.Collections;
using ChartboostSDK;
using GssAdSdk;
public class StopCollision : MonoBehaviour {

	public bool isDone;
	GameManager GM;
	/// <summary>
	/// Set when the pickup sequence starts. Update then moves every direct child forward 1 unit per
	/// second.
	/// </summary>
	bool CanMove;
	bool MoveManOut1;
	bool MoveManOut2 = false;
	/// <summary>
	/// Chooses the door: true places passengers at bus child 1, false at bus child 2.
	/// </summary>
	bool isRight;

	UIManager UI_Manager;
	UIController UI_Controller;

	GameObject SideCam;
	GameObject MainCamera;
	GameObject Man1;
	GameObject Man2;

	void Start () 
	{
		GM = GameObject.Find("GameManager").GetComponent<GameManager>();
		UI_Manager = GameObject.Find("UIManager").GetComponent<UIManager>();
		UI_Controller = GameObject.Find("UIController").GetComponent<UIController>();
		SideCam = GM.SideCam;
		
	}

	// Update is called once per frame
	void Update () 
	{
		//Move Children
		if(CanMove)
		{
			// Iterating a Transform covers only direct children, not deeper descendants.
			foreach(Transform t in gameObject.transform)
			{
				t.Translate(0,0,1*Time.deltaTime);
			}
		}

		if(MoveManOut1)
		{
			Man1.transform.Translate(0,0,1* Time.deltaTime);

		}

		if(MoveManOut2)
		{
			Man2.transform.Translate(0,0,1* Time.deltaTime);
		}
	}

	void PlayStudentAnimation()
	{
		if(GM.PickupLevel)
		{
			Animation[] ChildrenAnim =  gameObject.GetComponentsInChildren<Animation>();
			foreach(Animation A in ChildrenAnim)
			{
				A.CrossFade("walk");
			}

			foreach(Transform t in gameObject.transform)
			{
				if(t.name == "Campos")
				{
					SideCam.SetActive(true);
					SideCam.transform.position = t.position;
					SideCam.transform.rotation = t.rotation;
					SideCam.GetComponent<Camera>().depth = 1;
					UI_Manager.DisableGamePlayUI();
					UI_Controller.isBrake(true);
					// ChangeCam restores the UI and releases the brake after 5 seconds.
					StartCoroutine("ChangeCam");
				}
				
			}
			CanMove = true;
		}

		else if(gameObject.tag == "StopPoint")
		{
			MakeMan1();
			// A StopPoint sends two passengers 1.7 s apart. Any other non-pickup stop sends only
			// Man2.
			Invoke("MakeMan2",1.7f);
		}
		else
		{
			MakeMan2();
		}
		// Called right away on every path, before the delayed passenger or the camera coroutine
		// finishes.
		GM.StopDone();
	}

	void MakeMan1()
	{
		Man1  =  Instantiate(Resources.Load("Man1")) as GameObject;
		if(isRight)
		{
			Man1.transform.position = GM.Bus.transform.GetChild(1).position;
			Man1.transform.rotation =  GM.Bus.transform.GetChild(1).rotation;
		}
		else
		{
			Man1.transform.position = GM.Bus.transform.GetChild(2).position;
			Man1.transform.rotation =  GM.Bus.transform.GetChild(2).rotation;
		}
		Man1.GetComponent<Animation>().CrossFade("walk");
		MoveManOut1 = true;
	}
	
	void MakeMan2()
	{
		Man2  =  Instantiate(Resources.Load("Man2")) as GameObject;
		if(isRight)
		{
			Man2.transform.position = GM.Bus.transform.GetChild(1).position;
			Man2.transform.rotation =  GM.Bus.transform.GetChild(1).rotation;
		}
		else
		{
			Man2.transform.position = GM.Bus.transform.GetChild(2).position;
			Man2.transform.rotation =  GM.Bus.transform.GetChild(2).rotation;
		}
		MoveManOut2 = true;
		Man2.GetComponent<Animation>().CrossFade("walk");
	}

	void OnTriggerStay(Collider ColObj)
	{
		if(ColObj.tag == "Player")
		{
			// Velocity is taken in the player's local space, so only forward speed counts. For
			// example, 10 forward fails, 5 passes, and reverse (negative) also passes. isDone
			// makes it fire once.
			if(ColObj.transform.InverseTransformDirection(ColObj.rigidbody.velocity).z <= 7f && !isDone)
			{
				print("STOP DONE");
				isDone = true;
				UI_Controller.isBrake(true);
				Invoke("PlayStudentAnimation",1f);
			}
		}
	}

	IEnumerator ChangeCam()
	{
		yield return new WaitForSeconds(5f);
		SideCam.SetActive(false);
		SideCam.GetComponent<Camera>().depth = -1;
		UI_Manager.EnableGamePlayUI();
		UI_Controller.isBrake(false);
	}
}
