using UnityEngine;

public class DoorControll : MonoBehaviour {
	public string Anim1;
	public string Anim2;
	public Animator DoorAnim;
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	/// <summary>
	/// Only objects tagged Player move the door. Anim1 plays on entry and Anim2 on exit.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
			if(other.gameObject.tag == "Player")
			{
				DoorAnim.Play(Anim1);
			}
	}
	void OnTriggerExit(Collider other)
	{
			if(other.gameObject.tag == "Player")
			{
				DoorAnim.Play(Anim2);
			}
	}
}
