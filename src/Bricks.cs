/*
 * Plays a random brick sound on hitting anything without a Bricks component, so brick-on-brick
 * contacts stay silent.
 */
using UnityEngine;

public class Bricks : MonoBehaviour 
{    
    public RandomAudio brickSound;

    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.GetComponent<Bricks>() == null)
        {
            brickSound.Play(1.0f);
        }
    }
}
