/*
 * Removes this ready popup on the first tap and sets timerStarted on the two-player game script,
 * which Awake finds through the object name "MainGame_2Players".
 */
using UnityEngine;

public class ReadyPopupScript_2Player : MonoBehaviour
{
    public MainGame_2Players mainGame_2player;

    void Awake()
    {
        mainGame_2player = (MainGame_2Players)GameObject.Find("MainGame_2Players").GetComponent(typeof(MainGame_2Players));
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0)) //first touch
        {
            // Destroy is deferred to the end of the frame, so the flag on the next line is still
            // set.
            Destroy(gameObject);
            mainGame_2player.timerStarted = true;
        }
    }
}
