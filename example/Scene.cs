using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the objects that the game's scene holds and wires them as the inspector would. Roots are
/// built inactive and turned on at the end, so the scripts wake wired, as in a loaded scene.
/// </summary>
public static class Scene {
	static GameObject Add(string name, GameObject parent, bool active = true) {
		var obj = new GameObject(name);
		if (parent != null)
			obj.transform.SetParent(parent.transform);
		obj.SetActive(active);
		return obj;
	}

	static T Add<T>(string name, GameObject parent, bool active = true) where T : Component {
		return Add(name, parent, active).AddComponent<T>();
	}

	static Text Label(string name, GameObject parent, string text) {
		Text label = Add<Text>(name, parent);
		label.text = text;
		return label;
	}

	static GameObject Button(string name, GameObject parent, Action onClick) {
		Button button = Add<Button>(name, parent);
		if (onClick != null)
			button.onClick.AddListener(onClick);
		return button.gameObject;
	}

	static GameObject[] Images(string name, GameObject parent, int count) {
		return Enumerable.Range(0, count).Select(i => Add<Image>(name, parent).gameObject).ToArray();
	}

	static void Currency(GameObject parent, UserInterface ui) {
		CurrencyPanel panel = Add<CurrencyPanel>("Currency", parent);
		panel.coinsLabel = Label("Diamonds", panel.gameObject, "");
		Button("Shop", panel.gameObject, () => ui.goToPanel(ui.storePanel));
	}

	/// <summary>The game: title screen, garage and race, with the world and the managers.</summary>
	public static void Build() {
		Engine.Clear();
		GameObject managers = Add("Managers", null, false);
		managers.AddComponent<DataManager>();
		managers.AddComponent<LocalDataManager>();

		GameObject world = Add("World", null, false);
		world.AddComponent<GameController>();
		LevelContainer container = world.AddComponent<LevelContainer>();
		container.maps = new GameObject[3];
		container.levels = new LevelClass[27];
		for (int i = 0; i < container.levels.Length; i++) {
			if (i % 9 == 0)
				container.maps[i / 9] = Add("Map" + (i / 9 + 1), world);
			LevelClass level = container.levels[i] = Add<LevelClass>("Level" + (i + 1), container.maps[i / 9]);
			level.mapObject = container.maps[i / 9];
			level.startPoint = Add("Start", level.gameObject).transform;
			Renderer spot = Add<Renderer>("Spot", level.gameObject);
			spot.sharedMaterial = new Material("ParkingSpot");
			level.parkingSpot = spot.transform;
			level.parkingSpot.position = new Vector3(0, 0, 30);
		}

		GameObject garageWorld = Add("GarageWorld", null, false);
		var camera = Add<EVP.VehicleCameraController>("VehicleCamera", garageWorld);
		PlayerCar player = Add<PlayerCar>("PlayerCar", world);
		GameObject[] cars = new GameObject[4];
		player.skins = new GameObject[cars.Length];
		for (int i = 0; i < cars.Length; i++) {
			UpgradeLevel car = Add<UpgradeLevel>("Car" + (i + 1), garageWorld);
			car.colorMaterial = new[] { "White", "Red", "Blue" }.Select(paint => new Material(paint)).ToArray();
			car.carMesh = new[] { car.gameObject.AddComponent<Renderer>() };
			car.carMesh[0].sharedMaterial = car.colorMaterial[0];
			cars[i] = car.gameObject;
			Renderer skin = Add<Renderer>("Car" + (i + 1), player.gameObject);
			skin.sharedMaterial = car.colorMaterial[0];
			skin.gameObject.AddComponent<EVP.RigidbodyPause>();
			player.skins[i] = skin.gameObject;
		}

		GameObject uiRoot = Add("UI", null, false);
		UserInterface ui = uiRoot.AddComponent<UserInterface>();
		ui.storePanel = Add("Store", uiRoot, false);
		ItemButtonStore item = Add<ItemButtonStore>("Item", ui.storePanel);
		item.currencyLabel = Label("Amount", item.gameObject, "");
		item.localPriceLabel = Label("Price", item.gameObject, "Unavailable");
		item.icon = Add<ImageArray>("Icon", item.gameObject);
		item.icon.gameObject.AddComponent<Image>();
		item.icon.sprites = new[] { new Sprite { name = "Diamonds" } };
		item.setButton("100", null, 0);
		Button("Close", ui.storePanel, ui.setPanelEnabled);

		GameObject title = Add("TitleScreen", uiRoot);
		Button("Play", title, () => ui.goToPanel(ui.levelSelect));
		Label("Website", title, "More games").gameObject.AddComponent<ButtonSimpleUrl>().url = "https://example.com/games";
		Currency(title, ui);
		LevelSelect select = Add<LevelSelect>("LevelSelect", title, false);
		ui.levelSelect = select.gameObject;
		select.packsObject = Add("Packs", select.gameObject);
		select.packsTable = Add<UIDynamicTable>("PackTable", select.packsObject);
		PackButton pack = Add<PackButton>("Pack", select.packsTable.gameObject, false);
		pack.gameObject.AddComponent<Button>();
		pack.title = Label("Title", pack.gameObject, "");
		pack.locked = new[] { Label("Lock", pack.gameObject, "Locked").gameObject };
		pack.free = new GameObject[0];
		select.packsTable.element = pack.gameObject;
		select.levelsObject = Add("Levels", select.gameObject);
		select.levelsTable = Add<UIDynamicTable>("LevelTable", select.levelsObject);
		LevelButton levelButton = Add<LevelButton>("Level", select.levelsTable.gameObject, false);
		levelButton.gameObject.AddComponent<Button>();
		levelButton.title = Label("Title", levelButton.gameObject, "");
		levelButton.locked = new[] { Label("Lock", levelButton.gameObject, "Locked").gameObject };
		levelButton.stars = Add<UIDynamicTable>("Stars", levelButton.gameObject);
		levelButton.free = new[] { levelButton.stars.gameObject };
		for (int i = 0; i < 3; i++) {
			CustomToggleElements slot = Add<CustomToggleElements>("StarSlot", levelButton.stars.gameObject);
			slot.onObjects = Images("Star", slot.gameObject, 1);
			slot.offObjects = new GameObject[0];
			levelButton.stars.elementsList.Add(slot.gameObject);
		}
		levelButton.unlockButton = Label("Unlock", levelButton.gameObject, "Watch a video to unlock").gameObject;
		levelButton.unlockButton.SetActive(false);
		select.levelsTable.element = levelButton.gameObject;
		Button("Back", select.gameObject, select.backToPanels);
		Button("Close", select.gameObject, ui.setPanelEnabled);

		Garage garage = Add<Garage>("GarageScreen", uiRoot, false);
		garage.garageObject = garageWorld;
		garage.vehicleCamera = camera;
		garage.carsArray = cars;
		GameObject menu = garage.menuPanel = Add("GarageMenu", garage.gameObject);
		garage.leftButton = Button("Left", menu, null);
		garage.rightButton = Button("Right", menu, null);
		garage.buyButton = Button("Buy", menu, null);
		garage.buyLabel = Label("BuyLabel", garage.buyButton, "");
		garage.playButton = Button("Start", menu, null);
		garage.colorPanel = Add<ColorSelect>("Colour", menu);
		garage.colorPanel.gameObject.AddComponent<Button>().onClick.AddListener(garage.colorPanel.clickColor);
		garage.speedFill = Add<Image>("Speed", menu);
		garage.nosFill = Add<Image>("Nos", menu);
		garage.handlingFill = Add<Image>("Handling", menu);
		Currency(menu, ui);

		GameHud hud = Add<GameHud>("GameScreen", uiRoot, false);
		hud.gameContainer = world;
		hud.playercar = player;
		GameObject hudPanel = hud.hudPanel = Add("Hud", hud.gameObject);
		hud.timeLabel = Label("Time", hudPanel, "");
		hud.starsObjects = Images("HudStar", hudPanel, 3);
		hud.heartObjects = Images("Heart", hudPanel, 3);
		hud.parkingBar = Add<ParkingBar>("ParkingBar", hudPanel, false);
		hud.parkingBar.progressBar = Add<Slider>("Progress", hud.parkingBar.gameObject);
		hud.parkingBar.timerLabel = Label("WaitLabel", hud.parkingBar.gameObject, "");
		Button("Restart", hudPanel, hud.restartClick);
		Button("Menu", hudPanel, hud.menuClick);
		Button("Garage", hudPanel, hud.garageClick);
		Button("Levels", hudPanel, hud.levelClick);
		Button("Abandon", hudPanel, hud.clickAbandonLevel);
		Button("Reset", hudPanel, hud.resetProgress);
		Currency(hudPanel, ui);
		FailPanel fail = Add<FailPanel>("Fail", hud.gameObject);
		hud.failPanel = fail.gameObject;
		fail.titleLabel = Label("Title", fail.gameObject, "");
		fail.timeTargetLabel = Label("Target", fail.gameObject, "");
		fail.continueButton = Button("ContinueVideo", fail.gameObject, hud.clickContinueForFree);
		Button("ContinueDiamond", fail.gameObject, hud.clickContinueFor1);
		HitContinuePanel hit = Add<HitContinuePanel>("HitContinue", fail.gameObject);
		hit.adsButton = Button("Skip", hit.gameObject, hud.clickContinueFromFail);
		CompletePanel complete = Add<CompletePanel>("Complete", hud.gameObject);
		hud.completePanel = complete.gameObject;
		complete.timeTargetLabel = Label("Target", complete.gameObject, "");
		complete.timeMissionLabel = Label("Mission", complete.gameObject, "");
		complete.tweenStars = Images("WinStar", complete.gameObject, 3);
		complete.rewardObject = Add("Reward", complete.gameObject);
		complete.rewardLabel = Label("RewardLabel", complete.rewardObject, "");
		complete.continueButton = Button("Next", complete.gameObject, hud.clickContinueFromWin);

		ui.screens = new[] { title, garage.gameObject, hud.gameObject };
		managers.SetActive(true);
		uiRoot.SetActive(true);
	}

	/// <summary>The debug car picker: three cars, the picker and a TransitionManager.</summary>
	public static void BuildNextCar() {
		Engine.Clear();
		GameObject root = Add("NextCar", null, false);
		root.AddComponent<TransitionManager>();
		root.AddComponent<NextCar>().cars = Enumerable.Range(1, 3).Select(i => {
			Renderer car = Add<Renderer>("Car" + i, root);
			car.sharedMaterial = new Material("Paint" + i);
			return car.gameObject;
		}).ToArray();
		root.SetActive(true);
	}
}
