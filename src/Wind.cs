/*
 * Pushes stickman parts that stay inside this trigger away from its centre. Each physics step it
 * applies a force of 2500 (50000 / 20) along that direction at the trigger's position.
 */
using UnityEngine;

public class Wind : MonoBehaviour {

    private Collider _collider;
    private Vector2 _force = new Vector2(0, 100);
    void Awake()
    {
        _collider = GetComponent<Collider>();
    }
    void OnTriggerEnter(Collider other)
    {
        StickManPart part = other.GetComponent<StickManPart>();
        if (part == null)
            return;
    }
    void OnTriggerStay(Collider other)
    {
        // Colliders without a rigidbody are skipped before the StickManPart lookup.
        if (other.attachedRigidbody == null)
            return;
            StickManPart part = other.GetComponent<StickManPart>();
            if (part == null)
                return;
            part.rigidbody.AddForceAtPosition((part.transform.position - transform.position).normalized * 50000 / 20, transform.position);
    }
}
