using UnityEngine;

/// <summary>
/// The breath bar refills at 0.2 per second, so from empty it takes 5 seconds before the button is
/// enabled again.
/// </summary>
public class breathHandler : MonoBehaviour {
		
	UISprite breathbar;
	bool breathing;
	FPSController controller;


	// Use this for initialization
	void Start () {

		breathing = true;
		controller =  GameObject.FindGameObjectWithTag(Constants.Player).GetComponent<FPSController>();

	}
	
	// Update is called once per frame
	void Update () {


		// While H is held, sway noise is zeroed every frame; it returns only through
		// startBreathing.
		if(Input.GetKey(KeyCode.H)){
	
				controller.noiseX = 0f;
				controller.noiseY = 0f;
		}



		if (breathing) {
						
				if (GetComponent<UISprite> ().fillAmount < 1) {

					GetComponent<UISprite> ().fillAmount += 0.2f * Time.deltaTime;
					GetComponent<UIButton>().isEnabled = false;
				} else {

					GetComponent<UIButton>().isEnabled = true;
				}


		}

	
	}



	/// <summary>
	/// Holding breath empties the bar and stops sway and the animator for 10 seconds, then
	/// startBreathing restores noise 0.1 and animator speed 1.
	/// </summary>
	void OnClick(){

		breathing = false;
		GetComponent<UISprite> ().fillAmount = 0f;
		Invoke ("startBreathing", 10f);
		GetComponent<UIButton>().isEnabled = false;
		GetComponent<Animator>().speed = 0f;
		controller.noiseX = 0f;
		controller.noiseY = 0f;

	}


	void startBreathing(){

		breathing = true;
		controller.noiseX = 0.1f;
		controller.noiseY = 0.1f;
		GetComponent<Animator> ().speed = 1f;




	}
}
