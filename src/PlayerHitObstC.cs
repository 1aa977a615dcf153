/*
 * Handles power-up pickups on the player. Touching a LongJump or Shield trigger hides the pickup
 * and sets a flag, and Update counts each active flag down. The boost raises jump heights and
 * forward speed on CharacterMotorC, and SpeedNormal restores the values captured 2.5 seconds after
 * Start.
 */
using UnityEngine;
using System.Collections;

public class PlayerHitObstC : MonoBehaviour {
    public static PlayerHitObstC ins;
    public bool BoostUp;
    public bool BoostAdded;
    public GameObject ParticalBoost;
    public bool ShieldActive;
    public GameObject ParticalShield;
    public float TimeBoost = 20;
    public float TimeShield = 20;
    public float StartHeight,StartExtra,StartMax;
	// Use this for initialization
	void Start () {
        if (ins == null)
        {
            ins = this;
        }
        StartCoroutine("Wait_CurrentValues");
	}
    IEnumerator Wait_CurrentValues()
    {
        yield return new WaitForSeconds(2.5f);
        StartHeight = GetComponent<CharacterMotorC>().jumping.baseHeight;
        StartExtra = GetComponent<CharacterMotorC>().jumping.extraHeight;
        StartMax = GetComponent<CharacterMotorC>().movement.maxForwardSpeed;
    }
	// Update is called once per frame
	void Update ()
    {
        // SpeedUp runs on every boosted frame, but BoostAdded makes it apply the values only once.
        // Picking up another LongJump during a boost does not reset the timer.
        if (BoostUp)
        {
            SpeedUp();
            TimeBoost -= Time.deltaTime;
            if (TimeBoost <= 0)
            {
                SpeedNormal();
                // The timer resets to a fixed 20 rather than the inspector value, so a different
                // TimeBoost set there affects only the first boost.
                TimeBoost = 20;
                BoostUp = false;
            }
        }
        if (ShieldActive)
        {
            TimeShield -= Time.deltaTime;
            // A second Shield pickup during an active shield does not extend its time.
            ParticalShield.SetActive(true);
            if (TimeShield <= 0)
            {
                TimeShield = 20;
                ShieldActive = false;
                ParticalShield.SetActive(false);
            }
        }
	}
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "LongJump")
        {
            BoostUp = true;
            other.gameObject.SetActive(false);
        }
        if (other.gameObject.tag == "Shield")
        {
            ShieldActive = true;
            other.gameObject.SetActive(false);
        }
    }
    public void SpeedUp()
    {
        if (!BoostAdded)
        {
            ParticalBoost.SetActive(true);
            GetComponent<CharacterMotorC>().jumping.baseHeight = 2.5f;
            GetComponent<CharacterMotorC>().jumping.extraHeight = 4.1f;
            GetComponent<CharacterMotorC>().movement.maxForwardSpeed = 7f;
            BoostAdded = true;
        }
    }
    public void SpeedNormal()
    {
        BoostAdded = false;
        ParticalBoost.SetActive(false);
        GetComponent<CharacterMotorC>().jumping.baseHeight = StartHeight;
        GetComponent<CharacterMotorC>().jumping.extraHeight = StartExtra;
        GetComponent<CharacterMotorC>().movement.maxForwardSpeed = StartMax;
    }
    
}
