using UnityEngine;

/// <summary>
/// Brings a level's people into the scene from Resources ("levels/C1" and so on). A level that
/// carries bullet icons (tag "bulletsp") is a bullet challenge.
/// </summary>
public class resourcemanager : MonoBehaviour {

	public void loadLevelC1(){ load("C1"); }
	public void loadLevelC2(){ load("C2"); }
	public void loadLevelC3(){ load("C3"); }
	public void loadLevelC4(){ load("C4"); }
	public void loadLevelC5(){ load("C5"); }
	public void loadLevelC6(){ load("C6"); }
	public void loadLevelC7(){ load("C7"); }
	public void loadLevelC8(){ load("C8"); }
	public void loadLevelw1(){ load("w1"); }
	public void loadLevelw2(){ load("w2"); }
	public void loadLevelw3(){ load("w3"); }
	public void loadLevelw4(){ load("w4"); }
	public void loadLevelw5(){ load("w5"); }
	public void loadLevelw6(){ load("w6"); }
	public void loadLevelw7(){ load("w7"); }
	public void loadLevelw8(){ load("w8"); }
	public void loadLevelw9(){ load("w9"); }
	public void loadLevelw10(){ load("w10"); }
	public void loadLevelw11(){ load("w11"); }
	public void loadLevel12(){ load("w12"); }

	void load(string level){

		Instantiate(Resources.Load("levels/" + level), Vector3.zero, Quaternion.identity);
		Constants.bulletChallange = GameObject.FindGameObjectsWithTag("bulletsp").Length > 0;
	}
}
