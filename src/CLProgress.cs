using UnityEngine;

/// <summary>
/// Keeps the highest finished level of each key in PlayerPrefs, under the key followed by "Level".
/// </summary>
public class CLProgress : MonoBehaviour {

	public void updateLevel (string key, int level)
	{
		if (!PlayerPrefs.HasKey (key + "Level") || level > PlayerPrefs.GetInt (key + "Level"))
			PlayerPrefs.SetInt (key + "Level", level);
	}
}
