// A plain stand-in for the components of the action-RPG character kit that the scripts use: they
// hold the settings the scripts read and write. Moving the character (the engine's physics) is
// not rebuilt.
using UnityEngine;

public class CharacterMotorC : MonoBehaviour
{
    public bool canControl = true;
    public bool freezeGravity;
    public CharacterMotorJumping jumping = new CharacterMotorJumping();
    public CharacterMotorMovement movement = new CharacterMotorMovement();

    public class CharacterMotorJumping { public float baseHeight, extraHeight; }
    public class CharacterMotorMovement { public float maxForwardSpeed; }
}

public class PlayerInputControllerC : MonoBehaviour
{
    public bool unableToMove;
}

public class StatusC : MonoBehaviour
{
    // The player is taken out of play.
    public void Death() => gameObject.SetActive(false);
}
