using UnityEngine;

/// <summary>
/// Loads the prices and the English texts from Resources/localData.json.
/// </summary>
public class LocalDataManager : CustomUnitySingletonPersistent<LocalDataManager> {
	internal LocalData localData;
	internal bool isDataLoaded;

	protected override void CustomAwake(){
		localData = JsonUtility.FromJson<LocalData>(Resources.Load<TextAsset>("localData").text);
		isDataLoaded = true;
	}

	public string localizedText(string key){
		foreach(LocalizedText text in localData.texts){
			if(text.key == key)
				return text.english;
		}
		return key;
	}
}
