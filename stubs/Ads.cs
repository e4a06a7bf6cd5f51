// Stand-in for the ad network's component on the game scenes' Ads and VideoAds objects: it shows no ad, it says and counts.
using System;

using UnityEngine;

[Serializable]
public class Ads : MonoBehaviour
{

	public int shown;

	public virtual void ShowAd()
	{
		shown++;
		Console.WriteLine("ad: " + gameObject.name);
	}

}
