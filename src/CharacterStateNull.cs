using UnityEngine;

/// <summary>
/// Shows the Idle animation but ignores falls, movement and hits. fallDown uses it so the character
/// stays inert while it falls.
/// </summary>
public class CharacterStateNull : CharacterState
{
    public string getAnimationName()
    {
        return "Idle";
    }

    public void fallDown(Character character)
    {
    }

    public void move(Character character, Vector2 direction)
    {
    }

    public void hit(Character character, Vector3 direction)
    {
    }
}
