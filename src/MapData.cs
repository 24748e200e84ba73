/*
 * A plain record for one level. The constructor stores each argument in the field of the same name
 * with no checks, so the lists and star requirements are the caller's own objects, not copies.
 */
using System.Collections.Generic;

/// <summary>
/// One level of a mode, as read from data_map.
/// </summary>
public class MapData
{
	public int shape;

	public List<int> listimpediment;

	public List<string> listprops;

	public int mapID;

	public int modeID;

	public int mapOrder;

	public MapRequirement star1;

	public MapRequirement star2;

	public MapRequirement star3;

	public List<StickManDesc> players;

	public int spike;

	public MapData(int shape, List<int> listimpediment, List<string> listprops, int mapID, int modeID, int mapOrder, MapRequirement star1, MapRequirement star2, MapRequirement star3, List<StickManDesc> players, int spike)
	{
		this.shape = shape;
		this.listimpediment = listimpediment;
		this.listprops = listprops;
		this.mapID = mapID;
		this.modeID = modeID;
		this.mapOrder = mapOrder;
		this.star1 = star1;
		this.star2 = star2;
		this.star3 = star3;
		this.players = players;
		this.spike = spike;
	}
}
