/*
 * Runs the menu scene. Awake turns the saved "NightLevels" value into enabled level buttons and
 * visible lock sprites. Start shows the main panel, caches Chartboost content and shows an
 * interstitial. The button handlers either swap between the main, level selection and loading
 * panels or load a level scene by build index. GamePlay writes values 2 to 10 into "NightLevels"
 * as levels are completed, and this script only reads them after setting the first-run default.
 */
using UnityEngine;
using ChartboostSDK;

public class MainMenu : MonoBehaviour {
	
	/// <summary>
	/// Awake indexes entries 0 to 9, one per level, and enables the first v of them for saved value
	/// v.
	/// </summary>
	public UIButton[] NightLevels;
	/// <summary>
	/// Awake indexes entries 0 to 8; NLock[k] is shown exactly when NightLevels[k+1] is disabled,
	/// so the first button has no lock in these assignments.
	/// </summary>
	public UISprite[] NLock;

	/// <summary>
	/// Awake runs before Start, so buttons and locks are set before the menu panel is shown.
	/// </summary>
	void Awake()
	{
		// Night Levels Details.........
		if(PlayerPrefs.HasKey("NightLevels")== false)
		{
			// On a first run only level 1 is unlocked.
			PlayerPrefs.SetInt("NightLevels",1);
		}
		    // for First Level
		if(PlayerPrefs.GetInt("NightLevels")==1)
		{
			// Every block below follows one rule for saved value v: buttons 0 to v-1 are enabled,
			// the rest disabled, and locks 0 to v-2 hidden. For example, v = 4 enables buttons 0
			// to 3 and hides locks 0 to 2. A value outside 1 to 10 matches no block and leaves the
			// Inspector state as it is.
			NightLevels[0].isEnabled = true;
		NightLevels[1].isEnabled = false;
		NightLevels[2].isEnabled = false;
		NightLevels[3].isEnabled = false;	
		NightLevels[4].isEnabled = false;
		NightLevels[5].isEnabled = false;
		NightLevels[6].isEnabled = false;
		NightLevels[7].isEnabled = false;
		NightLevels[8].isEnabled = false;
		NightLevels[9].isEnabled = false;
		// At v = 1 all nine locks are visible.
		NLock[0].enabled = true;
		NLock[1].enabled = true;
		NLock[2].enabled = true;
		NLock[3].enabled = true;
		NLock[4].enabled = true;
		NLock[5].enabled = true;
		NLock[6].enabled = true;
		NLock[7].enabled = true;
		NLock[8].enabled = true;
		
		}	
			
			// for Second Level
		if(PlayerPrefs.GetInt("NightLevels")==2)
		{
			// v = 2 opens button 1 and hides NLock[0], the lock paired with it.
			NightLevels[0].isEnabled = true;
		NightLevels[1].isEnabled = true;
		NightLevels[2].isEnabled = false;
		NightLevels[3].isEnabled = false;	
		NightLevels[4].isEnabled = false;
		NightLevels[5].isEnabled = false;
		NightLevels[6].isEnabled = false;
		NightLevels[7].isEnabled = false;
		NightLevels[8].isEnabled = false;
		NightLevels[9].isEnabled = false;
		NLock[0].enabled = false;
		NLock[1].enabled = true;
		NLock[2].enabled = true;
		NLock[3].enabled = true;
		NLock[4].enabled = true;
		NLock[5].enabled = true;
		NLock[6].enabled = true;
		NLock[7].enabled = true;
		NLock[8].enabled = true;	
		}	
		
			// for Third Level
		if(PlayerPrefs.GetInt("NightLevels")==3)
		{
		// v = 3 opens buttons 0 to 2 and hides locks 0 and 1.
		NightLevels[0].isEnabled = true;
		NightLevels[1].isEnabled = true;
		NightLevels[2].isEnabled = true;
		NightLevels[3].isEnabled = false;	
		NightLevels[4].isEnabled = false;
		NightLevels[5].isEnabled = false;
		NightLevels[6].isEnabled = false;
		NightLevels[7].isEnabled = false;
		NightLevels[8].isEnabled = false;
		NightLevels[9].isEnabled = false;
		NLock[0].enabled = false;
		NLock[1].enabled = false;
		NLock[2].enabled = true;
		NLock[3].enabled = true;
		NLock[4].enabled = true;
		NLock[5].enabled = true;
		NLock[6].enabled = true;
		NLock[7].enabled = true;
		NLock[8].enabled = true;	
		}
			// for fourth Level
		if(PlayerPrefs.GetInt("NightLevels")==4)
		{
			// v = 4: four buttons open, locks 0 to 2 hidden.
			NightLevels[0].isEnabled = true;
		NightLevels[1].isEnabled = true;
		NightLevels[2].isEnabled = true;
		NightLevels[3].isEnabled = true;	
		NightLevels[4].isEnabled = false;
		NightLevels[5].isEnabled = false;
		NightLevels[6].isEnabled = false;
		NightLevels[7].isEnabled = false;
		NightLevels[8].isEnabled = false;
		NightLevels[9].isEnabled = false;
		NLock[0].enabled = false;
		NLock[1].enabled = false;
		NLock[2].enabled = false;
		NLock[3].enabled = true;
		NLock[4].enabled = true;
		NLock[5].enabled = true;
		NLock[6].enabled = true;
		NLock[7].enabled = true;
		NLock[8].enabled = true;	
		}
		
			// for fifth Level
		if(PlayerPrefs.GetInt("NightLevels")==5)
		{
			// v = 5: buttons 0 to 4 open, locks 0 to 3 hidden.
			NightLevels[0].isEnabled = true;
		NightLevels[1].isEnabled = true;
		NightLevels[2].isEnabled = true;
		NightLevels[3].isEnabled = true;	
		NightLevels[4].isEnabled = true;
		NightLevels[5].isEnabled = false;
		NightLevels[6].isEnabled = false;
		NightLevels[7].isEnabled = false;
		NightLevels[8].isEnabled = false;
		NightLevels[9].isEnabled = false;
		NLock[0].enabled = false;
		NLock[1].enabled = false;
		NLock[2].enabled = false;
		NLock[3].enabled = false;
		NLock[4].enabled = true;
		NLock[5].enabled = true;
		NLock[6].enabled = true;
		NLock[7].enabled = true;
		NLock[8].enabled = true;	
		}
			// for sixth Level
		if(PlayerPrefs.GetInt("NightLevels")==6)
		{
			// v = 6: buttons 0 to 5 open, locks 0 to 4 hidden.
			NightLevels[0].isEnabled = true;
		NightLevels[1].isEnabled = true;
		NightLevels[2].isEnabled = true;
		NightLevels[3].isEnabled = true;	
		NightLevels[4].isEnabled = true;
		NightLevels[5].isEnabled = true;
		NightLevels[6].isEnabled = false;
		NightLevels[7].isEnabled = false;
		NightLevels[8].isEnabled = false;
		NightLevels[9].isEnabled = false;
		NLock[0].enabled = false;
		NLock[1].enabled = false;
		NLock[2].enabled = false;
		NLock[3].enabled = false;
		NLock[4].enabled = false;
		NLock[5].enabled = true;
		NLock[6].enabled = true;
		NLock[7].enabled = true;
		NLock[8].enabled = true;	
		}
		// for seventh Level
		if(PlayerPrefs.GetInt("NightLevels")==7)
		{
			// v = 7: buttons 0 to 6 open, locks 0 to 5 hidden.
			NightLevels[0].isEnabled = true;
		NightLevels[1].isEnabled = true;
		NightLevels[2].isEnabled = true;
		NightLevels[3].isEnabled = true;	
		NightLevels[4].isEnabled = true;
		NightLevels[5].isEnabled = true;
		NightLevels[6].isEnabled = true;
		NightLevels[7].isEnabled = false;
		NightLevels[8].isEnabled = false;
		NightLevels[9].isEnabled = false;
		NLock[0].enabled = false;
		NLock[1].enabled = false;
		NLock[2].enabled = false;
		NLock[3].enabled = false;
		NLock[4].enabled = false;
		NLock[5].enabled = false;
		NLock[6].enabled = true;
		NLock[7].enabled = true;
		NLock[8].enabled = true;		
		}
		
		
			// for Eigth Level
		if(PlayerPrefs.GetInt("NightLevels")==8)
		{
			// v = 8: buttons 0 to 7 open, locks 0 to 6 hidden.
			NightLevels[0].isEnabled = true;
		NightLevels[1].isEnabled = true;
		NightLevels[2].isEnabled = true;
		NightLevels[3].isEnabled = true;	
		NightLevels[4].isEnabled = true;
		NightLevels[5].isEnabled = true;
		NightLevels[6].isEnabled = true;
		NightLevels[7].isEnabled = true;
		NightLevels[8].isEnabled = false;
		NightLevels[9].isEnabled = false;
		NLock[0].enabled = false;
		NLock[1].enabled = false;
		NLock[2].enabled = false;
		NLock[3].enabled = false;
		NLock[4].enabled = false;
		NLock[5].enabled = false;
		NLock[6].enabled = false;
		NLock[7].enabled = true;
		NLock[8].enabled = true;		
		}
		
			// for Ninth Level
		if(PlayerPrefs.GetInt("NightLevels")==9)
		{
			// v = 9: buttons 0 to 8 open, locks 0 to 7 hidden, only the last lock showing.
			NightLevels[0].isEnabled = true;
		NightLevels[1].isEnabled = true;
		NightLevels[2].isEnabled = true;
		NightLevels[3].isEnabled = true;	
		NightLevels[4].isEnabled = true;
		NightLevels[5].isEnabled = true;
		NightLevels[6].isEnabled = true;
		NightLevels[7].isEnabled = true;
		NightLevels[8].isEnabled = true;
		NightLevels[9].isEnabled = false;
		NLock[0].enabled = false;
		NLock[1].enabled = false;
		NLock[2].enabled = false;
		NLock[3].enabled = false;
		NLock[4].enabled = false;
		NLock[5].enabled = false;
		NLock[6].enabled = false;
		NLock[7].enabled = false;
		NLock[8].enabled = true;		
		}
		
			// for Tenth Level
		if(PlayerPrefs.GetInt("NightLevels")== 10)
		{
			// v = 10 opens every button and hides every lock; GamePlay never stores a higher
			// value.
			NightLevels[0].isEnabled = true;
		NightLevels[1].isEnabled = true;
		NightLevels[2].isEnabled = true;
		NightLevels[3].isEnabled = true;	
		NightLevels[4].isEnabled = true;
		NightLevels[5].isEnabled = true;
		NightLevels[6].isEnabled = true;
		NightLevels[7].isEnabled = true;
		NightLevels[8].isEnabled = true;
		NightLevels[9].isEnabled = true;
		NLock[0].enabled = false;
		NLock[1].enabled = false;
		NLock[2].enabled = false;
		NLock[3].enabled = false;
		NLock[4].enabled = false;
		NLock[5].enabled = false;
		NLock[6].enabled = false;
		NLock[7].enabled = false;
		NLock[8].enabled = false;		
		}
	}
	void Start ()
	{
		// Time.timeScale carries over between scenes, so it is set to 1 here in case a previous
		// scene changed it.
		Time.timeScale =1f;
		// The menu opens on the main panel, with level selection and loading hidden.
		GameObject.Find("MAinMenuPanel").GetComponent<UIPanel>().alpha =1;
		GameObject.Find("LevelSelectionPanel").GetComponent<UIPanel>().alpha =0;
		GameObject.Find("LoadingPanel").GetComponent<UIPanel>().alpha =0;
		// Caches the more-apps page used by MoreGameButton and an interstitial for the MainMenu
		// location, then shows that interstitial at once.
		Chartboost.cacheMoreApps(CBLocation.Default);
		Chartboost.cacheInterstitial(CBLocation.MainMenu);
        Chartboost.showInterstitial(CBLocation.MainMenu);
		
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Only switches panels; no scene loads until a level button is pressed.
	/// </summary>
	public void PlayGameButton()
	{
		
		GameObject.Find("MAinMenuPanel").GetComponent<UIPanel>().alpha =0;
		GameObject.Find("LevelSelectionPanel").GetComponent<UIPanel>().alpha =1;
		GameObject.Find("LoadingPanel").GetComponent<UIPanel>().alpha =0;
		
	}
	
	public void MoreGameButton()
	{
		// Shows the more-apps page cached in Start.
		Chartboost.showMoreApps(CBLocation.Default);
	}
	
	public void RateGameButton()
	{
		// Opens the app's store page through a market URI; GamePlay has an identical handler.
		Application.OpenURL("market://details?id=com.example.sniperapp");
	}
	/// <summary>
	/// Reverses PlayGameButton and returns to the main panel.
	/// </summary>
	public void LevelSBackButton()
	{
		GameObject.Find("MAinMenuPanel").GetComponent<UIPanel>().alpha =1;
		GameObject.Find("LevelSelectionPanel").GetComponent<UIPanel>().alpha =0;
		GameObject.Find("LoadingPanel").GetComponent<UIPanel>().alpha =0;
	}
	
	/// <summary>
	/// Each LevelN handler requests scene N by build index and then switches to the loading panel
	/// within the same call.
	/// </summary>
	public void Level1()
	{
		Application.LoadLevel(1);
		GameObject.Find("MAinMenuPanel").GetComponent<UIPanel>().alpha =0;
		GameObject.Find("LevelSelectionPanel").GetComponent<UIPanel>().alpha =0;
		// The loading panel stays up until the requested scene replaces this one.
		GameObject.Find("LoadingPanel").GetComponent<UIPanel>().alpha =1;
	}
	public void Level2()
	{
		Application.LoadLevel(2);
		GameObject.Find("MAinMenuPanel").GetComponent<UIPanel>().alpha =0;
		GameObject.Find("LevelSelectionPanel").GetComponent<UIPanel>().alpha =0;
		GameObject.Find("LoadingPanel").GetComponent<UIPanel>().alpha =1;
	}
	public void Level3()
	{
		Application.LoadLevel(3);
		GameObject.Find("MAinMenuPanel").GetComponent<UIPanel>().alpha =0;
		GameObject.Find("LevelSelectionPanel").GetComponent<UIPanel>().alpha =0;
		GameObject.Find("LoadingPanel").GetComponent<UIPanel>().alpha =1;
	}
	public void Level4()
	{
		Application.LoadLevel(4);
		GameObject.Find("MAinMenuPanel").GetComponent<UIPanel>().alpha =0;
		GameObject.Find("LevelSelectionPanel").GetComponent<UIPanel>().alpha =0;
		GameObject.Find("LoadingPanel").GetComponent<UIPanel>().alpha =1;
	}
	public void Level5()
	{
		Application.LoadLevel(5);
		GameObject.Find("MAinMenuPanel").GetComponent<UIPanel>().alpha =0;
		GameObject.Find("LevelSelectionPanel").GetComponent<UIPanel>().alpha =0;
		GameObject.Find("LoadingPanel").GetComponent<UIPanel>().alpha =1;
	}
	public void Level6()
	{
		Application.LoadLevel(6);
		GameObject.Find("MAinMenuPanel").GetComponent<UIPanel>().alpha =0;
		GameObject.Find("LevelSelectionPanel").GetComponent<UIPanel>().alpha =0;
		GameObject.Find("LoadingPanel").GetComponent<UIPanel>().alpha =1;
	}
	public void Level7()
	{
		Application.LoadLevel(7);
		GameObject.Find("MAinMenuPanel").GetComponent<UIPanel>().alpha =0;
		GameObject.Find("LevelSelectionPanel").GetComponent<UIPanel>().alpha =0;
		GameObject.Find("LoadingPanel").GetComponent<UIPanel>().alpha =1;
	}
	public void Level8()
	{
		Application.LoadLevel(8);
		GameObject.Find("MAinMenuPanel").GetComponent<UIPanel>().alpha =0;
		GameObject.Find("LevelSelectionPanel").GetComponent<UIPanel>().alpha =0;
		GameObject.Find("LoadingPanel").GetComponent<UIPanel>().alpha =1;
	}
	public void Level9()
	{
		Application.LoadLevel(9);
		GameObject.Find("MAinMenuPanel").GetComponent<UIPanel>().alpha =0;
		GameObject.Find("LevelSelectionPanel").GetComponent<UIPanel>().alpha =0;
		GameObject.Find("LoadingPanel").GetComponent<UIPanel>().alpha =1;
	}
	/// <summary>
	/// Scene 10's button is enabled only when the saved value is 10.
	/// </summary>
	public void Level10()
	{
		Application.LoadLevel(10);
		GameObject.Find("MAinMenuPanel").GetComponent<UIPanel>().alpha =0;
		GameObject.Find("LevelSelectionPanel").GetComponent<UIPanel>().alpha =0;
		GameObject.Find("LoadingPanel").GetComponent<UIPanel>().alpha =1;
	}
}
