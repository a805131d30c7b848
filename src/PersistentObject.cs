/// <summary>
/// The save: diamonds, the chosen car, each car's paint and purchase, and each level's progress.
/// </summary>
[System.Serializable]
public class PersistentObject {
	public int diamonds = 10;
	public int currentCar;
	public int[] carColor = new int[4];
	public bool[] boughtCars = new bool[4];
	public int[] starsLevels = new int[27];
	public bool[] isRewardChecked = new bool[27];
	public bool[] unlockedLevels = new bool[27];
}
