/*
 * Keeps one Character instance per world prefab, parented here and keyed by prefab, with only the
 * current one active. A switch hides the old instance, shows the new one, copies its velocity and
 * position, and gives it a zero-length Waiting state before its default state resumes.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharacterManagerGame : CharacterManager
{
    Dictionary<GameObject,Character> instances;
    GameObject current;

    GameObject getRandomCharacter()
    {
        List<GameObject> keys = new List<GameObject>(instances.Keys);
        return keys[Random.Range(0, keys.Count)];
    }

    void setCurrentCharacter(GameObject prefab)
    {
        Character currentCharacter = instances[current];
        Character newCharacter = instances[prefab];
        currentCharacter.gameObject.SetActive(false);
        newCharacter.gameObject.SetActive(true);
        // Done after activation, so the new character continues from where the old one was.
        newCharacter.copyStatus(currentCharacter);
        StartCoroutine(newCharacter.setStateTemporal(new CharacterStateWaiting(), 0));
        current = prefab;
    }

    public override void init()
    {
        instances = new Dictionary<GameObject, Character>();
        GameObject[] characters = LevelManager.instance.worldSelected.characters;
        foreach (GameObject character in characters)
        {
            Character newCharacter = Instantiate(character, transform).GetComponent<Character>();
            newCharacter.init();
            newCharacter.gameObject.SetActive(false);
            instances.Add(character, newCharacter);
        }
        current = characters[0];
        // current and prefab are the same object here, so this hides and re-shows the first
        // character, copies its status onto itself and starts its Waiting state.
        setCurrentCharacter(current);
    }

    public override void setCurrentCharacterRandom()
    {
        GameObject newCharacter = current;
        // Rerolls until the pick differs from the current character. With a single character the
        // loop is skipped and that character is reapplied.
        while(newCharacter == current && instances.Count > 1)
        {
            newCharacter = getRandomCharacter();
        }
        setCurrentCharacter(newCharacter);
    }

    public override void setStateDefault(CharacterState value)
    {
        instances[current].setStateDefault(value);
    }

    public override Vector3 getCurrentCharacterPosition()
    {
        return instances[current].transform.position;
    }

    public override void move(Vector3 direction)
    {
        instances[current].onMove(direction);
    }
}
