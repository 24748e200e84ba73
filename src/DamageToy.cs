/*
 * Shared hit handling for damaging toys: finds the struck part or a spring's owner, applies damage
 * or a block effect depending on soundtype, then pushes the part from the contact point.
 */
using UnityEngine;

public class DamageToy : MonoBehaviour {

	protected void ProcessCollision(Collision other, int soundtype)
	{
		if (other.gameObject.tag == "StickMan") {
			StickManPart stickmanCol = other.gameObject.GetComponent<StickManPart>();
			if (stickmanCol == null) {
				// Colliders tagged StickMan without a part are taken as character springs; the
				// owner takes the hit.
				stickmanCol = other.gameObject.GetComponent<DLCCharacterSpring>().getOwner();
			}
			Vector3 point = other.contacts[0].point;
			ApplyDamage (stickmanCol, point, soundtype);
		}
	}

	private void ApplyDamage(StickManPart stickPart, Vector3 point, int soundType)
	{
		if (stickPart == null) {
			return;
		}
		// Type 0 ignores canGetHit; type 1 needs it, otherwise only block sound and smoke.
		if ((stickPart.canGetHit && soundType == 1) || soundType == 0) {
			if (stickPart.stickman.ShieldHit() || 
              (((stickPart.stickman.costumeID == 3) || (stickPart.stickman.costumeID == 2)) && stickPart.name.Equals("Head"))) {
				return;
			}
			stickPart.stickman.Hit (10f + stickPart.stickman.useBuffHit (), stickPart);
			GameplayControl.instance.CreateParticle (GameplayControl.instance.bloodP, point, 3f, -1);
			switch (soundType) {
			case 0:
				GameplayControl.instance.PlaySwordSound();
				break;
			case 1:
				GameplayControl.instance.PlayPunchSound();
				break;
			}
		} else {
			GameplayControl.instance.PlayBlockSound();
			GameplayControl.instance.CreateParticle (GameplayControl.instance.smokeP, point, 0.5f, -2);
		}
		// Reached for both damage and block, pushing straight away from the contact.
		stickPart.StartPush((stickPart.transform.position - point).normalized, point, 0.25f);
	}
}
