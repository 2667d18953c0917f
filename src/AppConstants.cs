/*
 * Holds PlayerPrefs key names as constants, so that scripts read and write the same keys. Of these
 * keys, LockInApps and the scene scripts use RemoveAds and IS_FIRST_TIME, which hold boolean flags
 * stored through PlayerPrefsX.
 */
using UnityEngine;

public class AppConstants : MonoBehaviour {
	public const string Car2 = "car2";
	public const string Car3 = "car3";
	public const string Car4 = "car4";
	public const string Level2 = "level2";
	public const string Level3 = "level3";
	public const string Level4 = "level4";
	public const string Level5 = "level5";
	public const string Level6 = "level6";
	public const string Level7 = "level7";
	public const string Level8 = "level8";
	public const string Level9 = "level9";
	public const string Level10 = "level10";
	public const string Currency = "currency";
	public const string Level_Currency = "level_Currency";
	public const string IS_FIRST_TIME = "isFirstTime";
	public const string Sound = "sound";
	public const string RemoveAds = "removeAds";
}
