/*
 * When enabled, fills the fail panel with the target time and a title chosen by GameHud's fail
 * reason. Each frame it shows the continue button only while a video advert is available.
 */
using UnityEngine;
using UnityEngine.UI;

public class FailPanel : MonoBehaviour {
    public Text    timeTargetLabel;
	public Text     titleLabel;
	public GameObject continueButton;
    
	readonly string[] titleStrings = {"You crashed!","Time over!","Busted!","Cargo Dropped!"};

	void OnEnable(){
		timeTargetLabel.text = LocalDataManager.Instance.localizedText("TargetTime") + " " + 
			UtilParking.FormatSeconds(GameHud.Instance.currentLevel.timeLevel[0]);
	
		// The reason indexes the four titles; GameHud sets 0 when health runs out and 1 when time
		// runs out.
		titleLabel.text = titleStrings[GameHud.Instance.failReasonIndex];
	}

	protected void Update(){
		continueButton.SetActive(GlobalAdManager.Instance.hasVideo("video"));
	}
}
