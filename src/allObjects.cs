/*
 * Holds inspector references to the four menu and mission result panels.
 */
using UnityEngine;

public class allObjects : MonoBehaviour {

	public GameObject mainMenuPanel;
	public GameObject pauseMenuPanel;
	public GameObject missionCompletePanel;
	public GameObject missionFailedPanel;

}
