/*
 * Runs the game round from Update each frame. RoundReset starts a round when a static flag asks
 * for it, enemies then spawn one at a time with speed and point-sound pitch rising by score tier,
 * and RoundEnd stops the round once collided is set. It shares state with GUIManager and other
 * code through static fields such as goButtonActivated, collided, gameOn, enemiesPresent and
 * playerScore. After a round ends, Shrink starts a one-second wait before the replay and back
 * buttons appear, and that moment also counts rounds toward an interstitial ad unless removeads
 * was bought.
 */
using UnityEngine;
using GooglePlayGames;

public class Gameplay : MonoBehaviour
{
	public GameObject replayButton;
	public GameObject backButton;
	public GameObject GameMusicPlayer;
	public GameObject PointPlayer;
	public GameObject swipeIndicator;
	public GameObject scoreVisible;
	public GameObject highScoreVisible;
	public TextMesh playerScoreText;
	public TextMesh playerHighScoreText;
	/// <summary>
	/// doItOnce limits RoundEnd to one call per round; RoundReset sets it back to true.
	/// </summary>
	private bool doItOnce = true;
	public static bool goButtonActivated = false;
	public static bool fromMain2 = false;
	/// <summary>
	/// True while a round runs; GUIManager.Update lets the back key quit only when it is false.
	/// </summary>
	public static bool gameOn = false;
	public static bool collided = false;
	public static bool doubleCheck = false;
	
	//Prefabs
	public GameObject[] enemySquare;
	//PREFAB - the public GameObject so the Main Script can edit it and i can be spit out
	private float enemySquareX = 0.0f;
	//PREFAB - x coord
	private float enemySquareY = 0.0f;
	//PREFAB - y coord
	private float enemySquareZ = -0.5f;
	//PREFAB - z coord
	
	public static float enemiesPresent = 0.0f;
	//PREFAB - determines if there already is an enemy on screen
	
	public static float enemySpeed = .06f;
	//ENEMY - this sets how fast they will drop. i know. i hate it too.
	
	//Player Score
	public static int playerScore = 0;
	public static int playerBestScore = 0;
	
	/// <summary>
	/// Seconds counted since Shrink set timedButtons1; both are reset once a full second has
	/// passed.
	/// </summary>
	private float timedButtons = 0.0f;
	private bool timedButtons1 = false;
	
	private float timer = 0.0f;


	/// <summary>
	/// Only raises the flag; Update does the one-second wait.
	/// </summary>
	private void Shrink()
	{
		//waits 1 seconds before buttons appear
		timedButtons1 = true;
	}

	/// <summary>
	/// goButtonActivated is set true so that the first Update calls RoundReset and a round starts
	/// straight away.
	/// </summary>
	void Start()
	{
		// initialize menu items
		backButton.gameObject.SetActive(false);
		scoreVisible.gameObject.SetActive(false);
		highScoreVisible.gameObject.SetActive(false);
		swipeIndicator.gameObject.SetActive(false);
		swipeIndicator.transform.position = new Vector3(0.0f, 0.0f, 0.0f);
		replayButton.gameObject.SetActive(false);
		enemiesPresent = 0.0f;
		enemySpeed = .06f;
		gameOn = false;
		goButtonActivated = true;

		// The interstitial is created and requested only while removeads is unowned; otherwise the
		// field stays null.
		if (Unibiller.GetPurchaseCount("removeads") < 1) {
			interstitial = new GoogleMobileAds.Api.InterstitialAd("INTERSTITIAL_AD_UNIT_ID");
			
			GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder()
					.AddTestDevice("TEST_DEVICE_ID_1")
					.AddTestDevice("TEST_DEVICE_ID_2")       // My test device.
					.Build();
			//TEST REQUEST
			
			interstitial.LoadAd(request);
		}
	}
	
	private GoogleMobileAds.Api.InterstitialAd interstitial;
	//admob
	
	private bool interstitialGo = false;
	
	/// <summary>
	/// Destroys the current interstitial before a new one is created and loaded, so only one exists
	/// at a time.
	/// </summary>
	private void requestNewAd(){
		
		interstitial.Destroy();
		interstitial = new GoogleMobileAds.Api.InterstitialAd("INTERSTITIAL_AD_UNIT_ID");
		
		GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder()
				.AddTestDevice("TEST_DEVICE_ID_1")
				.AddTestDevice("TEST_DEVICE_ID_2")       // My test device.
				.Build();
		//TEST REQUEST
		
		interstitial.LoadAd(request);
		
	}
	
	private void Update(){

		if(interstitialGo){
			// A pending ad is shown only if it has finished loading; either way the counter
			// returns to 0 and the request is dropped.
			if(interstitial.IsLoaded()){
				interstitial.Show();
			}

			SaveManager.showAd = 0;
			interstitialGo = false;
		}
		

		if(timedButtons1){
			timedButtons += Time.deltaTime;
			
			if(timedButtons >= 1){
								
				// Ad counter trace: over the first five round ends showAd goes from 1 to 5, and
				// the first of those requests a fresh ad. At the sixth, showAd is 5, so
				// interstitialGo is set and the next frame shows the ad and resets showAd to 0.
				// The seventh brings showAd back to 1 and requests another ad.
				if (Unibiller.GetPurchaseCount("removeads") < 1) {

					if(SaveManager.showAd >= 5)
						interstitialGo = true;
					
					else
						SaveManager.showAd++;
				
					if(SaveManager.showAd == 1)
						requestNewAd();
				}
				//ADS ONLY ON THIS VERSION
				
				
				backButton.gameObject.SetActive(true);
				replayButton.gameObject.SetActive(true);
				highScoreVisible.gameObject.SetActive(true);
				
				timedButtons1 = false;
				timedButtons = 0.0f;
			}
		}
		
		// RoundReset clears goButtonActivated but leaves fromMain2 unchanged.
		if(fromMain2 == true){
			RoundReset ();
		}
		
		if(goButtonActivated == true){
			RoundReset ();
		}
	
		// doItOnce keeps the end-of-round steps from repeating on later frames while collided
		// stays true.
		if(collided == true && doItOnce == true){
			swipeIndicator.gameObject.SetActive(false);
			swipeIndicator.transform.position = new Vector3(0.0f, 0.0f, 0.0f);
			RoundEnd ();
			doItOnce = false;
		}
		
		if(gameOn == true){
			
			swipeIndicator.gameObject.SetActive(true);
			// A Lerp factor of 0.0005 moves the indicator 0.05% of the remaining distance toward y
			// -0.875 each frame, so its speed depends on the frame rate.
			swipeIndicator.transform.position = Vector3.Lerp(swipeIndicator.transform.position, new Vector3(0.0f, -0.875f, 0.0f), .0005f);
			playerScoreText.text = playerScore.ToString();
			

			// enemiesPresent acts as a flag: a spawn sets it to 1, and the next spawn waits until
			// it drops below 1 and 0.3 seconds more have passed.
			if(enemiesPresent < 1){
				timer += Time.deltaTime;
				
				// easy mode
				if(timer > .3f && playerScore < 10){
					//instantaites random enemy since all are active right now
					
					ClearFills();
					
					// Pitch starts at 0.35 from RoundReset and rises 0.025 per spawn, reaching 0.6
					// after ten spawns; only the hardcore tier checks a limit.
					PointPlayer.gameObject.audio.pitch = PointPlayer.gameObject.audio.pitch + 0.025f;
					
					AudioManager.Instance.PlayWhoosh();
					
					// Integer Random.Range excludes the upper bound, so this tier picks index 0 or
					// 1; later tiers widen to 0-2, 0-4, 0-6 and 0-8, so enemySquare needs at least
					// nine entries.
					int i = Random.Range(0, 2);
					Instantiate(enemySquare[i], new Vector3(enemySquareX, enemySquareY, enemySquareZ), Quaternion.identity);
					enemiesPresent = 1.0f;
					timer = 0.0f;
					
					// The cap is checked before adding, so speed can pass 0.25 by one step, e.g.
					// 0.249 + 0.0045 = 0.2535; starting from 0.06, ten easy spawns give 0.105.
					if(enemySpeed <= .25f)
						enemySpeed = enemySpeed + .0045f;
				}
				
				// medium mode
				if(timer > .3f && playerScore >= 10 && playerScore < 20){
					//instantaites random enemy since all are active right now
					
					ClearFills();
					
					PointPlayer.gameObject.audio.pitch = PointPlayer.gameObject.audio.pitch + 0.025f;
					
					AudioManager.Instance.PlayWhoosh();
					
					int i = Random.Range(0, 3);
					Instantiate(enemySquare[i], new Vector3(enemySquareX, enemySquareY, enemySquareZ), Quaternion.identity);
					enemiesPresent = 1.0f;
					timer = 0.0f;
					
					if(enemySpeed <= .25f)
						enemySpeed = enemySpeed + .002f;
				}
				
				// hard mode
				if(timer > .3f && playerScore >= 20 && playerScore < 30){
					//instantaites random enemy since all are active right now
					
					ClearFills();
					
					PointPlayer.gameObject.audio.pitch = PointPlayer.gameObject.audio.pitch + 0.025f;
					
					AudioManager.Instance.PlayWhoosh();
					
					int i = Random.Range(0, 5);
					Instantiate(enemySquare[i], new Vector3(enemySquareX, enemySquareY, enemySquareZ), Quaternion.identity);
					enemiesPresent = 1.0f;
					timer = 0.0f;
					
					if(enemySpeed <= .25f)
						enemySpeed = enemySpeed + .0015f;
				}  
				
				// expert mode
				if(timer > .3f && playerScore >= 30 && playerScore < 50){
					//instantaites random enemy since all are active right now
					
					ClearFills();
					
					PointPlayer.gameObject.audio.pitch = PointPlayer.gameObject.audio.pitch + 0.025f;
					
					AudioManager.Instance.PlayWhoosh();
					
					int i = Random.Range(0, 7);
					Instantiate(enemySquare[i], new Vector3(enemySquareX, enemySquareY, enemySquareZ), Quaternion.identity);
					enemiesPresent = 1.0f;
					timer = 0.0f;
					
					if(enemySpeed <= .25f)
						enemySpeed = enemySpeed + .001f;
				}  
				
				// hardcore mode
				if(timer > .3f && playerScore >= 50){
					//instantaites random enemy since all are active right now
					
					ClearFills();
					
					// Pitch rises only while it is at most 1, so it stops one step past 1 at most.
					if(PointPlayer.gameObject.audio.pitch <= 1){
						PointPlayer.gameObject.audio.pitch = PointPlayer.gameObject.audio.pitch + 0.025f;
					}
					
					AudioManager.Instance.PlayWhoosh();
					
					int i = Random.Range(0, 9);
					Instantiate(enemySquare[i], new Vector3(enemySquareX, enemySquareY, enemySquareZ), Quaternion.identity);
					enemiesPresent = 1.0f;
					timer = 0.0f;
					
					if(enemySpeed <= .25f)
						enemySpeed = enemySpeed + .001f;
				} 
				
				
			}
			
			if (doubleCheck == true){
				AchievementCheck ();
			}
			
		}

		// Runs every frame whether or not a round is on, so the label follows any change to
		// bestScore.
		playerHighScoreText.text = SaveManager.bestScore.ToString();
	}
		
	
	
	
	/// <summary>
	/// Plays the game-over sound, starts the one-second button delay and stops the round music. It
	/// saves a new best only when playerScore beats it, then counts the game. When Play Games is
	/// enabled it reports the best score, not this round's score, to the leaderboard.
	/// </summary>
	public void RoundEnd()
	{
		AudioManager.Instance.PlayGameOver();
		
		Shrink ();
		
		//End what is needed
		gameOn = false;
		
		GameMusicPlayer.gameObject.audio.Stop();

		playerBestScore = SaveManager.bestScore;
		

		if(playerScore > playerBestScore){
			
			SaveManager.bestScore = playerScore;
			
			playerBestScore = SaveManager.bestScore;

			SaveManager.SaveData();
			
		}

		SaveManager.gamesPlayed++;
		
		SaveManager.SaveData();
		
		if (SaveManager.gPlusEnabled != 0 ){

			Social.ReportScore(SaveManager.bestScore, "LEADERBOARD_ID", (bool success) => { });
		}
		
	}
	
		
	/// <summary>
	/// Clears fills and every object tagged Explode, restores speed to 0.06 and pitch to 0.35,
	/// zeroes the score and resets the round flags. Round music starts only when the saved music
	/// setting is 1. gameOn is set last; since Update calls this before its gameOn check, spawning
	/// begins in the same frame.
	/// </summary>
	public void RoundReset()
	{
		ClearFills();

		GameObject[] Explode = GameObject.FindGameObjectsWithTag("Explode");
		for(int i = 0 ; i < Explode.Length ; i ++)
		{
			
			Destroy(Explode[i]);
		}

		enemySpeed = .06f;
		enemiesPresent = 0.0f;
		
		scoreVisible.gameObject.SetActive(true);
		highScoreVisible.gameObject.SetActive(false);
		
		backButton.gameObject.SetActive(false);
		
		replayButton.gameObject.SetActive(false);
		
		doItOnce = true;
		doubleCheck = false;
		playerScore = 0;
		
		goButtonActivated = false;
		
		collided = false;

		PointPlayer.gameObject.audio.pitch = .35f; 
		
		//play gameplay music
		// check if music is on
		if(SaveManager.musicEnabled == 1)
		{
			GameMusicPlayer.gameObject.audio.Play();
		}
		
		gameOn = true;
	}
	
	
	/// <summary>
	/// Static so that GUIManager can call it when leaving a game; it destroys every object tagged
	/// fillLose, leftFill or rightFill.
	/// </summary>
	public static void ClearFills()
	{
		GameObject[] leftFill = GameObject.FindGameObjectsWithTag("fillLose");
		for(int i = 0 ; i < leftFill.Length ; i ++)
		{
			
			Destroy(leftFill[i]);
		}


		GameObject[] left = GameObject.FindGameObjectsWithTag("leftFill");
		for(int i = 0 ; i < left.Length ; i ++)
		{
			
			Destroy(left[i]);
		}

		GameObject[] right = GameObject.FindGameObjectsWithTag("rightFill");
		for(int i = 0 ; i < right.Length ; i ++)
		{
			
			Destroy(right[i]);
		}
		
		
	}
	
	
	public void AchievementCheck(){
		
		
		doubleCheck = false;
	}
	
	
}
