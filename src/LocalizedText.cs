[System.Serializable]
public class LocalizedText {
	public string key;
	public string english;
}
