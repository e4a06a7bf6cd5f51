/*
 * On click, opens the developer's store page through Application.OpenURL.
 */
using System;

using UnityEngine;

[Serializable]
public class MoreGames : MonoBehaviour
{

	public virtual void OnClick()
	{
		Application.OpenURL("https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID");
	}

}
