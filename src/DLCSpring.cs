/*
 * Base for spring toys: pushes a part away from the spring, and applies spring damage with blood,
 * combo text and a punch sound.
 */
using UnityEngine;

public class DLCSpring : MonoBehaviour {

	private const float FixedForceMultiply = 5f;

	protected void AddForceToPart(StickManPart stickPart, Vector3 point, float multi)
	{
		if (stickPart == null) {
			return;
		}
		// Direction runs from the spring's centre to the part and has length multi, e.g. 2.5 for
		// the pad.
		stickPart.StartPush((stickPart.transform.position - transform.position).normalized * multi, point, 0.25f);
	}

	protected void ApplyDamage(StickManPart owner, StickManPart stickPart, Vector3 point)
	{
		if (stickPart.stickman.ShieldHit ()) {
			return;
		}
		// Damage is 10 plus the target's buff bonus; a shield hit cancels everything below.
		stickPart.stickman.Hit (10f + stickPart.stickman.useBuffHit (), stickPart);
		GameplayControl.instance.CreateParticle (GameplayControl.instance.bloodP, point, 3f, -1);
		stickPart.SlowTime ();
		string comboText = owner.HitString (owner.partName, stickPart.partName);
		Vector3 whereRandom = new Vector3 (Random.Range (-10, 10), Random.Range (5, 10), 0f);
		GameplayControl.instance.CreateText (comboText, Color.red, (Vector2)(point + whereRandom), 0, 0f, -1f, 0f, 0f);
		GameplayControl.instance.PlayPunchSound ();
	}
}
