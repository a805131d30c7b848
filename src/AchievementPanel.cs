/*
 * Declares an empty Unity component with no fields and no behaviour.
 */
using UnityEngine;

public class AchievementPanel : MonoBehaviour {
	
}
