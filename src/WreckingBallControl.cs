/*
 * Swings this object along its local x axis in a repeating cycle. After a 5-second start delay it
 * eases to -distance, then 0, then +distance, then 0 again, pausing 5 seconds at each stop.
 * FixedUpdate runs it as a state machine: move is the current leg, and issleep with timesleep
 * times the pauses.
 */
using UnityEngine;
using UnityEngine.UI;

public class WreckingBallControl : MonoBehaviour {

	/// <summary>
	/// 0 is the start delay; 1 to 4 are the four legs.
	/// </summary>
	private int move;
	private float timesleep;
	private const float speed = 1.0f;
	private bool issleep;
	public float distance = 0.3f;

	// Use this for initialization
	void Start () {
		move = 0;
		issleep = true;
		timesleep = Time.time;
	}	

	void FixedUpdate () {
		if (issleep && move == 0 && Time.time - timesleep > 5){ move = 1; issleep = false;}
		if (move == 1){
			// Each frame covers step's fraction of the remaining gap, so motion slows near the
			// target and only reaches it within the 0.01 tolerance. Local y is kept and z forced
			// to 0.
			if (!issleep && Vector3.Distance (transform.localPosition, new Vector3 (-distance, transform.localPosition.y, 0)) <= 0.01f){issleep = true; timesleep = Time.time;}
			else {
				float step = speed * Time.deltaTime;
				transform.localPosition = Vector3.Lerp(transform.localPosition, new Vector3 (-distance, transform.localPosition.y, 0), step);
			}
			if (issleep && Time.time - timesleep > 5){issleep=false; move=2;}
		}else if(move == 2){
			if (!issleep && Vector3.Distance (transform.localPosition, new Vector3 (0, transform.localPosition.y, 0)) <= 0.01f){issleep = true; timesleep = Time.time;}
			else {
				float step = speed * Time.deltaTime;
				transform.localPosition = Vector3.Lerp(transform.localPosition, new Vector3 (0, transform.localPosition.y, 0), step);
			}
			if (issleep && Time.time - timesleep > 5){issleep=false; move=3;}
		}else if(move == 3){
			if (!issleep && Vector3.Distance (transform.localPosition, new Vector3 (distance, transform.localPosition.y, 0)) <= 0.01f){issleep = true; timesleep = Time.time;}
			else {
				float step = speed * Time.deltaTime;
				transform.localPosition = Vector3.Lerp(transform.localPosition, new Vector3 (distance, transform.localPosition.y, 0), step);
			}
			if (issleep && Time.time - timesleep > 5){issleep=false; move=4;}
		}else if(move == 4){
			if (!issleep && Vector3.Distance (transform.localPosition, new Vector3 (0, transform.localPosition.y, 0)) <= 0.01f){issleep = true; timesleep = Time.time;}
			else {
				float step = speed * Time.deltaTime;
				transform.localPosition = Vector3.Lerp(transform.localPosition, new Vector3 (0, transform.localPosition.y, 0), step);
			}
			// Wraps to leg 1 rather than 0, so the start delay runs only once.
			if (issleep && Time.time - timesleep > 5){issleep=false; move=1;} 
		}
	}
}
