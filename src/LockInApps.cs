/*
 * On first launch, when IS_FIRST_TIME is unset, sets RemoveAds to true. Later launches change
 * nothing.
 */
using UnityEngine;

public class LockInApps : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		if(!PlayerPrefsX.GetBool(AppConstants.IS_FIRST_TIME,false))
		{
			PlayerPrefsX.SetBool(AppConstants.IS_FIRST_TIME,true);
			PlayerPrefsX.SetBool(AppConstants.RemoveAds,true);
		}

	}

}
