/*
 * Drives one gameplay level. Start sets the kill target from the loaded scene index and resets
 * health, the HUD label and the panels. Update refreshes the audio source cache and checks for
 * completion each frame. The enemydead and ray scripts report kills through EnemyesDeadIncrement
 * and drain health through Playerhealth. At zero health the player is swapped for a ragdoll and
 * the game-over panel appears after a delay, while meeting the kill target shows the complete
 * panel and raises the saved "NightLevels" unlock value.
 */
using UnityEngine;
using System.Collections;

public class GamePlay : MonoBehaviour {

	public int TotalEnmyes;
	public int EnemyesDead;
	public UILabel EnemyesLabel;
	public GameObject ControlFreak;
	/// <summary>
	/// Refilled every frame in Update, so SoundMute and SoundOn act on the sources found in the
	/// last Update before the button press.
	/// </summary>
	AudioSource[] audioSources;
	public UISprite HealthBar;
	/// <summary>
	/// Starts at 10 and falls toward zero; Playerhealth divides it by 10 to get the bar fill
	/// fraction.
	/// </summary>
	private float health;
	// Ragadoll and Player game play 
	public GameObject Player;
	public GameObject PlayerRagdoll;
	/// <summary>
	/// Stays 1 until health first reaches zero, then becomes 2, so the ragdoll and game-over
	/// coroutine fire once even though Playerhealth keeps being called.
	/// </summary>
	int gameOverFlag;
	void Start () {
		// The target is the scene index plus one for scenes 1 to 9 and stays 10 for scene 10; any
		// other index keeps the Inspector value.
		if(Application.loadedLevel== 1)
		{
			TotalEnmyes = 2;
			EnemyesDead = 0;
						
			}
		if(Application.loadedLevel== 2)
		{
			TotalEnmyes = 3;
			EnemyesDead = 0;
						
		}
		if(Application.loadedLevel== 3)
		{
			TotalEnmyes = 4;
			EnemyesDead = 0;
						
		}	
		if(Application.loadedLevel== 4)
		{
			TotalEnmyes = 5;
			EnemyesDead = 0;
						
		}	
		if(Application.loadedLevel== 5)
		{
			TotalEnmyes = 6;
			EnemyesDead = 0;
						
		}
		if(Application.loadedLevel== 6)
		{
			TotalEnmyes = 7;
			EnemyesDead = 0;
						
		}
		if(Application.loadedLevel== 7)
		{
			TotalEnmyes = 8;
			EnemyesDead = 0;
						
		}
		if(Application.loadedLevel== 8)
		{
			TotalEnmyes = 9;
			EnemyesDead = 0;
						
		}
		if(Application.loadedLevel== 9)
		{
			TotalEnmyes = 10;
			EnemyesDead = 0;
						
		}
		if(Application.loadedLevel== 10)
		{
			TotalEnmyes = 10;
			EnemyesDead = 0;
						
		}

		gameOverFlag= 1;
		health = 10f;
		HealthBar.fillAmount = 1f;
		// The target comes first and the kill count second, e.g. "3 / 0" at the start of scene 2.
		EnemyesLabel.text = TotalEnmyes+" / "+EnemyesDead;
		GameObject.Find("PausePanel").GetComponent<UIPanel>().alpha =0;
		GameObject.Find("ButtonsPanel").GetComponent<UIPanel>().alpha =1;
		GameObject.Find("GaneOverPanel").GetComponent<UIPanel>().alpha =0;
		GameObject.Find("GameCompletePanel").GetComponent<UIPanel>().alpha =0;

	
	}
	
	// Update is called once per frame
	void Update () {
		audioSources = (AudioSource[])FindObjectsOfType(typeof(AudioSource));
		LevelCompleteSystem();
	}
	public void Playerhealth()
	{
		// Health falls by each frame's time, so ten seconds of calls empty it; after 2.5 s of
		// calls health is 7.5 and the fill is 0.75.
		health = health - Time.deltaTime;
		HealthBar.fillAmount = health/10f;
		if(health <= 0)	
		{
			// The player stays inactive on every later call, but only the first zero crossing
			// spawns the ragdoll.
			Player.SetActive(false);	
			if(gameOverFlag == 1)
			{
			Instantiate(PlayerRagdoll,Player.transform.position,Player.transform.rotation);
			GameOverFunction();
			gameOverFlag= 2;
			}
		}
		
	}
	public void EnemyesDeadIncrement()
	{
		EnemyesDead = EnemyesDead +1;
		EnemyesLabel.text = TotalEnmyes+" / "+EnemyesDead;
		
	}
	public void PauseButton()
	{
		SoundMute();
		// pause game
		gameObject.GetComponent<TimerScript>().enabled = false;
		ControlFreak.SetActive(false);

		// panel and buttons set off
		GameObject.Find("PausePanel").GetComponent<UIPanel>().alpha =1;
		GameObject.Find("ButtonsPanel").GetComponent<UIPanel>().alpha =0;
		GameObject.Find("GaneOverPanel").GetComponent<UIPanel>().alpha =0;
		GameObject.Find("GameCompletePanel").GetComponent<UIPanel>().alpha =0;
		
		
		AdController.initAdWithSectionId( "YOUR_AD_SECTION_ID" , AdController.TYPE_DISPLAY);
		AdController.loadAd();
	}
	
	public void ResumeButton()
	{
		SoundOn();
		gameObject.GetComponent<TimerScript>().enabled = true;
		ControlFreak.SetActive(true);
		GameObject.Find("PausePanel").GetComponent<UIPanel>().alpha =0;
		GameObject.Find("ButtonsPanel").GetComponent<UIPanel>().alpha =1;
		GameObject.Find("GaneOverPanel").GetComponent<UIPanel>().alpha =0;
		GameObject.Find("GameCompletePanel").GetComponent<UIPanel>().alpha =0;
	}
	
	/// <summary>
	/// Reloading the same scene index reruns Start, which resets kills, health and panels;
	/// timeScale is set to 1 first because it persists across scene loads.
	/// </summary>
	public void RestartGame()
	{
		// time continuing
		Time.timeScale = 1f;
		// level restarting	
		Application.LoadLevel(Application.loadedLevel);

	}
	
	public void NextButton()
	{
		Application.LoadLevel(Application.loadedLevel+1);
	}
	
	
	public void MainMenu()
	{
		Application.LoadLevel(0);
		AdController.initAdWithSectionId( "YOUR_AD_SECTION_ID" , AdController.TYPE_DISPLAY);
		AdController.loadAd();
		
	}
	
	public void RateGameButton()
	{
		Application.OpenURL("market://details?id=com.example.sniperapp");
	}
	public void GameOverFunction()
	{
		StartCoroutine(WaitForLevelFailed());
	}
	public void LeveCompleteFunction()
	{
		StartCoroutine(WaitForLevelComplete());
	}
	/// <summary>
	/// Waits 3 s before showing the game-over panel; WaitForLevelComplete waits 2 s.
	/// </summary>
	IEnumerator WaitForLevelFailed()
	{
		yield return new WaitForSeconds(3f);
		ControlFreak.SetActive(false);
		GameObject.Find("PausePanel").GetComponent<UIPanel>().alpha =0;
		GameObject.Find("ButtonsPanel").GetComponent<UIPanel>().alpha =0;
		GameObject.Find("GaneOverPanel").GetComponent<UIPanel>().alpha =1;
		GameObject.Find("GameCompletePanel").GetComponent<UIPanel>().alpha =0;
		
	}
	IEnumerator WaitForLevelComplete()
	{
		yield return new WaitForSeconds(2f);
		ControlFreak.SetActive(false);
		GameObject.Find("PausePanel").GetComponent<UIPanel>().alpha =0;
		GameObject.Find("ButtonsPanel").GetComponent<UIPanel>().alpha =0;
		GameObject.Find("GaneOverPanel").GetComponent<UIPanel>().alpha =0;
		GameObject.Find("GameCompletePanel").GetComponent<UIPanel>().alpha =1;
	}
	
	public void SoundMute()
	{
		for (int i = 0; i < audioSources.Length; i++)
                    audioSources[i].mute = true;	
	}
	
	public void SoundOn()
	{
		for (int i =0;i<audioSources.Length;i++)
			audioSources[i].mute= false;
	}
		/// <summary>
		/// Called from Update every frame, so while a condition holds, LeveCompleteFunction starts
		/// a new coroutine each frame, and all of them set the same panel state.
		/// </summary>
		public void LevelCompleteSystem()
		{
			if(Application.loadedLevel == 1 && EnemyesDead >= 2)
			{
				LeveCompleteFunction();
				// The saved value only rises: finishing scene n stores n+1 unless a higher value
				// is already saved, e.g. replaying scene 2 with 5 saved leaves 5. MainMenu reads
				// this value to unlock buttons.
				if(PlayerPrefs.GetInt("NightLevels")<2)
				{
				PlayerPrefs.SetInt("NightLevels",2);
				}
			}
				if(Application.loadedLevel == 2 && EnemyesDead >=3)
				{
				LeveCompleteFunction();
					if(PlayerPrefs.GetInt("NightLevels")<3)
				{
					PlayerPrefs.SetInt("NightLevels",3);
				}
				}
				if(Application.loadedLevel == 3 && EnemyesDead >=4)
				{
				LeveCompleteFunction();
				if(PlayerPrefs.GetInt("NightLevels")<4)
				{
					PlayerPrefs.SetInt("NightLevels",4);
				}
				}
				if(Application.loadedLevel == 4 && EnemyesDead >=5)
				{
				LeveCompleteFunction();
					if(PlayerPrefs.GetInt("NightLevels")<5)
				{
					PlayerPrefs.SetInt("NightLevels",5);
				}
				}
				if(Application.loadedLevel == 5 && EnemyesDead >=6)
				{
				LeveCompleteFunction();
						if(PlayerPrefs.GetInt("NightLevels")<6)
				{
					PlayerPrefs.SetInt("NightLevels",6);
				}
				}
				if(Application.loadedLevel == 6 && EnemyesDead >=7)
				{
				LeveCompleteFunction();
					if(PlayerPrefs.GetInt("NightLevels")<7)
				{
					PlayerPrefs.SetInt("NightLevels",7);
				}
				}
				if(Application.loadedLevel == 7 && EnemyesDead >=8)
				{
				LeveCompleteFunction();
					if(PlayerPrefs.GetInt("NightLevels")<8)
				{
					PlayerPrefs.SetInt("NightLevels",8);
				}
				}
				if(Application.loadedLevel == 8 && EnemyesDead >=9)
				{
				LeveCompleteFunction();
					if(PlayerPrefs.GetInt("NightLevels")<9)
				{
					PlayerPrefs.SetInt("NightLevels",9);
				}
				}
				if(Application.loadedLevel == 9 && EnemyesDead >=10)
				{
				LeveCompleteFunction();
					if(PlayerPrefs.GetInt("NightLevels")<10)
				{
					PlayerPrefs.SetInt("NightLevels",10);
				}
				}
				// Scene 10 completes at 10 kills and stores no unlock value.
				if(Application.loadedLevel == 10 && EnemyesDead >=10)
				{
				LeveCompleteFunction();
				}

		}
}
