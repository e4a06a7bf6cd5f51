/*
 * Sets an 854x480 fullscreen resolution and loads the scene named in sceneName from Start, while
 * OnGUI draws full-screen loading art and a label.
 */
using System;

using UnityEngine;

[Serializable]
public class LoadGP : MonoBehaviour
{

	public string sceneName;

	public Texture loadArt;

	public GUIStyle MessageStyle;

	public virtual void Start()
	{
		Screen.SetResolution(854, 480, true);
		Application.LoadLevel(sceneName);
	}

	public virtual void OnGUI()
	{
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), loadArt);
		GUI.Label(new Rect(Screen.width / 2, Screen.height / 2 - 100, 100, 100), "Loading...", MessageStyle);
	}

}
