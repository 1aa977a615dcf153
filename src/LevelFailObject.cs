/*
 * Kills the player on contact, plays a sound and spawns particles at the player. On the first such
 * hit in a level, it shows the end particles one second later and reports failure to
 * GameController.
 */
using UnityEngine;
using System.Collections;

public class LevelFailObject : MonoBehaviour {
    public GameObject ParticalEnd;
    Vector3 dir = Vector3.forward;
    public AudioSource AudiSource;
    public GameObject ParticalsC;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
    {	
	}
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            other.GetComponent<StatusC>().Death();
            AudiSource.enabled = true;
            Instantiate(ParticalsC, other.transform.position, other.transform.rotation);
            // The shared LevelFailed flag lets only the first hit start the fail sequence; later
            // hits still kill and spawn particles.
            if (!GameController.ins.LevelFailed)
            {
                StartCoroutine("Wait_Remove");
                GameController.ins.LevelFailed = true;
            }
        }
    }
    IEnumerator Wait_Remove()
    {
        yield return new WaitForSeconds(1);
        ParticalEnd.SetActive(true);
        GameController.ins.LevelFail(true);
    }
}
