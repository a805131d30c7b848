using UnityEngine;

/// <summary>
/// Declares an empty Unity component with no fields and no behaviour.
/// </summary>
public class PanButtonCamera : MonoBehaviour {
}
