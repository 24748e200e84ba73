/// <summary>
/// What a level asks for one of its stars.
/// </summary>
public class MapRequirement
{
	public int sid;

	public int number;

	public GameOptions options;

	public MapRequirement(int sid, int number, GameOptions options)
	{
		this.sid = sid;
		this.number = number;
		this.options = options;
	}
}
