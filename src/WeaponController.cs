using UnityEngine;

/// <summary>
/// Launches the car's missiles: each launch clones the missile prefab at the controller's position
/// and rotation.
/// </summary>
public class WeaponController : MonoBehaviour {
	public GameObject missilePrefab;

	public void LaunchWeapon(){
		Instantiate(missilePrefab,transform.position,transform.rotation);
	}
}
