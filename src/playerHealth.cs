/*
 * Tracks player health as an integer that sets the health bar's width and fails the mission when
 * it drops below 1. Health starts at 300 and loses 5 every 4 seconds through InvokeRepeating, so
 * without hits it runs out after 60 ticks, or 240 seconds; updateHealth takes 10 more per missile
 * hit. The component disables itself when its health checks call gameManager.missionFailed, and
 * both checks depend on it being enabled, so that failure fires once. CurrentPlayerHealth works on
 * a separate UISlider value and reloads scene 0 once that value reaches 1.
 */
using UnityEngine;

public class playerHealth : MonoBehaviour
{
    public GameObject healthBar;
    public GameObject bloodParticle;
    public GameObject pointt;
    GameObject gameFinderObj;
    SoundPlayer so;
    public AudioClip missileHit;
    int health;

    void Start()
    {

        // 300 is also the bar's x scale, so full health draws the bar 300 units wide; resetHealth
        // restores the same value.
        health = 300;
        so = GameObject.Find("gamePlayHandlers").GetComponent<SoundPlayer>();
        // The drain starts 4 seconds after Start and repeats every 4 seconds.
        InvokeRepeating("reduceHealth", 4.0f, 4.0f);


    }
    void Update()
    {

        healthBar.transform.localScale = new Vector3(health, 14, 1);
        // Once health drops below 1 the mission fails, and this script stops so it fails only once.
        if (health < 1)
        {
            enabled = false;
            GameObject.Find("gamePlayHandlers").GetComponent<gameManager>().missionFailed(string.Empty);
        }

        // Pressing O fails the mission directly, without any health check.
        if (Input.GetKeyDown(KeyCode.O))
        {
            GameObject.Find("gamePlayHandlers").GetComponent<gameManager>().missionFailed(string.Empty);
        }
    }

    public void CurrentPlayerHealth(float value)
    {
        // Spawns blood at pointt's position, removed after one second, and plays the hit sound
        // before the slider changes.
        GameObject blood = (GameObject)Instantiate(bloodParticle, pointt.transform.position, Quaternion.Euler(0, 0, 0));
        Destroy(blood, 1);
        so.PlayerHitSound();
        float sliderValue = healthBar.GetComponent<UISlider>().sliderValue;

        print("Health of Player" + sliderValue);
        // Adds value to the slider and stores the sum in the same expression; e.g. 0.8 plus 0.25
        // gives 1.05, which reaches 1 and loads scene 0.
        if ((healthBar.GetComponent<UISlider>().sliderValue = sliderValue + value) >= 1)
        {

            Application.LoadLevel(0);
        }
    }
    public void updateHealth()
    {
        // Each call takes 10, so 30 hits empty a full bar; the bar and hit sound update at once.
        health = health - 10;
        healthBar.transform.localScale = new Vector3(health, 14, 1);

        Camera.main.GetComponent<AudioSource>().PlayOneShot(missileHit);
        // The enabled check stops a second failure call once Update or an earlier hit has ended
        // the mission.
        if (health < 1 && enabled)
        {

            enabled = false;
            GameObject.Find("gamePlayHandlers").GetComponent<gameManager>().missionFailed(string.Empty);
        }
    }

    void reduceHealth()
    {
        health = health-5;
    }

    public void resetHealth()
    {
        // Sets health back to 300 and redraws the bar; playLevel calls this before play starts.
        health = 300;
        healthBar.transform.localScale = new Vector3(health, 14, 1);
    }
}
