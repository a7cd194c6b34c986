/*
 * Specializes CInstanceManager for CHTObject; as an IBaseManager it joins manager initialization.
 */
using com.solvedex.harvest;
using UnityEngine;

public class CHTInstanceManager : CInstanceManager< CHTInstanceManager, CHTObject > , IBaseManager
{
}
