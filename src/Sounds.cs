/*
 * Holds five AudioSources assigned in the Inspector, one for each game event. Other scripts find
 * it by the object name "Sounds" and call these methods to play effects. Each call is a plain Play
 * on its source, which restarts that clip if it is already playing.
 */
using UnityEngine;

public class Sounds : MonoBehaviour
{
    public AudioSource touch;
    public AudioSource jump;
    public AudioSource dead;
    public AudioSource coinpickup;
    public AudioSource score;

    public void PlayTouchSound()
    {
        touch.Play();
    }

    public void PlayJumpSound()
    {
        jump.Play();
    }

    public void PlayDeadSound()
    {
        dead.Play();
    }

    public void PlayCoinSound()
    {
        coinpickup.Play();
    }

    public void PlayScoreSound()
    {
        score.Play();
    }
}
