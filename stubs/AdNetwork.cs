// Stand-in for the Chartboost ad network: it shows no ad, it only logs which one was asked for.
public static class AdNetwork
{
	public static void showChartboost (string location)
	{
		UnityEngine.Debug.Log ("ad asked for: Chartboost " + location);
	}
}
