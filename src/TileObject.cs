/*
 * Per-tile data read by ShipManager: whether it blocks and how much damage.
 */
using UnityEngine;

public class TileObject : MonoBehaviour
{
    public bool Collidable;
    public int Damage;
    public string Name;
}
