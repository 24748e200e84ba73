using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;

/// <summary>
/// Loads every mode and map from the bundled "data_map" text asset. The first instance is kept
/// across scenes.
/// </summary>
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
		// GameOptions must already be in the scene, because it is passed into every MapRequirement
		// and GameModes built while parsing.
		options = Object.FindObjectOfType<GameOptions>();
        // Parsing runs in Awake, before Start's duplicate check, so a duplicate also parses before
        // it is destroyed.
        callloadmap();
	}

	private void Start()
	{
		if (instance == null)
		{
			Object.DontDestroyOnLoad(base.gameObject);
			instance = this;
		}
		else if (instance != this)
		{
			Object.Destroy(base.gameObject);
		}
	}

    public void callloadmap()
    {
        TextAsset textAsset = (TextAsset)Resources.Load("data_map", typeof(TextAsset));
        readJson(textAsset.text);
    }
	private void readJson(string data)
	{
		// Expected shape: {"map":[[map, ...], ...]}. The outer index is the mode and the inner
		// index is the map's order within that mode.
		JSONArray asArray = JSON.Parse(data)["map"].AsArray;
		GameMode = new GameModes[asArray.Count];

		for (int i = 0; i < asArray.Count; i++)
		{
			JSONArray asArray2 = asArray[i].AsArray;
			List<MapData> list = new List<MapData>();
			for (int j = 0; j < asArray2.Count; j++)
			{
				JSONNode jSONNode = asArray2[j];
				int asInt = jSONNode["id"].AsInt;
				int shape = jSONNode["shape"].AsInt;
                int spike = jSONNode["spike"].AsInt;
				// Each map needs at least three "star" entries. Only the first three are read.
				JSONArray asArray3 = jSONNode["star"].AsArray;
				JSONNode jSONNode2 = asArray3[0];
				MapRequirement star = new MapRequirement(jSONNode2["sid"].AsInt, jSONNode2["number"].AsInt, options);
				JSONNode jSONNode3 = asArray3[1];
				MapRequirement star2 = new MapRequirement(jSONNode3["sid"].AsInt, jSONNode3["number"].AsInt, options);
				JSONNode jSONNode4 = asArray3[2];
				MapRequirement star3 = new MapRequirement(jSONNode4["sid"].AsInt, jSONNode4["number"].AsInt, options);

				List<int> listimpediments = new List<int>();
				JSONArray impediment = jSONNode["impediment"].AsArray;
				for (int k = 0; k < impediment.Count; k++)
				{
					JSONNode jSONNode16 = impediment[k];
					listimpediments.Add(jSONNode16["imid"].AsInt);
				}

				List<string> listprops = new List<string>();
				JSONArray props = jSONNode["props"].AsArray;
				for (int k = 0; k < props.Count; k++)
				{
					JSONNode jSONNode16 = props[k];
                    listprops.Add(jSONNode16["pr"]);
				}

				List<StickManDesc> list2 = new List<StickManDesc>();
				JSONArray asArray4 = jSONNode["players"].AsArray;
				for (int l = 0; l < asArray4.Count; l++)
				{
					JSONNode jSONNode5 = asArray4[l];
					// "x" and "y" are read as integers for this position.
					Vector2 bulletStart = new Vector2(jSONNode5["x"].AsInt, jSONNode5["y"].AsInt);
					// Every fighter listed in a map is created as an enemy.
					StickManDesc item = new StickManDesc(jSONNode5["bid"].AsInt, jSONNode5["name"].Value, (float)jSONNode5["size"].AsDouble, jSONNode5["costume"].AsInt, jSONNode5["hp"].AsInt, jSONNode5["difficult"].AsInt, jSONNode5["money"].AsInt, bulletStart, jSONNode5["weaponleft"].AsInt, jSONNode5["weaponright"].AsInt, jSONNode5["emit"].AsInt, jSONNode5["color"].Value, isEnemy: true);
					list2.Add(item);
				}
				// The file's "id" is separate from the mode index i and the order j, which both
				// come from array positions.
				MapData item2 = new MapData(shape,listimpediments,listprops, asInt, i, j, star, star2, star3, list2,spike);
				list.Add(item2);
			}
			GameMode[i] = new GameModes(list, i, options);
		}
	}
}
