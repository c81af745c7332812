/*
 * Drives the game's menus and buttons. Start loads saved settings, counts app launches and
 * activates Play Games. It also sets up billing and a hidden Google Mobile Ads banner, then shows
 * either the otherLORSADEX panel or the main menu first. ButtonPressed dispatches on a button name
 * string: it swaps panels by activating GameObjects, switches sound through AudioManager, and
 * starts or leaves a round through Gameplay's static flags. ToggleRefresh redraws the toggle
 * sprites from SaveManager values, and several toggles read a button's current sprite to pick a
 * direction, so sprites and saved values have to stay in step.
 */
using UnityEngine;
using UnityEngine.UI;

using Unibill;
using Unibill.Impl;

using GooglePlayGames;

public class GUIManager : MonoBehaviour {

	/// <summary>
	/// subject and body are filled by the ShareScore case and read by shareText when it builds the
	/// share intent.
	/// </summary>
	private string subject = string.Empty;
	private string body = string.Empty;
	
	/// <summary>
	/// Static flag that is true while the Play Games question panel is open; most ButtonPressed
	/// cases do nothing while it is true, and QuestionsOFF clears it.
	/// </summary>
	public static bool questionOpen= false;

	public GameObject mainMenu;
	public GameObject optionsMenu;
	public GameObject gameGUI;
	public GameObject otherLORSADEX;
	public GameObject howToPlayFade;
	public GameObject googlePlus;

	public static bool disableTouch = false;

	public SpriteRenderer GPlusToggleButton;
	/// <summary>
	/// Index 0 is shown when SaveManager.gPlusEnabled is 1 and index 1 otherwise; the audio and
	/// music sprite arrays use the same order, 0 for on and 1 for off.
	/// </summary>
	public Sprite[] GPlusToggleButtonTextures;
	
	public SpriteRenderer audioButton;
	public Sprite[] audioButtonTextures;

	public SpriteRenderer musicButton;
	public Sprite[] musicButtonTextures;



	public Transform noAds;
	public Transform noAdsThanks;

	public TextMesh playerBestScoreText;


	//admob
	private GoogleMobileAds.Api.BannerView bannerView;
	
	public SpriteRenderer adsLocationButton;
	/// <summary>
	/// Index 0 marks the banner at the bottom (SaveManager.adsLocation 1) and index 1 marks the
	/// top; AdsLocation reads this sprite to decide which way to switch.
	/// </summary>
	public Sprite[] adsLocationButtonTextures;
	
	private void Awake(){
		
		
		// The second assignment overrides the first, so the screen ends up in portrait.
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		Screen.orientation = ScreenOrientation.Portrait;
		
		
	}

	void Start()
	{

		Application.targetFrameRate = 60;

		// Saved settings are loaded before anything below reads SaveManager values.
		SaveManager.LoadData();
		
		
		QuestionsOFF();
		
		questionOpen = false;

		// The launch count is saved at once, so the first launch reads 1 below and every later
		// launch reads more than 1.
		SaveManager.timesOpened = SaveManager.timesOpened + 1;

		SaveManager.SaveData();

		GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
		GooglePlayGames.PlayGamesPlatform.Activate();
		
		// From the second launch on, the otherLORSADEX panel is shown first with all menus hidden;
		// HideOtherLORSADEX brings up the main menu when it closes.
		if (SaveManager.timesOpened > 1) 
		{
			otherLORSADEX.gameObject.SetActive(true);
			mainmenuOFF();
			optionsOFF();
			gameGUIOFF();
		} 
		else 
		{

			otherLORSADEX.gameObject.SetActive(false);
			mainmenuON ();
			optionsOFF();
			gameGUIOFF();
		}
			
		// bannerView is first assigned here, and the GoButton, PlayNow and BackFromGame cases call
		// it afterwards.
		AdsLocationStart();

		// The readiness handler does nothing on success; purchase counts are read straight from
		// Unibiller wherever they are needed.
		Unibiller.onBillerReady += (state) =>  {
			if (state == UnibillState.SUCCESS) {

			}
		};
		Unibiller.Initialise(null);

		// Sign-in is tried at launch only if Play Games was enabled before, and its result is
		// ignored.
		if (SaveManager.gPlusEnabled != 0){

			Social.localUser.Authenticate((bool success) => {

			});

		}
		



		// On the very first launch with Play Games off, the sign-in question panel opens and
		// questionOpen blocks the other buttons until the panel is closed.
		if (SaveManager.timesOpened == 1 && SaveManager.gPlusEnabled == 0)
		{
			questionOpen = true;

			googlePlus.gameObject.SetActive(true);

			howToPlayFade.gameObject.SetActive(false);
		}
	}
	
	
	/// <summary>
	/// Dispatches on the pressed button's name; a name with no matching case does nothing.
	/// </summary>
	public void ButtonPressed (string name) {
		switch(name)
		{
		case "GoButton":
			// Setting goButtonActivated makes Gameplay.Update call RoundReset on its next frame;
			// the banner appears only while removeads has not been bought.
			if(questionOpen == false){
				Gameplay.goButtonActivated = true;
				if (Unibiller.GetPurchaseCount("removeads") < 1) {
					bannerView.Show();
				}
				
			}
			break;
		case "Options":
			if(questionOpen == false){

				// Redraws the toggle sprites from saved values before the options menu appears.
				ToggleRefresh();
				
				mainmenuOFF();
				optionsON ();
				
				AudioManager.Instance.PlayMenuClick();
			}
			break;
		case "RestorePurchase":
			AudioManager.Instance.PlayMenuClick();
			

			// The refresh that follows reads the purchase count as it stands at that moment.
			Unibiller.restoreTransactions();



			ToggleRefresh();
			break;
		case "Back":
			{
				AudioManager.Instance.PlayMenuClick();

				QuestionsOFF();
			}
			break;
		case "BackOptions":
			{
				AudioManager.Instance.PlayMenuClick();
				

				QuestionsOFF();
				
				mainmenuON ();
				optionsOFF();
			}
			break;
			
		case "BackFromGame":
			if(questionOpen == false){
				{
					AudioManager.Instance.PlayMenuClick();

				// Removes leftover fill objects from the round before the banner is hidden and the
				// main menu returns.
				Gameplay.ClearFills();
				
					//hide ad
					bannerView.Hide();


					mainmenuON ();
					optionsOFF();
					gameGUIOFF();
				}
			}
			break;
		case "PlayNow":
			if(questionOpen == false){
				{
					AudioManager.Instance.PlayMenuClick();
					
					// StartGame swaps the menu for the game GUI, and goButtonActivated then makes
					// Gameplay start the round.
					StartGame();
					
					Gameplay.goButtonActivated = true;

					if (Unibiller.GetPurchaseCount("removeads") < 1) {
						bannerView.Show();
					}
					
				}
			}
			break;
		case "AudioEnabler":
			// ChangeAudioState runs first, so the click sounds only when audio has just been
			// turned on, because PlayMenuClick checks audioEnabled; AudioToggle then flips the
			// sprite.
			AudioManager.Instance.ChangeAudioState();
			AudioManager.Instance.PlayMenuClick();
			AudioToggle();
			break;
		case "MusicEnabler":
			// Same order as the audio case: music is switched and saved, the click plays, then the
			// sprite flips.
			AudioManager.Instance.ChangeMusicState();
			AudioManager.Instance.PlayMenuClick();
			MusicToggle();
			break;
		case "LeaderBoards":
			if(questionOpen == false){
				LeaderBoards();
			}
			break;
		case "RateThisApp":
			if(questionOpen == false){
				RateThisApp ();
				QuestionsOFF ();
			}
			break;
		case "NoAds":
			if(questionOpen == false){

				// A purchase is started only when the item is not owned yet.
				if (Unibiller.GetPurchaseCount("removeads") < 1) {

					Unibiller.initiatePurchase("removeads", string.Empty);

				}

				ToggleRefresh();

				QuestionsOFF ();
			}
			break;
		case "GPlusToggle":


			// The sprite is first brought in line with the saved value, because GPlusToggle picks
			// its direction from the current sprite.
			ToggleRefresh();
				
				
			GPlusToggle();
				
			QuestionsOFF ();
			
				
			AudioManager.Instance.PlayMenuClick();
			break;
		case "Twitter":
			Application.OpenURL("http://twitter.com/cysanex");
			break;
		case "TweetScore":
			//saves the best score variable as a string
			//used later in the tweet screen, strings are the specific data type needed
			string eScore = SaveManager.bestScore.ToString();
			
			Application.OpenURL("http://twitter.com/intent/tweet?text=" + WWW.EscapeURL("My highest score is " + eScore + " in " + 
			                                                                "Side Swipe, the addictive game by @cysanex on #android @GooglePlay " +
			                                                                "https://play.google.com/store/apps/details?id=com.LORSADEX.sideswipe"));
			break;
		case "ShareScore":
			string fScore = SaveManager.bestScore.ToString();
			subject = "Side Swipe on Android";
			body = "My highest score is " + fScore + " in " + 
				"Side Swipe, the addictive game by @cysanex on #android @GooglePlay " +
					"https://play.google.com/store/apps/details?id=com.LORSADEX.sideswipe";
			
			
			// subject and body are set just above because shareText reads them from the fields.
			shareText();
			break;
		case "closeOtherLORSADEX":
			AudioManager.Instance.PlayMenuClick();
			GifSequence.visible = false;
			SaveManager.SaveData();
			HideOtherLORSADEX();
			break;
		case "Website":
			
							
			// GifSequence.bannerGame picks which store page opens, one for each value from 0 to 4;
			// any other value opens nothing.
			if(GifSequence.bannerGame == 0)
			{
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.LORSADEX.bingbong");
			}
			else if(GifSequence.bannerGame == 1)
			{
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.LORSADEX.highrise");
			}
			else if(GifSequence.bannerGame == 2)
			{
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.LORSADEX.flipflop");
			}
			else if(GifSequence.bannerGame == 3)
			{
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.LORSADEX.dingdong");
			}
			else if(GifSequence.bannerGame == 4)
			{
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.LORSADEX.bitblaster");
			}
			
			
						
			break;
		case "Website1":
			Application.OpenURL("http://play.google.com/store/apps/developer?id=Cysanex+Studios");

			break;
		case "AdsLocation":
			AdsLocation();
			break;
		}
	}
	
	/// <summary>
	/// Flips the banner between top and bottom. The current sprite tells where it is now; the
	/// sprite and SaveManager.adsLocation switch over; the old banner is destroyed; a new one is
	/// created, loaded and left hidden at the new position. For example, a sprite at index 1 (top)
	/// leads to adsLocation 1 and a bottom banner.
	/// </summary>
	private void AdsLocation(){
		
		if(adsLocationButton.sprite == adsLocationButtonTextures[1]){
			adsLocationButton.sprite = adsLocationButtonTextures[0];
			
			SaveManager.adsLocation = 1;
			
			bannerView.Destroy();
			bannerView = new GoogleMobileAds.Api.BannerView("BANNER_AD_UNIT_ID", GoogleMobileAds.Api.AdSize.Banner, GoogleMobileAds.Api.AdPosition.Bottom);
			
			// Create an empty ad request.
			bannerView.LoadAd(new GoogleMobileAds.Api.AdRequest.Builder().Build());
			
			bannerView.Hide();
			
			SaveManager.SaveData();
		}
		
		
		else{
			adsLocationButton.sprite = adsLocationButtonTextures[1];
			
			SaveManager.adsLocation = 0;
			
			bannerView.Destroy();
			bannerView = new GoogleMobileAds.Api.BannerView("BANNER_AD_UNIT_ID", GoogleMobileAds.Api.AdSize.Banner, GoogleMobileAds.Api.AdPosition.Top);
			
			// Create an empty ad request.
			bannerView.LoadAd(new GoogleMobileAds.Api.AdRequest.Builder().Build());
			
			bannerView.Hide();
			
			SaveManager.SaveData();
		}
		
	}
	
	/// <summary>
	/// Builds the first banner at the saved position, bottom for adsLocation 1 and top for anything
	/// else, then loads it and hides it until a round starts; there is no earlier banner to destroy
	/// here.
	/// </summary>
	private void AdsLocationStart(){

		if(SaveManager.adsLocation == 1){
			adsLocationButton.sprite = adsLocationButtonTextures[0];
			
			
			bannerView = new GoogleMobileAds.Api.BannerView("BANNER_AD_UNIT_ID", GoogleMobileAds.Api.AdSize.Banner, GoogleMobileAds.Api.AdPosition.Bottom);
			
			// Create an empty ad request.
			bannerView.LoadAd(new GoogleMobileAds.Api.AdRequest.Builder().Build());
			
			bannerView.Hide();
			
			SaveManager.SaveData();
		}
		
		else{
			adsLocationButton.sprite = adsLocationButtonTextures[1];

			bannerView = new GoogleMobileAds.Api.BannerView("BANNER_AD_UNIT_ID", GoogleMobileAds.Api.AdSize.Banner, GoogleMobileAds.Api.AdPosition.Top);
			
			// Create an empty ad request.
			bannerView.LoadAd(new GoogleMobileAds.Api.AdRequest.Builder().Build());
			
			bannerView.Hide();
			
			SaveManager.SaveData();
		}
	}
	
	/// <summary>
	/// mainmenuON also runs ToggleRefresh, so the toggles match saved values when the menu appears
	/// after this panel closes.
	/// </summary>
	private void HideOtherLORSADEX(){

			otherLORSADEX.gameObject.SetActive(false);
			mainmenuON ();
			optionsOFF();
			gameGUIOFF();
		
		howToPlayFade.gameObject.SetActive(true);
		
	}
	
	private void StartGame() {
		mainmenuOFF();
		gameGUION();
		
	}


	/// <summary>
	/// Redraws every toggle from saved values. While removeads is unowned, the ads location sprite
	/// follows adsLocation; once it is owned, the no-ads button and the ads location button are
	/// hidden and the thanks label is shown.
	/// </summary>
	private void ToggleRefresh(){

		if(SaveManager.gPlusEnabled == 1){
			GPlusToggleButton.sprite = GPlusToggleButtonTextures[0];
		}
		else{
			GPlusToggleButton.sprite = GPlusToggleButtonTextures[1];
		}

		if(SaveManager.audioEnabled == 1){
			audioButton.sprite = audioButtonTextures[0];
		}
		else{
			audioButton.sprite = audioButtonTextures[1];
		}
		
		if(SaveManager.musicEnabled == 1){
			musicButton.sprite = musicButtonTextures[0];
		}
		else{
			musicButton.sprite = musicButtonTextures[1];
		}
		
		
		
		if (Unibiller.GetPurchaseCount("removeads") < 1) {
			if(SaveManager.adsLocation == 1){
				adsLocationButton.sprite = adsLocationButtonTextures[0];
			}
			else{
				adsLocationButton.sprite = adsLocationButtonTextures[1];
			}
		}

		if (Unibiller.GetPurchaseCount("removeads") >= 1) {
			noAds.gameObject.SetActive(false);
			noAdsThanks.gameObject.SetActive(true);
			adsLocationButton.gameObject.SetActive(false);
		}
		else{
			noAds.gameObject.SetActive(true);
			noAdsThanks.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Direction comes from the sprite: index 1 (off) starts sign-in and anything else signs out.
	/// gPlusEnabled is set to 1 and saved before Authenticate reports back; on failure the callback
	/// sets it to 0, saves again and redraws, so the sprite returns to off.
	/// </summary>
	public void GPlusToggle(){
		
		if (GPlusToggleButton.sprite == GPlusToggleButtonTextures[1]){
			GPlusToggleButton.sprite = GPlusToggleButtonTextures[0];
			
			SaveManager.gPlusEnabled = 1;
			
			Social.localUser.Authenticate((bool success) => {
				if (!success) {
					SaveManager.gPlusEnabled = 0;
					SaveManager.SaveData();
					ToggleRefresh();
				}
			});
			
			Debug.Log("GooglePlus Logging In Toggle");
			
			SaveManager.SaveData();
		}
		else{
			GPlusToggleButton.sprite = GPlusToggleButtonTextures[1];
			
			// how to sign out from code
			GooglePlayGames.PlayGamesPlatform.Instance.SignOut();
			Debug.Log("GooglePlus SIGN OUT");
			
			
			SaveManager.gPlusEnabled = 0;
			
			SaveManager.SaveData();
		}
		
		
	}
	
	public void RateThisApp(){
		Application.OpenURL("market://details?id=com.LORSADEX.sideswipe");
		// Records that the store page was opened, whatever the player does there.
		SaveManager.ratedAlready = 1;
		SaveManager.SaveData();
		
	}
	
	/// <summary>
	/// Only flips the sprite without reading saved state, so it stays correct only when called once
	/// per ChangeAudioState.
	/// </summary>
	public void AudioToggle(){
		
		if (audioButton.sprite == audioButtonTextures[1]){
			audioButton.sprite = audioButtonTextures[0];
		}
		else{
			audioButton.sprite = audioButtonTextures[1];
		}
	}
	
	public void MusicToggle(){
		
		if (musicButton.sprite == musicButtonTextures[1]){
			musicButton.sprite = musicButtonTextures[0];
		}
		else{
			musicButton.sprite = musicButtonTextures[1];
		}
	}
	
	/// <summary>
	/// Without Play Games enabled, the press is treated as a request to sign in through
	/// GPlusToggle.
	/// </summary>
	public void LeaderBoards() {
		//shows the leaderboards if you have google play
		if (SaveManager.gPlusEnabled != 0 ){
			Social.ShowLeaderboardUI();
			
		}
		
		
		else{
			GPlusToggle();
		}
	}

	/// <summary>
	/// Also redraws the toggles, so every path back to the main menu shows the current settings.
	/// </summary>
	public void mainmenuON() {
		mainMenu.gameObject.SetActive(true);

		ToggleRefresh();
	}
	

	
	public void mainmenuOFF() {
		mainMenu.gameObject.SetActive(false);
	}
	
	
	//--------------------------------------------
	public void optionsON() {
		optionsMenu.gameObject.SetActive(true);
	}
	
	public void optionsOFF() {
		optionsMenu.gameObject.SetActive(false);
	}
	
	
	//--------------------------------------------
	public void gameGUION() {
		gameGUI.gameObject.SetActive(true);
	}
	
	public void gameGUIOFF() {
		gameGUI.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Hides the Play Games question panel and lifts the questionOpen block on the other buttons.
	/// </summary>
	public void QuestionsOFF()
	{				
		googlePlus.gameObject.SetActive(false);
		
		questionOpen = false;
	}

	// Update is called once per frame
	void Update () {

		//if back button is down and there is no gameplay, quit
		if (Input.GetKeyDown(KeyCode.Escape) && Gameplay.gameOn == false)
		{
			// The back key (Escape on Android) quits only while no round is running.
			Application.Quit();
		}
		
		
	}
	

	
	/// <summary>
	/// Builds an Android ACTION_SEND intent of plain text carrying subject and body, wraps it in a
	/// chooser and starts it from Unity's current activity; it reaches Android classes through JNI,
	/// so it works only on Android.
	/// </summary>
	public void shareText(){
		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject>("setType", "text/plain");
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);
		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Share...");
		currentActivity.Call("startActivity", jChooser);
	}
	
	
}
