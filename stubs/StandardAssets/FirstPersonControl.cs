// Stand-in for Unity's mobile first-person control script (not the script): it holds the speeds the game sets; the host moves the player.
using UnityEngine;

public class FirstPersonControl : MonoBehaviour
{
    public float forwardSpeed;
    public float sidestepSpeed;
    public float backwardSpeed;
}
