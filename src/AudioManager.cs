using UnityEngine;

public class AudioManager : MonoBehaviour
{
	//music audio players
	public AudioSource musicPlayer;
	public AudioSource buttonPlayer;

	public AudioSource shrinkPopPlayer;

	public AudioSource EnemyExplodePlayer;
	public AudioSource EnemyCrashPlayer;
	public AudioSource ScorePlayer;
	public AudioSource WhooshPlayer;
	public AudioSource GameMusicPlayer;
		

	//the music audio clips
	public AudioClip menuClickClip;
	public AudioClip enemyExplode;
	public AudioClip gameOver;
	public AudioClip point;

	public AudioClip[] enemyCrash;

	public AudioClip[] enemyDrop;


		
	//this is private as it stops another audio manager being set and calling the players multiple times
	private static AudioManager instance;
	
	private int randChoice = 0;
	private int randChoice2 = 0;

	
	//enables us to preform functions using the AudioManager variable rather than gameobject searches
	public static AudioManager Instance
	{
		get
		{
			return instance;
		}
	}
	
	//just a quick reference for other sounds
	public bool audioEnabled;
	public bool musicEnabled;
	
	void Start()
	{
		//sets the audio manager to this version	
		instance = this;


		// check if the audio is on
		if(SaveManager.audioEnabled == 1)
		{
			audioEnabled = true;
		}
		else
		{
			audioEnabled = false;
		}

		// check if music is on
		if(SaveManager.musicEnabled == 1)
		{
			musicEnabled = true;
			if(musicPlayer)
			{
				musicPlayer.Play();
			}
		}
		else
		{
			musicEnabled = false;
		}

		
	}

	// changes the audio if the audio is turned on and off 
	public void ChangeAudioState()
	{
		if(audioEnabled == true)
		{
			audioEnabled = false;
			SaveManager.audioEnabled = 0;

			if(buttonPlayer)
			{
				buttonPlayer.Stop();
			}
			
			if(shrinkPopPlayer)
			{
				shrinkPopPlayer.Stop();
			}					
			
			if(EnemyExplodePlayer)
			{
				EnemyExplodePlayer.Stop();
			}
			
			if(EnemyCrashPlayer)
			{
				EnemyCrashPlayer.Stop();
			}
			
			if(ScorePlayer)
			{
				ScorePlayer.Stop();
			}
			
			if(WhooshPlayer)
			{
				WhooshPlayer.Stop();
			}
	
		}

		else
		{
			audioEnabled = true;
			SaveManager.audioEnabled = 1;
		}

		SaveManager.SaveData();

	}


	// changes the music state if the music is turned on or off
	public void ChangeMusicState()
	{
		if(musicEnabled == true)
		{
			musicEnabled = false;
			SaveManager.musicEnabled = 0;
			if(musicPlayer)
			{
				musicPlayer.Stop();
			}
			if(GameMusicPlayer)
			{
				GameMusicPlayer.Stop();
			}
		}
		else
		{
			musicEnabled = true;
			SaveManager.musicEnabled = 1;
			if(musicPlayer)
			{
				musicPlayer.Play();
			}
						
		}
		SaveManager.SaveData();

	}

	
	
	//the function that handles the playing of the clip
	public void PlayMenuClick()
	{
		// if there is a clip and the audio is on, play it
		if(menuClickClip && audioEnabled)
		{
			buttonPlayer.clip = menuClickClip;
			buttonPlayer.Play();
		}
	}

	public void PlayEnemyExplode()
	{
		// if there is a clip and the audio is on, play it
		if(enemyExplode && audioEnabled)
		{				

			EnemyExplodePlayer.clip = enemyExplode;
			EnemyExplodePlayer.Play();
		}
	}


	public void PlayEnemyCrash()
	{
		// if there is a clip and the audio is on, play it
		if(enemyCrash[randChoice] && audioEnabled)
		{				
			randChoice = Random.Range(0, 2);
			EnemyCrashPlayer.clip = enemyCrash[randChoice];

			EnemyCrashPlayer.Play();
		}
	}
	

	public void PlayWhoosh()
	{
		// if there is a clip and the audio is on, play it
		if(enemyDrop[randChoice2] && audioEnabled)
		{								
			randChoice2 = Random.Range(0, 2);
			WhooshPlayer.clip = enemyDrop[randChoice2];
			WhooshPlayer.Play();
			
		}
	}
	
	public void PlayGameOver()
	{
		// if there is a clip and the audio is on, play it
		if(gameOver && audioEnabled)
		{				
			shrinkPopPlayer.clip = gameOver;
			shrinkPopPlayer.Play();
		}
	}
	
	public void PlayPoint()
	{
		// if there is a clip and the audio is on, play it
		if(point && audioEnabled)
		{				
			ScorePlayer.clip = point;
			ScorePlayer.Play();
		}
	}
	
	
}
