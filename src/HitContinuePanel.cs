/*
 * Each frame, shows the advert button only while a video advert is available.
 */
using UnityEngine;

public class HitContinuePanel : MonoBehaviour {
    public GameObject       adsButton;
	readonly string[] titleStrings = {"CRASHED","Time over","Busted","Cargo Dropped"};
	
	void OnEnable(){
	
	}
	
	void Update(){
        adsButton.SetActive(GlobalAdManager.Instance.hasVideo("video"));
	}
}
