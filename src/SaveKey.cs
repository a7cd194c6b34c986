using UnityEngine;

using com.solvedex.harvest;

public class SaveKey
{
    public enum Id
    {
        /// <summary>
        /// Single member of the Id key enumeration.
        /// </summary>
        takeoverflag
    }
}
