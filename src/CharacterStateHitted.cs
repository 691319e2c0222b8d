/*
 * Knockback state: plays "Hitted" and ignores movement. Further hits apply knockback again and
 * restart the timer, and falls still trigger a respawn.
 */
using UnityEngine;

public class CharacterStateHitted : CharacterState
{
    public string getAnimationName()
    {
        return "Hitted";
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
        character.hit(direction);
    }
}
