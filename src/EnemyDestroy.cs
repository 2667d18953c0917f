using UnityEngine;

public class EnemyDestroy : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		// At zero or negative health the parent object is destroyed, not only this one.
		if (gameObject.GetComponent<vCharacterStandalone> ().currentHealth <= 0) {
			Destroy (gameObject.transform.parent.gameObject);
		}
	}
}
