/*
 * Fills the level-complete panel each time it is enabled. Ordinary levels get the target and
 * achieved times plus star tweens, and the final level gets a closing message instead. It then
 * shows the reward line and runs DataManager's level-complete reward step. The level, time and
 * star count all come from GameHud, so a level must be current there before the panel opens.
 */
using UnityEngine;
using UnityEngine.UI;

public class CompletePanel : BaseUIButtonScript {
    public GameObject continueButton;
    public Text     timeMissionLabel;
    public Text     timeTargetLabel;
    public Text     rewardLabel;
    public GameObject  rewardObject;

    public GameObject[] tweenStars;

    void OnEnable(){
        
        // Nothing is filled when no level is current, for example if the panel is enabled before
        // any game has started.
        if (GameHud.Instance.currentLevel == null)
            return;
        
        if (!DataManager.Instance.isLastLevel) {
            
            timeTargetLabel.text = LocalDataManager.Instance.localizedText("TargetTime") + " " + UtilParking.FormatSeconds(GameHud.Instance.currentLevel.timeLevel[0]);
            timeMissionLabel.text = LocalDataManager.Instance.localizedText("MissionTime") + " " + UtilParking.FormatSeconds(GameHud.Instance.levelTime);
            
            // Each star is reset to zero scale and then tweened active only when its index is
            // below the earned count, so 2 stars shows stars 0 and 1.
            for (int i = 0; i < tweenStars.Length; i++) {
                tweenStars[i].transform.localScale = Vector3.zero;
                Utils.setActiveTween(tweenStars[i], (i < GameHud.Instance.finalStars), true );
            }
            
        }
        continueButton.SetActive(!DataManager.Instance.isLastLevel);
        
        if (DataManager.Instance.isLastLevel) {
            timeTargetLabel.text = "Congratulation, you finished the game!";
            timeMissionLabel.text = "Check out out other games!";
        }
        // The reward object shows only while this level's reward flag is unchecked, and the shown
        // amount depends on the current pack.
        rewardObject.SetActive(!DataManager.Instance.persistentObject.isRewardChecked[DataManager.Instance.currentLevelNormal]);
        rewardLabel.text = LocalDataManager.Instance.localizedText("Reward") + " " + DataManager.Instance.rewardValues[DataManager.Instance.currentPack];
        // Runs after the reward flag and amount are read, so the panel shows the state from before
        // this reward step.
        DataManager.Instance.levelCompleteReward();
    }
}
