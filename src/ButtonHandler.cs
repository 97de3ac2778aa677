/*
 * Freezes time behind this start overlay and hides the GUI object; a click reverses that and also
 * disables the UI camera.
 */
using UnityEngine;

public class ButtonHandler : MonoBehaviour {

	public Camera uiCamera;
	public GameObject GUIGameObject;

	void Start () {
		Time.timeScale = 0;
		GUIGameObject.SetActive(false);
		gameObject.SetActive(true);
	}
	
	void OnClick()
	{
		gameObject.SetActive(false);
		GUIGameObject.SetActive(true);
		uiCamera.enabled = false;
		Time.timeScale = 1; //Чтобы игра не останавливалась после закрытия меню
	}

}
