/*
 * Milk shop. A vehicle slower than 4 in the trigger fills MilkBottles_Current toward
 * MilkBottles_Required over time, and MilkCustomer later reads and decrements that stock. A tanker
 * in the trigger drains a tank image: over 10 s in scene 1, and in three stages driven by
 * emptyCount and Delay in scene 3. In scenes 2 and 4, an empty tank starts level completion.
 * FixedUpdate shows bottles left and delivered/required.
 */
using UnityEngine;
using System.Collections;

public class MilkManager : MonoBehaviour {

	public bool isFilled;          // Check if the Milk Shop is Filled
	public bool isEmpty;
	public float MilkBottles_Required;          // Return the Amount of Milk Bottles Required by Customer
	public int MilkBottles_Current;            // Return the Amount of Milk Bottles left ! 
	public int DropPointsLeft;        //Return Count of Customer
	/// <summary>
	/// Static, so it is shared by all instances. Each instance's Start resets it to 0.
	/// </summary>
	public static int emptyCount;


	public GameObject HouseDropPoints;		 //Return number of customers

	public GameObject ShopDropPoints;

	GameObject MilkLeft_Text;
	public GameObject HousesLeft_Text;
	public GameObject MilkFill_Slider;
	public GameObject TankFill_Slider;
	/// <summary>
	/// Seconds of stay, used for both filling and draining. Delay zeroes it between drain stages.
	/// </summary>
	public float rate;
	public float ttime;
	// Use this for initialization
	void Start () {
		emptyCount = 0;
		rate = 0;
		// Found by name. FixedUpdate writes to these objects' text every physics step, so they
		// must exist in the scene.
		MilkLeft_Text = GameObject.Find ("MilkBottleNum");
		MilkFill_Slider = GameObject.Find("FillSlider");
		HousesLeft_Text = GameObject.Find ("DropPoints_Num");
		}
	

	void OnTriggerStay(Collider collide)
	{
		if(collide.gameObject.tag == "Vehicle" && isFilled == false)
		{
			if(collide.gameObject.rigidbody.velocity.magnitude < 4)
			{
				
				FillMilkShop();
			}
				
		}

		if(collide.gameObject.tag == "Tanker")
		{	
			

				EmptyMilkTanker();
		}


	}

	void OnTriggerExit(Collider collide)
	{
		if(collide.gameObject.tag == "Vehicle" && isFilled == false)
		{

			// Hides the slider if the vehicle leaves early. rate keeps its value, so the fill
			// resumes from there.
			MilkFill_Slider.SetActive(false);
				
		}

	}

	IEnumerator Delay()
	{
		// Moves to the next drain stage 3 s after the current stage's threshold is reached,
		// and starts its drain time from 0.
		yield return new WaitForSeconds (3);
		emptyCount ++;
		rate = 0;
		Debug.Log (emptyCount);
	}

	public void EmptyMilkTanker()
	{
		rate += Time.deltaTime;
		if(Application.loadedLevel == 1 )
		{

			// Example: after 5 s, rate/10 is 0.5 and the fill is 0.5. Lerp clamps, so the fill
			// stays at 0 after 10 s.
			TankFill_Slider.GetComponent<UnityEngine.UI.Image>().fillAmount = Mathf.Lerp(1,0,rate/10f);
		}

		if(Application.loadedLevel == 3)
		{


			// Scene 3 drains in three stages (1 to 0.7, 0.7 to 0.3, 0.3 to 0), each lerped over
			// rate/5; Delay resets rate for the next stage.
			if (emptyCount == 0)
			{
				TankFill_Slider.GetComponent<UnityEngine.UI.Image>().fillAmount = Mathf.Lerp(1,0.7f,rate/5f);
				if(TankFill_Slider.GetComponent<UnityEngine.UI.Image>().fillAmount == 0.7f && gameObject.collider)
				{
					// Disabling the collider stops further stay callbacks, so the drain holds at
					// this stage's threshold until the collider is enabled again.
					gameObject.collider.enabled = false;
					StartCoroutine("Delay");
				}

			}

			if (emptyCount == 1 )
			{
				TankFill_Slider.GetComponent<UnityEngine.UI.Image>().fillAmount = Mathf.Lerp(0.7f,0.3f,rate/5f);
				if(TankFill_Slider.GetComponent<UnityEngine.UI.Image>().fillAmount == 0.3f && gameObject.collider)
				{
					gameObject.collider.enabled = false;
					StartCoroutine("Delay");
				}

			}

			if (emptyCount == 2)
			{
				TankFill_Slider.GetComponent<UnityEngine.UI.Image>().fillAmount = Mathf.Lerp(0.3f,0f,rate/5f);
				if(TankFill_Slider.GetComponent<UnityEngine.UI.Image>().fillAmount == 0 && gameObject.collider)
				{
					gameObject.collider.enabled = false;

				}
				
			}

		}

		// Checked in every scene after the staged branch, but only scenes 2 and 4 start level
		// completion here.
		if(TankFill_Slider.GetComponent<UnityEngine.UI.Image>().fillAmount == 0 && gameObject.collider)
		{

			gameObject.collider.enabled = false;
			if(Application.loadedLevel == 2 || Application.loadedLevel == 4)
			{
				 GameObject.Find("GameManager").GetComponent<GameManager>().StartCoroutine("LevelComplete");
			
			}
		}
	}


	public void FillMilkShop()
	{

		MilkFill_Slider.SetActive(true);
		rate += Time.deltaTime;
		MilkFill_Slider.GetComponent<UnityEngine.UI.Slider>().maxValue = MilkBottles_Required;
		
		// Example: with 5 required, after 2.5 s the slider is 2.5 and Current truncates to 2. The
		// shop is full after 5 s, which is one bottle per second.
		MilkFill_Slider.GetComponent<UnityEngine.UI.Slider>().value = Mathf.Lerp(0,MilkBottles_Required,rate/MilkBottles_Required);
		MilkBottles_Current =(int)MilkFill_Slider.GetComponent<UnityEngine.UI.Slider>().value;



		// The truncated int is compared with the float target, so the fill completes only when the
		// slider reaches the whole required value.
		if(MilkBottles_Current == MilkBottles_Required)
		{
			isFilled = true;

			gameObject.renderer.enabled = false;
			MilkFill_Slider.SetActive(false);
		}

	
	}

	void FixedUpdate ()
	{

		MilkLeft_Text.GetComponent<UnityEngine.UI.Text>().text = MilkBottles_Current.ToString();
		HousesLeft_Text.GetComponent<UnityEngine.UI.Text>().text = DropPointsLeft.ToString() + "/" + MilkBottles_Required.ToString();


	}
}
