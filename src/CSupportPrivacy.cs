/*
 * A privacy window with no members of its own. CSupportMain drives it only through the inherited
 * PlayAnimation overloads.
 */
using UnityEngine;

public class CSupportPrivacy : CWindowBase
{
}
