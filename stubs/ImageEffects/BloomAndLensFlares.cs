// Stand-in for the standard image effect BloomAndLensFlares (a camera component): only switched on
// and off; draws nothing.
using UnityEngine;

public class BloomAndLensFlares : MonoBehaviour
{
}
