/*
 * Drives a bullet camera. Start slows time to 0.003, and Update moves the camera toward target. On
 * arrival it restores time, kills Hit_Body.bulletCamVictim, re-zooms if zoom was on, and destroys
 * itself and, after one second, its parent.
 */
using UnityEngine;

public class bulletCamScript : MonoBehaviour {

	public float minimum;
	public float maximum = 1;
	public Vector3 target;
	public bool wasZooming;
	public float duration = 1f;
	float startTime;
	float spped = 0;


	// Use this for initialization
	void Start () {
	
		Time.timeScale=0.003f;
		startTime = Time.time;
		spped = 0f;
	}
	
	// Update is called once per frame
	void Update () {

		float fracComplete = (Time.time - startTime) / duration;

		if(Vector3.Distance(transform.position,target) > 1){

			spped = spped + 0.2f;


			// spped grows by 0.2 each frame, and SmoothStep clamps its factor, so after five
			// frames the lerp factor stays at 0.05.
			transform.position = Vector3.Lerp (transform.position, target, Mathf.SmoothStep (0.01f, 0.05f, spped));
			transform.LookAt(Hit_Body.bulletCamVictim.transform.position);

			transform.LookAt(target);

		}else{

			Time.timeScale=1f;
			Hit_Body.bulletCamVictim.GetComponent<deathhandling>().killIt(transform.position);


			if(wasZooming){

				GameObject.FindGameObjectWithTag(Constants.Player).GetComponent<Gun>().Zoom();

			}

			Destroy(this.gameObject);
			Destroy(this.transform.parent.gameObject,1f);


		}

		

	}




}
