using UnityEngine;

/// <summary>
/// On a person. When the gun's shot hits it, the person becomes the bullet cam's victim and the
/// bullet cam starts at the main camera, flying to the hit point.
/// </summary>
public class Hit_Body : MonoBehaviour {

	public static GameObject bulletCamVictim;

	void OnHit(RaycastHit hit){

		bulletCamVictim = gameObject;
		Gun gun = GameObject.FindGameObjectWithTag(Constants.Player).GetComponent<Gun>();

		GameObject bulletCam = (GameObject)Instantiate(Resources.Load("bulletCam"), Camera.main.transform.position, Quaternion.identity);
		bulletCamScript cam = bulletCam.GetComponentInChildren<bulletCamScript>();
		cam.target = hit.point;
		// bulletCamScript zooms back in when it is done.
		cam.wasZooming = gun.Zooming;
		if(gun.Zooming){
			gun.Zoom();
		}
	}
}
