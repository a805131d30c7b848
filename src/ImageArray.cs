using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Puts one of its sprites on the Image beside it.
/// </summary>
public class ImageArray : MonoBehaviour {
	public Sprite[] sprites;

	public int index{
		set{ GetComponent<Image>().sprite = sprites[value];}
	}
}
