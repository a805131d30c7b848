/*
 * Drives the garage screen, which shows one car from carsArray at a time. The player can step left
 * and right, buy locked cars with diamonds, and start the game with a free car. The selected index
 * lives in DataManager.currentCar, and mUpdate refreshes the buttons, price label, camera target
 * and stat bars after every change. On non-mobile platforms every car counts as free and none can
 * be bought.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Garage : CustomUnitySingleton<Garage> {
	public GameObject playButton;
	public GameObject leftButton;
	public GameObject rightButton;
	public GameObject buyButton;

	public Text buyLabel;

	public GameObject[] carsArray;
	public GameObject	garageObject;
	public EVP.VehicleCameraController vehicleCamera;

	public GameObject menuPanel;
	
	/// <summary>
	/// Reads and writes DataManager's current car directly, so the selection outlasts the garage
	/// screen.
	/// </summary>
	public int 			 carIndex{
		get{ return DataManager.Instance.currentCar;}
		set{ DataManager.Instance.currentCar = value;}
	
	}

	[Header("FillBars")]
	public Image speedFill;
	public Image nosFill;
	public Image handlingFill;
	
	/// <summary>
	/// Divisors for the three stat bars in FillBars.
	/// </summary>
	public float var1 = 10;
	public float var2 = 10;
	public float var3 = 10;

	/// <summary>
	/// Car 0 is always free; other cars become free once bought, or on non-mobile platforms.
	/// isCarBuyable is exactly the opposite of this.
	/// </summary>
	bool isCarFree{
		get{ return carIndex == 0 || DataManager.Instance.persistentObject.boughtCars[carIndex] || !GameManager.isMobilePlatform;}
	}

	bool isCarBuyable{
		get{ return (carIndex != 0 && !DataManager.Instance.persistentObject.boughtCars[carIndex] && GameManager.isMobilePlatform );}
	}

	int carPrice{
		get{ return LocalDataManager.Instance.localData.localItemsSettings.carSkinsPrices[carIndex].priceDiamonds;}
	}
	

    public ColorSelect colorPanel;

	/// <summary>
	/// Wires the four buttons once, at awake.
	/// </summary>
	protected override void CustomAwake(){
		playButton.GetComponent<Button>().onClick.AddListener(clickNext );
		
		buyButton.GetComponent<Button>().onClick.AddListener( clickBuy );
		
		leftButton.GetComponent<Button>().onClick.AddListener( clickLeft);
		rightButton.GetComponent<Button>().onClick.AddListener(  clickRight);
	}

	void OnEnable(){
		UserInterface.Instance.setPanelEnabled();
		UserInterface.Instance.setBasePanel(menuPanel);
		garageObject.SetActive(true);
		// Only the selected car stays active.
		for(int i = 0; i < carsArray.Length; i++){
			carsArray[i].SetActive(i == carIndex);
		}
		mUpdate ();
	}

	void OnDisable(){
		if (garageObject != null)
			garageObject.SetActive(false);
		
	}


	void clickNext(){
		if(isCarFree)
			UserInterface.Instance.changeScreen(ScreenName.Game, null, null);
	}
	
	void clickRight(){
		// Deactivates the old car before the index changes and then activates the new one; the
		// bounds check keeps the index inside carsArray.
		if(carIndex < carsArray.Length - 1){
			carsArray[carIndex].SetActive(false);
			carsArray[++carIndex].SetActive(true);
			mUpdate();
		}
	}
	
	void clickLeft(){
		if(carIndex > 0){
			carsArray[carIndex].SetActive(false);
			carsArray[--carIndex].SetActive(true);
			mUpdate();
		}
	}
	
	void mUpdate(){
		DataManager.Instance.currentCar = carIndex;

		leftButton.SetActive(carIndex != 0);
		rightButton.SetActive(carIndex != carsArray.Length - 1);

		buyButton.SetActive(isCarBuyable);
		buyLabel.text = "Buy for " + carPrice;

		playButton.SetActive(isCarFree);
		
		vehicleCamera.target = carsArray[carIndex].transform;

		FillBars ();
	}
	
	/// <summary>
	/// Deducts the price, marks the car bought and refreshes, so the buy button hides and play
	/// appears; without enough diamonds it opens the store.
	/// </summary>
	void clickBuy(){	
		if(DataManager.Instance.persistentObject.diamonds >= carPrice){
			DataManager.Instance.persistentObject.diamonds -= carPrice;
			AnalyticsManager.Instance.SendEventHit("BuyNewSkin", new System.Collections.Generic.Dictionary<string, object>{{"Index", "_" + carIndex},{"Value", carPrice}});
			DataManager.Instance.persistentObject.boughtCars[carIndex] = true;
			mUpdate();
		} else {
			UserInterface.Instance.goToPanel(UserInterface.Instance.storePanel);
		}
	}

	/// <summary>
	/// Derives bar widths from the index alone. For car 2, speed is 300, nos is 12 and handling is
	/// (12 + 2) * 12 = 168; each value is divided by its var and tweened over one second.
	/// </summary>
	public void FillBars(){

		float speedCar = carIndex * 100 + 100;
		float nosCar = carIndex + 10;
		float handlingCar = carIndex + 10;
		float handlingCar2 = carIndex + 10;

		speedFill.transform.DOScaleX (speedCar/var1,1.0f);
		nosFill.transform.DOScaleX (nosCar/var2,1.0f);
		handlingFill.transform.DOScaleX ((handlingCar + carIndex)*handlingCar2/var3,1.0f);

	}
}
