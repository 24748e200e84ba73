/*
 * Every frequency seconds it counts frames over real elapsed time and rounds to a frame rate.
 * FramesPerSec then stores 70 divided by that rate in integer math, so 35 fps gives 2 and anything
 * above 70 gives 0. A zero rate keeps the previous value.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FPSComponent : MonoBehaviour
{
	public float frequency = 0.5f;

	public int FramesPerSec { get; protected set; }

	private void Start()
	{
		StartCoroutine(FPS());
	}

	private void Update()
	{
	}

	private IEnumerator FPS()
	{
		while (true)
		{
			int lastFrameCount = Time.frameCount;
			float lastTime = Time.realtimeSinceStartup;
			yield return new WaitForSeconds(frequency);
			float timeSpan = Time.realtimeSinceStartup - lastTime;
			int frameCount = Time.frameCount - lastFrameCount;
			int frameRate = Mathf.RoundToInt(frameCount / timeSpan);
			if (frameRate != 0)
			{
				FramesPerSec = 70 / frameRate;
			}
		}
	}
}
