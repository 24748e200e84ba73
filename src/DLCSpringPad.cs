/*
 * Pad that pushes the stick-man part touching it while the pad is compressed, and stretches a
 * connector child between base and pad top.
 */
using UnityEngine;

public class DLCSpringPad : DLCSpring {

	/// <summary>
	/// spaceY equals maxY minus minY (1.715 - 0.8), the pad's full travel.
	/// </summary>
	private float minY = 0.8f;
	private float maxY = 1.715f;
	private float spaceY = 0.915f;
	private const float minForceUp = 1f;
	private const float FixedForceMultiply = 2.5f;

	private Collision collidingPart;
	private Transform connector;

	void Awake()
	{
		collidingPart = null;
		connector = transform.parent.GetChild (0);
		Collider selfCol = GetComponent<Collider> ();
		Collider connCol = connector.GetComponent<Collider> ();
		Physics.IgnoreCollision (selfCol, connCol);
	}

	void Update()
	{
		// Pushes every frame while the pad sits at or below 1.1 and contact lasts.
		if (transform.localPosition.y <= 1.1f && collidingPart != null) {
			StickManPart colPart = collidingPart.gameObject.GetComponent<StickManPart>();
			if(colPart == null) {
				// A StickMan-tagged collider without a part is taken as a character spring, and
				// its owner gets pushed.
				colPart = collidingPart.gameObject.GetComponent<DLCCharacterSpring>().getOwner();
			}
			Vector3 worldPoint = new Vector3(collidingPart.contacts[0].point.x, transform.position.y, collidingPart.contacts[0].point.z);
			AddForceToPart(colPart, worldPoint, FixedForceMultiply);
		}
		setConnector ();
	}

	void OnCollisionEnter (Collision other) {
		if (other.gameObject.tag == "StickMan") {
			collidingPart = other;
		}
	}

	void OnCollisionExit (Collision other) {
		if (other.gameObject.tag == "StickMan") {
			collidingPart = null;
		}
	}

	private void setConnector()
	{
		float nowY = transform.localPosition.y;
		float difY = nowY - minY;
		// E.g. y 1.715 gives scale 1, y 1.1 gives about 0.33.
		float rateY = difY / spaceY;
		connector.localScale = new Vector3(1f, rateY, 1f);
	}
}
