/// <summary>
/// Stores the two-level command table and dispatches through it. CommandUpdate returns the selected
/// handler's int, or -2 while Create has not yet allocated the table.
/// </summary>
public class CCmdTableBase
{
  protected System.Collections.Generic.Dictionary<uint, System.Collections.Generic.Dictionary<uint, CmdTableExecute>> m_CmdTable;

  public CCmdTableBase()
  {
  }

  protected void Create()
  {
    this.m_CmdTable = new System.Collections.Generic.Dictionary<uint, System.Collections.Generic.Dictionary<uint, CmdTableExecute>>();
  }

  public int CommandUpdate(uint a_uiCatID, uint a_uiCmdID, ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam)
  {
    int num = 0;
    if (this.m_CmdTable != null)
    {
      // An unregistered category or command ID throws KeyNotFoundException here instead of
      // returning a value.
      num = this.m_CmdTable[a_uiCatID][a_uiCmdID](ref a_Buffer, ref a_CmdParam);
    }
    else
    {
      num = -2;
    }
    return num;
  }
}
