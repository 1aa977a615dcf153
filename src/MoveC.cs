/*
 * Carries the player on a moving object: while inside this trigger the player is parented to this
 * transform with gravity frozen, and both are undone on exit.
 */
using UnityEngine;

public class MoveC : MonoBehaviour {
    public Transform PlayerC;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            PlayerC.GetComponent<CharacterMotorC>().freezeGravity = true;
            PlayerC.SetParent(this.transform);
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            PlayerC.GetComponent<CharacterMotorC>().freezeGravity = false;
            PlayerC.parent = null;
        }
    }
}
