/*
 * Fills the menu scene's UILabel fields with text in the current language. Start finds the
 * GameOptions object and then calls refreshtextlanguage. For each label, that method looks up a
 * fixed key in modelplugin.Share.languagemode.languages and asks the entry for the variant
 * matching options.getlanguage(). Because the method is public, it can be run again after the
 * language changes, and it rewrites its labels in one pass.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuSceneTextLanguage : MonoBehaviour
{
    /// <summary>
    /// This is resolved in Start, not in the Inspector. Until Start has run, it is null and
    /// refreshtextlanguage throws.
    /// </summary>
    private GameOptions options;
    /// <summary>
    /// Labels that refreshtextlanguage writes must be assigned in the Inspector. A null one makes
    /// the refresh throw at that assignment and leaves every label after it unchanged.
    /// </summary>
    public UILabel oneplayer;
    public UILabel twoplayers;

    public UILabel booster;
    public UILabel dialogcomfirmunlockmode;
    public UILabel titlebosster;
    public UILabel clickonicontobuy;
    public UILabel descboosterhead;
    public UILabel descboosterstrength;
    public UILabel descboosterdeadly;
    public UILabel descboostershield;
    public UILabel descboosterweapon;
    public UILabel title2playervesus;
    public UILabel p1stickmanname;
    public UILabel p1weaponleft;
    public UILabel p1weaponright;
    public UILabel p2stickmanname;
    public UILabel p2weaponleft;
    public UILabel p2weaponright;
    public UILabel areaname;
    public UILabel title1playermode;
    public UILabel continue1playermode;
    public UILabel selectlevel1playermode;
    public UILabel endless1playermode;
    public UILabel titleoption;
    public UILabel particeloptions;
    public UILabel replaylb;
    public UILabel particeltypeoptions;
    public UILabel soundoptions;
    public UILabel soundtypeoption;
    public UILabel musicoptions;
    public UILabel musictypeoption;
    public UILabel joysticksadeoption;
    public UILabel joysticksadetypeoption;
    public UILabel languageoption;
    public UILabel languagetypeoption;
    public UILabel titlecomfirmexit;
    public UILabel contentcomfirmexit;
    public UILabel cancelcomfirmexit;

    public UILabel titledailyreward;
    public UILabel day1;
    public UILabel day2;
    public UILabel day3;
    public UILabel day4;
    public UILabel day5;
    public UILabel collect;

    // Use this for initialization
    void Start()
    {
        // FindObjectOfType returns null when no GameOptions exists, and the refresh below then
        // throws on its first options.getlanguage() call.
        options = FindObjectOfType<GameOptions>();
        refreshtextlanguage();
    }

    /// <summary>
    /// Runs top to bottom with no checks. An exception from any key lookup or label stops it, so
    /// earlier labels hold new text while later ones keep their old text.
    /// </summary>
    public void refreshtextlanguage()
    {
        // Every line has the same shape: a key into the shared language table, then the variant
        // for the language GameOptions reports at that moment.
        oneplayer.text = modelplugin.Share.languagemode.languages["1 PLAYER"].getLanguage(options.getlanguage());
        twoplayers.text = modelplugin.Share.languagemode.languages["2 PLAYER"].getLanguage(options.getlanguage());

        booster.text = modelplugin.Share.languagemode.languages["BOOSTERS"].getLanguage(options.getlanguage());
        
        dialogcomfirmunlockmode.text = modelplugin.Share.languagemode.languages["UnlockDesc"].getLanguage(options.getlanguage());
        // Shares the BOOSTERS key with booster, so the menu button and the panel title always show
        // the same text.
        titlebosster.text = modelplugin.Share.languagemode.languages["BOOSTERS"].getLanguage(options.getlanguage());

        clickonicontobuy.text = modelplugin.Share.languagemode.languages["Boosters Desc"].getLanguage(options.getlanguage());
        descboosterhead.text = modelplugin.Share.languagemode.languages["Health Booster Desc"].getLanguage(options.getlanguage());
        descboosterstrength.text = modelplugin.Share.languagemode.languages["Strength Booster Desc"].getLanguage(options.getlanguage());
        descboosterdeadly.text = modelplugin.Share.languagemode.languages["Kill Booster Desc"].getLanguage(options.getlanguage());
        descboostershield.text = modelplugin.Share.languagemode.languages["Shield Booster Desc"].getLanguage(options.getlanguage());
        descboosterweapon.text = modelplugin.Share.languagemode.languages["Weapon Booster Desc"].getLanguage(options.getlanguage());

        title2playervesus.text = modelplugin.Share.languagemode.languages["VERSUS"].getLanguage(options.getlanguage());
        p1stickmanname.text = modelplugin.Share.languagemode.languages["P1 Stickman:"].getLanguage(options.getlanguage());
        p1weaponleft.text = modelplugin.Share.languagemode.languages["P1 Left Arm:"].getLanguage(options.getlanguage());
        p1weaponright.text = modelplugin.Share.languagemode.languages["P1 Right Arm:"].getLanguage(options.getlanguage());
        p2stickmanname.text = modelplugin.Share.languagemode.languages["P2 Stickman:"].getLanguage(options.getlanguage());
        p2weaponleft.text = modelplugin.Share.languagemode.languages["P2 Left Arm:"].getLanguage(options.getlanguage());
        p2weaponright.text = modelplugin.Share.languagemode.languages["P2 Right Arm:"].getLanguage(options.getlanguage());
        areaname.text = modelplugin.Share.languagemode.languages["Arena:"].getLanguage(options.getlanguage());

        // Reuses the 1 PLAYER key that also fills oneplayer, so the mode title and the menu button
        // stay identical.
        title1playermode.text = modelplugin.Share.languagemode.languages["1 PLAYER"].getLanguage(options.getlanguage());
        continue1playermode.text = modelplugin.Share.languagemode.languages["CONTINUE"].getLanguage(options.getlanguage());
        selectlevel1playermode.text = modelplugin.Share.languagemode.languages["SELECT LEVEL"].getLanguage(options.getlanguage());
        endless1playermode.text = modelplugin.Share.languagemode.languages["ENDLESS MODE"].getLanguage(options.getlanguage());

        titleoption.text = modelplugin.Share.languagemode.languages["OPTIONS"].getLanguage(options.getlanguage());
        particeloptions.text = modelplugin.Share.languagemode.languages["Particles:"].getLanguage(options.getlanguage());
        soundoptions.text = modelplugin.Share.languagemode.languages["Sounds:"].getLanguage(options.getlanguage());
        musicoptions.text = modelplugin.Share.languagemode.languages["Music:"].getLanguage(options.getlanguage());
        joysticksadeoption.text = modelplugin.Share.languagemode.languages["Joystick Side:"].getLanguage(options.getlanguage());
        languageoption.text = modelplugin.Share.languagemode.languages["Language:"].getLanguage(options.getlanguage());
        replaylb.text = modelplugin.Share.languagemode.languages["Replay:"].getLanguage(options.getlanguage());

        // Captions for the exit confirmation dialog: title, body text and cancel button.
        titlecomfirmexit.text = modelplugin.Share.languagemode.languages["Exit Game"].getLanguage(options.getlanguage());
        contentcomfirmexit.text = modelplugin.Share.languagemode.languages["ExitDesc"].getLanguage(options.getlanguage());
        cancelcomfirmexit.text = modelplugin.Share.languagemode.languages["CANCEL"].getLanguage(options.getlanguage());

        // Daily-reward panel captions. The day keys are used exactly as written, and each label
        // shows whatever text the table holds for its key.
        titledailyreward.text = modelplugin.Share.languagemode.languages["DAILY REWARD"].getLanguage(options.getlanguage());
        day1.text = modelplugin.Share.languagemode.languages["1001 day"].getLanguage(options.getlanguage());
        day2.text = modelplugin.Share.languagemode.languages["2502 day"].getLanguage(options.getlanguage());
        day3.text = modelplugin.Share.languagemode.languages["5003 day"].getLanguage(options.getlanguage());
        day4.text = modelplugin.Share.languagemode.languages["10004 day"].getLanguage(options.getlanguage());
        day5.text = modelplugin.Share.languagemode.languages["20005 day"].getLanguage(options.getlanguage());
        collect.text = modelplugin.Share.languagemode.languages["COLLECT"].getLanguage(options.getlanguage());
    }
	// Update is called once per frame
	void Update () 
    {
        
	}
}
