// Stand-in for NGUI's UIFont (a bitmap font asset); nothing of it is read.
using UnityEngine;

public class UIFont : MonoBehaviour
{
}
