/*
 * Shows the persistent diamond count in a label every frame once local data has finished loading.
 */
using UnityEngine;
using UnityEngine.UI;

public class CurrencyPanel : MonoBehaviour {
    public Text     coinsLabel;
	void Update(){
        if (LocalDataManager.Instance.isDataLoaded) {
            coinsLabel.text = DataManager.Instance.persistentObject.diamonds.ToString();
        }
	}
}
