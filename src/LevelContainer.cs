using UnityEngine;

/// <summary>
/// Holds every level in normal order and the maps they stand on, and shows the one being played.
/// </summary>
public class LevelContainer : CustomUnitySingleton<LevelContainer> {
	public LevelClass[] levels;
	public GameObject[] maps;

	public LevelClass currentLevel{
		get{ return levels[DataManager.Instance.currentLevelNormal];}
	}

	public void setActiveMap(GameObject map){
		foreach(GameObject obj in maps)
			obj.SetActive(obj == map);
	}

	public void setActiveLevel(int index){
		for(int i = 0; i < levels.Length; i++)
			levels[i].gameObject.SetActive(i == index);
	}
}
