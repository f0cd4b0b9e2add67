/*
 * Ends a race round. Update copies the ScoreListener total into overallscore every frame, so
 * Round_Over always works with the latest score. Round_Over hides the in-game GUI, removes the
 * dashboard, the pause menu and the spawned car, and turns the score into prize money. It then
 * updates the per-scene best score and the leaderboard, and calls AddMoney. While the panel is
 * showing, Update also handles taps on the leaderboard and continue buttons.
 */
using UnityEngine;
using System;
using GooglePlayGames;



public class RoundOver : MonoBehaviour {

	//Main
	public float overallscore;
	public bool over;
	public bool added;
	public float yourprize ;
	public int yourprizeint;
	public int money;
	public int highscore;
	public string leaderboardID;
	public int thirdprize = 200, secondprize = 300, firstprize = 500;
	public int third = 1000, second = 2000, first = 3000;
	//Object types
	public GameObject roundover;
	public GameObject gui;
	public GameObject dashboard;
	public GUIText myscore;
	public GUIText prize;
	public GUIText highestscore;
	public GUITexture continue_button;
	public GUITexture leaderboard;
	
	//Class

	ScoreListener scorelistener;
	CarSpawner carspawner;
	
	void Start () 
	{
		scorelistener = FindObjectOfType(typeof(ScoreListener)) as ScoreListener;
		carspawner = FindObjectOfType(typeof(CarSpawner)) as CarSpawner;
		dashboard = GameObject.Find("DashBoard");

		roundover.SetActive(false);

		ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);

		AdBuddizBinding.CacheAds();


	}

	void Update ()
	{
		overallscore = scorelistener.overall;
		money = PlayerPrefs.GetInt("Money");
		
		// Only a single touch is handled, and a button reacts only when the touch ends over it.
		if(roundover.activeSelf && Input.touchCount == 1)
		{
			Touch touch = Input.touches[0];
			if (touch.phase == TouchPhase.Ended && leaderboard.HitTest(touch.position))
			{
				PlayGamesPlatform.Instance.ShowLeaderboardUI(leaderboardID);
				
				
				
				
			}
			if(touch.phase == TouchPhase.Ended && continue_button.HitTest(touch.position))
			{
				// Normal time is restored before loading, because Time.timeScale carries over into
				// the next scene.
				Time.timeScale = 1;

				// Continue always queues factory3, not the scene that was just played.
				PlayerPrefs.SetString("level", "factory3");
				PlayerPrefs.Save();
				Application.LoadLevel("loadscreen");
				
				
			}


		}
		
		
	}
	
	public void AddMoney()
	{
		// The added flag limits the money and the ad to one per round. Chartboost is tried first,
		// and AdBuddiz is used when no interstitial is cached.
		if(!added)
		{
			PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + yourprizeint);

			if(ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.Default))
			{
				ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);

			}
			else
			{
				AdBuddizBinding.ShowAd();
			}
			added = true;
		}


	}
	
	//Roudn over
	public void Round_Over()
	{
		
		over = true;
		gui.SetActive(false);
		roundover.SetActive(true);
		Destroy(dashboard);
		Destroy(GameObject.Find("Pause Menu"));
		// The prize is truncated: an overall score of 2549.7 gives 254 and shows "$254", while the
		// score text rounds to 2550.
		yourprizeint = (int)(overallscore /10f);
		myscore.text = Mathf.RoundToInt(overallscore).ToString();
		prize.text = "$" + yourprizeint.ToString();

		
		// The score is reported online and stored as the best only when it beats the stored best.
		if(PlayerPrefs.GetInt(Application.loadedLevelName + "highscore") >= overallscore)
		{
			highestscore.text = Convert.ToString(PlayerPrefs.GetInt(Application.loadedLevelName + "highscore"));
		}
		else
		{
			highestscore.text = Convert.ToString((int)overallscore);
			// The callback ignores whether reporting succeeded; the local best is stored either
			// way.
			Social.ReportScore((int)overallscore, leaderboardID , (bool success) => {
			});
			PlayerPrefs.SetInt(Application.loadedLevelName + "highscore", (int)overallscore);
		}

		// Runs after yourprizeint is set, since AddMoney credits that value.
		AddMoney();


		Destroy(carspawner.car);
		



	
	}

}
