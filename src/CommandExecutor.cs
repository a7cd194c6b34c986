/// <summary>
/// Callee receives buffer and command parameters by reference, may replace either, returns int.
/// </summary>
public delegate int CmdTableExecute(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam);
