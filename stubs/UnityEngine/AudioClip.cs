// Stand-in for the Unity engine: AudioClip, a sound asset (blank here).
namespace UnityEngine;

public class AudioClip : Object
{
}
