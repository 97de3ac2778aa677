/*
 * Shows the map camera for mapShowTime seconds with an on-screen countdown, then switches to the
 * player camera and enables the player controller.
 */
using UnityEngine;

public class CamSwitch : MonoBehaviour {
	public float mapShowTime;
	public Camera mapCam;//карта
	public Camera playerCam;//игроко
	public GUISkin TimerSkin;
	public AudioSource music;
	public GameObject playerController;

	private int iMapShowTime;
	private float textZonePositionX;
	private float textZonePositionY;
	private float textZoneWidth;
	private float textZoneHeight;

	void Start () {
		playerController.SetActive (false);
		// Screen.height/4 and Screen.width/3 are integer divisions, so the box size is whole
		// pixels.
		textZoneHeight = Screen.height/4;
		textZoneWidth = Screen.width/3;
		textZonePositionX = (Screen.width - textZoneWidth) /2;//ставим по центру по ширине
		textZonePositionY = 0;
			
		mapCam.enabled = true;
		playerCam.enabled = false;
	}

	void Update(){
		if (mapShowTime > 0)
			mapShowTime = mapShowTime - Time.deltaTime;
		else {
			mapCam.enabled = false;
			playerController.SetActive (true);
			playerCam.enabled = true;
		}
	}

	void OnGUI () {
		GUI.skin = TimerSkin;
		if (mapShowTime > 0)
		{
			// The cast truncates toward zero, so 2.7 seconds left displays as 2 and the final
			// second displays as 0.
			iMapShowTime = (int)mapShowTime;
			GUI.Box(new Rect(textZonePositionX, textZonePositionY,textZoneWidth, textZoneHeight),""+iMapShowTime);//вывод текста в коробку	
		}
	}
}
