/*
 * Sets a pack button's localized title, numbered one-based with two digits, and its locked or
 * unlocked visuals. It then replaces the click listeners with one that passes the pack index.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class PackButton : MonoBehaviour {
    public Text    title;
    public GameObject[] locked;
    public GameObject[] free;

    public void setButton(int index, bool isFree, Action<int> clickAction) {
        title.text = LocalDataManager.Instance.localizedText("Pack") +" "+(index + 1).ToString("00");
        Utils.SetActive(locked, !isFree);
        Utils.SetActive(free, isFree);

        GetComponent<Button>().onClick.RemoveAllListeners();
        GetComponent<Button>().onClick.AddListener(()=> clickAction(index));

    }
}
