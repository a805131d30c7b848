using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A list of copies of one template element under this table.
/// </summary>
public class UIDynamicTable : MonoBehaviour {
	public GameObject element;
	public int number;
	public List<GameObject> elementsList = new List<GameObject>();

	/// <summary>
	/// Copies the template until there are number elements, and shows only the first number.
	/// </summary>
	public void refresh(){
		while(elementsList.Count < number)
			elementsList.Add(Instantiate(element, transform));
		for(int i = 0; i < elementsList.Count; i++)
			elementsList[i].SetActive(i < number);
	}
}
