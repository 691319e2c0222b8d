using UnityEngine;

/// <summary>
/// Plays "Hurted" but otherwise acts like Idle. Movement, hits and falls all pass through to the
/// character.
/// </summary>
public class CharacterStateHurted : CharacterState 
{
    public string getAnimationName()
    {
        return "Hurted";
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
