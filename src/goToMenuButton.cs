/*
 * A click loads the LevelChoose scene through MadLevelManager; the other members are empty.
 */
using UnityEngine;

public class goToMenuButton : MonoBehaviour {

	public goToMenuButton () {
	
	}

	void Start () {

	}

	public void OnClick () {
		MadLevelManager.MadLevel.LoadLevelByName ("LevelChoose");
	}
}
