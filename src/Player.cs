/*
 * Holds the player's persistent profile: id, gold, booster counts, best endless score, reward-day
 * string, per-mode unlock states and per-map records. Awake builds a fresh profile when any of the
 * four StorageLocal keys is missing and otherwise parses them. SavePlayerData writes them back in
 * the same dash-separated format. Map records are colon-separated strings searched one by one by
 * their first field. Start keeps the first instance as a persistent singleton and destroys later
 * copies.
 */
using System;
using System.Collections.Generic;
using SimpleJSON;

using UnityEngine;


public class Player : MonoBehaviour {

  
    // Record
    public int id;
    public long gold;

    // Booster
    public int HealthBooster;
    public int StrengthBooster;
    public int DeadlyBooster;
    public int ShieldBooster;
    public int WeaponBooster;
    public int BestEndless;
    public string RewardDay;
    

    // 0 => Unlock, 1 => Lock, 2 => can't buy
    public List<int> modeUnlock;
    /// <summary>
    /// Each entry is mapID:stars:achievement:modeID:level, so 5:2:x:1:3 is map 5 with 2 stars in
    /// mode 1 at level 3. SetMapStar and SetMapUnlock never add a second entry for an id already
    /// present.
    /// </summary>
    public List<string> mapStar;
    
    public static Player instance;

    void Awake()
    {
        // Loading runs in Awake, before the singleton check in Start, so every Player copy reads
        // storage before a duplicate is destroyed.
        if (!StorageLocal.exist("PersonalInfo201") || 
            !StorageLocal.exist("ModeUnlock") || 
            !StorageLocal.exist("MapStar") ||
            !StorageLocal.exist("DailyReward"))
        {
            LoadNewPlayer();
        }
        else
        {
            LoadPlayerData();
        }     
    }

    void Start()
    {
        if(instance == null)
        {
            DontDestroyOnLoad(gameObject);

            instance = this;
        }

        else if (instance != this)
        {
            Destroy(gameObject);
        }
    }
    void LoadNewPlayer()
    {
        // The integer Random.Range excludes its upper bound, which gives ids from 0 to 1994.
        id = UnityEngine.Random.Range(0, 1995);
        gold = 1000;
        HealthBooster = 1;
        StrengthBooster = 1;
        DeadlyBooster = 1;
        ShieldBooster = 1;
        WeaponBooster = 1;
        BestEndless = 0;
        RewardDay = "11:11:2016:0";

        modeUnlock = new List<int>();                

        // Only the number of entries under map in the data_map resource is used. With four
        // entries, modeUnlock becomes [0, 2, 2, 2]: mode 0 starts at 0 and every other mode at 2.
        TextAsset data = (TextAsset)Resources.Load("data_map", typeof(TextAsset));
        string txtMap = data.text;       
        var jsonMap = JSON.Parse(txtMap);
        var listMap = jsonMap["map"].AsArray;

        modeUnlock.Add(0);
        for (int j = 1; j < listMap.Count; j++)
        {
            modeUnlock.Add(2);
        }        

        // Mode 1 - Level 1 chưa đạt sao nào
        SetMapUnlock(0, 0, 0);       
    }
    
    /// <summary>
    /// Sets every mode to 0 and records each map of every GameData mode, using the mode index and
    /// the map's position within that mode. Maps that already have a record keep their stars.
    /// </summary>
    public void UnlockAllMap(GameData data)
    {
        // Mở hết mode
        for(int i = 0; i < modeUnlock.Count; i ++)
        {
            modeUnlock[i] = 0;
        }
        // Mở hết map

        for(int i = 0; i < data.GameMode.Length; i ++)
        {
            var listMap = data.GameMode[i].listMap;

            for(int j = 0; j < listMap.Count; j ++)
            {
                SetMapUnlock(listMap[j].mapID, i, j);
            }
        }


    }
    void LoadPlayerData()
    {
        string data_record = StorageLocal.get("PersonalInfo201");
        // Fields are read by position in the order SavePlayerData writes them. Gold is parsed as
        // int, so a stored gold value beyond int range makes int.Parse throw.
        id = int.Parse(data_record.Split('-')[0]);
        gold = int.Parse(data_record.Split('-')[1]);
        HealthBooster = int.Parse(data_record.Split('-')[2]);
        StrengthBooster = int.Parse(data_record.Split('-')[3]);
        DeadlyBooster = int.Parse(data_record.Split('-')[4]);
        ShieldBooster = int.Parse(data_record.Split('-')[5]);
        WeaponBooster = int.Parse(data_record.Split('-')[6]);
        BestEndless = int.Parse(data_record.Split('-')[7]);        

        string dataMode = StorageLocal.get("ModeUnlock");
        // Appends to whatever modeUnlock already holds. An empty stored string splits into one
        // empty piece, which int.Parse rejects.
        for (int i = 0; i < dataMode.Split('-').Length; i++)
        {
            modeUnlock.Add(int.Parse(dataMode.Split('-')[i]));
        }

        string dataMapStar = StorageLocal.get("MapStar");
        // An empty stored string adds one empty entry here, and the later int.Parse lookups on map
        // records fail on it.
        for (int i = 0; i < dataMapStar.Split('-').Length; i++)
        {
            mapStar.Add(dataMapStar.Split('-')[i]);
        }
        RewardDay = StorageLocal.get("DailyReward");
    }
    public void SavePlayerData()
    {
        // The order must match the indices LoadPlayerData reads. For example, id 7 with 1000 gold,
        // every booster at 1 and best 0 saves as 7-1000-1-1-1-1-1-0.
        string data_record = id + "-" + gold + "-" + HealthBooster + "-" + StrengthBooster + "-" + DeadlyBooster + "-" + ShieldBooster + "-" + WeaponBooster + "-" + BestEndless;
        StorageLocal.put("PersonalInfo201", data_record);
        // Lấy dữ liệu vào SaveData
        string dataMode = string.Empty;
        // Joins with '-' and leaves no trailing separator, so [0, 2, 2] becomes 0-2-2.
        for(int i = 0; i < modeUnlock.Count; i ++)
        {
            dataMode += modeUnlock[i];
            if (i < modeUnlock.Count - 1)
                dataMode += "-";
        }
        StorageLocal.put("ModeUnlock", dataMode);

        // MapID:sao
        string dataMapStar = string.Empty;
        for(int i = 0; i < mapStar.Count; i ++)
        {
            dataMapStar += mapStar[i];
            if (i < mapStar.Count - 1)
                dataMapStar += "-";
        }

        StorageLocal.put("MapStar", dataMapStar);
        StorageLocal.put("DailyReward", RewardDay);
    }

    /// <summary>
    /// Returns the stars of the first record with a matching id, or -1 when the map has no record.
    /// SetMapUnlock adds a record only on -1.
    /// </summary>
    public int CheckStarMap(int mapID)
    {
        for(int i = 0; i < mapStar.Count; i ++)
        {
            int ID = int.Parse(mapStar[i].Split(':')[0]);
            if(mapID == ID)
            {
                return int.Parse(mapStar[i].Split(':')[1]);
            }
        }
        return -1;
    }
    /// <summary>
    /// Replaces the whole record only when the stars improve. With 2 stored, a new 3 also
    /// overwrites the achievement, mode and level, while 2 or fewer leaves the record as it is.
    /// </summary>
    public void SetMapStar(int mapID, int newMapStar, string achie, int modeID, int mapLevel)
    {
        string infoMap = mapID + ":" + newMapStar + ":" + achie + ":" + modeID + ":" + mapLevel;
        for(int i = 0; i < mapStar.Count; i ++)
        {
            int ID = int.Parse(mapStar[i].Split(':')[0]);
            if(mapID == ID)
            {
                int oldMapStar = int.Parse(mapStar[i].Split(':')[1]);
                if(newMapStar > oldMapStar)
                {
                    mapStar[i] = infoMap;
                }
                return;
            }
        }

        // Add if not exist
        mapStar.Add(infoMap);
    }
    public int CheckMode(int index)
    {
        return modeUnlock[index];
    }
    /// <summary>
    /// Unlocks the mode, then gives its first map a zero-star record unless that map already has
    /// one.
    /// </summary>
    public void BuyNewMode(int firstMapID, int modeID, int mapLevel)
    {
        SetMode(modeID, 0);
        SetMapUnlock(firstMapID, modeID, mapLevel);
    }
    /// <summary>
    /// Once an entry is 0 it stays 0, and any other state passed in is ignored.
    /// </summary>
    public void SetMode(int index, int state)
    {
        if (modeUnlock[index] == 0)
            return;
        modeUnlock[index] = state;
    }

    public void SetMapUnlock(int mapID, int modeID, int mapLevel)
    {
        int oldStar = CheckStarMap(mapID);
        if (oldStar != -1)
            return;

        string infoMap = mapID + ":0:0.0.0:" + modeID + ":" + mapLevel;       
        mapStar.Add(infoMap);
    }
    /// <summary>
    /// Returns the third field of the map's record, or an empty string when no record exists.
    /// </summary>
    public string GetMapAchie(int mapID)
    {
        for (int i = 0; i < mapStar.Count; i++)
        {
            int ID = int.Parse(mapStar[i].Split(':')[0]);
            if (mapID == ID)
            {
                return mapStar[i].Split(':')[2];
            }
        }
        return string.Empty;
    }
}
