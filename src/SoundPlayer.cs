/*
 * Plays the bullet and player-hit clips as one-shots through the AudioSource on the main camera,
 * so the sounds can overlap without stopping that source's current clip.
 */
using UnityEngine;

public class SoundPlayer : MonoBehaviour 
{


	void Start () 
    {
	}
	
	void Update () 
    {
	}

    
    public AudioClip bulletSound;
    public AudioClip playerDamage;
    string selectedSound;
    /*-----------------------
     * Function for player shoot
     * -----------------------*/
    public void FiringSound()
    {
        // Camera.main is looked up on each call, so a camera tagged MainCamera with an AudioSource
        // must exist, or this line throws.
        Camera.main.GetComponent<AudioSource>().PlayOneShot(bulletSound);
    }
    public void PlayerHitSound()
    {
        Camera.main.GetComponent<AudioSource>().PlayOneShot(playerDamage);
    }
}
