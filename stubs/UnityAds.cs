// Stand-in for the Unity Ads script on the scene's UnityAds object: no ad network here, so a
// rewarded video asked for is only shown on the output.
using UnityEngine;

public class UnityAds : MonoBehaviour
{
	void ShowUnityVideo() { Debug.Log("UnityAds: rewarded video"); }
}
