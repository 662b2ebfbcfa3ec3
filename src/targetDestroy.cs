using UnityEngine;

/// <summary>
/// Put on a heli, tank or enemy car: a missile that hits it destroys the target and the missile and
/// raises the count that matches the target's tag.
/// </summary>
public class targetDestroy : MonoBehaviour {
	void OnCollisionEnter(Collision col) {
		if(col.gameObject.tag=="Bullet"){
			if(gameObject.tag=="heli"){
				gameManager.helisDestroyCount++;
			}
			if(gameObject.tag=="car"){
				gameManager.carsDestroyCount++;
			}
			if(gameObject.tag=="tank"){
				gameManager.tanksDestroyCount++;
			}
			Destroy(col.gameObject);
			Destroy(gameObject);
		}
	}
}
