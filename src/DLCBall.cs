/*
 * Damages stick-man parts it strikes through the shared toy handler, using the punch-sound path
 * that respects canGetHit.
 */
using UnityEngine;

public class DLCBall : DamageToy {

	void Awake () {
		Collider selfCol = GetComponent<Collider>();
		// Assumes three ancestor levels exist; its own collider never collides with any of theirs.
		Collider parentCol = transform.parent.GetComponent<Collider>();
		Collider grandParentCol = transform.parent.parent.GetComponent<Collider>();
		Collider grandGrandParentCol = transform.parent.parent.parent.GetComponent<Collider>();
		Physics.IgnoreCollision(selfCol, parentCol);
		Physics.IgnoreCollision(selfCol, grandParentCol);
		Physics.IgnoreCollision(selfCol, grandGrandParentCol);
	}

	void OnCollisionEnter (Collision other) {
		ProcessCollision (other, 1);
	}
}
