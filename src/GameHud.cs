/*
 * Runs one parking level. When enabled it resets health, time and state, activates the level's map
 * and level, and initializes it. Each frame, Update drives a small state machine: it moves from
 * Init to Game on throttle or reverse input, pauses while the HUD panel is inactive, counts time
 * and passes frame updates to the level. Losing all health or running out of time leads to the
 * fail panel, where the player can continue for a diamond or an advert, while winGame records
 * stars and shows the complete panel. Other panels read currentLevel, levelTime, finalStars and
 * failReasonIndex from this singleton.
 */
using UnityEngine;


public class GameHud :  CustomUnitySingleton<GameHud>{
    public GameObject	hudPanel;
    public GameObject	gameContainer;
	public GameObject	tutorialPanel;
    public GameObject	failPanel;

    public GameObject completePanel;
    public ParkingBar parkingBar;
    public GameObject[] starsObjects;

    public GameObject[] heartObjects;
    public PlayerCar playercar;
	
	public UnityEngine.UI.Text timeLabel;
	
	/// <summary>
	/// Selects the fail title: 0 after losing all health, 1 after time runs out; it is set in
	/// setContinueFailPanel.
	/// </summary>
	internal int 			failReasonIndex;
	/// <summary>
	/// Seconds taken off the elapsed time when continuing after a fail that was not a timeout.
	/// </summary>
	const int				BONUS_TIME = 10;

	internal LevelClass 	currentLevel;

	/// <summary>
	/// Elapsed play time in seconds; it advances only in the Game state while the level is not
	/// parking.
	/// </summary>
	internal float		    levelTime;
	
    internal ParkingState	currentState;

    internal int            health;

	internal bool			hasGameRestarted;
	/// <summary>
	/// Set once the player continues after a fail; while set, finalStars cannot return 3.
	/// </summary>
	bool					hasGameContinued;

	void OnEnable(){
		// Hides every child first so that only the panels chosen below become visible.
		foreach(Transform child in transform)
		{	child.gameObject.SetActive(false);
		}
		UserInterface.Instance.setPanelEnabled();

		UserInterface.Instance.setBasePanel(hudPanel);
		gameContainer.SetActive(true);
        AnalyticsManager.Instance.levelEvent("LevelStart");

		hasGameContinued = false;
        health = DataManager.Instance.maxHealth;
        levelTime = 0;
        currentState = ParkingState.Init;
        // Takes the level before activating its map, because the map object is read from this
        // level.
        currentLevel = LevelContainer.Instance.currentLevel;


		LevelContainer.Instance.setActiveMap(currentLevel.mapObject);
		LevelContainer.Instance.setActiveLevel(DataManager.Instance.currentLevelNormal);

        currentLevel.initialize();

        foreach (GameObject obj in starsObjects) {
            obj.SetActive(false);
        }
			
		foreach (GameObject obj in heartObjects) {
            Utils.playTween(obj, false);
        }
		
		if (GlobalAdManager.Instance.hasInterstitial())
			GlobalAdManager.Instance.showInterstitial(0, "garage_to_game", null);
	}

	void OnDisable(){
		// Stops coroutines so nothing from this level keeps running after the HUD is disabled.
		StopAllCoroutines();
		if(gameContainer != null)
			gameContainer.SetActive(false);
	}

	public void endTutorial(){
	}

	public void startGame(){
		currentState = ParkingState.Game;
	}

	public enum ParkingState {
		Pause, Init,  Game, End
	}

    /// <summary>
    /// Three stars need a time below timeLevel[0] with no continue, two need a time below
    /// timeLevel[1], and anything else gets one; with thresholds 30 and 45 and 40 seconds elapsed,
    /// the result is 2.
    /// </summary>
    public int finalStars {
        get { return levelTime < currentLevel.timeLevel[0] && !hasGameContinued ? 3 : levelTime < currentLevel.timeLevel[1] ? 2 : 1; }
    }


	void Update(){
		// timeLevel[2] is the hard limit, and the label counts down towards it.
		timeLabel.text = UtilParking.FormatSeconds(currentLevel.timeLevel[2] - levelTime);

		for(int i = 0; i < starsObjects.Length; i++){
			Utils.setVisibleTween(starsObjects[i], (i < finalStars));
		}


		// Init waits for the first throttle or reverse input before the clock starts.
		if(currentState == ParkingState.Init){
			if( GameController.Instance.throttle > 0 ||  GameController.Instance.reverse > 0){
				currentState = ParkingState.Game;
			}
		} 

		// Switching away from the HUD panel pauses the game, and the next check resumes it once
		// the HUD panel is active again.
		if(currentState == ParkingState.Game){ 
			if(!UserInterface.Instance.isPanelActive(hudPanel)){
				currentState = ParkingState.Pause;
			}
		}

		if(currentState == ParkingState.Pause && UserInterface.Instance.isPanelActive(hudPanel)){
			currentState = ParkingState.Game;
		}

		// Time stops while the level reports parking, and reaching timeLevel[2] fails the level
		// with reason 1.
		if(currentState == ParkingState.Game && !currentLevel.isParking){
            levelTime += Time.deltaTime;
            if (levelTime >= currentLevel.timeLevel[2]) {
                setContinueFailPanel(1);
            }
		}

        // Level logic updates only in Game, so it freezes during Init, Pause and End.
        if (currentState == ParkingState.Game) {
            currentLevel.mUpdate();
        }
    }
    /// <summary>
    /// Shows the parking bar, tweens it in only while value is below 0.9, fills it as 1 - value and
    /// prints the rounded wait time; a value of 0.25 fills 0.75.
    /// </summary>
    public void closeToPark(float value, bool isParking, float winTime) {
        parkingBar.gameObject.SetActive(true);
        Utils.setActiveTween(parkingBar.gameObject, (value < 0.9f), true);
        parkingBar.progressBar.value = 1.0f - value;
        parkingBar.timerLabel.text = LocalDataManager.Instance.localizedText("WaitKey") + " " + Mathf.RoundToInt(winTime);
    }

    /// <summary>
    /// Sets End first so Update stops the clock, then clears the base panel; the transition
    /// callback shows an interstitial and then the fail panel.
    /// </summary>
    public void setContinueFailPanel(int reason) {
        failReasonIndex = reason;
        currentState = ParkingState.End;
        UserInterface.Instance.setNewBasePanel(null, () => {
            GlobalAdManager.Instance.showInterstitial("loose", null);
            UserInterface.Instance.setNewBasePanel(failPanel, null);
        }
		);
    }
    public void clickAbandonLevel() {
        currentState = ParkingState.End;
        UserInterface.Instance.setNewBasePanel(null, () => {
            GlobalAdManager.Instance.showInterstitial("loose", null);
            Utils.playTween(failPanel, true);
        }
        );
    }
    /// <summary>
    /// Spends one diamond to continue; with no diamonds left it opens the store instead.
    /// </summary>
    public void clickContinueFor1() {
        if (DataManager.Instance.persistentObject.diamonds > 0) {
            AnalyticsManager.Instance.levelEvent("LevelContinueWithCurrency");
            DataManager.Instance.persistentObject.diamonds--;
            continueLevelFromFail();
        } else {
            AnalyticsManager.Instance.levelEvent("LevelContinueWithCurrency_NoFunds");
            UserInterface.Instance.goToPanel(UserInterface.Instance.storePanel);
        }
    }
    /// <summary>
    /// Continues only from the advert's completion callback.
    /// </summary>
    public void clickContinueForFree() {
        GlobalAdManager.Instance.showVideoAds(() => {
            AnalyticsManager.Instance.levelEvent("LevelContinueWithAds");
            continueLevelFromFail();
        }, "video");
    }
    /// <summary>
    /// A timeout restarts the clock at zero, while other fails take off BONUS_TIME without going
    /// below zero: 25 seconds becomes 15, and 6 becomes 0. Health and hearts are then refilled and
    /// play returns straight to Game.
    /// </summary>
    public void continueLevelFromFail() {
        if (failReasonIndex == 1) {
            levelTime = 0;
        } else {
            levelTime = levelTime >= BONUS_TIME ? levelTime - BONUS_TIME : 0;
        }
        health = DataManager.Instance.maxHealth;
        foreach (GameObject obj in heartObjects) {
            Utils.playTween(obj, false);
        }

        hasGameContinued = true;
        currentState = ParkingState.Game; 
        Utils.playTween(failPanel, false);
        UserInterface.Instance.setNewBasePanel(hudPanel, null);
    }

    /// <summary>
    /// Sets End so the clock stops, records finalStars for analytics and progress, and shows the
    /// complete panel once the panel transition ends.
    /// </summary>
    public void winGame() {
        currentState = ParkingState.End;
        AnalyticsManager.Instance.levelEvent("LevelWin", finalStars);
        DataManager.Instance.levelComplete(finalStars);
       
        UserInterface.Instance.setNewBasePanel(null, ()=> {
            GlobalAdManager.Instance.showInterstitial("win", null);
            Utils.playTween(completePanel, true);

        });
    }

	
	/// <summary>
	/// Pauses or resumes the current car skin's rigidbody, and does nothing when the car has no
	/// skin.
	/// </summary>
	public void freezePosition(bool value){
		if(playercar.currentSkin != null)
			playercar.currentSkin.GetComponent<EVP.RigidbodyPause>().pause = value;
	}

	public void restartClick(){
        parkingBar.gameObject.SetActive(false);
		hasGameRestarted = true;

		UserInterface.Instance.changeScreen(ScreenName.Game, null, () => {
			GlobalAdManager.Instance.showInterstitial("game_restart",null);
		} );
	}


	public void clickContinueFromWin(){
		DataManager.Instance.setNextLevel();
		
		UserInterface.Instance.changeScreen(ScreenName.Garage, null,() => {
        } );
	}



	/// <summary>
	/// Leaves the level after a video: the callback calls levelComplete(1), logs the event and
	/// returns to the garage.
	/// </summary>
	public void clickContinueFromFail(){
		currentState = ParkingState.End;
		hudPanel.SetActive(false);

        GlobalAdManager.Instance.showVideoAds(() => {
            print("Fail ads continue end!!!");
            DataManager.Instance.levelComplete(1);
            AnalyticsManager.Instance.levelEvent("LevelContinueFromLose", finalStars);

            UserInterface.Instance.changeScreen(ScreenName.Garage, null, null);
        }, "video");
	}

	public void levelClick(){
		currentState = ParkingState.Init;
		hasGameRestarted = true;
		
		UserInterface.Instance.changeScreen(ScreenName.Titlescreen, UserInterface.Instance.levelSelect, () => {
		} );
		
	}
	
	public void menuClick(){
		currentState = ParkingState.Init;
		
		UserInterface.Instance.changeScreen(ScreenName.Titlescreen, null, () => {
            GlobalAdManager.Instance.showInterstitial(0, "game_to_menu", null);
		} );
	}

	
	public void garageClick(){
		currentState = ParkingState.Init;
		UserInterface.Instance.changeScreen(ScreenName.Garage, null, () => {
		} );
	}

    public void resetProgress(){
        DataManager.Instance.resetProgress();
    }
    
    public void hitCheckPoint(){ }

    /// <summary>
    /// Each hit removes one heart and hides heartObjects[health] after its tween. The hit that
    /// reaches zero fails the level with reason 0, and hits at zero are ignored.
    /// </summary>
    public void onPlayerCollision(){
        if(health > 0){
            health--;
            Utils.playTween(heartObjects[health], true, null, (GameObject o) => {o.SetActive(false); });

            if (health == 0) {
                setContinueFailPanel(0);
			}
		}


    }



}
