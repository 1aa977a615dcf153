using UnityEngine;

public class RotateObjectC : MonoBehaviour
{
	public float rotateX;
	public float rotateY;
	public float rotateZ;
	public bool TrigThis;

	private Vector3 dir  = Vector3.back;

	void Update()
	{
		// Angles are degrees per second scaled by frame time, so rotateY of 90 turns a quarter
		// circle each second at any frame rate.
		transform.Rotate(rotateX * Time.deltaTime, rotateY * Time.deltaTime, rotateZ * Time.deltaTime);
	}

	void OnTriggerEnter(Collider other)
	{
		// Only a Player-tagged collider with its shield down is hit, and only when TrigThis is
		// set.
		if (other.gameObject.tag == "Player" && PlayerHitObstC.ins.ShieldActive == false && TrigThis == true)
		{
			Instantiate(GameController.ins.HitPartical, GameController.ins.HitPos.position, GameController.ins.HitPos.rotation);
			// Enabling the source lets its hit sound play.
			GameController.ins.HitCSource.enabled = true;
			other.GetComponent<AttackTriggerT>().flinch = true;
			other.GetComponent<StatusC>().Death();
			GameController.ins.LevelFail(true);
		}
	}
}
