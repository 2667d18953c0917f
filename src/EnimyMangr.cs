using UnityEngine;

public class EnimyMangr : MonoBehaviour {

	public GameObject finish;
	public GameObject particls;
	bool finishOpened;
	// Use this for initialization
	void Start () {
		// The finish trigger stays off until every enemy is gone.
		finish.gameObject.GetComponent<BoxCollider> ().enabled = false;
		particls.SetActive (false);	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Runs once, when this object has no children left: opens the finish trigger and shows the
		// particles.
		if(finishOpened==false && gameObject.transform.childCount==0 ){
			finish.gameObject.GetComponent<BoxCollider> ().enabled = true;
			particls.SetActive (true);
			finishOpened = true;
		}


	}
}
