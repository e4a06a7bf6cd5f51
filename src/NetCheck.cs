/*
 * Shows connection messages over loading art for two seconds. It then makes up a random opponent,
 * saves its name as CName and its target as CRuns in PlayerPrefs, and loads sceneName. MultiPC
 * reads those keys in online mode.
 */
using System;
using System.Collections;

using UnityEngine;

[Serializable]
public class NetCheck : MonoBehaviour
{

	public string sceneName;

	public Texture loadArt;

	public GUIStyle MessageStyle;

	public int start;

	public virtual void Start()
	{
		Screen.SetResolution(854, 480, true);
		StartCoroutine(LoadNow());
		start = (int)Time.time;
	}

	public virtual void OnGUI()
	{
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), loadArt);
		GUI.Label(new Rect(Screen.width / 2, Screen.height / 2 - 100, 100, 100), "Establishing Connection..", MessageStyle);
		GUI.Label(new Rect(Screen.width / 2, Screen.height / 2, 100, 100), "Populating Players...", MessageStyle);
	}

	public virtual IEnumerator LoadNow()
	{
		yield return new WaitForSeconds(2f);
		// Range excludes its upper bound, so names run from Player 1 to Player 999 and runs from
		// 10 to 110.
		PlayerPrefs.SetString("CName", "Player " + UnityEngine.Random.Range(1, 1000));
		PlayerPrefs.SetInt("CRuns", UnityEngine.Random.Range(10, 111));
		Application.LoadLevel(sceneName);
	}

}
