/*
 * Shows "+" followed by the score multiplier grade plus one, read from PlayerPrefs, then removes
 * itself after 0.6 seconds.
 */
using UnityEngine;

public class multipliedScore_TextMeshScript : MonoBehaviour
{
    public TextMesh textMesh;

    void Awake()
    {
        textMesh = (TextMesh)GetComponent(typeof(TextMesh));
        // Example: at stored grade 2 the label reads "+3"; with no grade saved it reads "+1".
        textMesh.text = "+" + (PlayerPrefs.GetInt("scoreMultiplierGrade") + 1);
    }

    void Start()
    {
        Destroy(gameObject, 0.6f);
    }

    void Update()
    {

    }
}
