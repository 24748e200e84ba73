/*
 * Drives a boxing-glove weapon that lands one hit per enable. The first collision with a
 * StickManPart damages and pushes it, then tweens the glove 3.6 units along negative x over half a
 * second. OnEnable re-arms the hit and resets the glove's local position.
 */
using UnityEngine;
using System.Collections;


public class Boxing : MonoBehaviour {

    //constant
    private const float BOXING_DAMAGE = 10.0f;
    //Private Variable
    private bool _canPush = true;
    private float _pushForce = 800;
    void OnEnable()
    {
        _canPush = true;
        transform.localPosition = new Vector3(-0.07f, 0, 0);
    }
    void OnCollisionEnter(Collision other)
    {
        StickManPart part = other.gameObject.GetComponent<StickManPart>();
        if (part != null)
        {
            // _canPush latches false on the first hit, so later collisions do nothing until the
            // object is enabled again.
            if (_canPush == true)
            {
                _canPush = false;
                ApplyDamage(part, transform.position);
                PlayAnimation();                
            }
        }
    }
    void ApplyDamage(StickManPart stickPart, Vector3 point)
    {
        if (stickPart == null)
            return;
        stickPart.stickman.Hit(BOXING_DAMAGE, stickPart);
        stickPart.StartPush((stickPart.transform.position - point).normalized, point, 0.25f);
    }
    void PlayAnimation()
    {
        Debug.Log("play animation");
        iTween.MoveTo(gameObject, new Vector3(transform.position.x - 3.6f, transform.position.y, transform.position.z), 0.5f);
    }
}
