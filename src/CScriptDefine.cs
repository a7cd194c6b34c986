//=================================================
//@Brief:スクリプトの定義.
//  Return values of the command handlers, named as the field and emotion commands use them.
//=================================================
public static class CScriptDefine
{
	public const int SCRIPT_STATE_NONE_WAIT		= CScriptEngine.RET_SUCCEEDED;	// 終了：次のコマンドへ
	public const int SCRIPT_STATE_END			= CScriptEngine.RET_END;		// スクリプト終了
	public const int SCRIPT_STATE_ERROR_WAIT	= CScriptEngine.RET_NONE;		// 待ち：次のフレームで再実行
}
