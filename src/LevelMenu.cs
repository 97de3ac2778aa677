/*
 * An empty component whose public constructor does nothing.
 */
using UnityEngine;

public class LevelMenu : MonoBehaviour {

	public LevelMenu () {
	
	}
	
}
