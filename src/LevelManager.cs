/*
 * Invokes OnStartC once, DelayC seconds after the object starts, from a coroutine started by name.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Events;



public class LevelManager : MonoBehaviour 
{
	public UnityEvent OnStartC;
	public float DelayC;
	void Start ()
    {
        StartCoroutine("Wait_Start");
	}
	
	IEnumerator Wait_Start()
	{
		yield return new WaitForSeconds(DelayC);
		OnStartC.Invoke();
	}
	void Update () {
	
	}
}
