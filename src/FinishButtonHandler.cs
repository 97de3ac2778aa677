using UnityEngine;

public class FinishButtonHandler : MonoBehaviour {

	void Start () {
		Time.timeScale = 0;
		gameObject.SetActive(true);
	}
	
	void OnClick()
	{
		gameObject.SetActive(false);
		Time.timeScale = 1; //Чтобы игра не останавливалась после закрытия меню
		// The ad is requested before Complete loads the level chooser.
		FinishScript.showAd();
		FinishScript.Complete ();
	}
}
