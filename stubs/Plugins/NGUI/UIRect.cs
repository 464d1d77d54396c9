// Stand-in for NGUI's UIRect: base of widgets and panels, carrying an alpha.
using UnityEngine;

public class UIRect : MonoBehaviour
{
	public virtual float alpha { get; set; } = 1f;
}
