using UnityEngine;

/// <summary>
/// Plays every sound of the scene: the gameplay music and the button, eating and drinking sounds.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;
    public AudioSource audio_source;
    public AudioSource button_source;
    public AudioSource eating_source;
    public AudioSource drinking_source;

    void Awake()
    {
        Instance = this;
    }

    public void StartGamePlaySound()
    {
        audio_source.Play();
    }

    public void StopGamePlaySound()
    {
        audio_source.Stop();
    }

    public void ButtonSound()
    {
        button_source.Play();
    }

    public void EatingSoundfun()
    {
        eating_source.Play();
    }

    public void DrinkingSoundfun()
    {
        drinking_source.Play();
    }
}
