/*
 * Swings the object about its z axis between -zAmount and +zAmount degrees forever. It uses an
 * iTween ping-pong rotation with quadratic easing that takes Time seconds per direction.
 */
using UnityEngine;
using System.Collections;

public class Pendulum : MonoBehaviour
{
    public float Time = 2;
    public float zAmount = 30;
    void Awake()
    {
        transform.localEulerAngles = new Vector3(0, 0, -zAmount);

        Hashtable args = new Hashtable();
        args.Add("rotation", new Vector3(0, 0, zAmount));
        args.Add("time", Time);
        args.Add("easetype", iTween.EaseType.easeInOutQuad);
        args.Add("looptype", iTween.LoopType.pingPong);

        iTween.RotateTo(gameObject, args);
    }
}
