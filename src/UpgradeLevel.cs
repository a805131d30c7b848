using UnityEngine;

/// <summary>
/// A garage car's paints and the renderers that show them.
/// </summary>
public class UpgradeLevel : MonoBehaviour {
	public Material[] colorMaterial;
	public Renderer[] carMesh;
}
