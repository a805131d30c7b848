using UnityEngine;

/// <summary>
/// Keeps the save and the chosen pack and level. Levels come in 3 packs of 9; a level's normal index
/// is pack * 9 + level.
/// </summary>
public class DataManager : CustomUnitySingletonPersistent<DataManager> {
	public const int PACK_SIZE = 9;
	const string SAVE_KEY = "save";

	public int maxHealth = 3;
	/// <summary>
	/// Diamonds for a level's first completion, by pack.
	/// </summary>
	public int[] rewardValues = {5, 10, 15};

	internal PersistentObject persistentObject;
	internal int currentPack;
	internal int currentLevel;

	public int currentCar{
		get{ return persistentObject.currentCar;}
		set{ persistentObject.currentCar = value;}
	}

	public int currentLevelNormal{
		get{ return getLevelNormal(currentLevel);}
	}

	public bool isLastLevel{
		get{ return currentLevelNormal == persistentObject.starsLevels.Length - 1;}
	}

	protected override void CustomAwake(){
		string save = PlayerPrefs.GetString(SAVE_KEY);
		persistentObject = save == "" ? new PersistentObject() : JsonUtility.FromJson<PersistentObject>(save);
	}

	/// <summary>
	/// Also keeps what other scripts changed in the save directly.
	/// </summary>
	void OnApplicationQuit(){
		saveProgress();
	}

	void saveProgress(){
		PlayerPrefs.SetString(SAVE_KEY, JsonUtility.ToJson(persistentObject));
	}

	public int getLevelNormal(int level){
		return currentPack * PACK_SIZE + level;
	}

	/// <summary>
	/// The first level, a level whose previous level has stars, or an unlocked one; false past the
	/// last level.
	/// </summary>
	public bool isLevelActive(int pack, int level){
		int normal = pack * PACK_SIZE + level;
		if(normal >= persistentObject.starsLevels.Length)
			return false;
		return normal == 0 || persistentObject.starsLevels[normal - 1] > 0 || persistentObject.unlockedLevels[normal];
	}

	public bool isPackActive(int pack){
		return isLevelActive(pack, 0);
	}

	public void unlockLevel(int pack, int level){
		persistentObject.unlockedLevels[pack * PACK_SIZE + level] = true;
		saveProgress();
	}

	/// <summary>
	/// Keeps the best stars of the current level.
	/// </summary>
	public void levelComplete(int stars){
		persistentObject.starsLevels[currentLevelNormal] = Mathf.Max(stars, persistentObject.starsLevels[currentLevelNormal]);
		saveProgress();
	}

	/// <summary>
	/// Gives the current pack's reward once per level.
	/// </summary>
	public void levelCompleteReward(){
		if(!persistentObject.isRewardChecked[currentLevelNormal]){
			persistentObject.diamonds += rewardValues[currentPack];
			persistentObject.isRewardChecked[currentLevelNormal] = true;
			saveProgress();
		}
	}

	public void setNextLevel(){
		if(++currentLevel == PACK_SIZE){
			currentLevel = 0;
			currentPack++;
		}
	}

	public void resetProgress(){
		persistentObject = new PersistentObject();
		saveProgress();
	}
}
