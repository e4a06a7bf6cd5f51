/*
 * On click, closes the application by calling Application.Quit.
 */
using System;

using UnityEngine;

[Serializable]
public class QuitMe : MonoBehaviour
{

	public virtual void OnClick()
	{
		Application.Quit();
	}

}
