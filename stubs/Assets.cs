// Stand-ins for two outside scripts of the game: the character-controller asset's enemy, whose
// health its combat lowers, and the PlayerPrefsX helper, which keeps a bool as the int 1 or 0.
using UnityEngine;

public class vCharacterStandalone : MonoBehaviour
{
	public float currentHealth = 100;
}

public static class PlayerPrefsX
{
	public static bool GetBool (string name) => PlayerPrefs.GetInt (name) == 1;
	public static bool GetBool (string name, bool defaultValue) => PlayerPrefs.GetInt (name, defaultValue ? 1 : 0) == 1;
	public static void SetBool (string name, bool value) => PlayerPrefs.SetInt (name, value ? 1 : 0);
}
