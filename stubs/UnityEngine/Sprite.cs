// Stand-in for the Unity engine: Sprite, an image asset (blank here).
namespace UnityEngine;

public class Sprite : Object
{
}
