using UnityEngine;

public class muzzlehandler : MonoBehaviour {

	GameObject bulletPre;
	// Use this for initialization
	void Start () {

		bulletPre = Resources.Load ("enemyBullet") as GameObject;
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	/// <summary>
	/// Fires one bullet per second while the animator's "fireUp" bool stays true, and stops once it
	/// is false.
	/// </summary>
	public void fire(){

		if(transform.root.GetComponent<Animator>().GetBool("fireUp")){
			
			Instantiate(bulletPre,transform.position,Quaternion.identity);
			Invoke("fire",1f);
		}

	}


}
