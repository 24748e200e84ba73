using UnityEngine;

public class StickMan : MonoBehaviour
{
	public StickManPart head;

	public StickManPart spine1;

	public StickManPart spine2;

	public StickManPart spine3;

	public StickManPart upArmL;

	public StickManPart upArmR;

	public StickManPart downArmL;

	public StickManPart downArmR;

	public StickManPart upLegL;

	public StickManPart upLegR;

	public StickManPart downLegL;

	public StickManPart downLegR;

	public float currentHealth = 100f;

	public bool isPlayer;

	public bool isAlive = true;

	public int costumeID;

	public BaseWeapon leftWpn;

	public BaseWeapon rightWpn;

	/// <summary>
	/// Set by the game while the shield is raised.
	/// </summary>
	public bool isShield;

	/// <summary>
	/// Extra damage this fighter takes on top of a toy's or spring's hit, 0 by default.
	/// </summary>
	public float buffHit;

	/// <summary>
	/// An empty hand of a living fighter takes the weapon; otherwise it stays loose. The field is
	/// set first: SetToStickMan makes the two held weapons ignore each other.
	/// </summary>
	public void setWeaponToLeft(BaseWeapon weapon)
	{
		if (leftWpn != null || !isAlive)
		{
			return;
		}
		leftWpn = weapon;
		weapon.SetToStickMan(this, downArmL);
	}

	public void setWeaponToRight(BaseWeapon weapon)
	{
		if (rightWpn != null || !isAlive)
		{
			return;
		}
		rightWpn = weapon;
		weapon.SetToStickMan(this, downArmR);
	}

	public bool ShieldHit()
	{
		return isShield;
	}

	public void Hit(float damage, StickManPart part)
	{
		currentHealth -= damage;
		if (currentHealth <= 0f)
		{
			isAlive = false;
		}
	}

	public void ZeroVelocity()
	{
		StickManPart[] parts = new StickManPart[12] { head, spine1, spine2, spine3, upArmL, upArmR, downArmL, downArmR, upLegL, upLegR, downLegL, downLegR };
		for (int i = 0; i < parts.Length; i++)
		{
			parts[i].rigidbody.velocity = Vector3.zero;
		}
	}

	public float useBuffHit()
	{
		return buffHit;
	}
}
