/*
 * Keeps the first instance's game object alive across scene loads and destroys every later copy,
 * so only one exists.
 */
using UnityEngine;

public class starCatchAudio : MonoBehaviour
{
    private static GameObject starCatchAud;

    void Start()
    {
        if (starCatchAud == null)
        {
            DontDestroyOnLoad(this);
            starCatchAud = gameObject;
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
