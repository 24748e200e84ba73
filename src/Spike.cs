/*
 * Deals fixed damage to a stickman whose body part hits this object, with a push, blood and a
 * sound, unless the game has ended, ShieldHit returns true, or the stickman is already dead.
 */
using UnityEngine;

public class Spike : MonoBehaviour
{
	private const float SPIKE_DAMAGE = 5f;

	private void OnCollisionEnter(Collision other)
	{
		if (GameplayControl.instance.isEndGame)
		{
			return;
		}
		StickManPart part = other.gameObject.GetComponent<StickManPart>();
		if (part == null || part.stickman == null)
		{
			return;
		}
		if (part.stickman.ShieldHit())
		{
			return;
		}
		if (part.stickman.currentHealth <= 0f || !part.stickman.isAlive)
		{
			return;
		}
		Vector3 point = other.contacts[0].point;
		// The push direction runs from the contact point toward the stickman's head.
		part.StartPush((part.stickman.head.transform.position - point).normalized, point, 0.25f);
		part.stickman.Hit(SPIKE_DAMAGE, part);
		GameplayControl.instance.CreateParticle(GameplayControl.instance.bloodP, point, 3f, -1);
		GameplayControl.instance.PlaySwordSound();
	}
}
