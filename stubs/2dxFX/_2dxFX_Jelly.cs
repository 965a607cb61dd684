// Stand-in for 2DxFX's jelly shader effect: holds the field the game sets; nothing is drawn.
using UnityEngine;

public class _2dxFX_Jelly : MonoBehaviour
{
	public float Inside;

	public override string ToString() => "_2dxFX_Jelly Inside " + Inside;
}
