using UnityEngine;
using System.Collections;

/// <summary>
/// Level state. Reads the level number and the chosen vehicle on Awake, so the scripts can use them
/// in Start, and completes the level once every stop is done.
/// </summary>
public class GameManager : MonoBehaviour {

	public GameObject Bus;
	public GameObject SideCam;
	public bool PickupLevel;
	public int CurrentLevelNum;
	int StopsDone;

	void Awake () 
	{
		CurrentLevelNum = PlayerPrefs.GetInt("CurrentLevel", 1);
		Bus = GameObject.Find("Lifter" + PlayerPrefs.GetInt("CurrentLifter", 1));
	}

	// Each StopCollision calls this once, after its stop is done.
	public void StopDone()
	{
		StopsDone ++;
		if(StopsDone == FindObjectsOfType<StopCollision>().Length)
		{
			StartCoroutine("LevelComplete");
		}
	}

	IEnumerator LevelComplete()
	{
		yield return new WaitForSeconds(2);
		GameObject.Find("UIManager").GetComponent<UIManager>().ShowLevelSuccess();
	}
}
