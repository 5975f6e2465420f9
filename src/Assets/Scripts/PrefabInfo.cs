using UnityEngine;

/// <summary>
/// Holds data for a prefab instance and has no behaviour of its own.
/// </summary>
public class PrefabInfo : MonoBehaviour {
	
	// Read-only, unless destroyed
	[HideInInspector]
	public int prefabInstanceId;
	public InstanceInfo prefabInstanceInfo;
	// Allow an object to remain in cache only when requested
	public bool keepInCache;
	
	
}
