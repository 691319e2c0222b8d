using UnityEngine;

/// <summary>
/// Default state: plays "Idle" and forwards movement, hits and falls to the character unchanged.
/// </summary>
public class CharacterStateIdle : CharacterState 
{
    public string getAnimationName()
    {
        return "Idle";
    }

    public void fallDown(Character character)
    {
        character.StartCoroutine(character.fallDown());
    }

    public void move(Character character, Vector2 direction)
    {
        character.move(direction);
    }

    public void hit(Character character, Vector3 direction)
    {
        character.hit(direction);
    }
}
