/*
 * Declares a behaviour type with no members of its own.
 */
using UnityEngine;

public class GameBGMManager : CHTMonoBehaviour
{
}
