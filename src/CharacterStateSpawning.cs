using UnityEngine;

/// <summary>
/// Respawn state: plays "Spawn" and allows movement and falling, but hits have no effect.
/// </summary>
public class CharacterStateSpawning : CharacterState 
{
    public string getAnimationName()
    {
        return "Spawn";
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
    }
}
