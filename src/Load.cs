/*
 * Shows full-screen loading art with a "Loading..." label at 854x480 fullscreen, then loads the
 * MainMenu scene after half a second.
 */
using System;
using System.Collections;

using UnityEngine;

[Serializable]
public class Load : MonoBehaviour
{

	public Texture loadArt;

	public GUIStyle MessageStyle;

	public virtual void Start()
	{
		Screen.SetResolution(854, 480, true);
		StartCoroutine(Delayer());
	}

	public virtual void OnGUI()
	{
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), loadArt);
		GUI.Label(new Rect(Screen.width / 2, Screen.height / 2 - 100, 100, 100), "Loading...", MessageStyle);
	}

	public virtual IEnumerator Delayer()
	{
		// The half-second wait gives OnGUI time to draw the loading art before the scene switch.
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel("MainMenu");
	}

}
