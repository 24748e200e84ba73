/*
 * Builds the game's mode and map catalogue from the "data_map" text resource in Awake, making one
 * GameModes per mode array. It also holds selection state such as the open mode and map and the
 * two player descriptions. Options are looked up before parsing because MapRequirement and
 * GameModes receive them. Start keeps the first instance across scene loads and destroys later
 * copies, but each copy has already parsed the data in Awake by then.
 */
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;

public class GameData : MonoBehaviour
{
	private GameOptions options;

	public GameModes[] GameMode;

	public int OpenModeIndex;

	public int OpenMapIndex;

	public int loadMode;

	public int StartLoadID;

	public StickManDesc Player1;

	public StickManDesc Player2;

	public int mapSpike;

	public int shapemap;
	public List<int> listimpediment;
	public List<string> listProps;


    public GameModes.Mode VersusMapMode;

	public static GameData instance;

	private void Awake()
	{
		options = FindObjectOfType<GameOptions>();
        callloadmap();
	}

	private void Start()
	{
		if (instance == null)
		{
			DontDestroyOnLoad(gameObject);
			instance = this;
		}
		else if (instance != this)
		{
			Destroy(gameObject);
		}
	}

    public void callloadmap()
    {
        TextAsset textAsset = (TextAsset)Resources.Load("data_map", typeof(TextAsset));
        readJson(textAsset.text);
    }
	private void readJson(string data)
	{
		// The root "map" is an array of modes, and each mode is an array of map objects.
		JSONArray modes = JSON.Parse(data)["map"].AsArray;
		GameMode = new GameModes[modes.Count];

		for (int i = 0; i < modes.Count; i++)
		{
			JSONArray maps = modes[i].AsArray;
			List<MapData> listMap = new List<MapData>();
			for (int j = 0; j < maps.Count; j++)
			{
				JSONNode mapNode = maps[j];
				int id = mapNode["id"].AsInt;
				int shape = mapNode["shape"].AsInt;
                int spike = mapNode["spike"].AsInt;
				// Only the first three entries of "star" are read, one per star requirement.
				JSONArray stars = mapNode["star"].AsArray;
				JSONNode starNode1 = stars[0];
				MapRequirement star1 = new MapRequirement(starNode1["sid"].AsInt, starNode1["number"].AsInt, options);
				JSONNode starNode2 = stars[1];
				MapRequirement star2 = new MapRequirement(starNode2["sid"].AsInt, starNode2["number"].AsInt, options);
				JSONNode starNode3 = stars[2];
				MapRequirement star3 = new MapRequirement(starNode3["sid"].AsInt, starNode3["number"].AsInt, options);

				List<int> listimpediments = new List<int>();
				JSONArray impediment = mapNode["impediment"].AsArray;
				for (int k = 0; k < impediment.Count; k++)
				{
					JSONNode impedimentNode = impediment[k];
					listimpediments.Add(impedimentNode["imid"].AsInt);
				}

				List<string> listprops = new List<string>();
				JSONArray props = mapNode["props"].AsArray;
				for (int k = 0; k < props.Count; k++)
				{
					JSONNode propNode = props[k];
                    // The "pr" node converts to its string value when added.
                    listprops.Add(propNode["pr"]);
				}

				List<StickManDesc> players = new List<StickManDesc>();
				JSONArray playerNodes = mapNode["players"].AsArray;
				for (int l = 0; l < playerNodes.Count; l++)
				{
					JSONNode playerNode = playerNodes[l];
					// Spawn coordinates are read as integers.
					Vector2 spawnPosition = new Vector2(playerNode["x"].AsInt, playerNode["y"].AsInt);
					// Every player read from the file is marked as an enemy.
					StickManDesc player = new StickManDesc(playerNode["bid"].AsInt, playerNode["name"].Value, (float)playerNode["size"].AsDouble, playerNode["costume"].AsInt, playerNode["hp"].AsInt, playerNode["difficult"].AsInt, playerNode["money"].AsInt, spawnPosition, playerNode["weaponleft"].AsInt, playerNode["weaponright"].AsInt, playerNode["emit"].AsInt, playerNode["color"].Value, isEnemy: true);
					players.Add(player);
				}
				// i and j give the map's mode index and its position within that mode.
				MapData map = new MapData(shape,listimpediments,listprops, id, i, j, star1, star2, star3, players,spike);
				listMap.Add(map);
			}
			GameMode[i] = new GameModes(listMap, i, options);
		}
	}
}
