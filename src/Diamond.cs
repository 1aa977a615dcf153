/*
 * Spins the object each frame; when a "Player"-tagged collider enters its trigger with the shield
 * off and TrigThis set, it spawns the hit effect, flags flinch and fails the level.
 */
using UnityEngine;

public class Diamond : MonoBehaviour {
	Vector3 dir = Vector3.back;
	public bool TrigThis;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Rotates half a degree per axis each frame, so spin speed depends on frame rate.
		this.transform.Rotate(.5f, .5f, .5f);
	}

	void OnTriggerEnter (Collider other){
		if(other.gameObject.tag == "Player" && !PlayerHitObstC.ins.ShieldActive){
			if(TrigThis){
				Instantiate(GameController.ins.HitPartical,GameController.ins.HitPos.position , GameController.ins.HitPos.rotation);
				GameController.ins.HitCSource.enabled = true;
				other.GetComponent<AttackTriggerT>().flinch = true;
				GameController.ins.LevelFail(true);
			}
		}		
	}
}
