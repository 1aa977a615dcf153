/*
 * Applies per-index jump heights and forward speed to the player's motor 1.5 seconds after the
 * scene starts, and can leave the level for the main menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using MadLevelManager;
public class PlayerMovementSet : MonoBehaviour {

	public GameObject PlayerC;
	public GameObject UpdatePlayer;


    private int LevelIndex;

    public float[] StartHeight;
    public float[] StartExtra;
    public float[] StartMax;

	public Canvas ControlPlayer;


   
    void Awake()
	{
        // int.Parse throws if the level arguments are not a whole number.
        LevelIndex = int.Parse(MadLevel.arguments);

      
    }

    void Start()
	{


        StartCoroutine ("Wait_CurrentValues");


    }




	IEnumerator Wait_CurrentValues()
	{

        yield return new WaitForSeconds(1.5f);

        // The stored MNumber indexes all three arrays, so each needs an entry at that index.
        PlayerC.GetComponent<CharacterMotorC>().jumping.baseHeight = StartHeight[PlayerPrefs.GetInt("MNumber")];
        PlayerC.GetComponent<CharacterMotorC>().jumping.extraHeight = StartExtra[PlayerPrefs.GetInt("MNumber")];
        PlayerC.GetComponent<CharacterMotorC>().movement.maxForwardSpeed = StartMax[PlayerPrefs.GetInt("MNumber")];
    }



	void Update()
	{
		
	}


		public void LoadInApp () {

		Destroy(GameObject.Find("MusicManager"));
		SceneManager.LoadScene("MainMenu");
				
		}
	


}
