/*
 * Handles the fire and zoom buttons by name. Firing shoots, alerts enemies, plays the sound and
 * disables the fire button for one second until makeEnable runs.
 */
using UnityEngine;

public class fireAndZoom : MonoBehaviour {

	void OnClick(){

		if(name == "fireBtn"){

			 GameObject.FindGameObjectWithTag(Constants.Player).GetComponent<GunHanddle>().Shoot();
			GameObject.Find(Constants.gamePlayHandlers).GetComponent<alertEnemies>().AlertEnemies();
			GameObject.Find(Constants.gamePlayHandlers).GetComponent<SoundPlayer>().FiringSound();
			GetComponent<UIButton>().isEnabled = false;
			Invoke("makeEnable",1f);

		}else if(name == "zoomBtn"){

			GameObject.FindGameObjectWithTag(Constants.Player).GetComponent<GunHanddle>().Zoom();
		}

	}



	void makeEnable(){

		GetComponent<UIButton>().isEnabled = true;
	}
}
