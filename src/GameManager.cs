/*
 * Runs a single level. It reads the level index from MadLevel arguments, turns on that level and
 * moves the player to its start point, and counts myTimer down until the level fails. It also
 * handles the success, fail, pause and menu buttons. Set_Controll is the shared switch: it turns
 * the chosen control UI and the map on or off, and it stops the timer while controls are off.
 * LevelUp and LevelFail start delayed coroutines. On success the score is saved and the level
 * marked done, then 2.2 s later the game continues or loads the next level.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour 
{
	public static GameManager ins;
	bool completed;

	[Header("Drag Canvases Here")]
	public GameObject canvasSuccess;
	public GameObject canvasFail;
	public GameObject canvasPause;
	public GameObject canvasRate;

	[Header("Button Link")]
	public string RateLink;
	public string MoreLink;
	public string MainScenName;
	public string SelectionLevelName;

	[Header("Player Controlls Setting")]
	public Canvas Ui_invector;
	public Canvas Ui_Rpg;
	public GameObject MapGame;
	public Rigidbody PlayerRigid;

	[Header("Counter in Game")]
	public int LevelIndex;
	public int IndexControll;
	public int TotalScore;

	[Space(5)]
	public float myTimer;

	[Header("Text Field ")]
	public Text  TimerText;
	public Text SuccessScore;
	public Text FailScore;
	public Text LevelIns;

	[Header("Bools")]
	public bool timeStop;
	public bool LevelCheck;

	[Header("Others Objects")]
	public string LevelsInsctructions;
	public Transform PlayerC;
	public GameObject[] Levels;
	public Transform[] PlayerPositionsC;


	void Awake()
	{
		// int.Parse throws FormatException if the arguments are not an integer. Awake runs before
		// Start, so LevelIndex is ready when Start indexes Levels and PlayerPositionsC.
		LevelIndex = int.Parse(MadLevelManager.MadLevel.arguments);
	}
	void  Start()
	{
		// Only the first GameManager to start becomes ins; ToyScene reaches LevelUp through it.
		if(ins == null)
		{
			ins = this;
		}
		// LevelIndex must be a valid index into both Levels and PlayerPositionsC.
		Levels[LevelIndex].SetActive(true);
		PlayerC.position = PlayerPositionsC[LevelIndex].position;

		ConsoliAds.Instance.ShowBanner(3);
		ConsoliAds.Instance.ShowInterstitial(0);
		StartCoroutine(FbAdd());
		StartCoroutine(AppLoveCall());
		
	}
	IEnumerator FbAdd()
	{
		yield return new WaitForSeconds(10);
		ConsoliAds.Instance.HideBanner();
	}
	IEnumerator AppLoveCall()
	{
		yield return new WaitForSeconds(130);
		ConsoliAds.Instance.ShowInterstitial(4);
	}
	public void Set_Controll(bool Yes_No)
	{
		if(IndexControll == 0)
		{
			Ui_invector.enabled = Yes_No;

		}
		if(IndexControll == 1)
		{
			Ui_Rpg.enabled = Yes_No;
			// PlayerRigid is optional. When controls are off it becomes kinematic, so physics no
			// longer moves it.
			if(PlayerRigid)
			{
			PlayerRigid.isKinematic = !Yes_No;
			}
		}
		if(MapGame)
		{
		MapGame.SetActive(Yes_No);
		}
		timeStop = !Yes_No;
	}

	public void SetIndex(int num)
	{
		IndexControll = num;
	}
	
	void Update()
	{
		if(!timeStop)
		{
			ConvertTime();
		}
	}
	void ConvertTime()
	{


		// Example: myTimer 125.4 gives minutes 2 and seconds floor(5.4) = 5, shown as "2:05". The
		// text stops updating once myTimer is 1 or less.
		if(myTimer > 1)
		{
			myTimer -= Time.deltaTime;
		
		//update timer on text
		int minutes = Mathf.FloorToInt(myTimer/60);
		int seconds = Mathf.FloorToInt(myTimer-(minutes*60));
		string niceTime = string.Format("{0:0}:{1:00}", minutes, seconds);
		//make our text field diplay the org timer
		TimerText.text = niceTime;
		}
		//if the timer reaches zero
		if (myTimer < 1 && !timeStop) {
			// LevelFail calls Set_Controll(false) at once, and timeStop is also set here, so
			// Update stops calling ConvertTime and the fail fires once.
			LevelFail(true);
			timeStop = true;
			print("Fail Time");
	}
	}
	IEnumerator Wait_Success()
	{
		Set_Controll(false);
		yield return new WaitForSeconds(3f);

		// Example: TotalScore 200 and LevelIndex 2 give a bonus of 200 and a saved score of 200 +
		// 350 + 200 = 750, which is then read back into TotalScore.
		int bonus = LevelIndex * 100;
		PlayerPrefs.SetInt("PlayerScore",TotalScore + 350 + bonus);
		TotalScore = PlayerPrefs.GetInt("PlayerScore");
		MarkLevelCompleted();
		
		canvasSuccess.SetActive(true);
		StartCoroutine(WaitForAnimation());
	}
	public void LevelUp(bool Yes_C)
	{
		if(Yes_C)
		{
		StartCoroutine("Wait_Success");
			Yes_C = !Yes_C;
		}
	}
		
	IEnumerator Wait_Fail()
	{
		Set_Controll(false);
		yield return new WaitForSeconds(3f);
		canvasFail.SetActive(true);
	}
	public void LevelFail(bool Yes_C)
	{
		if(Yes_C)
		{
			StartCoroutine("Wait_Fail");
			Yes_C = !Yes_C;
		}
	}
	

	public void OK()
	{
		Set_Controll(true);
	}

	public void BackMenu()
	{
		// Destroys the object named MusicManager, which DontDestroyOnLoad keeps across scene
		// loads, before going back to the main scene.
		Destroy(GameObject.Find("MusicManager"));
		SceneManager.LoadScene(MainScenName);
	}
	public void Next()
	{
		ConsoliAds.Instance.ShowInterstitial(1);
		UnityEngine.SceneManagement.SceneManager.LoadScene(SelectionLevelName);
	}
	public void Restart()
	{
		ConsoliAds.Instance.ShowInterstitial(2);
		SceneManager.LoadScene("MainScene");
	}
	public void Rate()
	{
		Application.OpenURL(RateLink);
	}
	public void MoreGames()
	{
		Application.OpenURL(MoreLink);
		
	}
	
	public void Pause()
	{
		Set_Controll(false);
		canvasPause.SetActive(true);
	}
	
		public void Resume()
	{
		Set_Controll(true);
		canvasPause.SetActive(false);
	}

	void MarkLevelCompleted() 
	{
		MadLevelManager.MadLevelProfile.SetCompleted(MadLevelManager.MadLevel.currentLevelName, true);
		completed = true;
	}
	IEnumerator WaitForAnimation() 
	{
		yield return new WaitForSeconds(2.2f);
		
		// completed is set by MarkLevelCompleted before Wait_Success starts this coroutine. If
		// neither continuing nor a next level in the group is available, nothing is loaded.
		if (completed) {
			if (MadLevelManager.MadLevel.hasExtension && MadLevelManager.MadLevel.CanContinue()) {
				MadLevelManager.MadLevel.Continue();
			} else if (MadLevelManager.MadLevel.HasNextInGroup(MadLevelManager.MadLevel.Type.Level)) {
				MadLevelManager.MadLevel.LoadNextInGroup(MadLevelManager.MadLevel.Type.Level);
			}
		}
	}
	
}
