// Stand-ins for the ad and Play-services plug-ins: the banner ad (AdsDemo), the interstitial ad
// (AndroidAdMobBannerInterstitial) and the Play-services sign-in connector. No ad is shown and no
// one is signed in; each prints what it was asked, and the connector answers as a connected player.
using UnityEngine;

public class AdsDemo : MonoBehaviour
{
	public void showAd()
	{
		Debug.Log("[ad] banner shown");
	}

	public void hideAd()
	{
		Debug.Log("[ad] banner hidden");
	}
}

public class AndroidAdMobBannerInterstitial : MonoBehaviour
{
	public int shown;

	public void ShowBanner()
	{
		shown++;
		Debug.Log("[ad] interstitial shown");
	}
}

public class PlayServicesConnector : MonoBehaviour
{
	public void ConnectToPlaySertivce()
	{
		Debug.Log("[play services] connect requested");
		gameObject.SendMessage("PlayerConnectd");
	}
}
