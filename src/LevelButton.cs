/*
 * Displays one level's button: its number, its locked or unlocked visuals and its stars. Clicks go
 * to a callback along with the level index. Each frame it also decides whether to show an advert
 * unlock button, based on video availability and which levels in the current pack are active.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class LevelButton : MonoBehaviour {
    public Text    title;
    public GameObject[] locked;
    public GameObject[] free;
    public UIDynamicTable stars;

    public GameObject unlockButton;

    internal int localIndex;
	/// <summary>
	/// Clears old listeners before adding one, so a reused button fires only one callback, and the
	/// lambda captures this index.
	/// </summary>
	public void setButton (int index, bool isFree, int starsNumber, Action<int> clickAction) {
        updateButton(index, isFree, starsNumber);
        GetComponent<Button>().onClick.RemoveAllListeners();
        GetComponent<Button>().onClick.AddListener(()=> clickAction(index));
    }

    public void updateButton(int index, bool isFree, int starsNumber) {
        localIndex = index;
        // Shows the index one-based with two digits, so index 4 shows 05.
        title.text = (index+1).ToString("00");
        Utils.SetActive(locked, !isFree);
        if (!isFree) {
            title.gameObject.SetActive(false);
        }
        Utils.SetActive(free, isFree);
        if (isFree) {
            title.gameObject.SetActive(true);
        }

        // Turns on the first starsNumber toggles; 2 stars across 3 elements gives on, on, off.
        for (int i = 0; i < stars.elementsList.Count; i++) {
            stars.elementsList[i].GetComponent<CustomToggleElements>().value = i < starsNumber;
        }
    }

    void Update() {
        // While no video is available, the unlock button keeps whatever state it last had.
        if (GlobalAdManager.Instance.hasVideo("video")) {
            if (localIndex > 0) {
                // Offers an advert unlock only when the previous level is active and this one
                // is not.
                unlockButton.SetActive(GlobalAdManager.Instance.hasVideo("video") && DataManager.Instance.isLevelActive(DataManager.Instance.currentPack,localIndex-1) && !DataManager.Instance.isLevelActive(DataManager.Instance.currentPack, localIndex));
            } else if (localIndex == 0 && DataManager.Instance.currentPack > 0) {
                // The first level of a later pack shows the unlock button whenever a video exists,
                // without checking that level's state.
                unlockButton.SetActive(GlobalAdManager.Instance.hasVideo("video"));
            }
        }
    }
}
