/*
 * Drives the main menu. It resets the time scale, shows the saved total score and ties the music
 * and sound volumes to two sliders every frame. It also opens a settings panel while disabling the
 * other menu buttons beneath it.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using UnityEngine.UI;

public class InApp : MonoBehaviour
{
    [Header("Main Menu")]
    public Button SoundButton;
    public AudioSource MusicSource,SoundSource,SoundSource1;
    public Sprite onC, OffC;
    public bool IsTrigSound;
    public Text ScoreTotal;
    public Text _Purchasetext;
    [Space(5)]
    public GameObject BuyButton;
    public GameObject PlayButton, BuyPopUp, NotEnough;
    public GameObject Rateus1;
    public GameObject Exit1;
    public GameObject More1;
    public GameObject Setting;
    public Slider Music;
    public Slider SoundON;
	// Use this for initialization
	void Start () {
        // timeScale persists across scene loads, so it is set back to normal speed whenever the
        // menu opens.
        Time.timeScale = 1;
        ScoreTotal.text = PlayerPrefs.GetInt("TotalScore").ToString();
      
	}

    // Update is called once per frame
    void Update()
    {
        // The values are copied every frame so the volume follows a slider while it is being
        // dragged.
        MusicSource.volume = Music.value;
        SoundSource.volume = SoundON.value;

    }

    public void Play()
    {
        Application.LoadLevel("LevelSelection");
    }

    public void Exit()
    {
        Application.Quit();
    }

    public void Rate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.stuntgame");  
    }

    public void More()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.stuntgame");  
    }

    public void SoundFunct()
    {
        Setting.SetActive (true);
        // Only the Button components are disabled, not their objects, so the buttons stay visible
        // but cannot be clicked under the panel.
        PlayButton.GetComponent<Button>().enabled = false;
        SoundButton.GetComponent<Button>().enabled = false;
        Rateus1.GetComponent<Button>().enabled = false;
        Exit1.GetComponent<Button>().enabled = false;
        More1.GetComponent<Button>().enabled = false;
        
    }

    /// <summary>
    /// Undoes SoundFunct by hiding the panel and re-enabling the same five buttons.
    /// </summary>
    public void OKButton()
    {
        Setting.SetActive(false);
        PlayButton.GetComponent<Button>().enabled = true;
        SoundButton.GetComponent<Button>().enabled = true;
        Rateus1.GetComponent<Button>().enabled = true;
        Exit1.GetComponent<Button>().enabled = true;
        More1.GetComponent<Button>().enabled = true;
    }

}
