// Stand-in for the iTween animation library: MoveTo, RotateTo, ScaleBy and Stop, each tween a
// component on the target that moves, turns or scales it frame by frame with delay, ease and loop.
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	/// <summary>
	/// Only two ease types and two loop types exist here; iTween offers many more, including a
	/// plain repeating loop.
	/// </summary>
	public enum EaseType
	{
		linear,
		easeInOutQuad
	}

	public enum LoopType
	{
		none,
		pingPong
	}

	private enum Kind
	{
		Move,
		Rotate,
		Scale
	}

	private Kind kind;
	private Vector3 from;
	private Vector3 to;
	private Vector3 amount;
	private float time;
	private float delay;
	private float elapsed;
	private bool running;
	private EaseType ease;
	private LoopType loop;

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		Launch(target, Kind.Move, position, new Hashtable { { "time", time } });
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		Launch(target, Kind.Rotate, (Vector3)args["rotation"], args);
	}

	public static void ScaleBy(GameObject target, Hashtable args)
	{
		Launch(target, Kind.Scale, (Vector3)args["amount"], args);
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.components.OfType<iTween>().ToList()) Destroy(tween);
	}

	private static void Launch(GameObject target, Kind kind, Vector3 value, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.amount = value;
		tween.time = args.ContainsKey("time") ? (float)args["time"] : 1f;
		tween.delay = args.ContainsKey("delay") ? (float)args["delay"] : 0f;
		// A missing easetype falls back to linear here, while iTween's own default ease is
		// easeOutExpo.
		tween.ease = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
		tween.loop = args.ContainsKey("looptype") ? (LoopType)args["looptype"] : LoopType.none;
	}

	private Vector3 Current
	{
		get { return kind == Kind.Move ? transform.position : kind == Kind.Rotate ? transform.eulerAngles : transform.localScale; }
		set
		{
			if (kind == Kind.Move) transform.position = value;
			else if (kind == Kind.Rotate) transform.eulerAngles = value;
			else transform.localScale = value;
		}
	}

	private void Update()
	{
		if (!running)
		{
			delay -= Time.deltaTime;
			if (delay > 0f) return;
			running = true;
			from = Current;
			to = kind == Kind.Scale ? Vector3.Scale(from, amount) : amount;
		}
		elapsed += Time.deltaTime;
		float t = time > 0f ? elapsed / time : 1f;
		if (loop == LoopType.pingPong)
		{
			t %= 2f;
			if (t > 1f) t = 2f - t;
		}
		else if (t >= 1f)
		{
			Current = to;
			Destroy(this);
			return;
		}
		if (ease == EaseType.easeInOutQuad) t = t < 0.5f ? 2f * t * t : 1f - (2f - 2f * t) * (2f - 2f * t) / 2f;
		Current = Vector3.LerpUnclamped(from, to, t);
	}
}
