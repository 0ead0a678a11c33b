using UnityEngine;

public class MusicManager : MonoBehaviour 
{

	
	
	
	// Use this for initialization
	void Start ()
	{
		// GameManager.BackMenu finds this object by the name MusicManager and destroys it.
		DontDestroyOnLoad(gameObject); // on the object this is attatched to!
		
	}
	
	// Update is called once per frame
	void Update ()
	
	{
		
	}
}
