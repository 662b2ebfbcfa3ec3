// Stand-in for RCCCarControllerV2, a bought car controller that can't be had here. It does not
// drive: it only makes the child object that holds its audio sources, as the game expects.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour {
	public GameObject allAudioSources;

	void Awake() {
		allAudioSources = new GameObject("allAudioSources");
		allAudioSources.transform.parent = transform;
	}
}
