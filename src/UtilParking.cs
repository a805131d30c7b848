/*
 * Static helpers for the parking screens: material alpha, angle wrapping, time formatting and
 * opening URLs.
 */
using UnityEngine;

public static class UtilParking{
    static  public void SetAlpha(GameObject gameObj, float alphaValue){
        
        // Reading .material gives this object its own material instance, so other objects that
        // shared the material keep their alpha.
        Material material = gameObj.GetComponent<Renderer>().material;
        Color oldColor = material.color;
        
        material.color = new Color(oldColor.r, oldColor.g, oldColor.b, alphaValue);
    }
    
    /// <summary>
    /// Wraps any angle into the range -180 to 180 using atan2 of its sine and cosine; 270 gives
    /// -90.
    /// </summary>
    static public float NormalizeAngleDeg(float value){
        value *= Mathf.Deg2Rad;
        return Mathf.Atan2(Mathf.Sin(value), Mathf.Cos(value)) * Mathf.Rad2Deg;
    }
    
    static  public float ShortAngleDifDeg(float val1, float val2){
        return NormalizeAngleDeg(val1-val2);
    }
    
    static public string FormatSeconds(float time){
        // Formats time as minutes:seconds:hundredths; 75.5 gives 01:15:50.
        return string.Format("{0:D2}:{1:D2}:{2:D2}", (int)time / 60, (int)time % 60, (int)(time * 100)%100);    
    }
    
    static public void OpenURL(string url) {
        Debug.Log("Open Url: " + url);
        if (Application.isWebPlayer) {
            // In the web player, backslashes and single quotes are escaped so the URL stays inside
            // the quoted JavaScript string.
            string safeUrl = url == null ? string.Empty : url.Replace("\\", "\\\\").Replace("'", "\\'");
            Application.ExternalEval("window.location='" + safeUrl + "';");
        } else {
            Application.OpenURL(url);
        }
    }
}
