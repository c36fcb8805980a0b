/*
 * Removes its own object two seconds after it starts; Update does nothing.
 */
using UnityEngine;

public class TapNowScript : MonoBehaviour
{
    void Start()
    {
        Destroy(gameObject, 2);
    }

    void Update()
    {

    }
}
