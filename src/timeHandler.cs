using UnityEngine;

/// <summary>
/// The level clock, shown as minutes:seconds of scaled time; the mission's end disables it.
/// </summary>
public class timeHandler : MonoBehaviour {

	public UILabel label;
	float seconds;

	void Update () {

		seconds += Time.deltaTime;
		label.text = ((int)seconds / 60) + ":" + ((int)seconds % 60).ToString("00");
	}
}
