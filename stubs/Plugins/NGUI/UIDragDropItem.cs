// Stand-in for NGUI's UIDragDropItem: marks an icon that can be dragged; the game only removes it.
using UnityEngine;

public class UIDragDropItem : MonoBehaviour
{
}
