using UnityEngine;

/// <summary>
/// Holds the spray effects; Drag plays spray[GameManager.Instance.spray] while the spray is held.
/// </summary>
public class chickenSpray : MonoBehaviour {
	public ParticleSystem[] spray;
}
