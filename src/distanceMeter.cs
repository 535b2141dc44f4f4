/*
 * Each physics step, casts a ray forward from the main camera, shows the truncated hit distance on
 * the "distanceMeter" label, and names a civilian or enemy under the crosshair in label.
 */
using UnityEngine;

public class distanceMeter : MonoBehaviour {

	public UILabel label;

	void FixedUpdate(){
		RaycastHit hit;
		if(Physics.Raycast(Camera.main.transform.position,Camera.main.transform.forward,out hit)){

			GameObject.Find("distanceMeter").GetComponent<UILabel>().text = ((int) hit.distance).ToString();

			if(hit.transform.tag == "civilian" || hit.transform.tag == "Enemy"){
			
				label.text = hit.transform.tag;
				
				}else{
				
				label.text = string.Empty;
				}


		}else{
			label.text = string.Empty;
		}

	}


}
