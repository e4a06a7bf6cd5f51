/*
 * Decides the result of a multiplayer innings. Start sets the target: a random 10 to 110 runs for
 * a CPU opponent, or, when multiOnline is set, the name and runs NetCheck saved in PlayerPrefs.
 * ScoreCounter sends UpdSc after each ball and CheckWin once its balls run out. OnGUI then waits a
 * second before showing a win or loss image and a home button.
 */
using System;
using System.Collections;

using UnityEngine;

[Serializable]
public class MultiPC : MonoBehaviour
{

	public int target;

	public GameObject targetScorer;

	public TextMesh TargetText;

	public bool isComplete;

	public GameObject myScore;

	public TextMesh ScoreText;

	public int playerScore;

	public bool won;

	public bool gameDone;

	public Texture winTexture;

	public Texture lostTexture;

	public bool show;

	public bool multiOnline;

	public string pName;

	public GUIStyle home;

	public virtual void Start()
	{
		if (!multiOnline)
		{
			target = UnityEngine.Random.Range(10, 111);
			TargetText = targetScorer.GetComponent<TextMesh>();
			ScoreText = myScore.GetComponent<TextMesh>();
			TargetText.text = "CPU: " + target;
		}
		if (multiOnline)
		{
			target = PlayerPrefs.GetInt("CRuns");
			pName = PlayerPrefs.GetString("CName");
			TargetText = targetScorer.GetComponent<TextMesh>();
			ScoreText = myScore.GetComponent<TextMesh>();
			TargetText.text = pName + ": " + target;
		}
	}

	public virtual void UpdSc()
	{
		// Parses the score TextMesh, so its text must be a plain integer or Int32.Parse throws.
		playerScore = Int32.Parse(ScoreText.text);
	}

	public virtual void CheckWin()
	{
		gameDone = true;
		// A tie loses: with a target of 50, a final score of 50 shows the lost texture and 51
		// shows the win texture.
		if (playerScore > target)
		{
			won = true;
		}
		else
		{
			won = false;
		}
	}

	public virtual void OnGUI()
	{
		if (gameDone)
		{
			if (won)
			{
				if (!show)
				{
					// LagOver sets show one second later, which keeps the result hidden until
					// then.
					StartCoroutine(LagOver());
				}
				if (show)
				{
					GUI.DrawTexture(new Rect(Screen.width / 2 - 128, Screen.height / 2 - 128, 256, 256), winTexture);
				}
			}
			else
			{
				if (!show)
				{
					StartCoroutine(LagOver());
				}
				if (show)
				{
					GUI.DrawTexture(new Rect(Screen.width / 2 - 128, Screen.height / 2 - 128, 256, 256), lostTexture);
				}
			}
			if (show)
			{
				if (GUI.Button(new Rect(Screen.width / 2 - 50, Screen.height - 120, 100, 100), String.Empty, home))
				{
					Application.LoadLevel("LoadMain");
				}
			}
		}
	}

	public virtual IEnumerator LagOver()
	{
		yield return new WaitForSeconds(1f);
		show = true;
	}

}
