/*
 * Ends a level when the tagged player enters this trigger. It leaves the player idle and without
 * control, swaps the main camera for the CamDummy object, shows the end particles and asks
 * GameController to run its success sequence.
 */
using UnityEngine;
using System.Collections;

public class EndLevel : MonoBehaviour {
	public GameObject CamDummy;
	GameObject player;
    public GameObject partCEnd, SelfPartical;
    // Use this for initialization

    void Start()
    {
        StartCoroutine("Wait_Player");
    }
    IEnumerator Wait_Player()
    {
        yield return new WaitForSeconds(2);
        player = GameObject.FindWithTag("Player"); 
    }
	// Update is called once per frame
	void Update () {
	

	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player") 
		{
			other.GetComponent<Animation>().Play("idle");
			other.GetComponent<CharacterMotorC>().canControl = false;
			CamDummy.SetActive (true);
			// The main camera is looked up while it is still active, because FindWithTag returns
			// only active objects.
			GameObject.FindWithTag ("MainCamera").SetActive (false);
            partCEnd.SetActive(true);
            if (SelfPartical)
            {
                SelfPartical.SetActive(false);
            }
			GameController.ins.LevelUp(true);
		}
	}

}
