/*
 * Runs an Escape-toggled pause menu with IMGUI: Update flips the paused flag, OnGUI draws a
 * centred box with Resume and Main Menu buttons, and turnOfPause is the only place that sets
 * timeScale back to 1. The layout is computed once in Start from the screen size.
 */
using UnityEngine;

public class GuiScript : MonoBehaviour {

	public GUISkin customSkin;

	private bool _paused;
	private float _pauseMenuBackgroundPositionX;
	private float _pauseMenuBackgroundPositionY;
	private float _pauseMenuBackgroundH;
	private float _pauseMenuBackgroundW;
	private float _buttonSizeW;
	private float _buttonSizeH;
	private float _buttonPosX;
	private float _buttonPos1Y;
	private float _buttonPos2Y;
	private float _menuBoarderX;
	private float _menuBoarderY;

	void Start () {
		_paused = false;

		// Integer divisions; for example at 800x480 the box sits at (200,120), size 400x240,
		// borders 40 and 12, buttons 320x108 at x 240, y 132 and 240.
		_pauseMenuBackgroundPositionX = Screen.width/4;
		_pauseMenuBackgroundPositionY = Screen.height/4;

		_pauseMenuBackgroundW = Screen.width/2;
		_pauseMenuBackgroundH = Screen.height/2;

		_menuBoarderX = _pauseMenuBackgroundW/10 ;
		_menuBoarderY = _pauseMenuBackgroundH/20;

		_buttonSizeW = _pauseMenuBackgroundW - 2*_menuBoarderX;
		// The two buttons split the height inside the vertical borders and are stacked with no
		// gap.
		_buttonSizeH = (_pauseMenuBackgroundH-2* _menuBoarderY)/2;

		_buttonPosX = _pauseMenuBackgroundPositionX + _menuBoarderX;
		_buttonPos1Y = _pauseMenuBackgroundPositionY + _menuBoarderY;
		_buttonPos2Y = _buttonPos1Y + _buttonSizeH;
	}

	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape) && !_paused)
		{				
			setUpPause();
		} else if (Input.GetKeyDown(KeyCode.Escape) && _paused)					   
		{
			turnOfPause();
		}

		if (_paused)
		{
			// Reapplied every frame so time stays frozen while paused.
			Time.timeScale = 0;
		}
	}

	void OnGUI() {
		if (_paused)
		{		
			GUI.Box(new Rect(_pauseMenuBackgroundPositionX, _pauseMenuBackgroundPositionY, _pauseMenuBackgroundW, _pauseMenuBackgroundH), string.Empty);

			// Set after the box is drawn, so only the buttons use the custom skin.
			GUI.skin = customSkin;

			if(GUI.Button(new Rect(_buttonPosX, _buttonPos1Y, _buttonSizeW, _buttonSizeH), "Resume"))
			{
				turnOfPause();
			} 
			if(GUI.Button(new Rect(_buttonPosX, _buttonPos2Y, _buttonSizeW, _buttonSizeH), "Main Menu"))
			{
				// LoadLevel takes effect at the end of the frame, so turnOfPause still runs and
				// restores timeScale for the loaded scene.
				Application.LoadLevel("Main Menu");
				turnOfPause();
			}
		}
	}

	/// <summary>
	/// pauseStatus is ignored, so the pause is also set when the app resumes and the menu is shown
	/// on return.
	/// </summary>
	void OnApplicationPause(bool pauseStatus) //Функция будет срабатывать при нажатии Home и при всплытии любого уведомления(звонок, смс и тд)
	{ 
		setUpPause();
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
