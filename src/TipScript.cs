/*
 * Fills the TextMesh on the same object at start with a fixed tip about raising the score
 * multiplier grade.
 */
using UnityEngine;

public class TipScript : MonoBehaviour
{
    void Start()
    {
        ((TextMesh)gameObject.GetComponent(typeof(TextMesh))).text = "Get a higher score by increasing\nyour score multiplier grade";
    }

    void Update()
    {

    }
}
