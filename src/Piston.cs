/*
 * Animates a piston. OnEnable starts an iTween loop that flattens and restores its Y scale, and
 * FixedUpdate slides it along local x from centre to -distance, back to centre, to +distance and
 * back again, pausing five seconds at each stop. move holds the current leg, issleep and timesleep
 * track the pause, and OnDisable stops the tween.
 */
using System.Collections;
using UnityEngine;

public class Piston : MonoBehaviour
{
    public Vector3 Position { get; set; }

    /// <summary>
    /// 0 is the first wait, 1 goes to -distance, 2 back to 0, 3 to +distance, and 4 back to 0,
    /// after which the cycle returns to 1.
    /// </summary>
    private int move;
    
    public float TimePiston = 0.4f;
    public float Delay = 0.25f;
    public float distance = 0.88f;

    private float timesleep;
    private const float speed = 1f;

    private bool issleep;

    private Vector3 localSclFirst;

    void Awake()
    {
        move = 0;
        issleep = true;
        // The first five-second wait is counted from Awake, not from OnEnable.
        timesleep = Time.time;

        localSclFirst = transform.localScale;
    }
    void OnEnable()
    {
        // Resetting to the first scale stops a scale left part-way by a stopped tween from being
        // carried into the new loop.
        transform.localScale = localSclFirst;
        Hashtable hashArgs = new Hashtable();
        // Scaling by (1, 0, 1) collapses Y to zero and back in a ping-pong loop, each half taking
        // TimePiston seconds, after Delay.
        hashArgs.Add("amount", new Vector3(1, 0, 1));
        hashArgs.Add("time", TimePiston);
        hashArgs.Add("easetype", iTween.EaseType.easeInOutQuad);
        hashArgs.Add("looptype", iTween.LoopType.pingPong);
        hashArgs.Add("delay", Delay);
        iTween.ScaleBy(gameObject, hashArgs);
    }
    // Update is called once per frame
    void FixedUpdate()
    {
        if (issleep && move == 0 && Time.time - timesleep > 5f)
        {
            move = 1;// chuyển qua path 2
            issleep = false;
        }
        if (move == 1)
        {
            //di chuyển piston từ giữa sang phía 2
            if (!issleep && Vector3.Distance(transform.localPosition, new Vector3(-distance, transform.localPosition.y, 0)) <= 0.01f)
            {
                issleep = true;
                timesleep = Time.time;
            }
            else
            {
                //Time dành cho tốc độ của piston di chuyển
                float step = speed * Time.deltaTime;
                transform.localPosition = Vector3.Lerp(transform.localPosition, new Vector3(-distance, transform.localPosition.y, 0), step);
            }
            // While paused, the arrival test fails, so the else branch keeps easing toward the
            // same target until five seconds pass.
            if (issleep && Time.time - timesleep > 5f)
            {
                issleep = false;
                move = 2;
             }
           
        }
        else if (move == 2)
        {
            //di chuyển piston từ piston 1 truy xuống position gốc
            if (!issleep && Vector3.Distance(transform.localPosition, new Vector3(0, transform.localPosition.y, 0)) <= 0.01f)
            {
                issleep = true;
                timesleep = Time.time;
            }
            else
            {
                float step = speed * Time.deltaTime;
                transform.localPosition = Vector3.Lerp(transform.localPosition, new Vector3(0, transform.localPosition.y, 0), step);
            }
            if (issleep && Time.time - timesleep > 5f)
            {
                issleep = false;
                move = 3;
            }
         
        }
        else if (move == 3)
        {
            //Di chuyển piston ra vị trí khác
            if (!issleep && Vector3.Distance(transform.localPosition, new Vector3(distance, transform.localPosition.y, 0)) <= 0.01f)
            {
                issleep = true;
                timesleep = Time.time;
            }
            else
            {
                float step = speed * Time.deltaTime;
                transform.localPosition = Vector3.Lerp(transform.localPosition, new Vector3(distance, transform.localPosition.y, 0), step);
            }
            if (issleep && Time.time - timesleep > 5f)
            {
                issleep = false;
                move = 4;
            }
           
        }
        else if (move == 4)
        {
            //Di chuyển piston từ position khác về vi tríc gốc
            if (!issleep && Vector3.Distance(transform.localPosition, new Vector3(0, transform.localPosition.y, 0)) <= 0.01f)
            {
                issleep = true;
                timesleep = Time.time;
            }
            else
            {
                float step = speed * Time.deltaTime;
                transform.localPosition = Vector3.Lerp(transform.localPosition, new Vector3(0, transform.localPosition.y, 0), step);
            }
            if (issleep && Time.time - timesleep > 5f)
            {
                issleep = false;
                move = 1;
            }
          
        }
    }
    void OnDisable()
    {
      
        // Stops the scale loop so the next OnEnable starts a fresh one.
        iTween.Stop(gameObject);
    }
}
