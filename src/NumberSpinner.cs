/*
 * Shows a random run value from 0 to 6 on this object's TextMesh and rerolls it every 0.3 seconds
 * while animate is set; ScoreCounter reads number as the run scored.
 */
using System;
using System.Collections;

using UnityEngine;

[Serializable]
public class NumberSpinner : MonoBehaviour
{

	public int number;

	public bool animate;

	public virtual void Start()
	{
		animate = true;
		number = UnityEngine.Random.Range(0, 7);
		GetComponent<TextMesh>().text = number.ToString();
	}

	public virtual void Main()
	{
		InvokeRepeating("NumberGenerator", 1f, 0.3f);
	}

	public virtual void NumberGenerator()
	{
		if (animate)
		{
			number = UnityEngine.Random.Range(0, 7);
			GetComponent<TextMesh>().text = number.ToString();
		}
	}

	public virtual IEnumerator StopAnimation()
	{
		// Clearing animate for 0.6 seconds skips about two rerolls, so the digit just scored stays
		// visible.
		animate = false;
		yield return new WaitForSeconds(0.6f);
		animate = true;
	}

}
