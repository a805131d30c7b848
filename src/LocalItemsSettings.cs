/// <summary>
/// Prices of the garage's cars, in car order.
/// </summary>
[System.Serializable]
public class LocalItemsSettings {
	public CarSkinPrice[] carSkinsPrices;
}
