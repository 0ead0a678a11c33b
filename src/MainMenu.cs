/*
 * Main menu. Start resets timeScale to 1 and calls ConsoliAds initialize(true). Every frame the
 * slider value is copied to the music AudioSource volume. Play loads LevelName once, and the
 * LevelStart flag then also stops Settings from opening the settings window.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;




    public class MainMenu : MonoBehaviour 
    {
        public string RateLink;
    public string MoreLink;
	public string LevelName;
	public GameObject MusicC;
	public Slider SC;
	public GameObject SettingWind;
	public bool LevelStart;
	
	

        
	void Start ()
        {
		Time.timeScale = 1f;
		ConsoliAds.Instance.initialize(true);
	}
	void Update()
	{
		MusicC.GetComponent<AudioSource>().volume = SC.value;
	}
	
	
        public void Play()
        {
		if(!LevelStart)
		{
        SceneManager.LoadScene(LevelName);
		// The flag is set after LoadScene, so further taps before the scene switches do not start
		// another load.
		LevelStart = true;
		}
        }
        
        
        public void MoreGames()
        {
        
        Application.OpenURL(MoreLink);
        
        }
	
	public void Settings()
	{
		if(!LevelStart)
		{
		SettingWind.SetActive(true);
		}
	}
	
	public void SettingClose()
	{
	SettingWind.SetActive(false);
	}
        
        public void Exit()
        {
        
        Application.Quit();
        }
        
       public void Rate()
       {
        Application.OpenURL(RateLink);
       }
    }
