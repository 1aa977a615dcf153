using UnityEngine;


//武器の攻撃判定
//アタックマネージャー

[RequireComponent (typeof (StatusC))]
[AddComponentMenu("Action-RPG Kit(C#)/Create Player(No Controller)")]
public class AttackTriggerT : MonoBehaviour {
	/// <summary>
	/// These fields only hold data; Start and Update here read none of them.
	/// </summary>
	public GameObject mainModel;
	public Transform attackpoint;
	public Transform modelprefab;

	public bool noactive;
	public bool flinch;

	//メカニム設定
	public bool mecanim;
	public AtkMecanim mecamSetting;



	//攻撃時の条件（method注意）
	public whileAtk whileatk;

	//攻撃の目標設定
	//レイキャストの場合、喰らいモーション必須
	public AimType aimtype=AimType.Raycast;


	/// <summary>
	/// Serializable so Unity saves these settings with the component and shows them in the
	/// Inspector.
	/// </summary>
	[System.Serializable]
	public class AtkMecanim{
		public bool useSetTriggerAtk;
		public string triggerName="attack";
	}
	public enum whileAtk{
		MeleeFwd,	//モデルの向いている方向へ攻撃
		Immobile,	//攻撃中動けない
		WalkFree	//動きながら攻撃
	}
	public enum AimType{
		Normal,
		Raycast
	}

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
