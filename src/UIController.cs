/*
 * Holds driving input set by UI buttons. The gear buttons set isAccelerate to 1, 0 or -1 and move
 * the handle image. Gas down copies the gear into gearNo and gas up zeroes it. isBrake sets the
 * braking flag, as StopCollision does at stops, and ChangeCamera toggles CamPos between 0 and 1.
 */
using UnityEngine;

public class UIController: MonoBehaviour {
	
	
	public float isAccelerate;
	public bool isBraking;
	
	
	public int CamPos;

	public GameObject UI_LevelObjective;
	public GameObject UI_MilkSlider;

	public GameObject UI_GearHandle;
	public float gearNo;

	void Start () 
	{
		isAccelerate = 0;
		isBraking  = false;
	
	}

	void Update () 
	{
		
	}

	public void HitGasDown()
	{
		// Keeps the gear chosen at the moment of the press, so a gear change while the gas is held
		// takes effect only on the next press.
		gearNo = isAccelerate;
		
	}
	
	public void HitGasUp()
	{
		gearNo = 0;
	}

	public void Gear_Drive()
	{
		isAccelerate = 1;
		UI_GearHandle.GetComponent<RectTransform>().localPosition = new Vector3(43.3f,70,0);
	}

	public void Gear_N()
	{
		isAccelerate = 0;
		UI_GearHandle.GetComponent<RectTransform>().localPosition = new Vector3(43.3f,-4.1f,0);
	}

	public void Gear_Reverse()
	{
		isAccelerate = -1;
		UI_GearHandle.GetComponent<RectTransform>().localPosition = new Vector3(43.3f,-70,0);
	}

	public void isBrake(bool brake)
	{
		isBraking  = brake;
	}
	

	public void ChangeCamera()
	{
		CamPos = (CamPos == 0 ? 1 : 0);
	}


	
}
