// Stand-in for the Unity engine: Quaternion, a rotation, only kept and handed on here.
namespace UnityEngine;

public struct Quaternion
{
}
