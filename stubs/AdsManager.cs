// A stand-in for the game's ad service, whose ad networks can't run here: it shows nothing and
// logs each ad it is asked for.
using UnityEngine;

public class AdsManager {
	public static AdsManager Instance = new AdsManager ();
	public static bool IsNextLevelClick;

	public void ShowInterstitial ()
	{
		MonoBehaviour.print ("ad: interstitial");
	}

	public void ShowStartApp ()
	{
		MonoBehaviour.print ("ad: startapp");
	}

	public void ShowUnityadd ()
	{
		MonoBehaviour.print ("ad: unity");
	}
}
