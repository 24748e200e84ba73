/*
 * A spring mounted on a stick-man part: on contact it may damage an opposing stick man, then plays
 * a squash animation and bounces its owner away.
 */
using UnityEngine;
using System.Collections;

public class DLCCharacterSpring : DLCSpring {

	private float _springA = 1f;
	public float SpringA {
		get{ return _springA; }
		set {
			_springA = value;
			// Y scale is negated, so SpringA 1 gives scale -1, a vertically mirrored spring.
			transform.localScale = new Vector3(transform.localScale.x, -1f * value, transform.localScale.z);
		}
	}

	private StickManPart owner;
	private const float FixedForceMultiply = 1.5f;

	void Awake()
	{
		owner = transform.parent.GetComponent<StickManPart>();
	}

	void OnCollisionEnter (Collision other) {
		if (owner == null) {
			return;
		}
		Vector3 worldPoint = other.contacts[0].point;
		if (other.gameObject.tag == "StickMan") {
			StickManPart whomStickMan = other.gameObject.GetComponent<StickManPart>();
			if(whomStickMan == null) {
				return;
			}
			if(whomStickMan.stickman == owner.stickman) {
				return;
			}
			if(whomStickMan.stickman.currentHealth <= 0f) {
				return;
			}
			// Contacts between two non-player stick men are ignored; at least one side must be the
			// player.
			if(!owner.stickman.isPlayer && !whomStickMan.stickman.isPlayer) {
				return;
			}
			if (whomStickMan.canGetHit) {
				ApplyDamage (owner, whomStickMan, worldPoint);
			}
		}
		// Also reached for contacts not tagged StickMan, so the owner bounces off anything else
		// too.
		playSpring ();
		AddForceToPart (owner, worldPoint, FixedForceMultiply);
	}

	public StickManPart getOwner()
	{
		return owner;
	}

	private void playSpring()
	{
		StopCoroutine ("startSpring");
		StartCoroutine ("startSpring");
	}

	private IEnumerator startSpring()
	{
		// Shrinks 5% per physics step until below 0.5 (14 steps from 1, ending near 0.488), then
		// eases back through 0.7 and 0.9 to 1.
		do {
			SpringA *= 0.95f;
			yield return new WaitForFixedUpdate ();
		} while(SpringA >= 0.5f);
		SpringA = 0.7f;
		yield return new WaitForFixedUpdate ();
		SpringA = 0.9f;
		yield return new WaitForFixedUpdate ();
		SpringA = 1f;
	}
}
