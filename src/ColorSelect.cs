/*
 * Cycles the garage's selected car through its colour materials and keeps the chosen index in
 * persistent data, stored per car under the garage's current car index.
 */
using UnityEngine;

public class ColorSelect : MonoBehaviour {

	private int currentColour{
		get{ return DataManager.Instance.persistentObject.carColor[carIndex];}
		set{ DataManager.Instance.persistentObject.carColor[carIndex] = value;}
	}
	
	internal int color;

	public int carIndex{
		get{ return Garage.Instance.carIndex;}
	}

	public void clickColor()
	{
		// Steps to the next colour and wraps to 0 once the index reaches the material count; for
		// example, with 3 materials index 2 becomes 3, fails the check and resets to 0.
		currentColour++;
		if(currentColour < Garage.Instance.carsArray[carIndex].GetComponent<UpgradeLevel>().colorMaterial.Length)
		{
			Garage.Instance.carsArray[carIndex].GetComponent<UpgradeLevel>().carMesh[0].sharedMaterial = Garage.Instance.carsArray[carIndex].GetComponent<UpgradeLevel>().colorMaterial[currentColour];
		}
		else 
		{
			currentColour = 0;
			Garage.Instance.carsArray[carIndex].GetComponent<UpgradeLevel>().carMesh[0].sharedMaterial = Garage.Instance.carsArray[carIndex].GetComponent<UpgradeLevel>().colorMaterial[currentColour];
		}
	}
}
