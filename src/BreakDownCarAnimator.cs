/*
 * Swaps the sprite between s2 and s1 every half second, starting with s2 because isS1 begins
 * false.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BreakDownCarAnimator : MonoBehaviour {

	public Sprite s1;
	public Sprite s2;
	SpriteRenderer img;

	// Use this for initialization
	void Awake ()
	{
		img = GetComponent<SpriteRenderer> ();
	}

	bool isS1;

	IEnumerator Start ()
	{
		while (true) {
			if (isS1)
				img.sprite = s1;
			else
				img.sprite = s2;
			
			isS1 = !isS1;


			yield return new WaitForSeconds (0.5f);
		}
	}
}
