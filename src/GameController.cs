/*
 * Runs one level scene. On load it reads the level number from the level manager's arguments,
 * activates that level's root object and places the player at its start point; on level 0 it also
 * plays a timed tutorial. Other scripts report the outcome through LevelUp and LevelFail. These
 * start coroutines that lock the controls, refresh the saved total score and show the success or
 * fail canvas after a delay. The static ins field lets those scripts reach this object, and the
 * remaining public methods serve as pause, restart and navigation buttons.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{

    public bool completed;
    
	public static GameController ins;
	public GameObject canvasSuccess,canvasFail,canvasPause;
	public Canvas PlayerControlC;
	public GameObject PlayerC, HitPartical;
	public GameObject[] Levels;
	public Transform[] P_Positions;
    public Transform HitPos;
	int LevelIndex,TotalScore;
	public Text succeScore,failScore,MenuScore;
	public bool LevelFailed,stopTime;
    public AudioSource HitCSource;
    public GameObject[] InstructionScene;
    public Text InsText;
    public GameObject JumpPartical;
    public int JumpValue;
	// Use this for initialization
	void Awake () {
        // This is parsed in Awake so LevelIndex is ready before Start indexes Levels and
        // P_Positions. A non-numeric argument throws here, and an index outside either array
        // throws in Start.
        LevelIndex = int.Parse(MadLevelManager.MadLevel.arguments);
    }
	void Start () {
        // Under Unity's equality a destroyed earlier instance counts as null, so the controller of
        // a reloaded scene takes over ins.
        if (ins == null)
        {
            ins = this;
        }
			
		Levels [LevelIndex].SetActive (true);
        TotalScore = PlayerPrefs.GetInt("TotalScore");
		MenuScore.text = TotalScore.ToString ();
		PlayerC.transform.position = P_Positions [LevelIndex].position;
        if (LevelIndex == 0)
        {
            StartCoroutine("Wait_InstrcutionScene");
        }

	}
    IEnumerator Wait_Jump()
    {
        // JumpValue works as a lock. While it is 1, both JumpFunc and the Space key skip starting
        // another jump, so the particle shows once for two seconds.
        JumpValue = 1;
        JumpPartical.SetActive(true);
        yield return new WaitForSeconds(2);
        JumpPartical.SetActive(false);
        JumpValue = 0;
    }
    public void JumpFunc()
    {
        if (JumpValue == 0)
        {
            StartCoroutine("Wait_Jump");
        }
    }
    IEnumerator Wait_InstrcutionScene()
    {
        InstructionScene [0].SetActive (true);
        InstructionScene [3].SetActive (true);
        yield return new WaitForSeconds(3);
        InsText.text = "Pressed Movement button and Press hard Jump button for high Jump ";
        InstructionScene [1].SetActive (true);
        yield return new WaitForSeconds(3);
        InsText.text = "Touch This Area Left right to Rotate";
        InstructionScene [1].SetActive (false);
        InstructionScene [2].SetActive (true);
        InstructionScene [0].SetActive (false);
        yield return new WaitForSeconds(4);
        InstructionScene [2].SetActive (false);
        InstructionScene [3].SetActive (false);
    }
    public void PlayerControllSet(bool Yes_No)
    {
		PlayerControlC.enabled = Yes_No;
        PlayerC.GetComponent<CharacterMotorC>().canControl = Yes_No;
        PlayerC.GetComponent<PlayerInputControllerC>().unableToMove = !Yes_No;
		// stopTime is always the inverse of control, so Pause and both end sequences mark time as
		// stopped, and Resume clears it.
		stopTime = !Yes_No;
    }

	// Update is called once per frame
	void Update () {
        if(Input.GetKey(KeyCode.Space) && JumpValue == 0)
        {
            StartCoroutine("Wait_Jump");
        }
	}

	IEnumerator Wait_Success()
	{
		stopTime = true;
		// The reward is 500 plus 300 per level index; for example, level 2 adds 500 + 600 = 1100
		// to the saved total.
		PlayerPrefs.SetInt ("TotalScore", TotalScore + 500 + LevelIndex * 300);
		TotalScore = PlayerPrefs.GetInt ("TotalScore");
		succeScore.text = TotalScore.ToString ();
		PlayerControllSet (false);
		yield return new WaitForSeconds (3);
		canvasSuccess.SetActive (true);

        MarkLevelCompleted();
	}
	public void LevelUp(bool Yes)
	{
		if (Yes) 
		{
			StartCoroutine ("Wait_Success");
			Yes = false;
		}
	}
	IEnumerator Wait_Fail()
	{
		stopTime = true;
		TotalScore = PlayerPrefs.GetInt("TotalScore");
		failScore.text = TotalScore.ToString();
		PlayerControllSet (false);
		yield return new WaitForSeconds (2);
		canvasFail.SetActive (true);
	}
	public void LevelFail(bool Yes)
	{
		if (Yes) 
		{
			StartCoroutine ("Wait_Fail");
			Yes = false;
		}
	}
	public void Home()
	{
        Destroy(GameObject.Find("MusicManager"));
		Application.LoadLevel ("MainMenu");
	}
	public void Restart()
	{
		Application.LoadLevel (Application.loadedLevel);
	}

	public void Next()
	{
		Application.LoadLevel ("LevelSelection");
	}
	public void Rate()
	{
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.stuntgame");  
    }
    

	public void Pause()
	{
		canvasPause.SetActive (true);
		
		PlayerControllSet (false);
	}
	public void Resume()
	{
		PlayerControllSet (true);
		canvasPause.SetActive (false);
	}

    
    // mark LevelCompleted
    private void MarkLevelCompleted() {
        // Completion is recorded under the level manager's current level name, and completed is
        // the flag WaitForAnimation checks before continuing.
        MadLevelManager.MadLevelProfile.SetCompleted(MadLevelManager.MadLevel.currentLevelName, true);
        completed = true;
    }

    // animation held on level completed so we need a simple timer.
    private IEnumerator WaitForAnimation() {
        yield return new WaitForSeconds(2.2f);
        if (completed) {
            // continue with extension or next level
            if (MadLevelManager.MadLevel.hasExtension && MadLevelManager.MadLevel.CanContinue()) {
                MadLevelManager.MadLevel.Continue();
            } else if (MadLevelManager.MadLevel.HasNextInGroup(MadLevelManager.MadLevel.Type.Level)) {
                MadLevelManager.MadLevel.LoadNextInGroup(MadLevelManager.MadLevel.Type.Level);
            }
        }
    }
}
