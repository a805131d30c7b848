using UnityEngine;

public class MinimapPanel : MonoBehaviour {
}
