// Stand-in for NGUI's UIAnchor; only switched on and off by callers.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
}
