using UnityEngine;

// One pooled copy of a prefab (csTempleRun.YYInstantiate/YYDestroy): the copy, the prefab it came from, and whether it is free for reuse.
public class InstanceInfo
{
	public bool isFree;
	public GameObject instanceCreated;
	public int prefabInstanceId;
}
