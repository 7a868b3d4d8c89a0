// Stand-in for the Unity engine: MonoBehaviour, whose Awake, Start and Update the host's frame calls.
namespace UnityEngine;

public class MonoBehaviour : Behaviour
{
}
