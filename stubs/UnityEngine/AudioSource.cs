// Stand-in for the Unity engine: AudioSource; it records what plays, with no audio output.
namespace UnityEngine;

public class AudioSource : Behaviour
{
    public AudioClip clip;
    public bool isPlaying { get; private set; }

    public void Play() => isPlaying = true;
}
