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
		StickManPart component = other.gameObject.GetComponent<StickManPart>();
		if (component == null || component.stickman == null)
		{
			return;
		}
		if (component.stickman.ShieldHit())
		{
			return;
		}
		if (component.stickman.currentHealth <= 0f || !component.stickman.isAlive)
		{
			return;
		}
		Vector3 point = other.contacts[0].point;
		component.StartPush((component.stickman.head.transform.position - point).normalized, point, 0.25f);
		component.stickman.Hit(SPIKE_DAMAGE, component);
		GameplayControl.instance.CreateParticle(GameplayControl.instance.bloodP, point, 3f, -1);
		GameplayControl.instance.PlaySwordSound();
	}
}
