/*
 * Draws a grey line grid with GL after its camera renders, spanning x -240..240 and y -160..160 at
 * z 50 with 4-unit spacing, which gives 121 vertical and 81 horizontal lines.
 */
using UnityEngine;

public class DrawGridLine : MonoBehaviour
{
	private const int TOP = 160;

	private const int RIGHT = 240;

	private const int FIXED_Z = 50;

	private const int FIXED_GRID_SPACE = 4;

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnPostRender()
	{
		GL.Begin(GL.LINES);
		GL.Color(Color.grey);
		for (int i = -RIGHT; i <= RIGHT; i += FIXED_GRID_SPACE)
		{
			GL.Vertex(new Vector3(i, TOP, FIXED_Z));
			GL.Vertex(new Vector3(i, -TOP, FIXED_Z));
		}
		for (int j = -TOP; j <= TOP; j += FIXED_GRID_SPACE)
		{
			GL.Vertex(new Vector3(RIGHT, j, FIXED_Z));
			GL.Vertex(new Vector3(-RIGHT, j, FIXED_Z));
		}
		GL.End();
	}
}
