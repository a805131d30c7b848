[System.Serializable]
public class CarSkinPrice {
	public int priceDiamonds;
}
