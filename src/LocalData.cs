/// <summary>
/// The contents of localData.json.
/// </summary>
[System.Serializable]
public class LocalData {
	public LocalItemsSettings localItemsSettings;
	public LocalizedText[] texts;
}
