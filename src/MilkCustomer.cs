/*
 * Customer drop point. While a vehicle slower than 2 stays in the trigger and the shop has
 * bottles, a slider fills to 4 over 3 seconds. Then one bottle moves from the shop's stock to its
 * delivered count, and this point hides itself. When delivered equals required, the level-complete
 * coroutine starts. A tanker in the trigger instead fills an image over 10 seconds, then turns off
 * this collider and turns on the shop's collider.
 */
using UnityEngine;

public class MilkCustomer : MonoBehaviour {

	public bool isReceived;
	public GameObject MilkShop;
	public GameObject MilkDrop_Slider;
	public GameObject TankFill_Slider;
	public float rate;

	// Use this for initialization
	void Start () 
	{
		// Overwrites any inspector value, so an object named MilkShop must exist in the scene.
		MilkShop = GameObject.Find ("MilkShop");
	}
	
	void OnTriggerStay(Collider collide)
	{
		if(collide.gameObject.tag == "Vehicle" )
		{
			Debug.Log(collide.gameObject.rigidbody.velocity.magnitude);
			 
			if(collide.gameObject.rigidbody.velocity.magnitude < 2)
			{
				MilkReceived();

			}
		}

		if(collide.gameObject.tag == "Tanker")
		{
			MilkTank_Fill();
		}
	}

	public void MilkTank_Fill()
	{
		TankFill_Slider.SetActive(true);
		gameObject.GetComponent<ParticleEmitter> ().enabled = true;
		// rate grows only while something stays in the trigger. Leaving does not reset it, so
		// progress carries over to the next stay.
		rate += Time.deltaTime;
	
			TankFill_Slider.GetComponent<UnityEngine.UI.Image>().fillAmount = Mathf.Lerp(0,1,rate/10f);
			
			if(TankFill_Slider.GetComponent<UnityEngine.UI.Image>().fillAmount == 1 && gameObject.collider.enabled == true)
			{

			   gameObject.GetComponent<ParticleEmitter> ().emit = false;
			   gameObject.collider.enabled = false;
				MilkShop.collider.enabled = true;

			}
		
	
	}

	public void MilkReceived()
	{
		if(MilkShop.GetComponent<MilkManager>().MilkBottles_Current > 0)
		{
			MilkDrop_Slider.SetActive(true);
			rate += Time.deltaTime;
			MilkDrop_Slider.GetComponent<UnityEngine.UI.Slider>().maxValue = 4;

			// Example: after 1.5 s of stay, rate/3 is 0.5 and the slider reads 2. At rate 3 it
			// reaches 4.
			MilkDrop_Slider.GetComponent<UnityEngine.UI.Slider>().value = Mathf.Lerp(0,4,rate/3);
			// The renderer check limits the handoff to once, because the renderer and collider are
			// disabled inside it.
			if(MilkDrop_Slider.GetComponent<UnityEngine.UI.Slider>().value == 4 && gameObject.renderer.enabled == true)
			  {
				MilkShop.GetComponent<MilkManager>().DropPointsLeft ++; 				//Increment the count Per Customer
				MilkShop.GetComponent<MilkManager>().MilkBottles_Current --;
				gameObject.renderer.enabled = false;
				gameObject.collider.enabled = false;
				MilkDrop_Slider.SetActive(false);


				if(MilkShop.GetComponent<MilkManager>().DropPointsLeft == MilkShop.GetComponent<MilkManager>().MilkBottles_Required)
				{

					GameObject.Find("GameManager").GetComponent<GameManager>().StartCoroutine("LevelComplete");
						
				}
	
			}
		}

	}


	// Update is called once per frame
	void Update () {
	
	}
}
