// Stand-in for 2DxFX's iced shader effect: a behaviour that is only switched on and off.
using UnityEngine;

public class _2dxFX_IcedFX : MonoBehaviour
{
}
