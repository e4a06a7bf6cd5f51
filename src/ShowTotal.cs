/*
 * Displays the lifetime run total stored under TotalRuns, which ScoreCounter adds each finished
 * single-player innings to, at an 854x480 fullscreen resolution.
 */
using System;

using UnityEngine;

[Serializable]
public class ShowTotal : MonoBehaviour
{

	public int totalRuns;

	public GUIStyle TotalStyle;

	public virtual void Start()
	{
		Screen.SetResolution(854, 480, true);
		totalRuns = PlayerPrefs.GetInt("TotalRuns", 0);
	}

	public virtual void OnGUI()
	{
		GUI.Button(new Rect(Screen.width / 2 + 150, Screen.height / 2 + 100, 0, 0), "Total Runs:\n" + totalRuns, TotalStyle);
	}

}
