/*
 * Shared effects for the gameplay scene. Awake stores the component in the static instance, so
 * other code can reach it without a reference; a later component replaces an earlier one. Through
 * it come particle copies that are destroyed after their duration, floating labels that last one
 * second, and the four hit sounds.
 */
using UnityEngine;

public class GameplayControl : MonoBehaviour
{
	private const float TEXT_TIME = 1f;

	public static GameplayControl instance;

	public GameObject bloodP;

	public GameObject smokeP;

	public ParticleController particleCtrller;

	public RandomAudio swordSound;

	public RandomAudio punchSound;

	public RandomAudio blockSound;

	public RandomAudio shootSound;

	public bool isWaiting;

	public bool isEndGame;

	private void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// The order is kept as the copy's z, so lower orders sit in front. Nothing is made while the
	/// Particles option is off.
	/// </summary>
	public void CreateParticle(GameObject prefab, Vector3 position, float duration, int order)
	{
		if (!GameOptions.instance.isOnParticle)
		{
			return;
		}
		GameObject particle = Instantiate(prefab, new Vector3(position.x, position.y, order), Quaternion.identity);
		Destroy(particle, duration);
	}

	public void CreateText(string text, Color color, Vector3 position, int order, float angle, float z, float offsetX, float offsetY)
	{
		GameObject textObject = new GameObject("Text");
		// The label's z is the z argument, while order goes to its panel's sortingOrder, unlike
		// CreateParticle, which uses the order as z.
		textObject.transform.position = new Vector3(position.x + offsetX, position.y + offsetY, z);
		textObject.transform.localEulerAngles = new Vector3(0f, 0f, angle);
		textObject.AddComponent<UIPanel>().sortingOrder = order;
		UILabel label = textObject.AddComponent<UILabel>();
		label.text = text;
		label.color = color;
		Destroy(textObject, TEXT_TIME);
	}

	public void PlaySwordSound()
	{
		swordSound.Play();
	}

	public void PlayPunchSound()
	{
		punchSound.Play();
	}

	public void PlayBlockSound()
	{
		blockSound.Play();
	}

	public void PlayShootSound()
	{
		shootSound.Play();
	}
}
