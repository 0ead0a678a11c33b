/*
 * Plays the Animator state named AnimName once, when the object starts.
 */
using UnityEngine;

public class RandomAnimationsC : MonoBehaviour {
	public string AnimName;
	void Start () 
	{

		GetComponent<Animator>().Play(AnimName);
	}
	
	void Update () 
	{
	
	}
}
