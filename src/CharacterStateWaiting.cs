using UnityEngine;

/// <summary>
/// Shows Idle and ignores movement and hits, but a fall still triggers a respawn. It is applied
/// briefly after a character switch.
/// </summary>
public class CharacterStateWaiting : CharacterState 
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
    }

    public void hit(Character character, Vector3 direction)
    {
    }
}
