// Stand-in for NGUI's label widget: it holds the text it shows.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text;
}
