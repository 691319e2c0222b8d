/*
 * Abstract character controller that LevelManager, input and powers call. One subclass drives real
 * characters and the other does nothing.
 */
using UnityEngine;

abstract public class CharacterManager : MonoBehaviour 
{
    abstract public void init();
    abstract public void setCurrentCharacterRandom();
    abstract public void setStateDefault(CharacterState value);

    abstract public Vector3 getCurrentCharacterPosition();
    abstract public void move(Vector3 direction);
}
