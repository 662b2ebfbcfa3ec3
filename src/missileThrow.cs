using UnityEngine;

/// <summary>
/// Pushes the missile with a force of 30 along world +Z every frame, so its speed keeps rising.
/// </summary>
public class missileThrow : MonoBehaviour {
	Rigidbody rigidbody;
	// Use this for initialization
	void Start () {
		rigidbody=GetComponent<Rigidbody>();
	}
	
	// Update is called once per frame
	void Update () {
		rigidbody.AddForce(Vector3.forward*30);
	}
}
