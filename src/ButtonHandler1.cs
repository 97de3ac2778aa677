/*
 * Freezes time until this object is clicked, then hides it, enables the player camera and resumes
 * time.
 */
using UnityEngine;

public class ButtonHandler1 : MonoBehaviour {

	public Camera uiCamera;
	public Camera playerCamera;

	void Start () {
		Time.timeScale = 0;
		gameObject.SetActive(true);
	}
	
	void OnClick()
	{
		gameObject.SetActive(false);
		playerCamera.enabled = true;
		Time.timeScale = 1;
	}
	
}
