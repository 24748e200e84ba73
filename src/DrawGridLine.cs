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

	/// <summary>
	/// Draws a grey grid with 4-unit spacing over x -240..240 and y -160..160 at z 50. That gives
	/// 121 vertical and 81 horizontal lines. OnPostRender only runs on a camera's object.
	/// </summary>
	private void OnPostRender()
	{
		GL.Begin(GL.LINES);
		GL.Color(Color.grey);
		for (int i = -240; i <= 240; i += 4)
		{
			GL.Vertex(new Vector3(i, 160f, 50f));
			GL.Vertex(new Vector3(i, -160f, 50f));
		}
		for (int j = -160; j <= 160; j += 4)
		{
			GL.Vertex(new Vector3(240f, j, 50f));
			GL.Vertex(new Vector3(-240f, j, 50f));
		}
		GL.End();
	}
}
