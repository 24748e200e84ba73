// Plain stand-ins for outside services the menu calls, each printing what it was asked:
// GoogleAnalyticsV3 (screen logging), Everyplay (the replay recorder), ShowAdmob (the AdMob banner)
// and AutoFade (a scene change with a fade; here no fade, handed on to Application.LoadLevel).
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public void LogScreen(string title) { EngineHost.Print("Analytics: screen " + title); }
}

public static class Everyplay
{
	public static void Show() { EngineHost.Print("Everyplay: replay recorder shown"); }
}

public class ShowAdmob
{
	private static readonly ShowAdmob instance = new ShowAdmob();
	public static ShowAdmob Instance { get { return instance; } }

	public void showBanner() { EngineHost.Print("Banner: shown"); }
	public void hideBanner() { EngineHost.Print("Banner: hidden"); }
}

public static class AutoFade
{
	public static void LoadLevel(string level, float fadeOutTime, float fadeInTime, Color color)
	{
		Application.LoadLevel(level);
	}
}
