/*
 * Opens the configured URL when the click message arrives, unless the component is disabled.
 */
using UnityEngine;

public class ButtonSimpleUrl : MonoBehaviour {
    public string url = string.Empty;

    private void Start(){

    }

    void OnClick(){
        if (!enabled){
            return;
        }
        UtilParking.OpenURL(url);
    }
}
