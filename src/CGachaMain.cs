/*
 * Scene class on CSceneBase that adds no members of its own.
 */
using UnityEngine;

public class CGachaMain : CSceneBase
{
}
