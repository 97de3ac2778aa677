using UnityEngine;
using ChartboostSDK;

/// <summary>
/// Pauses levels on Escape or click, and handles the exit dialog in the LevelMenu scene.
/// </summary>
public class newPause : MonoBehaviour {

	public GameObject uiPauseMenu;
	public GameObject uiExitMenu;
	public GameObject madLevelRoot;
	public GameObject rateButton;
	public CamSwitch map;

	private bool _paused;
	private bool _isMainMenuDialogShown;
	
	void Start () {
		_paused = false;
		_isMainMenuDialogShown = false;
	}
		
	void Update () {
		// In the LevelMenu scene, Escape toggles the exit dialog and clears the paused flag.
		if (Input.GetKeyDown (KeyCode.Escape) && Application.loadedLevelName == "LevelMenu") {
			_paused = false;
			
			if (uiExitMenu != null && madLevelRoot != null) {
				if (!_isMainMenuDialogShown) {
					showExitDialog ();
				} else {
					mainMenuResumePressed ();				
				}
			} else {
				Debug.LogError("Exit menu or Level root doesn't set!");
			}
		}

		// Pausing only works outside the LevelMenu scene, once the map countdown has ended, or when
		// no map is assigned.
		if(Application.loadedLevelName != "LevelMenu" && (map == null || map.mapShowTime <= 0))
		{
			if (Input.GetKeyDown (KeyCode.Escape) && !_paused) {				
				setUpPause ();
				uiPauseMenu.SetActive (true);
			} else if (Input.GetKeyDown (KeyCode.Escape) && _paused) {
				turnOfPause ();
				uiPauseMenu.SetActive (false);
			}
			
			// Reapplied every frame so time stays frozen while paused, with the pause menu shown.
			if (_paused) {
				Time.timeScale = 0;
				uiPauseMenu.SetActive (true);
			}	
		}
	}

	void OnApplicationPause(bool pauseStatus) //Функция будет срабатывать при нажатии Home и при всплытии любого уведомления(звонок, смс и тд)
	{ 
		setUpPause();
	}

	public void OnClick(){
		if (!_paused) {				
			setUpPause ();
			uiPauseMenu.SetActive (true);
		} else if (_paused) {
			turnOfPause ();
			uiPauseMenu.SetActive (false);
		}
	}

	private void showExitDialog(){
		madLevelRoot.SetActive(false);		
		// The rate button appears only if the app is not yet rated and Level 5 is unlocked.
		if (PlayerPrefs.GetInt ("Rated") != 1 && !MadLevelManager.MadLevelProfile.IsLocked ("Level 5")) {
			rateButton.SetActive (true);	
		}else{
			rateButton.SetActive (false);
		}
		_isMainMenuDialogShown = true;
		uiExitMenu.SetActive(true);
	}

	public void mainMenuResumePressed(){		
		uiExitMenu.SetActive (false);
		madLevelRoot.SetActive(true);
		_isMainMenuDialogShown = false;
	}

	public void mainMenuQuitPressed(){
		Application.Quit ();
	}
	public void mainMenuRAteAppPressed(){
		Application.OpenURL("market://details?id=com.velvevia.maze");
		// Saved so the rate button stays hidden in later sessions.
		PlayerPrefs.SetInt ("Rated", 1);
		rateButton.SetActive (false);
	}
		

	void setUpPause()
	{
		_paused = true;
	}
		 
	void turnOfPause()
	{
		_paused = false;
		Time.timeScale = 1; //Чтобы игра не останавливалась после закрытия меню
	}
}
