using UnityEngine;

/// <summary>
/// Plays the death cry of a person's gender and the level-up clip through this object's AudioSource.
/// </summary>
public class soundPlayHandler : MonoBehaviour {

	public AudioClip maleDeath;
	public AudioClip femaleDeath;
	public AudioClip levelUp;

	public void playSound(string gender){

		GetComponent<AudioSource>().PlayOneShot(gender == "male" ? maleDeath : femaleDeath);
	}

	public void playLevelUp(){

		GetComponent<AudioSource>().PlayOneShot(levelUp);
	}
}
