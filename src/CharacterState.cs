/*
 * Per-state behaviour: an animation name, plus fall, move and hit handling for a given character.
 */
using UnityEngine;

public interface CharacterState
{
    string getAnimationName();
    void fallDown(Character character);
    void move(Character character, Vector2 direction);
    void hit(Character character, Vector3 direction);
}
