/*
 * Plays an innings of tapping a book. Each tap on the object named Book spends one ball and scores
 * the 0 to 6 value shown by the NumberSpinner tagged score, and a 0 costs a wicket. Play stops
 * when balls run out or five wickets fall. After a one-second coroutine delay, OnGUI shows a
 * wicket-down screen or, in single-player, a final-score screen; it also counts the game in
 * PlayerPrefs and may request an ad. In multiplayer each ball is reported to the GamePlay object,
 * which judges the result.
 */
using System;
using System.Collections;

using UnityEngine;

[Serializable]
public class ScoreCounter : MonoBehaviour
{

	public GameObject book;

	public GameObject score;

	public GameObject wicket;

	public GameObject bookwala;

	public GameObject bookKeUpar;

	public int bookscore;

	public int balls;

	public int wickets;

	public TextMesh ScoreText;

	public TextMesh RunsText;

	public TextMesh WicketText;

	public TextMesh BallsText;

	public int currentRun;

	public bool multiPlayer;

	public bool showScreen;

	public int totalRuns;

	public AudioClip paperTurn;

	public Texture instruction;

	public int firstPlay;

	public bool showAd;

	public bool once;

	public int gamesPlayed;

	public GUIStyle home;

	public Texture finalScore;

	public Texture wicketDown;

	public bool wickScreen;

	public GUIStyle fontRuns;

	public ScoreCounter()
	{
		// An innings starts with 20 balls by default, and BallsText shows the count as it falls.
		balls = 20;
	}

	public virtual void Start()
	{
		Screen.SetResolution(854, 480, true);
		firstPlay = PlayerPrefs.GetInt("First", 0);
		ScoreText = score.GetComponent<TextMesh>();
		RunsText = bookwala.GetComponent<TextMesh>();
		WicketText = wicket.GetComponent<TextMesh>();
		BallsText = bookKeUpar.GetComponent<TextMesh>();
		BallsText.text = balls.ToString();
		totalRuns = PlayerPrefs.GetInt("TotalRuns", 0);
		ShowAdCheck();
	}

	public virtual void ShowAdCheck()
	{
		// A DisableAd of 1 suppresses ads for this innings only, because the key is reset to 0
		// straight after it is read.
		int value = PlayerPrefs.GetInt("DisableAd", 0);
		if (value == 1)
		{
			showAd = false;
		}
		else
		{
			showAd = true;
		}
		PlayerPrefs.SetInt("DisableAd", 0);
	}

	public virtual void Update()
	{
		// Taps only count when the pointer ray hits a collider within 1000 units on the frame the
		// left button goes down.
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		if (!Physics.Raycast(ray, out hit, 1000f))
		{
			return;
		}
		if (!Input.GetMouseButtonDown(0))
		{
			return;
		}
		if (hit.collider.gameObject.name == "Book")
		{
			// Ignoring taps while the book animation plays keeps it to one ball per page turn.
			if (!book.GetComponent<Animation>().isPlaying)
			{
				if (balls > 0)
				{
					if (wickets != 5)
					{
						AudioSource.PlayClipAtPoint(paperTurn, Camera.main.transform.position);
						if (firstPlay == 0)
						{
							firstPlay = 1;
							PlayerPrefs.SetInt("First", firstPlay);
						}
						if (balls > 0)
						{
							balls--;
						}
						BallsText.text = balls.ToString();
						book.GetComponent<Animation>().Play();
						// The spinner's number is read before StopAnimation pauses its rerolls, so
						// the run scored matches the digit on screen at the tap.
						currentRun = GameObject.FindGameObjectWithTag("score").GetComponent<NumberSpinner>().number;
						GameObject.FindGameObjectWithTag("score").GetComponent<Animation>().Play();
						GameObject.FindGameObjectWithTag("score").SendMessage("StopAnimation");
						bookscore += currentRun;
						ScoreText.text = bookscore.ToString();
						RunsText.text = currentRun.ToString();
						// Example: taps showing 4, 0 and 6 give a score of 10 and wickets of 1/5.
						if (currentRun == 0)
						{
							wickets++;
							WicketText.text = wickets.ToString() + "/5";
						}
						if (multiPlayer)
						{
							GameObject.Find("GamePlay").SendMessage("UpdSc");
							if (balls < 1)
							{
								GameObject.Find("GamePlay").SendMessage("CheckWin");
							}
						}
						if (!multiPlayer)
						{
							if (balls < 1)
							{
								// A single-player innings adds to the lifetime TotalRuns only when
								// it ends on balls rather than on the fifth wicket.
								if (wickets != 5)
								{
									totalRuns += bookscore;
									PlayerPrefs.SetInt("TotalRuns", totalRuns);
									StartCoroutine(LagNow());
								}
							}
						}
						if (wickets == 5)
						{
							StartCoroutine(WickLag());
						}
					}
				}
			}
		}
	}

	public virtual void OnGUI()
	{
		if (firstPlay == 0)
		{
			GUI.DrawTexture(new Rect(Screen.width / 2 - 100, Screen.height - 400, 400, 400), instruction);
		}
		if (wickets == 5 && wickScreen)
		{
			// The once flag limits the games-played count and the ad request to a single run,
			// because OnGUI is called repeatedly.
			if (!once)
			{
				once = true;
				gamesPlayed = PlayerPrefs.GetInt("GamesPlayed", 0);
				gamesPlayed++;
				PlayerPrefs.SetInt("GamesPlayed", gamesPlayed);
				if (showAd)
				{
					// Ads alternate by games played: the second game asks VideoAds and the third
					// asks Ads.
					if (gamesPlayed % 2 == 0)
					{
						GameObject.Find("VideoAds").SendMessage("ShowAd");
					}
					else
					{
						GameObject.Find("Ads").SendMessage("ShowAd");
					}
				}
			}
			GUI.DrawTexture(new Rect(Screen.width / 2 - 128, Screen.height / 2 - 128, 256, 256), wicketDown);
			GUI.Button(new Rect(Screen.width / 2, Screen.height / 2 + 60, 0, 0), ": " + bookscore, fontRuns);
			if (GUI.Button(new Rect(Screen.width / 2 - 50, Screen.height - 120, 100, 100), String.Empty, home))
			{
				Application.LoadLevel("LoadMain");
			}
		}
		if (showScreen)
		{
			if (!multiPlayer)
			{
				if (!once)
				{
					once = true;
					gamesPlayed = PlayerPrefs.GetInt("GamesPlayed", 0);
					gamesPlayed++;
					PlayerPrefs.SetInt("GamesPlayed", gamesPlayed);
					if (showAd)
					{
						if (gamesPlayed % 2 == 0)
						{
							GameObject.Find("VideoAds").SendMessage("ShowAd");
						}
						else
						{
							GameObject.Find("Ads").SendMessage("ShowAd");
						}
					}
				}
				GUI.DrawTexture(new Rect(Screen.width / 2 - 128, Screen.height / 2 - 128, 256, 256), finalScore);
				GUI.Button(new Rect(Screen.width / 2, Screen.height / 2 + 60, 0, 0), ": " + bookscore, fontRuns);
				GUI.Button(new Rect(Screen.width / 2, Screen.height / 2 + 90, 0, 0), ": " + wickets + "/5", fontRuns);
				if (GUI.Button(new Rect(Screen.width / 2 - 50, Screen.height - 120, 100, 100), String.Empty, home))
				{
					Application.LoadLevel("LoadMain");
				}
			}
		}
	}

	public virtual IEnumerator LagNow()
	{
		yield return new WaitForSeconds(1f);
		showScreen = true;
	}

	public virtual IEnumerator WickLag()
	{
		yield return new WaitForSeconds(1f);
		wickScreen = true;
	}

}
