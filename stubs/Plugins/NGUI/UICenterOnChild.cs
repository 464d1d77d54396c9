// Stand-in for NGUI's UICenterOnChild: centers a scroll view on a child after dragging; nothing drags
// here and the game calls none of its members.
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
}
