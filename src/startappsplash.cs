using UnityEngine;

public class startappsplash : MonoBehaviour
{
	
    // Use this for initialization
    void Start ()
    {
        // Shows the StartApp splash as soon as this object starts.
        StartApp.StartAppWrapper.showSplash();
    }
    
    // Update is called once per frame
    void Update ()
    {
    }

}
