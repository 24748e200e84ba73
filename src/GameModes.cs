/*
 * Builds the data for one game mode. The constructor keeps the mode's map list, casts the numeric
 * id to Mode, and looks up a localized display name in the shared language table, using the
 * language index from GameOptions.
 */
using System.Collections.Generic;
using UnityEngine;
using modelplugin;

public class GameModes
{
    public List<MapData> listMap;
    public string modeName;
    /// <summary>
    /// Mode values run in the same 0 to 12 order as the cases in SetGameMode, so the cast and the
    /// name lookup agree for a given id.
    /// </summary>
    public Mode currMode;

    public GameModes(List<MapData> listMap, int id, GameOptions options){
        this.listMap = listMap;
        currMode = (Mode)id;
        SetGameMode(id, options);
    }

	/// <summary>
	/// An id outside 0 to 12 matches no case and leaves modeName unchanged, which is null when
	/// called from the constructor. Each case passes a fixed key and picks that entry's text for
	/// the current language index.
	/// </summary>
	public void SetGameMode(int id, GameOptions options){
		switch (id) {
		    case 0:
			    modeName = Share.languagemode.languages ["CLASSIC STICK"].getLanguage(options.getlanguage());
		    break;
		    case 1:
				modeName = Share.languagemode.languages ["Argry STICK"].getLanguage(options.getlanguage());
		    break;
		    case 2:
				modeName = Share.languagemode.languages ["Rugby STICK"].getLanguage(options.getlanguage());
		    break;
		    case 3:
				modeName = Share.languagemode.languages ["Baseball STICK"].getLanguage(options.getlanguage());
		    break;
		    case 4:
				modeName = Share.languagemode.languages ["Pilot STICK"].getLanguage(options.getlanguage());
		    break;
		    case 5:
			    modeName = Share.languagemode.languages ["Rich STICK"].getLanguage(options.getlanguage());
		    break;
		    case 6:
				modeName = Share.languagemode.languages ["Santa vs Pumpkin"].getLanguage(options.getlanguage());
		    break;
		    case 7:
				modeName = Share.languagemode.languages ["Captain America Hero"].getLanguage(options.getlanguage());
		    break;
		    case 8:
				modeName = Share.languagemode.languages ["DEADPOOL Hero"].getLanguage(options.getlanguage());
		    break;
		    case 9:
				modeName = Share.languagemode.languages ["Hulk Hero"].getLanguage(options.getlanguage());
		    break;
		    case 10:
				modeName = Share.languagemode.languages ["Iron Hero"].getLanguage(options.getlanguage());
		    break;
		    case 11:
				modeName = Share.languagemode.languages ["Spiderman Hero"].getLanguage(options.getlanguage());
		    break;
			case 12:
				modeName = Share.languagemode.languages ["STICK BOXING"].getLanguage (options.getlanguage ());
		    break;
		}
	}

    public enum Mode{
        Classic,Agry,Oval,Baseball,Pilot,Rick,Santa,American,Deadpool,Hulk,Iron,Spider,Boxing
    }
}
