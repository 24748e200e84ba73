/*
 * Shows Unity ads and rewards the player with gold, keeping a count of today's watched ads in
 * PlayerPrefs. Awake starts the ad service, finds the Player and loads or resets the daily count.
 * It then keeps this object across scene loads, or destroys it if an instance is already
 * registered. ShowAd shows an ad when its placement is ready and starts WaitForAd, which pauses
 * the game until the ad stops showing. The result callback raises the count, saves it with today's
 * date, grants gold (less once the count reaches 5), saves player data and refreshes two labels.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Ad manager kept alive across scenes. It tracks how many ads were watched today in PlayerPrefs
/// key "adsunity", stored as "&lt;year&gt;-&lt;month&gt;-&lt;day&gt;:&lt;count&gt;".
/// </summary>
public class AdManager : MonoBehaviour
{
	private static AdManager mInstance = null;

	[SerializeField]
	private string gameID = "YOUR_UNITY_ADS_GAME_ID";
    private Player player;
    private float timecallshowinter;
    public int numbercalladsunity;

    

    /// <summary>
    /// When no instance is registered, this falls back to FindObjectOfType, so it can return an
    /// object whose Awake has not run yet, or null if the scene has none.
    /// </summary>
    public static AdManager Instance
	{
		get
		{
			if (mInstance == null)
			{
				mInstance = FindObjectOfType<AdManager>();
			}
			return mInstance;
		}
	}

	private void Awake()
	{
        Advertisement.Initialize(gameID, false);
        player=FindObjectOfType<Player>();
        // An empty string means there is no record yet; otherwise the part before ':' is compared
        // with today's date string.
        string adsunity = PlayerPrefs.GetString("adsunity", string.Empty);
        if (adsunity.Equals(string.Empty))
        {
            numbercalladsunity = 0;
            // The day part joins year, month and day with "-" between them, so the stored
            // value is those three numbers followed by ":0".
            string s1 = System.DateTime.Now.Year + "-" + System.DateTime.Now.Month + "-" + System.DateTime.Now.Day + ":0";
            PlayerPrefs.SetString("adsunity", s1);
        }
        else
        {
            string mydatenow = System.DateTime.Now.Year + "-" + System.DateTime.Now.Month + "-" + System.DateTime.Now.Day;
            // Year, month and day are not zero-padded, so the match holds only because both sides
            // are built the same way; a record from any other day resets the count to 0 and
            // rewrites the key.
            if (mydatenow.Equals(adsunity.Split(':')[0]))
            {
                // int.Parse throws if the text after ':' is not an integer.
                numbercalladsunity = int.Parse(adsunity.Split(':')[1]);
                
            }
            else
            {
                numbercalladsunity = 0;
                string s1 = System.DateTime.Now.Year + "-" + System.DateTime.Now.Month + "-" + System.DateTime.Now.Day + ":0";
                PlayerPrefs.SetString("adsunity", s1);
            }
        }
		// The daily count is loaded before this check, so a duplicate also reads PlayerPrefs
		// before it is destroyed.
		if (mInstance)
		{
			Destroy(gameObject);
		}
		else
		{
			mInstance = this;
			DontDestroyOnLoad(gameObject);
		}
	}

	

	
	/// <summary>
	/// An empty zone becomes null so the default placement is used; the callback and the pause
	/// coroutine are set up only when that placement is ready.
	/// </summary>
	public void ShowAd(string zone = "")
	{
		if (string.Equals(zone, string.Empty))
		{
			zone = null;
		}
		ShowOptions showOptions = new ShowOptions();
		showOptions.resultCallback = AdCallbackhandler;
		if (Advertisement.IsReady(zone))
		{
			Advertisement.Show(zone, showOptions);
			StartCoroutine(WaitForAd());
		}
	}

	/// <summary>
	/// Finished and Skipped both add one to the daily count and save it with today's date before
	/// gold is granted; Failed only logs.
	/// </summary>
	private void AdCallbackhandler(ShowResult result)
	{
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("Unity Ads Finished");
                numbercalladsunity++;
                string s1 = System.DateTime.Now.Year + "-" + System.DateTime.Now.Month + "-" + System.DateTime.Now.Day + ":" + numbercalladsunity;
                PlayerPrefs.SetString("adsunity", s1);
                int addcoin = 50;
                // Finished ads pay 50 gold until the count reaches 5, then 10; the count is raised
                // first, so the fifth finished ad of the day already pays 10.
                if(FindObjectOfType<AdManager>().numbercalladsunity>= 5)
                {
                    addcoin = 10;
                    player.gold += addcoin;
                }
                else
                {
                    player.gold += addcoin;
                }                
                player.SavePlayerData();
                // The label is found through fixed child indices, so changing this object's
                // hierarchy breaks the lookup.
                gameObject.transform.GetChild(3).GetChild(2).GetChild(0).GetChild(0).GetComponent<UILabel>().text = "" + player.gold;
                StartCoroutine(updatecoin());
                break;
            case ShowResult.Skipped:
                numbercalladsunity++;
                string s2 = System.DateTime.Now.Year + "-" + System.DateTime.Now.Month + "-" + System.DateTime.Now.Day + ":" + numbercalladsunity;
                PlayerPrefs.SetString("adsunity", s2);
                int addcoin1 = 10;
                // Skipped ads pay 10 gold, dropping to 5 from the fifth counted ad of the day.
                if (FindObjectOfType<AdManager>().numbercalladsunity >= 5)
                {
                    addcoin1 = 5;
                    player.gold += addcoin1;
                }
                else
                {
                    player.gold += addcoin1;
                }
                player.SavePlayerData();
                gameObject.transform.GetChild(3).GetChild(2).GetChild(0).GetChild(0).GetComponent<UILabel>().text = player.gold.ToString();
                StartCoroutine(updatecoin());
                break;
            case ShowResult.Failed:
                Debug.Log("I swear this has never happened to me before");
                break;

        }

    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so while WaitForAd holds timeScale at 0 this 0.55 second
    /// delay does not advance.
    /// </summary>
    private IEnumerator updatecoin()
    {
        yield return new WaitForSeconds(.55f);
        transform.GetChild(4).GetChild(0).GetComponent<UILabel>().text = player.gold.ToString();
    }

    /// <summary>
    /// Stores the current time scale and sets it to 0, waits one frame so the ad can start showing,
    /// then polls each frame until it stops and restores the stored scale.
    /// </summary>
    private IEnumerator WaitForAd()
	{
		float currentTimeScale = Time.timeScale;
		Time.timeScale = 0f;
		yield return null;
		while (Advertisement.isShowing)
		{
			yield return null;
		}
		Time.timeScale = currentTimeScale;
	}
}
