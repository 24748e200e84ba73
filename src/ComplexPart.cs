/*
 * Forwards its collisions to its weapon and destroys itself once its x or y position passes 500
 * units from the origin.
 */
using System;
using UnityEngine;

public class ComplexPart : MonoBehaviour
{
	public BaseWeapon baseWeapon;

	private void OnCollisionEnter(Collision other)
	{
		baseWeapon.DamagePartCollision(this, other);
	}

    private void Update()
    {
        if(Math.Abs(gameObject.transform.position.x)>500f || Math.Abs(gameObject.transform.position.y) > 500f)
        {
            Destroy(gameObject);
        }
    }
}
