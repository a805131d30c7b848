using UnityEngine;

/// <summary>
/// Empty base of the panel scripts.
/// </summary>
public class BaseUIButtonScript : MonoBehaviour {
}
