/*
 * Title screen that activates Google Play Games, starts sign-in without using its result, and
 * caches a Chartboost interstitial.
 */
using UnityEngine;
using GooglePlayGames;


public class StartTouch : MonoBehaviour {

	public GUITexture background;
	public GUIText text;
	// Use this for initialization
	void Start () {
		GooglePlayGames.PlayGamesPlatform.Activate();
		
		Social.localUser.Authenticate((bool success) => {
		});


		text.animation.Play();
		ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
	}

	
	void Fullgame () {

	}
	void Update () {

		if(Input.touchCount == 1)
		{
			Touch touch = Input.touches[0];
			// A single tap ending on the background shows "Loading..." with a spinner and loads
			// factory3 directly.
			if (touch.phase == TouchPhase.Ended && background.HitTest(touch.position))
			{		
				text.text = "Loading...";
				Handheld.StartActivityIndicator ();
				Application.LoadLevel("factory3");
			}
			
			
			
		}
	
	}





	
}
