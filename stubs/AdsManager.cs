// A plain stand-in for the ad service, which is not rebuilt: it shows no ad, only writes what was
// asked to standard output and counts it.
using System;
using UnityEngine;

public class AdsManager : MonoBehaviour
{
	public int banners;
	public int interstitials;

	public void CallAD () {
		banners++;
		Console.WriteLine("AdsManager: banner");
	}

	public void CallInterstitial () {
		interstitials++;
		Console.WriteLine("AdsManager: interstitial");
	}
}
