/*
 * Script commands for printing an int or a float for debugging; both take the command parameters
 * and return the state -1.
 */
using UnityEngine;

internal static class CCmdDebug
{
    public static int CmdDebugPrintInt( ref CScriptEngine.stCmdParam a_CmdParam, string a_sStr, int a_iVal )
    {
        int iState = -1;

        return iState;
    }

    public static int CmdDebugPrintFloat( ref CScriptEngine.stCmdParam a_CmdParam, string a_sStr, float a_fVal )
    {
        int iState = -1;

        return iState;
    }
}
