/*
 * When a Player-tagged collider enters the trigger, it waits timeAfter seconds and then invokes
 * OnTrigEnter. ChangePosition moves PlayersDrag[IndexPlayer] to a given transform's position and
 * rotation.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Events;

public class TrigPlayer : MonoBehaviour {
	public UnityEvent OnTrigEnter;
	public float timeAfter;
	public Transform[] PlayersDrag;
	public int IndexPlayer;
	
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	public void ChangePosition(Transform Pos)
	{
		PlayersDrag[IndexPlayer].position = Pos.position;
		PlayersDrag[IndexPlayer].rotation = Pos.rotation;
		
	}
	void OnTriggerEnter (Collider Other)
	{
		if(Other.gameObject.tag == "Player")
		{
		// Each entry starts its own coroutine, so entering again before the delay ends invokes the
		// event again.
		StartCoroutine("Wait_Event");
		}
	}
	IEnumerator Wait_Event()
	{
		yield return new WaitForSeconds(timeAfter);
		OnTrigEnter.Invoke();
	}
}
