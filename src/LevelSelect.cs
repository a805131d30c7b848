/*
 * Handles level choice in two steps. When enabled it shows three pack buttons, and picking an
 * active pack tweens to a grid of PACK_SIZE level buttons for that pack. Picking an active level
 * stores it and moves to the garage. Picking a locked level whose unlock button is showing plays a
 * rewarded video and then unlocks it. The chosen pack is read and written through
 * DataManager.currentPack.
 */
using UnityEngine;

public class LevelSelect : MonoBehaviour {
    public GameObject packsObject;
    public GameObject levelsObject;
    public UIDynamicTable packsTable;
    public UIDynamicTable levelsTable;

    int currentPack { get { return DataManager.Instance.currentPack; } set { DataManager.Instance.currentPack = value; } }

	void Start () {
	
	}

    void OnEnable() {
        Utils.playTween(packsObject, true);
        levelsObject.SetActive(false);
        packsTable.number = 3;
        // The table is refreshed after number is set and before elementsList is read, so the
        // buttons are set up on the refreshed list.
        packsTable.refresh();

        for (int i = 0; i < packsTable.elementsList.Count; i++) {
            packsTable.elementsList[i].GetComponent<PackButton>().setButton(i, DataManager.Instance.isPackActive(i), clickPack);
        }
    }

    public void clickPack(int index) {
        if (DataManager.Instance.isPackActive(index)) {
            currentPack = index;
            // The level grid is built only after the packs view has finished tweening out.
            Utils.playTween(packsObject, false, null ,(GameObject a) => {
                packsObject.SetActive(false);
                Utils.playTween(levelsObject, true);

                levelsTable.number = DataManager.PACK_SIZE;
                levelsTable.refresh();
                for (int i = 0; i < levelsTable.elementsList.Count; i++) {
                    // Stars are looked up with getLevelNormal(i) rather than the pack-local index
                    // i.
                    levelsTable.elementsList[i].GetComponent<LevelButton>().setButton(i, DataManager.Instance.isLevelActive(index,i), DataManager.Instance.persistentObject.starsLevels[DataManager.Instance.getLevelNormal(i)], clickLevel);
                }
            });
        }
    }

    public void clickLevel(int index) {
        if (DataManager.Instance.isLevelActive(currentPack, index)) {
            DataManager.Instance.currentLevel = index;
            UserInterface.Instance.changeScreen(ScreenName.Garage,null,null);
        } else if(GlobalAdManager.Instance.hasVideo("rewardedVideo") && levelsTable.elementsList[index].GetComponent<LevelButton>().unlockButton.activeSelf){
            backToPanels();
            GlobalAdManager.Instance.showVideoAds(()=> {
                // Inside the video callback the button is refreshed before unlockLevel runs, so it
                // reads the level's state from before the unlock.
                levelsTable.elementsList[index].GetComponent<LevelButton>().updateButton(index, DataManager.Instance.isLevelActive(currentPack, index), DataManager.Instance.persistentObject.starsLevels[DataManager.Instance.getLevelNormal(index)]);
                DataManager.Instance.unlockLevel(currentPack, index);
            }, "rewardedVideo");
        }
    }

    /// <summary>
    /// Tweens the level grid out, then brings the pack view back.
    /// </summary>
    public void backToPanels() {
        Utils.playTween(levelsObject, false, null, (GameObject a) => {
            levelsObject.SetActive(false);
            Utils.playTween(packsObject, true);
        });

    }
}
