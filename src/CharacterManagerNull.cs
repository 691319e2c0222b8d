/*
 * Character manager for scenes without a player. Every call does nothing, and the position is
 * always the origin, so anything placed relative to the character is placed relative to zero.
 */
using UnityEngine;

public class CharacterManagerNull : CharacterManager 
{
    public override void init()
    {}

    public override void setCurrentCharacterRandom()
    {}

    public override void setStateDefault(CharacterState value)
    {}

    public override Vector3 getCurrentCharacterPosition()
    {
        return Vector3.zero;
    }

    public override void move(Vector3 direction)
    {}
}
