/*
 * A data-only component holding a damage amount, with no behaviour of its own.
 */
using UnityEngine;

public class Obstacle : MonoBehaviour
{
    public int damageToGive;
}
