/*
 * Spinning blade that damages touched stick-man parts regardless of canGetHit.
 */
using UnityEngine;

public class DLCSaw : DamageToy {

	void Awake () {
		Collider selfCol = GetComponent<Collider>();
		Collider parentCol = transform.parent.GetChild(0).GetComponent<Collider>();
		Physics.IgnoreCollision(selfCol, parentCol);
	}

	void Update () {
		// Turns 2 degrees per frame, so spin speed follows frame rate.
		transform.localEulerAngles += new Vector3 (0f, 0f, 2f);
	}

	void OnCollisionEnter (Collision other) {
		ProcessCollision (other, 0);
	}
}
