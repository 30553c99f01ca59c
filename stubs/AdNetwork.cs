// A plain stand-in for the ad network: it shows no ad and prints which one it was asked for.
using UnityEngine;

public static class AdNetwork
{
	public static void Show(string ad) => Engine.Print("ad: " + ad);
}
