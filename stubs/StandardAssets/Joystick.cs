// Stand-in for Unity's mobile on-screen stick script (not the script): the game only turns it on and off.
using UnityEngine;

public class Joystick : MonoBehaviour
{
}
