// Stand-in for NGUI's UIStretch: sizes a widget to the screen; the game only switches it on and off.
using UnityEngine;

public class UIStretch : MonoBehaviour
{
}
