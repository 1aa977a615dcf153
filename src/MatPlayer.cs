using UnityEngine;

public class MatPlayer : MonoBehaviour {
    public SkinnedMeshRenderer playerMesh;
    public Material[] Playermaterial;
	// Use this for initialization
	void Start () {
        // MNumber indexes Playermaterial; a missing key gives 0, the first material.
        playerMesh.material = Playermaterial[PlayerPrefs.GetInt("MNumber")];
	}
	
	// Update is called once per frame
	void Update ()
    {	
	
	}
}
