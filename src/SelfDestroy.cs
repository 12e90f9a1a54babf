/*
 * Destroys its own game object when it is disabled or when DestroyThis is called.
 */
using UnityEngine;

public class SelfDestroy : MonoBehaviour
{
    private void OnDisable()
    {
        Destroy(gameObject);
    }

    public void DestroyThis()
    {
        Destroy(gameObject);
    }
}
