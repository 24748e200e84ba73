/*
 * Acts as a one-shot explosive: a hard enough collision plays the child sound when sound is on,
 * damages and pushes a struck StickManPart, spawns blood and bomb particles, then hides the bomb
 * and freezes its physics. OnEnable restores visibility, collision and physics, so the same bomb
 * can go off again after re-enabling.
 */
using UnityEngine;

public class Bomb : MonoBehaviour
{
    //constant
    private const float BOOM_DAMAGE = 10.0f;

    //Private Variable
    private Vector3 _pos;
    private AudioSource _sound;
    private AudioClip _clip;
    private float _triggerForce = 10.0f;
    private float _blowForce = 5000.0f;
    private float _blowRadius = 15.0f;
    private float _blowTime = 0.1f;
    private float _cameraShake = 1.0f;

    void Awake()
    {
        _sound = transform.GetChild(0).GetComponent<AudioSource>();
        _clip = _sound.clip;
    }
    void OnCollisionEnter(Collision collision)
    {
        // Impacts slower than _triggerForce (10 by default) are ignored, so a bomb resting on or
        // brushing a surface does not go off.
        if (collision.relativeVelocity.magnitude < _triggerForce)
            return;
        Blow(collision);
    }
    public void Blow(Collision other)
    {
        //Sound
        if (GameOptions.instance.isOnSound)        
            _sound.Play();   

        //Target
        StickManPart part = other.gameObject.GetComponent<StickManPart>();
        if (part != null)
        {
            ApplyDamage(part, transform.position);
        }

        //Effect
        Vector3 pos = other.contacts[0].point;
        GameplayControl.instance.CreateParticle(GameplayControl.instance.bloodP, pos, 3.0f, -1);
        GameplayControl.instance.particleCtrller.EmitBombParticle(null, transform.position);

        //Me
        DisableIt();
    }
    void ApplyDamage(StickManPart stickPart, Vector3 point)
    {
        if (stickPart == null)
            return;
        stickPart.stickman.Hit(BOOM_DAMAGE, stickPart);
        // Pushes the part directly away from the bomb. For example, a part at (3,4,0) and a bomb
        // at the origin give the direction (0.6,0.8,0).
        stickPart.StartPush((stickPart.transform.position - point).normalized, point, 0.25f);
    }

    void DisableIt()
    {
        // Alpha 0 hides the sprite without deactivating the GameObject, so the child sound started
        // in Blow keeps playing.
        GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        GetComponent<Collider>().enabled = false;
        GetComponent<Rigidbody>().isKinematic = true;
    }

    void OnEnable()
    {
        EnableIt();
    }
    void EnableIt()
    {
        GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        GetComponent<Collider>().enabled = true;
        GetComponent<Rigidbody>().isKinematic = false;
    }
}
