/*
 * Destroys its own game object half a second after being created.
 */
using UnityEngine;

public class Bomb : MonoBehaviour
{
    private void Awake()
    {
        Destroy(gameObject, 0.5f);
    }
}
