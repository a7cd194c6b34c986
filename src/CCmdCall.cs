/*
 * Turns compiled script commands into calls on their handlers. Each public static method reads its
 * operands from a CScriptBuffer in a fixed order and logs a line shaped like the script call. It
 * then returns the int from the matching handler in CCmdSystem, CCmdCharacter, CCmdField,
 * CCmdCamera, CCmdSound, CCmdEmotion, CCmdItem, CCmdGacha or CCmdDebug. Every method takes the
 * buffer and a CScriptEngine.stCmdParam by ref and returns an int, so any of them fits one
 * delegate type. Operand reads always come before the log check, so the buffer advances the same
 * way whether or not a line is logged. The methods whose handler name starts with an underscore
 * never log.
 */
using UnityEngine;
using System;

/// <summary>
/// Holds no mutable state, only one constant. Each call's effect comes from its two ref arguments,
/// the Debug.Log side effect and the handler it forwards to.
/// </summary>
public static class CCmdCall
{
    /// <summary>
    /// Sentinel that every logging method compares with m_iBeforeCmdRet. When that field holds -3,
    /// the Debug.Log line is skipped, but the operand reads and the handler call still run exactly
    /// as they would otherwise.
    /// </summary>
    private const int CMD_RET__BUFFER_READ = -3;

	/// <summary>
	/// Reads no operands, so it leaves the buffer position where the caller put it. It logs
	/// script_end() unless m_iBeforeCmdRet is -3, then returns CCmdSystem.CmdScriptEnd's result
	/// unchanged.
	/// </summary>
	public static int Call_CmdScriptEnd( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
	{
        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "script_end()" );
        }

		return CCmdSystem.CmdScriptEnd( ref a_CmdParam );
	}
	
	/// <summary>
	/// Reads a single float duration and forwards it to CCmdSystem.CmdWait. The int CmdWait returns
	/// is passed straight back, with no interpretation in this layer.
	/// </summary>
	public static int Call_CmdWait( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
	{
		// The operand is read before the log check, as in every method here. A call that
		// suppresses logging because m_iBeforeCmdRet is -3 still consumes the same data.
		float p_Time = a_Buffer.ReadFloat();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
		{
			// Concatenating a float uses the current culture's number format. On some locales the
			// logged duration can therefore show a comma instead of a dot as the decimal
			// separator.
			Debug.Log( "wait(" + p_Time + ")" );
		}
		
		return CCmdSystem.CmdWait( ref a_CmdParam, p_Time );
	}
	
	/// <summary>
	/// Reads one Int32 into p_iJumpEventNo and forwards it to CCmdSystem.CmdGo. No range or sign
	/// check happens here, so a negative or unknown number reaches the handler as is.
	/// </summary>
	public static int Call_CmdGo( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
	{
		int p_iJumpEventNo = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
		{
			Debug.Log( "go(" + p_iJumpEventNo + ")" );
		}
		
		return CCmdSystem.CmdGo( ref a_CmdParam, p_iJumpEventNo );
	}
	
	/// <summary>
	/// Reads one Int32 label number and forwards it to CCmdSystem._CmdMsgInExec without any
	/// Debug.Log output, like every underscore-prefixed command in this class.
	/// </summary>
	public static int Call__CmdMsgInExec( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
	{
		int p_iMsgLabelNo = a_Buffer.ReadInt32();

		return CCmdSystem._CmdMsgInExec( ref a_CmdParam, p_iMsgLabelNo );
	}
	
	/// <summary>
	/// Reads three operands in the order speaker, label number, flags. The speaker comes from
	/// ReadInt16 while the other two use ReadInt32, so these reader calls must keep both this order
	/// and these widths to stay aligned with the following data.
	/// </summary>
	public static int Call_CmdMsg( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
	{
        System.Int16 p_Speaker = a_Buffer.ReadInt16();
		int p_iMsgLabelNo = a_Buffer.ReadInt32();
		int p_iFlags = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
		{
			// The Int16 speaker prints as a plain decimal number, the same way as the two int
			// fields. For example, speaker 2, label 15 and flags 0 log msg(2, 15, 0).
			Debug.Log( "msg(" + p_Speaker + ", " + p_iMsgLabelNo + ", " + p_iFlags + ")" );
		}
		
		return CCmdSystem.CmdMsg( ref a_CmdParam, p_Speaker, p_iMsgLabelNo, p_iFlags );
	}

    /// <summary>
    /// Reads one Int32 and passes it to CCmdSystem.CmdSetMsgTextCenter as an int rather than a
    /// bool. What zero or nonzero means is left to the handler.
    /// </summary>
    public static int Call_CmdSetMsgTextCenter( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCenter = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "set_msg_text_center(" + p_iCenter + ")" );
        }

        return CCmdSystem.CmdSetMsgTextCenter( ref a_CmdParam, p_iCenter );
    }

    /// <summary>
    /// Reads one float size and forwards it to CCmdSystem.CmdSetMsgTextSize. Zero or negative sizes
    /// are not filtered here.
    /// </summary>
    public static int Call_CmdSetMsgTextSize( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        float p_Size = a_Buffer.ReadFloat();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "set_msg_text_size(" + p_Size + ")" );
        }

        return CCmdSystem.CmdSetMsgTextSize( ref a_CmdParam, p_Size );
    }

    /// <summary>
    /// Takes no operands and never logs. The result comes straight from CCmdSystem._CmdMsgEnd, and
    /// the buffer argument is not touched.
    /// </summary>
    public static int Call__CmdMsgEnd( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
	{
		return CCmdSystem._CmdMsgEnd( ref a_CmdParam );
	}

    /// <summary>
    /// Same shape as Call__CmdMsgEnd: no reads, no log, and CCmdSystem._CmdMsgBreak decides the
    /// returned int.
    /// </summary>
    public static int Call__CmdMsgBreak( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        return CCmdSystem._CmdMsgBreak( ref a_CmdParam );
    }

    /// <summary>
    /// Reads type and easing as Int32 and then the time as a float, and logs them in that order.
    /// For example, type 1, easing 0 and time 0.5 log fade(1, 0, 0.5) before CCmdSystem.CmdFade
    /// runs.
    /// </summary>
    public static int Call_CmdFade( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
	{
		int p_iType = a_Buffer.ReadInt32();
		int p_iEasing = a_Buffer.ReadInt32();
		float p_Time = a_Buffer.ReadFloat();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
		{
			Debug.Log( "fade(" + p_iType + ", " + p_iEasing + ", " + p_Time + ")" );
		}
		
		return CCmdSystem.CmdFade( ref a_CmdParam, p_iType, p_iEasing, p_Time );
	}

    /// <summary>
    /// No operands are read. The method only logs fade_wait() when allowed and returns
    /// CCmdSystem.CmdFadeWait's int unchanged.
    /// </summary>
    public static int Call_CmdFadeWait( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "fade_wait()" );
        }

        return CCmdSystem.CmdFadeWait( ref a_CmdParam );
    }

    /// <summary>
    /// Reads the three colour components as Int32 in R, G, B order. Nothing is clamped here, so a
    /// value such as 300 or -1 is passed to CCmdSystem.CmdSetFadeColor as is.
    /// </summary>
    public static int Call_CmdSetFadeColor( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_FadeR = a_Buffer.ReadInt32();
        int p_FadeG = a_Buffer.ReadInt32();
        int p_FadeB = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "set_fade_color(" + p_FadeR + ", " + p_FadeG + ", " + p_FadeB + ")" );
        }

        return CCmdSystem.CmdSetFadeColor( ref a_CmdParam, p_FadeR, p_FadeG, p_FadeB );
    }

    /// <summary>
    /// Reads slot, value and operator, each as Int32. The operator is the last field in the data
    /// and is handed on after the value, matching CCmdSystem.CmdSetIntVar's parameter order.
    /// </summary>
    public static int Call_CmdSetIntVar( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iVarSlot = a_Buffer.ReadInt32();
        int p_iValue = a_Buffer.ReadInt32();
        int p_iOperator = a_Buffer.ReadInt32();
		
        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
		{
            Debug.Log( "set_int_var(" + p_iVarSlot + ", " + p_iValue + ", " + p_iOperator + ")" );
		}
		
		return CCmdSystem.CmdSetIntVar( ref a_CmdParam, p_iVarSlot, p_iValue, p_iOperator );
    }

    /// <summary>
    /// Same three-field layout as Call_CmdSetIntVar, except the middle field comes from ReadFloat.
    /// Slot and operator stay Int32, so only the value's reader differs.
    /// </summary>
    public static int Call_CmdSetFloatVar( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iVarSlot = a_Buffer.ReadInt32();
        float p_Value = a_Buffer.ReadFloat();
        int p_iOperator = a_Buffer.ReadInt32();
		
        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
		{
            Debug.Log( "set_float_var(" + p_iVarSlot + ", " + p_Value + ", " + p_iOperator + ")" );
		}
		
		return CCmdSystem.CmdSetFloatVar( ref a_CmdParam, p_iVarSlot, p_Value, p_iOperator );
    }

    /// <summary>
    /// Reads an Int32 slot followed by a string from ReadStr. If ReadStr ever yields null, C#
    /// concatenation shows it as empty text in the log, while the handler still receives the null
    /// itself.
    /// </summary>
    public static int Call_CmdSetStringVar( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iVarSlot = a_Buffer.ReadInt32();
        string p_Value = a_Buffer.ReadStr();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
		{
            Debug.Log( "set_string_var(" + p_iVarSlot + ", " + p_Value + ")" );
		}
		
		return CCmdSystem.CmdSetStringVar( ref a_CmdParam, p_iVarSlot, p_Value );
    }

    /// <summary>
    /// No operands. It logs load_all_wait() unless suppressed and returns
    /// CCmdSystem.CmdLoadAllWait's result directly.
    /// </summary>
    public static int Call_CmdLoadAllWait(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam)
    {
        if (a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ)
        {
            Debug.Log("load_all_wait()");
        }

        return CCmdSystem.CmdLoadAllWait(ref a_CmdParam);
    }

	/// <summary>
	/// Reads three Int32 fields: message number, argument label number and types count. They are
	/// logged and forwarded to CCmdSystem.CmdSelect in that same order, with no check that the
	/// count is positive.
	/// </summary>
	public static int Call_CmdSelect( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
	{
		int p_iMsgNo = a_Buffer.ReadInt32();
		int p_iArgLabelNo = a_Buffer.ReadInt32();
		int p_iTypesCount = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
		{
			Debug.Log( "select(" + p_iMsgNo + ", " + p_iArgLabelNo + ", " + p_iTypesCount + ")" );
		}
		
		return CCmdSystem.CmdSelect( ref a_CmdParam, p_iMsgNo, p_iArgLabelNo, p_iTypesCount );
	}

	/// <summary>
	/// Condition parts are never logged. The operands are read as compare type, then right value,
	/// then left value, and handed on as left, compare type, right.
	/// </summary>
	public static int Call__CmdIfComp( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
	{
		int p_iCompType = a_Buffer.ReadInt32();
		int p_iCompValueR = a_Buffer.ReadInt32();
		int p_iCompValueL = a_Buffer.ReadInt32();

		return CCmdSystem._CmdIfComp( ref a_CmdParam, p_iCompValueL, p_iCompType, p_iCompValueR );
	}

	/// <summary>
	/// No operands and no log. CCmdSystem._CmdIfAnd alone produces the returned int.
	/// </summary>
	public static int Call__CmdIfAnd( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
	{
		return CCmdSystem._CmdIfAnd( ref a_CmdParam );
	}
	
	/// <summary>
	/// Mirror of Call__CmdIfAnd for _CmdIfOr: nothing is read from the buffer and nothing is
	/// logged.
	/// </summary>
	public static int Call__CmdIfOr( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
	{
		return CCmdSystem._CmdIfOr( ref a_CmdParam );
	}

	/// <summary>
	/// Reads nothing and never logs; the returned int comes from CCmdSystem._CmdIfBracketStart.
	/// </summary>
	public static int Call__CmdIfBracketStart( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
	{
		return CCmdSystem._CmdIfBracketStart( ref a_CmdParam );
	}
	
	/// <summary>
	/// Reads nothing and never logs; the returned int comes from CCmdSystem._CmdIfBracketEnd.
	/// </summary>
	public static int Call__CmdIfBracketEnd( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
	{
		return CCmdSystem._CmdIfBracketEnd( ref a_CmdParam );
	}

	/// <summary>
	/// The only condition-side step besides Call__CmdIfComp that reads data. It reads one Int32
	/// calc type, does not log it, and hands it to CCmdSystem._CmdIfCalc.
	/// </summary>
	public static int Call__CmdIfCalc( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
	{
		int p_iCalcType = a_Buffer.ReadInt32();

		return CCmdSystem._CmdIfCalc( ref a_CmdParam, p_iCalcType );
	}

	/// <summary>
	/// Reads one value with ReadBool. Concatenating a bool writes True or False, so the log shows
	/// set_text_window_visible(True) rather than 1.
	/// </summary>
	public static int Call_CmdSetTextWindowVisible( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
	{
		bool p_Active = a_Buffer.ReadBool();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
		{
			Debug.Log( "set_text_window_visible(" + p_Active + ")" );
		}
		
		return CCmdSystem.CmdSetTextWindowVisible( ref a_CmdParam, p_Active );
	}

    /// <summary>
    /// Reads a shake type as Int32 followed by amount and speed as floats. All three go to
    /// CCmdSystem.CmdShakeTextWindow unmodified.
    /// </summary>
    public static int Call_CmdShakeTextWindow( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_Shake_Type = a_Buffer.ReadInt32();
        float p_Amount = a_Buffer.ReadFloat();
        float p_Speed = a_Buffer.ReadFloat();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "shake_text_window(" + p_Shake_Type + ", " + p_Amount + ", " + p_Speed + ")" );
        }

        return CCmdSystem.CmdShakeTextWindow( ref a_CmdParam, p_Shake_Type, p_Amount, p_Speed );
    }

    /// <summary>
    /// No operands. It logs unless m_iBeforeCmdRet is -3 and returns
    /// CCmdSystem.CmdShakeTextWindowWait's int.
    /// </summary>
    public static int Call_CmdShakeTextWindowWait( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "shake_text_window_wait()" );
        }

        return CCmdSystem.CmdShakeTextWindowWait( ref a_CmdParam );
    }

    /// <summary>
    /// Reads slot, min and max as Int32. No ordering check is made, so a min of 5 with a max of 1
    /// reaches CCmdSystem.CmdGetRandomIntVar exactly as written.
    /// </summary>
    public static int Call_CmdGetRandomIntVar( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iVarSlot = a_Buffer.ReadInt32();
        int p_iMin = a_Buffer.ReadInt32();
        int p_iMax = a_Buffer.ReadInt32();
		
        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
		{
            Debug.Log( "get_random_int_var(" + p_iVarSlot + ", " + p_iMin + ", " + p_iMax + ")" );
		}
		
		return CCmdSystem.CmdGetRandomIntVar( ref a_CmdParam, p_iVarSlot, p_iMin, p_iMax );
    }

    /// <summary>
    /// Float counterpart of Call_CmdGetRandomIntVar: the slot stays Int32, the bounds come from
    /// ReadFloat, and they are forwarded without any swap or validation.
    /// </summary>
    public static int Call_CmdGetRandomFloatVar( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iVarSlot = a_Buffer.ReadInt32();
        float p_fMin = a_Buffer.ReadFloat();
        float p_fMax = a_Buffer.ReadFloat();
		
        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
		{
            Debug.Log( "get_random_float_var(" + p_iVarSlot + ", " + p_fMin + ", " + p_fMax + ")" );
		}
		
        return CCmdSystem.CmdGetRandomFloatVar( ref a_CmdParam, p_iVarSlot, p_fMin, p_fMax );
    }

	/// <summary>
	/// Takes no operands and affects whatever CCmdSystem.CmdPlayAllActorMotion acts on; the only
	/// local work is the optional log line.
	/// </summary>
	public static int Call_CmdPlayAllActorMotion( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
	{
        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
		{
			Debug.Log( "play_all_actor_motion()" );
		}
		
		return CCmdSystem.CmdPlayAllActorMotion( ref a_CmdParam );
	}
	
	/// <summary>
	/// Counterpart of Call_CmdPlayAllActorMotion with the same empty operand list, forwarding to
	/// CCmdSystem.CmdStopAllActorMotion.
	/// </summary>
	public static int Call_CmdStopAllActorMotion( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
	{
        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
		{
			Debug.Log( "stop_all_actor_motion()" );
		}
		
		return CCmdSystem.CmdStopAllActorMotion( ref a_CmdParam );
	}

    /// <summary>
    /// Reads one Int32 into p_chara_type and forwards it to CCmdSystem.CmdPlayAllOfTypeMotion.
    /// Unknown type numbers are not rejected here.
    /// </summary>
    public static int Call_CmdPlayAllOfTypeMotion( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_chara_type = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "play_all_of_type_motion(" + p_chara_type + ")" );
        }

        return CCmdSystem.CmdPlayAllOfTypeMotion( ref a_CmdParam, p_chara_type );
    }

    /// <summary>
    /// Same single-field layout as Call_CmdPlayAllOfTypeMotion, handing the type to
    /// CCmdSystem.CmdStopAllOfTypeMotion instead.
    /// </summary>
    public static int Call_CmdStopAllOfTypeMotion( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_chara_type = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "stop_all_of_type_motion(" + p_chara_type + ")" );
        }

        return CCmdSystem.CmdStopAllOfTypeMotion( ref a_CmdParam, p_chara_type );
    }

	/// <summary>
	/// Reads four Int32 fields: chara slot, motion slot, motion type, priority. They are logged and
	/// forwarded to CCmdSystem.CmdLoadActorMotion in that order.
	/// </summary>
	public static int Call_CmdLoadActorMotion( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
	{
		int p_iCharaSlot = a_Buffer.ReadInt32();
		int p_iMotionSlot = a_Buffer.ReadInt32();
		int p_iMotionType = a_Buffer.ReadInt32();
		int p_iMotionPriority = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
		{
			Debug.Log( "load_actor_motion(" + p_iCharaSlot + ", " + p_iMotionSlot + ", " + p_iMotionType + ", " + p_iMotionPriority + ")" );
		}
		
		return CCmdSystem.CmdLoadActorMotion( ref a_CmdParam, p_iCharaSlot, p_iMotionSlot, p_iMotionType, p_iMotionPriority );
	}

    /// <summary>
    /// Reads chara slot, motion slot and loop flag, all as Int32. The loop flag stays an int, so
    /// any nonzero meaning is defined by CCmdSystem.CmdPlayActorMotion.
    /// </summary>
    public static int Call_CmdPlayActorMotion( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iMotionSlot = a_Buffer.ReadInt32();
        int p_iLoopFlag = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "play_actor_motion(" + p_iCharaSlot + ", " + p_iMotionSlot + ", " + p_iLoopFlag + ")" );
        }

        return CCmdSystem.CmdPlayActorMotion( ref a_CmdParam, p_iCharaSlot, p_iMotionSlot, p_iLoopFlag );
    }

    /// <summary>
    /// Same three-Int32 layout as Call_CmdPlayActorMotion, but the third field is p_iFadeFlag and
    /// the target is CCmdSystem.CmdStopActorMotion.
    /// </summary>
    public static int Call_CmdStopActorMotion( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iMotionSlot = a_Buffer.ReadInt32();
        int p_iFadeFlag = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "stop_actor_motion(" + p_iCharaSlot + ", " + p_iMotionSlot + ", " + p_iFadeFlag + ")" );
        }

        return CCmdSystem.CmdStopActorMotion( ref a_CmdParam, p_iCharaSlot, p_iMotionSlot, p_iFadeFlag );
    }

    /// <summary>
    /// Shares the slot, slot, loop-flag layout of Call_CmdPlayActorMotion. The handler,
    /// CCmdSystem.CmdLoadActorMotionWait, decides what its returned int signals to the engine.
    /// </summary>
    public static int Call_CmdLoadActorMotionWait( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iMotionSlot = a_Buffer.ReadInt32();
        int p_iLoopFlag = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "load_actor_motion_wait(" + p_iCharaSlot + ", " + p_iMotionSlot + ", " + p_iLoopFlag + ")" );
        }

        return CCmdSystem.CmdLoadActorMotionWait( ref a_CmdParam, p_iCharaSlot, p_iMotionSlot, p_iLoopFlag );
    }

    /// <summary>
    /// Reads four Int32 fields (chara slot, motion slot, loop flag, mode) and then a float speed. A
    /// speed of 0 or a negative value is passed through untouched.
    /// </summary>
    public static int Call_CmdChangeActorMotion( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iMotionSlot = a_Buffer.ReadInt32();
        int p_iLoopFlag = a_Buffer.ReadInt32();
        int p_iMode = a_Buffer.ReadInt32();
        float p_Speed = a_Buffer.ReadFloat();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "change_actor_motion(" + p_iCharaSlot + ", " + p_iMotionSlot + ", " + p_iLoopFlag + ", " + p_iMode + ", " + p_Speed + ")" );
        }

        return CCmdSystem.CmdChangeActorMotion( ref a_CmdParam, p_iCharaSlot, p_iMotionSlot, p_iLoopFlag, p_iMode, p_Speed );
    }

    /// <summary>
    /// Reads four Int32 fields: chara slot, motion slot, loop flag, wait flag. Both flags stay ints
    /// for CCmdSystem.CmdActorMotionWait to interpret.
    /// </summary>
    public static int Call_CmdActorMotionWait( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iMotionSlot = a_Buffer.ReadInt32();
        int p_iLoopFlag = a_Buffer.ReadInt32();
        int p_iWaitFlag = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "actor_motion_wait(" + p_iCharaSlot + ", " + p_iMotionSlot + ", " + p_iLoopFlag + ", " + p_iWaitFlag + ")" );
        }

        return CCmdSystem.CmdActorMotionWait( ref a_CmdParam, p_iCharaSlot, p_iMotionSlot, p_iLoopFlag, p_iWaitFlag );
    }

	/// <summary>
	/// Reads eight operands: slot, position type and offset type as Int32, then X, Y, Z and time as
	/// floats, then easing as Int32. Easing comes after time in the data, so reordering either read
	/// would misread both.
	/// </summary>
	public static int Call_CmdSetActorPos( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
	{
		int p_iCharaSlot = a_Buffer.ReadInt32();
		int p_iPosType = a_Buffer.ReadInt32();
		int p_iOffsetType = a_Buffer.ReadInt32();
		float p_Offset_X = a_Buffer.ReadFloat();
		float p_Offset_Y = a_Buffer.ReadFloat();
		float p_Offset_Z = a_Buffer.ReadFloat();
		float p_Time = a_Buffer.ReadFloat();
		int p_iEasing = a_Buffer.ReadInt32();
		
        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
		{
			// The log lists all eight values in read order. For example, slot 0, types 1 and 0,
			// offsets 0, 1.5, 0, time 1 and easing 2 log set_actor_pos(0, 1, 0, 0, 1.5, 0, 1, 2).
			Debug.Log( "set_actor_pos(" + p_iCharaSlot
                                        + ", " + p_iPosType
                                        + ", " + p_iOffsetType
                                        + ", " + p_Offset_X
                                        + ", " + p_Offset_Y
                                        + ", " + p_Offset_Z
                                        + ", " + p_Time
                                        + ", " + p_iEasing
                                        + ")" );
		}
		
		return CCmdSystem.CmdSetActorPos( ref a_CmdParam, p_iCharaSlot, p_iPosType, p_iOffsetType, p_Offset_X, p_Offset_Y, p_Offset_Z, p_Time, p_iEasing );
	}

    /// <summary>
    /// Uses exactly the same eight-field layout as Call_CmdSetActorPos. Only the log name and the
    /// target, CCmdSystem.CmdAddActorPos, differ, so any difference between set and add lives in
    /// the handler.
    /// </summary>
    public static int Call_CmdAddActorPos( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iPosType = a_Buffer.ReadInt32();
        int p_iOffsetType = a_Buffer.ReadInt32();
        float p_Offset_X = a_Buffer.ReadFloat();
        float p_Offset_Y = a_Buffer.ReadFloat();
        float p_Offset_Z = a_Buffer.ReadFloat();
        float p_Time = a_Buffer.ReadFloat();
        int p_iEasing = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "add_actor_pos(" + p_iCharaSlot
                                        + ", " + p_iPosType
                                        + ", " + p_iOffsetType
                                        + ", " + p_Offset_X
                                        + ", " + p_Offset_Y
                                        + ", " + p_Offset_Z
                                        + ", " + p_Time
                                        + ", " + p_iEasing
                                        + ")" );
        }

        return CCmdSystem.CmdAddActorPos( ref a_CmdParam, p_iCharaSlot, p_iPosType, p_iOffsetType, p_Offset_X, p_Offset_Y, p_Offset_Z, p_Time, p_iEasing );
    }

    /// <summary>
    /// Reads chara slot, position type and wait flag as Int32. It does not read the offsets or time
    /// used by the set and add position commands.
    /// </summary>
    public static int Call_CmdActorPosWait( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iPosType = a_Buffer.ReadInt32();
        int p_iWaitFlag = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "actor_pos_wait(" + p_iCharaSlot
                                        + ", " + p_iPosType
                                        + ", " + p_iWaitFlag
                                        + ")" );
        }

        return CCmdSystem.CmdActorPosWait( ref a_CmdParam, p_iCharaSlot, p_iPosType, p_iWaitFlag );
    }

    /// <summary>
    /// Rotation twin of Call_CmdSetActorPos, with an identical eight-field order in which the
    /// second field is p_iRotType. It forwards to CCmdSystem.CmdSetActorRot.
    /// </summary>
    public static int Call_CmdSetActorRot( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
	{
		int p_iCharaSlot = a_Buffer.ReadInt32();
		int p_iRotType = a_Buffer.ReadInt32();
		int p_iOffsetType = a_Buffer.ReadInt32();
		float p_Offset_X = a_Buffer.ReadFloat();
		float p_Offset_Y = a_Buffer.ReadFloat();
		float p_Offset_Z = a_Buffer.ReadFloat();
		float p_Time = a_Buffer.ReadFloat();
		int p_iEasing = a_Buffer.ReadInt32();
		
        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
		{
			Debug.Log( "set_actor_rot(" + p_iCharaSlot
                                        + ", " + p_iRotType
                                        + ", " + p_iOffsetType
                                        + ", " + p_Offset_X
                                        + ", " + p_Offset_Y
                                        + ", " + p_Offset_Z
                                        + ", " + p_Time
                                        + ", " + p_iEasing
                                        + ")" );
		}
		
		return CCmdSystem.CmdSetActorRot( ref a_CmdParam, p_iCharaSlot, p_iRotType, p_iOffsetType, p_Offset_X, p_Offset_Y, p_Offset_Z, p_Time, p_iEasing );
	}
    
    /// <summary>
    /// Same layout as Call_CmdSetActorRot, sent to CCmdSystem.CmdAddActorRot. Whether the offsets
    /// are applied as a delta is decided there.
    /// </summary>
    public static int Call_CmdAddActorRot( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
	{
		int p_iCharaSlot = a_Buffer.ReadInt32();
		int p_iRotType = a_Buffer.ReadInt32();
		int p_iOffsetType = a_Buffer.ReadInt32();
		float p_Offset_X = a_Buffer.ReadFloat();
		float p_Offset_Y = a_Buffer.ReadFloat();
		float p_Offset_Z = a_Buffer.ReadFloat();
		float p_Time = a_Buffer.ReadFloat();
		int p_iEasing = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
		{
			Debug.Log( "add_actor_rot(" + p_iCharaSlot
                                        + ", " + p_iRotType
                                        + ", " + p_iOffsetType
                                        + ", " + p_Offset_X
                                        + ", " + p_Offset_Y
                                        + ", " + p_Offset_Z
                                        + ", " + p_Time
                                        + ", " + p_iEasing
                                        + ")" );
		}
		
		return CCmdSystem.CmdAddActorRot( ref a_CmdParam, p_iCharaSlot, p_iRotType, p_iOffsetType, p_Offset_X, p_Offset_Y, p_Offset_Z, p_Time, p_iEasing );
	}

    /// <summary>
    /// Reads three Int32 fields (chara slot, rotation type, wait flag) and forwards them to
    /// CCmdSystem.CmdActorRotWait.
    /// </summary>
    public static int Call_CmdActorRotWait( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iRotType = a_Buffer.ReadInt32();
        int p_iWaitFlag = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "actor_rot_wait(" + p_iCharaSlot
                                        + ", " + p_iRotType
                                        + ", " + p_iWaitFlag
                                        + ")" );
        }

        return CCmdSystem.CmdActorRotWait( ref a_CmdParam, p_iCharaSlot, p_iRotType, p_iWaitFlag );
    }

	/// <summary>
	/// Reads slot, visible type and fade duration as Int32 and then an active flag with ReadBool.
	/// The duration is an integer here, unlike the float times read by most timed commands in this
	/// class.
	/// </summary>
	public static int Call_CmdSetActorVisible( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
	{
		int p_iCharaSlot = a_Buffer.ReadInt32();
		int p_iVisibleType = a_Buffer.ReadInt32();
		int p_iFadeDuration = a_Buffer.ReadInt32();
		bool p_IsActive = a_Buffer.ReadBool();
		
        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
		{
			Debug.Log( "set_actor_visible(" + p_iCharaSlot
                                            + ", " + p_iVisibleType
                                            + ", " + p_iFadeDuration
                                            + ", " + p_IsActive
                                            + ")" );
		}
		
		return CCmdSystem.CmdSetActorVisible( ref a_CmdParam, p_iCharaSlot, p_iVisibleType, p_iFadeDuration, p_IsActive );
	}
	
	/// <summary>
	/// Reads var slot, digits and resize type as Int32 and forwards them to
	/// CCmdSystem.CmdMessageArgVariable. A digits value of 0 or less is not rejected here.
	/// </summary>
	public static int Call_CmdMessageArgVariable( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
	{
		int p_iVarSlot = a_Buffer.ReadInt32();
		int p_iDigits = a_Buffer.ReadInt32();
		int p_iResizeType = a_Buffer.ReadInt32();
		
        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
		{
			Debug.Log( "message_arg_variable(" + p_iVarSlot + ", " + p_iDigits + ", " + p_iResizeType + ")" );
		}
		
		return CCmdSystem.CmdMessageArgVariable( ref a_CmdParam, p_iVarSlot, p_iDigits, p_iResizeType );
	}
	
	/// <summary>
	/// No operands. It closes whatever Call_CmdMessageArgVariable opened only in the sense of
	/// calling CCmdSystem.CmdMessageArgVariableEnd; this class tracks no pairing between the two.
	/// </summary>
	public static int Call_CmdMessageArgVariableEnd( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
	{
        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
		{
			Debug.Log( "message_arg_variable_end()" );
		}
		
		return CCmdSystem.CmdMessageArgVariableEnd( ref a_CmdParam );
	}

	/// <summary>
	/// No operands; it logs clear_text_window() when allowed and returns
	/// CCmdSystem.CmdClearTextWindow's int.
	/// </summary>
	public static int Call_CmdClearTextWindow( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
	{
        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
		{
			Debug.Log( "clear_text_window()" );
		}
		
		return CCmdSystem.CmdClearTextWindow( ref a_CmdParam );
	}

    /// <summary>
    /// Reads a single bool and forwards it to CCmdSystem.CmdSetActiveFadeLoadIcon; the log shows
    /// True or False.
    /// </summary>
    public static int Call_CmdSetActiveFadeLoadIcon( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        bool p_IsActive = a_Buffer.ReadBool();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "set_active_fade_load_icon(" + p_IsActive + ")" );
        }

        return CCmdSystem.CmdSetActiveFadeLoadIcon( ref a_CmdParam, p_IsActive );
    }

    // スクリプトコマンドメソッド：キャラクターの読み込み(ID指定)
    public static int Call_CmdLoadChara( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        // Two strings are read back to back between Int32 fields: slot, ID string, motion list
        // string, then visible default, position type and layout. All six go to
        // CCmdCharacter.CmdLoadChara, the first handler in the character group.
        int p_iCharaSlot = a_Buffer.ReadInt32();
        string p_StrID = a_Buffer.ReadStr();
        string p_StrMotionFileNoListWinTb = a_Buffer.ReadStr();
        int p_iVisibleDefault = a_Buffer.ReadInt32();
        int p_iPosType = a_Buffer.ReadInt32();
        int p_iLayout = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "load_chara(" + p_iCharaSlot + ", " + p_StrID + ", " + p_StrMotionFileNoListWinTb + ", " + p_iVisibleDefault + ", " + p_iPosType + ", " + p_iLayout + ")" );
        }

        return CCmdCharacter.CmdLoadChara( ref a_CmdParam, p_iCharaSlot, p_StrID, p_StrMotionFileNoListWinTb, p_iVisibleDefault, p_iPosType, p_iLayout );
    }

    // スクリプトコマンドメソッド：キャラクターの読み込み(INDEX指定)
    public static int Call_CmdLoadCharaFromID( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        // Reads eight Int32 fields and no strings, covering chara file, motion list, field file
        // and motion file numbers. They go to CCmdCharacter.CmdLoadCharaFromID in read order.
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iCharaFileNo = a_Buffer.ReadInt32();
        int p_iMotionFileNoListWinNo = a_Buffer.ReadInt32();
        int p_iFieldFileNo = a_Buffer.ReadInt32();
        int p_iMotionFileNo = a_Buffer.ReadInt32();
        int p_iVisibleDefault = a_Buffer.ReadInt32();
        int p_iPosType = a_Buffer.ReadInt32();
        int p_iLayout = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "load_chara_from_id(" + p_iCharaSlot + ", " + p_iCharaFileNo + ", " + p_iMotionFileNoListWinNo + ", " + p_iFieldFileNo
                                                + ", " + p_iMotionFileNo + ", " + p_iVisibleDefault + ", " + p_iPosType + ", " + p_iLayout + ")" );
        }

        return CCmdCharacter.CmdLoadCharaFromID( ref a_CmdParam, p_iCharaSlot, p_iCharaFileNo, p_iMotionFileNoListWinNo, p_iFieldFileNo,
                                                    p_iMotionFileNo, p_iVisibleDefault, p_iPosType, p_iLayout );
    }

    /// <summary>
    /// Reads a chara slot and layout as Int32 and hands both to CCmdCharacter.CmdLoadCharaWait,
    /// whose int the caller gets back.
    /// </summary>
    public static int Call_CmdLoadCharaWait( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iLayout = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "load_chara_wait(" + p_iCharaSlot + ", " + p_iLayout + ")" );
        }

        return CCmdCharacter.CmdLoadCharaWait( ref a_CmdParam, p_iCharaSlot, p_iLayout );
    }

    /// <summary>
    /// Reads slot and visible type as Int32 and then an active flag with ReadBool, the same tail as
    /// Call_CmdSetActorVisible but without a fade duration.
    /// </summary>
    public static int Call_CmdSetCharaVisible( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iVisibleType = a_Buffer.ReadInt32();
        bool p_IsActive = a_Buffer.ReadBool();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "set_chara_visible(" + p_iCharaSlot + ", " + p_iVisibleType + ", " + p_IsActive + ")" );
        }

        return CCmdCharacter.CmdSetCharaVisible( ref a_CmdParam, p_iCharaSlot, p_iVisibleType, p_IsActive );
    }

    /// <summary>
    /// Reads slot, motion file number and flags as Int32 for CCmdCharacter.CmdLoadCharaMotion. The
    /// flags are not decoded in this layer.
    /// </summary>
    public static int Call_CmdLoadCharaMotion( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iMotionFileNo = a_Buffer.ReadInt32();
        int p_iFlags = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "load_chara_motion(" + p_iCharaSlot + ", " + p_iMotionFileNo + ", " + p_iFlags + ")" );
        }

        return CCmdCharacter.CmdLoadCharaMotion( ref a_CmdParam, p_iCharaSlot, p_iMotionFileNo, p_iFlags );
    }

    /// <summary>
    /// Reads a chara slot and a mode, both Int32, and returns
    /// CCmdCharacter.CmdLoadCharaMotionWait's result.
    /// </summary>
    public static int Call_CmdLoadCharaMotionWait( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iMode = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "load_chara_motion_wait(" + p_iCharaSlot + ", " + p_iMode + ")" );
        }

        return CCmdCharacter.CmdLoadCharaMotionWait( ref a_CmdParam, p_iCharaSlot, p_iMode );
    }

	/// <summary>
	/// Reads a chara slot and layout. Unlike Call_CmdPlayActorMotion, it carries no motion slot or
	/// loop flag.
	/// </summary>
	public static int Call_CmdPlayCharaMotion( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
	{
		int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iLayout = a_Buffer.ReadInt32();
		
        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
		{
            Debug.Log( "play_chara_motion(" + p_iCharaSlot + ", " + p_iLayout + ")" );
		}
		
		return CCmdCharacter.CmdPlayCharaMotion( ref a_CmdParam, p_iCharaSlot, p_iLayout );
	}
	
	/// <summary>
	/// Same two-field layout as Call_CmdPlayCharaMotion, forwarded to
	/// CCmdCharacter.CmdStopCharaMotion.
	/// </summary>
	public static int Call_CmdStopCharaMotion( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
	{
		int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iLayout = a_Buffer.ReadInt32();
		
        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
		{
            Debug.Log( "stop_chara_motion(" + p_iCharaSlot + ", " + p_iLayout + ")" );
		}
		
		return CCmdCharacter.CmdStopCharaMotion( ref a_CmdParam, p_iCharaSlot, p_iLayout );
	}

    /// <summary>
    /// Reads slot, loop and mode as Int32 and then speed as a float. It is the character-group
    /// version of Call_CmdChangeActorMotion, without a motion slot.
    /// </summary>
    public static int Call_CmdChangeCharaMotion( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iLoop = a_Buffer.ReadInt32();
        int p_iMode = a_Buffer.ReadInt32();
        float p_Speed = a_Buffer.ReadFloat();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "change_chara_motion(" + p_iCharaSlot + ", " + p_iLoop + ", " + p_iMode + ", " + p_Speed + ")" );
        }

        return CCmdCharacter.CmdChangeCharaMotion( ref a_CmdParam, p_iCharaSlot, p_iLoop, p_iMode, p_Speed );
    }

    /// <summary>
    /// Reads slot, loop and wait as Int32. The handler CCmdCharacter.CmdCharaMotionWait decides how
    /// the wait value affects the returned int.
    /// </summary>
    public static int Call_CmdCharaMotionWait( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iLoop = a_Buffer.ReadInt32();
        int p_iWait = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "chara_motion_wait(" + p_iCharaSlot + ", " + p_iLoop + ", " + p_iWait + ")" );
        }

        return CCmdCharacter.CmdCharaMotionWait( ref a_CmdParam, p_iCharaSlot, p_iLoop, p_iWait );
    }

    /// <summary>
    /// Reads slot, morph file number and flags as Int32, mirroring the layout of
    /// Call_CmdLoadCharaMotion, and forwards to CCmdCharacter.CmdLoadCharaMorph.
    /// </summary>
    public static int Call_CmdLoadCharaMorph( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iMorphFileNo = a_Buffer.ReadInt32();
        int p_iFlags = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "load_chara_morph(" + p_iCharaSlot + ", " + p_iMorphFileNo + ", " + p_iFlags + ")" );
        }

        return CCmdCharacter.CmdLoadCharaMorph( ref a_CmdParam, p_iCharaSlot, p_iMorphFileNo, p_iFlags );
    }

    /// <summary>
    /// Reads slot and mode as Int32 for CCmdCharacter.CmdLoadCharaMorphWait, the same layout as
    /// Call_CmdLoadCharaMotionWait.
    /// </summary>
    public static int Call_CmdLoadCharaMorphWait( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iMode = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "load_chara_morph_wait(" + p_iCharaSlot + ", " + p_iMode + ")" );
        }

        return CCmdCharacter.CmdLoadCharaMorphWait( ref a_CmdParam, p_iCharaSlot, p_iMode );
    }

    /// <summary>
    /// Reads slot, weight and mode as Int32 and then speed as a float. The weight is an integer
    /// here, so any fractional weight would have to be encoded by the handler's own rule.
    /// </summary>
    public static int Call_CmdChangeCharaFace( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iWeight = a_Buffer.ReadInt32();
        int p_iMode = a_Buffer.ReadInt32();
        float p_Speed = a_Buffer.ReadFloat();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "change_chara_face(" + p_iCharaSlot + ", " + p_iWeight + ", " + p_iMode + ", " + p_Speed + ")" );
        }

        return CCmdCharacter.CmdChangeCharaFace( ref a_CmdParam, p_iCharaSlot, p_iWeight, p_iMode, p_Speed );
    }

    /// <summary>
    /// Reads slot and mode as Int32 and speed as a float, with no weight field. It forwards to
    /// CCmdCharacter.CmdResetCharaFace.
    /// </summary>
    public static int Call_CmdResetCharaFace( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iMode = a_Buffer.ReadInt32();
        float p_Speed = a_Buffer.ReadFloat();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "reset_chara_face(" + p_iCharaSlot + ", " + p_iMode + ", " + p_Speed + ")" );
        }

        return CCmdCharacter.CmdResetCharaFace( ref a_CmdParam, p_iCharaSlot, p_iMode, p_Speed );
    }

    /// <summary>
    /// Reads a chara slot and mode and returns CCmdCharacter.CmdCharaFaceWait's int.
    /// </summary>
    public static int Call_CmdCharaFaceWait( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iMode = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "chara_face_wait(" + p_iCharaSlot + ", " + p_iMode + ")" );
        }

        return CCmdCharacter.CmdCharaFaceWait( ref a_CmdParam, p_iCharaSlot, p_iMode );
    }

    /// <summary>
    /// Reads slot, side, weight and mode as Int32 and then speed as a float. It matches
    /// Call_CmdChangeCharaFace with an extra side field right after the slot.
    /// </summary>
    public static int Call_CmdChangeCharaHand( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iSide = a_Buffer.ReadInt32();
        int p_iWeight = a_Buffer.ReadInt32();
        int p_iMode = a_Buffer.ReadInt32();
        float p_Speed = a_Buffer.ReadFloat();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "change_chara_hand(" + p_iCharaSlot + ", " + p_iSide + ", " + p_iWeight + ", " + p_iMode + ", " + p_Speed + ")" );
        }

        return CCmdCharacter.CmdChangeCharaHand( ref a_CmdParam, p_iCharaSlot, p_iSide, p_iWeight, p_iMode, p_Speed );
    }

    /// <summary>
    /// Same slot, mode, speed layout as Call_CmdResetCharaFace, targeting
    /// CCmdCharacter.CmdResetCharaHand.
    /// </summary>
    public static int Call_CmdResetCharaHand( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iMode = a_Buffer.ReadInt32();
        float p_Speed = a_Buffer.ReadFloat();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "reset_chara_hand(" + p_iCharaSlot + ", " + p_iMode + ", " + p_Speed + ")" );
        }

        return CCmdCharacter.CmdResetCharaHand( ref a_CmdParam, p_iCharaSlot, p_iMode, p_Speed );
    }

    /// <summary>
    /// Reads a chara slot and side, both Int32. Unlike the face wait, the second field is the side
    /// rather than a mode.
    /// </summary>
    public static int Call_CmdCharaHandWait( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iSide = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "chara_hand_wait(" + p_iCharaSlot + ", " + p_iSide + ")" );
        }

        return CCmdCharacter.CmdCharaHandWait( ref a_CmdParam, p_iCharaSlot, p_iSide );
    }

    /// <summary>
    /// Reads seven operands: slot and offset type as Int32, X, Y, Z and time as floats, then easing
    /// as Int32. There is no position type field, unlike Call_CmdSetActorPos.
    /// </summary>
    public static int Call_CmdSetCharaPos( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iOffsetType = a_Buffer.ReadInt32();
        float p_Offset_X = a_Buffer.ReadFloat();
        float p_Offset_Y = a_Buffer.ReadFloat();
        float p_Offset_Z = a_Buffer.ReadFloat();
        float p_Time = a_Buffer.ReadFloat();
        int p_iEasing = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "set_chara_pos(" + p_iCharaSlot
                                        + ", " + p_iOffsetType
                                        + ", " + p_Offset_X
                                        + ", " + p_Offset_Y
                                        + ", " + p_Offset_Z
                                        + ", " + p_Time
                                        + ", " + p_iEasing
                                        + ")" );
        }

        return CCmdCharacter.CmdSetCharaPos( ref a_CmdParam, p_iCharaSlot, p_iOffsetType, p_Offset_X, p_Offset_Y, p_Offset_Z, p_Time, p_iEasing );
    }

    /// <summary>
    /// Identical seven-field layout to Call_CmdSetCharaPos, forwarded to
    /// CCmdCharacter.CmdAddCharaPos.
    /// </summary>
    public static int Call_CmdAddCharaPos( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iOffsetType = a_Buffer.ReadInt32();
        float p_Offset_X = a_Buffer.ReadFloat();
        float p_Offset_Y = a_Buffer.ReadFloat();
        float p_Offset_Z = a_Buffer.ReadFloat();
        float p_Time = a_Buffer.ReadFloat();
        int p_iEasing = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "add_chara_pos(" + p_iCharaSlot
                                        + ", " + p_iOffsetType
                                        + ", " + p_Offset_X
                                        + ", " + p_Offset_Y
                                        + ", " + p_Offset_Z
                                        + ", " + p_Time
                                        + ", " + p_iEasing
                                        + ")" );
        }

        return CCmdCharacter.CmdAddCharaPos( ref a_CmdParam, p_iCharaSlot, p_iOffsetType, p_Offset_X, p_Offset_Y, p_Offset_Z, p_Time, p_iEasing );
    }

    /// <summary>
    /// Reads a chara slot and wait flag as Int32 and returns CCmdCharacter.CmdCharaPosWait's int.
    /// </summary>
    public static int Call_CmdCharaPosWait( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iWaitFlag = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "chara_pos_wait(" + p_iCharaSlot + ", " + p_iWaitFlag + ")" );
        }

        return CCmdCharacter.CmdCharaPosWait( ref a_CmdParam, p_iCharaSlot, p_iWaitFlag );
    }
    
    /// <summary>
    /// Rotation counterpart of Call_CmdSetCharaPos with the same seven-field order; the floats are
    /// handed on as rotation offsets to CCmdCharacter.CmdSetCharaRot.
    /// </summary>
    public static int Call_CmdSetCharaRot( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iOffsetType = a_Buffer.ReadInt32();
        float p_Offset_X = a_Buffer.ReadFloat();
        float p_Offset_Y = a_Buffer.ReadFloat();
        float p_Offset_Z = a_Buffer.ReadFloat();
        float p_Time = a_Buffer.ReadFloat();
        int p_iEasing = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "set_chara_rot(" + p_iCharaSlot
                                        + ", " + p_iOffsetType
                                        + ", " + p_Offset_X
                                        + ", " + p_Offset_Y
                                        + ", " + p_Offset_Z
                                        + ", " + p_Time
                                        + ", " + p_iEasing
                                        + ")" );
        }

        return CCmdCharacter.CmdSetCharaRot( ref a_CmdParam, p_iCharaSlot, p_iOffsetType, p_Offset_X, p_Offset_Y, p_Offset_Z, p_Time, p_iEasing );
    }

    /// <summary>
    /// Same layout as Call_CmdSetCharaRot, forwarded to CCmdCharacter.CmdAddCharaRot.
    /// </summary>
    public static int Call_CmdAddCharaRot( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iOffsetType = a_Buffer.ReadInt32();
        float p_Offset_X = a_Buffer.ReadFloat();
        float p_Offset_Y = a_Buffer.ReadFloat();
        float p_Offset_Z = a_Buffer.ReadFloat();
        float p_Time = a_Buffer.ReadFloat();
        int p_iEasing = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "add_chara_rot(" + p_iCharaSlot
                                        + ", " + p_iOffsetType
                                        + ", " + p_Offset_X
                                        + ", " + p_Offset_Y
                                        + ", " + p_Offset_Z
                                        + ", " + p_Time
                                        + ", " + p_iEasing
                                        + ")" );
        }

        return CCmdCharacter.CmdAddCharaRot( ref a_CmdParam, p_iCharaSlot, p_iOffsetType, p_Offset_X, p_Offset_Y, p_Offset_Z, p_Time, p_iEasing );
    }

    /// <summary>
    /// Reads a chara slot and wait flag, the same two-field layout as Call_CmdCharaPosWait.
    /// </summary>
    public static int Call_CmdCharaRotWait( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iWaitFlag = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "chara_rot_wait(" + p_iCharaSlot + ", " + p_iWaitFlag + ")" );
        }

        return CCmdCharacter.CmdCharaRotWait( ref a_CmdParam, p_iCharaSlot, p_iWaitFlag );
    }

    /// <summary>
    /// Reads slot and offset type as Int32, then six floats (X, Y, Z, then rotation X, Y, Z), then
    /// the time as Int32. Most movement commands here read time as a float, so this last reader has
    /// to stay ReadInt32.
    /// </summary>
    public static int Call_CmdMoveCharaEye( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iOffsetType = a_Buffer.ReadInt32();
        float p_X = a_Buffer.ReadFloat();
        float p_Y = a_Buffer.ReadFloat();
        float p_Z = a_Buffer.ReadFloat();
        float p_RotX = a_Buffer.ReadFloat();
        float p_RotY = a_Buffer.ReadFloat();
        float p_RotZ = a_Buffer.ReadFloat();
        int p_iTime = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "move_chara_eye(" + p_iCharaSlot + ", " + p_iOffsetType + ", " + p_X + ", " + p_Y + ", " + p_Z + ", "
                                            + p_RotX + ", " + p_RotY + ", " + p_RotZ + ", " + p_iTime + ")" );
        }

        return CCmdCharacter.CmdMoveCharaEye( ref a_CmdParam, p_iCharaSlot, p_iOffsetType, p_X, p_Y, p_Z, p_RotX, p_RotY, p_RotZ, p_iTime );
    }

    /// <summary>
    /// Same nine-field layout as Call_CmdMoveCharaEye, including the Int32 time at the end, sent to
    /// CCmdCharacter.CmdAddMoveCharaEye.
    /// </summary>
    public static int Call_CmdAddMoveCharaEye( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iOffsetType = a_Buffer.ReadInt32();
        float p_X = a_Buffer.ReadFloat();
        float p_Y = a_Buffer.ReadFloat();
        float p_Z = a_Buffer.ReadFloat();
        float p_RotX = a_Buffer.ReadFloat();
        float p_RotY = a_Buffer.ReadFloat();
        float p_RotZ = a_Buffer.ReadFloat();
        int p_iTime = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "add_move_chara_eye(" + p_iCharaSlot + ", " + p_iOffsetType + ", " + p_X + ", " + p_Y + ", " + p_Z + ", "
                                            + p_RotX + ", " + p_RotY + ", " + p_RotZ + ", " + p_iTime + ")" );
        }

        return CCmdCharacter.CmdAddMoveCharaEye( ref a_CmdParam, p_iCharaSlot, p_iOffsetType, p_X, p_Y, p_Z, p_RotX, p_RotY, p_RotZ, p_iTime );
    }

    /// <summary>
    /// Reads a chara slot and wait flag for CCmdCharacter.CmdMoveCharaEyeWait.
    /// </summary>
    public static int Call_CmdMoveCharaEyeWait( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iWaitFlag = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "move_chara_eye_wait(" + p_iCharaSlot + ", " + p_iWaitFlag + ")" );
        }

        return CCmdCharacter.CmdMoveCharaEyeWait( ref a_CmdParam, p_iCharaSlot, p_iWaitFlag );
    }

    /// <summary>
    /// Reads slot and type as Int32, time as a float, then easing as Int32, and forwards them to
    /// CCmdCharacter.CmdResetCharaEye.
    /// </summary>
    public static int Call_CmdResetCharaEye(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iType = a_Buffer.ReadInt32();
        float p_Time = a_Buffer.ReadFloat();
        int p_iEasing = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "reset_chara_eye(" + p_iCharaSlot + ", " + p_iType + ", " + p_Time + ", " + p_iEasing + ")" );
        }

        return CCmdCharacter.CmdResetCharaEye( ref a_CmdParam, p_iCharaSlot, p_iType, p_Time, p_iEasing );
    }

    /// <summary>
    /// Reads slot and type as Int32, time as a float, an active flag with ReadBool, then easing as
    /// Int32. The bool sits between two numeric fields, so its position in the read order matters.
    /// </summary>
    public static int Call_CmdFollowCameraCharaEye(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iType = a_Buffer.ReadInt32();
        float p_fTime = a_Buffer.ReadFloat();
        bool p_IsActive = a_Buffer.ReadBool();
        int p_iEasing = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "follow_camera_chara_eye(" + p_iCharaSlot + ", " + p_iType + ", " + p_fTime + ", " + p_IsActive + ", " + p_iEasing + ")" );
        }

        return CCmdCharacter.CmdFollowCameraCharaEye( ref a_CmdParam, p_iCharaSlot, p_iType, p_fTime, p_IsActive, p_iEasing );
    }

    /// <summary>
    /// Reads slot and rotation type as Int32, three float offsets, then p_iTime through ReadFloat
    /// and easing as Int32. Despite its prefix, p_iTime holds a float and is logged and forwarded
    /// as one.
    /// </summary>
    public static int Call_CmdRotateCharaHead( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iRotType = a_Buffer.ReadInt32();
        float p_Offset_X = a_Buffer.ReadFloat();
        float p_Offset_Y = a_Buffer.ReadFloat();
        float p_Offset_Z = a_Buffer.ReadFloat();
        float p_iTime = a_Buffer.ReadFloat();
        int p_iEasing = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "rotate_chara_head(" + p_iCharaSlot + ", " + p_iRotType + ", " + p_Offset_X + ", " + p_Offset_Y
                                            + ", " + p_Offset_Z + ", " + p_iTime + ", " + p_iEasing + ")" );
        }

        return CCmdCharacter.CmdRotateCharaHead( ref a_CmdParam, p_iCharaSlot, p_iRotType, p_Offset_X, p_Offset_Y, p_Offset_Z, p_iTime, p_iEasing );
    }

    /// <summary>
    /// Same layout as Call_CmdRotateCharaHead, including the float p_iTime, forwarded to
    /// CCmdCharacter.CmdAddRotateCharaHead.
    /// </summary>
    public static int Call_CmdAddRotateCharaHead( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iRotType = a_Buffer.ReadInt32();
        float p_Offset_X = a_Buffer.ReadFloat();
        float p_Offset_Y = a_Buffer.ReadFloat();
        float p_Offset_Z = a_Buffer.ReadFloat();
        float p_iTime = a_Buffer.ReadFloat();
        int p_iEasing = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "add_rotate_chara_head(" + p_iCharaSlot + ", " + p_iRotType + ", " + p_Offset_X + ", " + p_Offset_Y
                                            + ", " + p_Offset_Z + ", " + p_iTime + ", " + p_iEasing + ")" );
        }

        return CCmdCharacter.CmdAddRotateCharaHead( ref a_CmdParam, p_iCharaSlot, p_iRotType, p_Offset_X, p_Offset_Y, p_Offset_Z, p_iTime, p_iEasing );
    }

    /// <summary>
    /// Reads a chara slot and wait flag for CCmdCharacter.CmdRotateCharaHeadWait.
    /// </summary>
    public static int Call_CmdRotateCharaHeadWait( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iWaitFlag = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "rotate_chara_head_wait(" + p_iCharaSlot + ", " + p_iWaitFlag + ")" );
        }

        return CCmdCharacter.CmdRotateCharaHeadWait( ref a_CmdParam, p_iCharaSlot, p_iWaitFlag );
    }

    /// <summary>
    /// Same slot, type, float time, easing layout as Call_CmdResetCharaEye, targeting
    /// CCmdCharacter.CmdResetCharaHead.
    /// </summary>
    public static int Call_CmdResetCharaHead( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iType = a_Buffer.ReadInt32();
        float p_Time = a_Buffer.ReadFloat();
        int p_iEasing = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "reset_chara_head(" + p_iCharaSlot + ", " + p_iType + ", " + p_Time + ", " + p_iEasing + ")" );
        }

        return CCmdCharacter.CmdResetCharaHead( ref a_CmdParam, p_iCharaSlot, p_iType, p_Time, p_iEasing );
    }

    /// <summary>
    /// Same layout as Call_CmdFollowCameraCharaEye, with the bool between the float time and the
    /// easing, forwarded to CCmdCharacter.CmdFollowCameraCharaHead.
    /// </summary>
    public static int Call_CmdFollowCameraCharaHead( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iType = a_Buffer.ReadInt32();
        float p_fTime = a_Buffer.ReadFloat();
        bool p_IsActive = a_Buffer.ReadBool();
        int p_iEasing = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "follow_camera_chara_head(" + p_iCharaSlot + ", " + p_iType + ", " + p_fTime + ", " + p_IsActive + ", " + p_iEasing + ")" );
        }

        return CCmdCharacter.CmdFollowCameraCharaHead( ref a_CmdParam, p_iCharaSlot, p_iType, p_fTime, p_IsActive, p_iEasing );
    }

    /// <summary>
    /// Reads slot as Int32, fade time as a float, then six Int32 fields: easing, alpha flag, R, G,
    /// B and alpha. Colour values are not clamped here; for example 255, 128, 0, 255 log as
    /// chara_fade(slot, time, easing, flag, 255, 128, 0, 255).
    /// </summary>
    public static int Call_CmdCharaFade( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        float p_fFadeTime = a_Buffer.ReadFloat();
        int p_iFadeEasing = a_Buffer.ReadInt32();
        int p_iAlphaFlag = a_Buffer.ReadInt32();
        int p_iColorR = a_Buffer.ReadInt32();
        int p_iColorG = a_Buffer.ReadInt32();
        int p_iColorB = a_Buffer.ReadInt32();
        int p_iAlpha = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "chara_fade(" + p_iCharaSlot + ", " + p_fFadeTime + ", " + p_iFadeEasing + ", " + p_iAlphaFlag
                        + ", " + p_iColorR + ", " + p_iColorG + ", " + p_iColorB + ", " + p_iAlpha + ")" );
        }

        return CCmdCharacter.CmdCharaFade( ref a_CmdParam, p_iCharaSlot, p_fFadeTime, p_iFadeEasing, p_iAlphaFlag, p_iColorR, p_iColorG, p_iColorB, p_iAlpha );
    }

    /// <summary>
    /// Reads nothing, not even a slot, so it waits on whatever CCmdCharacter.CmdCharaFadeWait
    /// tracks itself.
    /// </summary>
    public static int Call_CmdCharaFadeWait( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "chara_fade_wait()" );
        }

        return CCmdCharacter.CmdCharaFadeWait( ref a_CmdParam );
    }

    /// <summary>
    /// Reads slot and random flag as Int32 and then an active flag with ReadBool, and forwards them
    /// to CCmdCharacter.CmdSetCharaAutoBlink.
    /// </summary>
    public static int Call_CmdSetCharaAutoBlink(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iRandomFlag = a_Buffer.ReadInt32();
        bool p_IsActive = a_Buffer.ReadBool();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "set_chara_auto_blink(" + p_iCharaSlot + ", " + p_iRandomFlag + ", " + p_IsActive + ")" );
        }

        return CCmdCharacter.CmdSetCharaAutoBlink( ref a_CmdParam, p_iCharaSlot, p_iRandomFlag, p_IsActive );
    }

    /// <summary>
    /// Reads slot and index as Int32 and an open speed as a float. The speed is passed on without a
    /// zero check.
    /// </summary>
    public static int Call_CmdPlayCharaBlink( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iIndex = a_Buffer.ReadInt32();
        float p_OpenSpeed = a_Buffer.ReadFloat();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "play_chara_blink(" + p_iCharaSlot + ", " + p_iIndex + ", " + p_OpenSpeed + ")" );
        }

        return CCmdCharacter.CmdPlayCharaBlink( ref a_CmdParam, p_iCharaSlot, p_iIndex, p_OpenSpeed );
    }

    /// <summary>
    /// Reads a chara slot and wait flag for CCmdCharacter.CmdCharaBlinkWait.
    /// </summary>
    public static int Call_CmdCharaBlinkWait( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iWaitFlag = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "chara_blink_wait(" + p_iCharaSlot + ", " + p_iWaitFlag + ")" );
        }

        return CCmdCharacter.CmdCharaBlinkWait( ref a_CmdParam, p_iCharaSlot, p_iWaitFlag );
    }

    /// <summary>
    /// Reads a chara slot and file number, both Int32, for CCmdCharacter.CmdLoadCharaAnimeEye.
    /// </summary>
    public static int Call_CmdLoadCharaAnimeEye( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iFileNo = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "load_chara_anime_eye(" + p_iCharaSlot + ", " + p_iFileNo + ")" );
        }

        return CCmdCharacter.CmdLoadCharaAnimeEye( ref a_CmdParam, p_iCharaSlot, p_iFileNo );
    }

    /// <summary>
    /// Reads only the chara slot and returns CCmdCharacter.CmdLoadCharaAnimeEyeWait's int.
    /// </summary>
    public static int Call_CmdLoadCharaAnimeEyeWait( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "load_chara_anime_eye_wait(" + p_iCharaSlot + ")" );
        }

        return CCmdCharacter.CmdLoadCharaAnimeEyeWait( ref a_CmdParam, p_iCharaSlot );
    }

    /// <summary>
    /// Reads slot, random flag and index as Int32. All three reach
    /// CCmdCharacter.CmdSetCharaAnimeEye even when the random flag might make the index irrelevant
    /// to that handler.
    /// </summary>
    public static int Call_CmdSetCharaAnimeEye( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iRandomFlag = a_Buffer.ReadInt32();
        int p_iIndex = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "set_chara_anime_eye(" + p_iCharaSlot + ", " + p_iRandomFlag + ", " +p_iIndex + ")" );
        }

        return CCmdCharacter.CmdSetCharaAnimeEye( ref a_CmdParam, p_iCharaSlot, p_iRandomFlag, p_iIndex );
    }

    /// <summary>
    /// Reads slot, random flag and anime ID as Int32, then an active flag with ReadBool.
    /// </summary>
    public static int Call_CmdSetCharaAnimeEyeVisible( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iRandomFlag = a_Buffer.ReadInt32();
        int p_iAnimeID = a_Buffer.ReadInt32();
        bool p_IsActive = a_Buffer.ReadBool();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "set_chara_anime_eye_visible(" + p_iCharaSlot + ", " + p_iRandomFlag + ", " + p_iAnimeID + ", " + p_IsActive + ")" );
        }

        return CCmdCharacter.CmdSetCharaAnimeEyeVisible( ref a_CmdParam, p_iCharaSlot, p_iRandomFlag, p_iAnimeID, p_IsActive );
    }

    /// <summary>
    /// Reads slot, preset number and use-screen flag as Int32, then a screen position as a float.
    /// The float is forwarded whatever the flag says.
    /// </summary>
    public static int Call_CmdSetCharaStandingPosition(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iPosPresetNo = a_Buffer.ReadInt32();
        int p_iUseScreenFlag = a_Buffer.ReadInt32();
        float p_ScreenPos = a_Buffer.ReadFloat();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "set_chara_standing_position(" + p_iCharaSlot + ", " + p_iPosPresetNo + ", " + p_iUseScreenFlag + ", " + p_ScreenPos + ")" );
        }

        return CCmdCharacter.CmdSetCharaStandingPosition( ref a_CmdParam, p_iCharaSlot, p_iPosPresetNo, p_iUseScreenFlag, p_ScreenPos );
    }

    /// <summary>
    /// Same seven-field layout as Call_CmdSetCharaPos (slot, offset type, three floats, time,
    /// easing), sent to CCmdCharacter.CmdAddCharaOrientPos.
    /// </summary>
    public static int Call_CmdAddCharaOrientPos( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iOffsetType = a_Buffer.ReadInt32();
        float p_Offset_X = a_Buffer.ReadFloat();
        float p_Offset_Y = a_Buffer.ReadFloat();
        float p_Offset_Z = a_Buffer.ReadFloat();
        float p_Time = a_Buffer.ReadFloat();
        int p_iEasing = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "add_chara_orient_pos(" + p_iCharaSlot
                                                + ", " + p_iOffsetType
                                                + ", " + p_Offset_X
                                                + ", " + p_Offset_Y
                                                + ", " + p_Offset_Z
                                                + ", " + p_Time
                                                + ", " + p_iEasing
                                                + ")" );
        }

        return CCmdCharacter.CmdAddCharaOrientPos( ref a_CmdParam, p_iCharaSlot, p_iOffsetType, p_Offset_X, p_Offset_Y, p_Offset_Z, p_Time, p_iEasing );
    }

    /// <summary>
    /// Reads slot, lip number and flags as Int32, following the same pattern as the other character
    /// load commands.
    /// </summary>
    public static int Call_CmdLoadCharaLip(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iLipNo = a_Buffer.ReadInt32();
        int p_iFlags = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "load_chara_lip(" + p_iCharaSlot + ", " + p_iLipNo + ", " + p_iFlags + ")" );
        }

        return CCmdCharacter.CmdLoadCharaLip( ref a_CmdParam, p_iCharaSlot, p_iLipNo, p_iFlags );
    }

    /// <summary>
    /// Reads a chara slot and mode and returns CCmdCharacter.CmdLoadCharaLipWait's result.
    /// </summary>
    public static int Call_CmdLoadCharaLipWait(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iMode = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "load_chara_lip_wait(" + p_iCharaSlot + ", " + p_iMode + ")" );
        }

		return CCmdCharacter.CmdLoadCharaLipWait( ref a_CmdParam, p_iCharaSlot, p_iMode );
    }
	
	/// <summary>
	/// Reads slot and volume type as Int32 and then an active flag with ReadBool, and forwards them
	/// to CCmdCharacter.CmdSetCharaLipActive.
	/// </summary>
	public static int Call_CmdSetCharaLipActive( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
	{
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iVolumeType = a_Buffer.ReadInt32();
		bool p_IsActive = a_Buffer.ReadBool();

		if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
		{
            Debug.Log( "set_chara_lip_active(" + p_iCharaSlot + ", " + p_iVolumeType + ", " + p_IsActive + ")" );
		}
		
		return CCmdCharacter.CmdSetCharaLipActive( ref a_CmdParam, p_iCharaSlot, p_iVolumeType, p_IsActive );
	}

    /// <summary>
    /// Reads a chara slot and texture flag, both Int32, for CCmdCharacter.CmdLoadFaceTexture.
    /// </summary>
    public static int Call_CmdLoadFaceTexture(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iTextureFlag = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "load_face_texture(" + p_iCharaSlot + ", " + p_iTextureFlag + ")" );
        }

        return CCmdCharacter.CmdLoadFaceTexture( ref a_CmdParam, p_iCharaSlot, p_iTextureFlag );
    }

    /// <summary>
    /// Same two-field layout as Call_CmdLoadFaceTexture, targeting CCmdCharacter.CmdLoadEyeTexture.
    /// </summary>
    public static int Call_CmdLoadEyeTexture(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iTextureFlag = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "load_eye_texture(" + p_iCharaSlot + ", " + p_iTextureFlag + ")" );
        }

        return CCmdCharacter.CmdLoadEyeTexture( ref a_CmdParam, p_iCharaSlot, p_iTextureFlag );
    }

    /// <summary>
    /// Reads only the chara slot and forwards it to CCmdCharacter.CmdLoadFaceTextureWait.
    /// </summary>
    public static int Call_CmdLoadFaceTextureWait( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "load_face_texture_wait(" + p_iCharaSlot + ")" );
        }

        return CCmdCharacter.CmdLoadFaceTextureWait( ref a_CmdParam, p_iCharaSlot );
    }

    /// <summary>
    /// Reads only the chara slot and forwards it to CCmdCharacter.CmdLoadEyeTextureWait.
    /// </summary>
    public static int Call_CmdLoadEyeTextureWait( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "load_eye_texture_wait(" + p_iCharaSlot + ")" );
        }

        return CCmdCharacter.CmdLoadEyeTextureWait( ref a_CmdParam, p_iCharaSlot );
    }

    /// <summary>
    /// Reads slot, texture ID and texture number as Int32 for CCmdCharacter.CmdChangeFaceTexture.
    /// </summary>
    public static int Call_CmdChangeFaceTexture( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iTextureID = a_Buffer.ReadInt32();
        int p_iTextureNo = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "change_face_texture(" + p_iCharaSlot + ", " + p_iTextureID + ", " + p_iTextureNo + ")" );
        }

        return CCmdCharacter.CmdChangeFaceTexture( ref a_CmdParam, p_iCharaSlot, p_iTextureID, p_iTextureNo );
    }

    /// <summary>
    /// Same three-field layout as Call_CmdChangeFaceTexture, forwarded to
    /// CCmdCharacter.CmdChangeEyeTexture.
    /// </summary>
    public static int Call_CmdChangeEyeTexture( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iTextureID = a_Buffer.ReadInt32();
        int p_iTextureNo = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "change_eye_texture(" + p_iCharaSlot + ", " + p_iTextureID + ", " + p_iTextureNo + ")" );
        }

        return CCmdCharacter.CmdChangeEyeTexture( ref a_CmdParam, p_iCharaSlot, p_iTextureID, p_iTextureNo );
    }

    /// <summary>
    /// Reads a chara slot and type and forwards them to CCmdCharacter.CmdChangeDefaultTexture.
    /// </summary>
    public static int Call_CmdChangeDefaultTexture( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iType = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "change_default_texture(" + p_iCharaSlot + ", " + p_iType + ")" );
        }

        return CCmdCharacter.CmdChangeDefaultTexture( ref a_CmdParam, p_iCharaSlot, p_iType );
    }

    /// <summary>
    /// Reads a chara slot and sync type, both Int32, for CCmdCharacter.CmdSyncSpeakerLip.
    /// </summary>
    public static int Call_CmdSyncSpeakerLip( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iSyncType = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "sync_speaker_lip(" + p_iCharaSlot + ", " + p_iSyncType + ")" );
        }

        return CCmdCharacter.CmdSyncSpeakerLip( ref a_CmdParam, p_iCharaSlot, p_iSyncType );
    }

    /// <summary>
    /// Reads a chara slot and type. It carries no time or easing, unlike
    /// Call_CmdFollowCameraCharaEye.
    /// </summary>
    public static int Call_CmdUnFollowCameraCharaEye( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iType = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "un_follow_camera_chara_eye(" + p_iCharaSlot + ", " + p_iType + ")" );
        }

        return CCmdCharacter.CmdUnFollowCameraCharaEye( ref a_CmdParam, p_iCharaSlot, p_iType );
    }

    /// <summary>
    /// Same two-field layout as Call_CmdUnFollowCameraCharaEye, targeting
    /// CCmdCharacter.CmdUnFollowCameraCharaHead.
    /// </summary>
    public static int Call_CmdUnFollowCameraCharaHead( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iType = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "un_follow_camera_chara_head(" + p_iCharaSlot + ", " + p_iType + ")" );
        }

        return CCmdCharacter.CmdUnFollowCameraCharaHead( ref a_CmdParam, p_iCharaSlot, p_iType );
    }

    /// <summary>
    /// Reads a chara slot and layout and forwards them to CCmdCharacter.CmdDeleteChara, the last
    /// handler in the character group.
    /// </summary>
    public static int Call_CmdDeleteChara( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iLayout = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "delete_chara(" + p_iCharaSlot + ", " + p_iLayout + ")" );
        }

        return CCmdCharacter.CmdDeleteChara( ref a_CmdParam, p_iCharaSlot, p_iLayout );
    }

    /// <summary>
    /// Starts the field group. It reads p_iMotionSlot and a file number as Int32 and forwards them
    /// to CCmdField.CmdLoadField under those names.
    /// </summary>
    public static int Call_CmdLoadField( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iMotionSlot = a_Buffer.ReadInt32();
        int p_iFileNo = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "load_field(" + p_iMotionSlot + ", " + p_iFileNo + ")" );
        }

        return CCmdField.CmdLoadField( ref a_CmdParam, p_iMotionSlot, p_iFileNo );
    }

    /// <summary>
    /// Reads the single p_iMotionSlot field and returns CCmdField.CmdLoadFieldWait's int.
    /// </summary>
    public static int Call_CmdLoadFieldWait( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iMotionSlot = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "load_field_wait(" + p_iMotionSlot + ")" );
        }

        return CCmdField.CmdLoadFieldWait( ref a_CmdParam, p_iMotionSlot );
    }

    /// <summary>
    /// Reads p_iMotionSlot as Int32 and an active flag with ReadBool for
    /// CCmdField.CmdSetFieldVisible.
    /// </summary>
    public static int Call_CmdSetFieldVisible( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iMotionSlot = a_Buffer.ReadInt32();
        bool p_IsActive = a_Buffer.ReadBool();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "set_field_visible(" + p_iMotionSlot + ", " + p_IsActive + ")" );
        }

        return CCmdField.CmdSetFieldVisible( ref a_CmdParam, p_iMotionSlot, p_IsActive );
    }

    /// <summary>
    /// Reads a file number and flags as Int32 with no slot field, unlike the character and item
    /// motion loaders.
    /// </summary>
    public static int Call_CmdLoadFieldMotion( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iFileNo = a_Buffer.ReadInt32();
        int p_iFlags = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "load_field_motion(" + p_iFileNo + ", " + p_iFlags + ")" );
        }

        return CCmdField.CmdLoadFieldMotion( ref a_CmdParam, p_iFileNo, p_iFlags );
    }

    /// <summary>
    /// Reads only a file number and forwards it to CCmdField.CmdLoadFieldMotionWait.
    /// </summary>
    public static int Call_CmdLoadFieldMotionWait( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iFileNo = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "load_field_motion_wait(" + p_iFileNo + ")" );
        }

        return CCmdField.CmdLoadFieldMotionWait( ref a_CmdParam, p_iFileNo );
    }

    /// <summary>
    /// Reads one Int32 motion number for CCmdField.CmdPlayFieldMotion.
    /// </summary>
    public static int Call_CmdPlayFieldMotion( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iMotionNo = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "play_field_motion(" + p_iMotionNo + ")" );
        }

        return CCmdField.CmdPlayFieldMotion( ref a_CmdParam, p_iMotionNo );
    }

    /// <summary>
    /// Same single-field layout as Call_CmdPlayFieldMotion, forwarded to
    /// CCmdField.CmdStopFieldMotion.
    /// </summary>
    public static int Call_CmdStopFieldMotion( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iMotionNo = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "stop_field_motion(" + p_iMotionNo + ")" );
        }

        return CCmdField.CmdStopFieldMotion( ref a_CmdParam, p_iMotionNo );
    }

    /// <summary>
    /// Reads motion number and loop as Int32 and then speed as a float.
    /// </summary>
    public static int Call_CmdChangeFieldMotion( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iMotionNo = a_Buffer.ReadInt32();
        int p_iLoop = a_Buffer.ReadInt32();
        float p_Speed = a_Buffer.ReadFloat();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "change_field_motion(" + p_iMotionNo + ", " + p_iLoop + ", " + p_Speed + ")" );
        }

        return CCmdField.CmdChangeFieldMotion( ref a_CmdParam, p_iMotionNo, p_iLoop, p_Speed );
    }

    /// <summary>
    /// Reads a motion number and wait value as Int32 for CCmdField.CmdFieldMotionWait.
    /// </summary>
    public static int Call_CmdFieldMotionWait( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iMotionNo = a_Buffer.ReadInt32();
        int p_iWait = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "field_motion_wait(" + p_iMotionNo + ", " + p_iWait + ")" );
        }

        return CCmdField.CmdFieldMotionWait( ref a_CmdParam, p_iMotionNo, p_iWait );
    }

    /// <summary>
    /// Same p_iMotionSlot and file number layout as Call_CmdLoadField, routed to
    /// CCmdField.CmdLoadPlaneField.
    /// </summary>
    public static int Call_CmdLoadPlaneField(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iMotionSlot = a_Buffer.ReadInt32();
        int p_iFileNo = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "load_plane_field(" + p_iMotionSlot + ", " + p_iFileNo + ")" );
        }

        return CCmdField.CmdLoadPlaneField( ref a_CmdParam, p_iMotionSlot, p_iFileNo );
    }

    /// <summary>
    /// Reads one p_iMotionSlot field for CCmdField.CmdLoadPlaneFieldWait.
    /// </summary>
    public static int Call_CmdLoadPlaneFieldWait(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iMotionSlot = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "load_plane_field_wait(" + p_iMotionSlot + ")" );
        }

        return CCmdField.CmdLoadPlaneFieldWait( ref a_CmdParam, p_iMotionSlot );
    }

    /// <summary>
    /// Reads p_iMotionSlot and a bool, like Call_CmdSetFieldVisible, forwarding to
    /// CCmdField.CmdSetPlaneFieldVisible.
    /// </summary>
    public static int Call_CmdSetPlaneFieldVisible(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iMotionSlot = a_Buffer.ReadInt32();
        bool p_IsActive = a_Buffer.ReadBool();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "set_plane_field_visible(" + p_iMotionSlot + ", " + p_IsActive + ")" );
        }

        return CCmdField.CmdSetPlaneFieldVisible( ref a_CmdParam, p_iMotionSlot, p_IsActive );
    }

    /// <summary>
    /// The float time comes first here, before alpha type and easing (both Int32). This is the
    /// reverse of most commands, which read integers first.
    /// </summary>
    public static int Call_CmdPlaneFieldCrossFade(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        float p_fCrossFadeTime = a_Buffer.ReadFloat();
        int p_iAlphaType = a_Buffer.ReadInt32();
        int p_iEasing = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "plane_field_cross_fade(" + p_fCrossFadeTime + ", " + p_iAlphaType + ", " + p_iEasing + ")" );
        }

        return CCmdField.CmdPlaneFieldCrossFade( ref a_CmdParam, p_fCrossFadeTime, p_iAlphaType, p_iEasing );
    }

    /// <summary>
    /// No operands; it returns CCmdField.CmdPlaneFieldCrossFadeWait's int.
    /// </summary>
    public static int Call_CmdPlaneFieldCrossFadeWait( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "plane_field_cross_fade_wait()" );
        }

        return CCmdField.CmdPlaneFieldCrossFadeWait( ref a_CmdParam );
    }

    /// <summary>
    /// Reads one p_iMotionSlot field and forwards it to CCmdField.CmdDeleteField.
    /// </summary>
    public static int Call_CmdDeleteField( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iMotionSlot = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "delete_field(" + p_iMotionSlot + ")" );
        }

        return CCmdField.CmdDeleteField( ref a_CmdParam, p_iMotionSlot );
    }

    /// <summary>
    /// Starts the camera group. It reads number, loop flag and priority as Int32 for
    /// CCmdCamera.CmdLoadMotionCamera.
    /// </summary>
    public static int Call_CmdLoadMotionCamera(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iNo = a_Buffer.ReadInt32();
        int p_iLoopFlag = a_Buffer.ReadInt32();
        int p_iPriority = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "load_motion_camera(" + p_iNo + ", " + p_iLoopFlag + ", " + p_iPriority + ")" );
        }

        return CCmdCamera.CmdLoadMotionCamera( ref a_CmdParam, p_iNo, p_iLoopFlag, p_iPriority );
    }

    /// <summary>
    /// No operands, so this wait is not tied to a particular camera number here.
    /// </summary>
    public static int Call_CmdLoadMotionCameraWait( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "load_motion_camera_wait()" );
        }

        return CCmdCamera.CmdLoadMotionCameraWait( ref a_CmdParam );
    }

    /// <summary>
    /// No operands; it plays whatever CCmdCamera.CmdPlayMotionCamera has been given.
    /// </summary>
    public static int Call_CmdPlayMotionCamera(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "play_motion_camera()" );
        }

        return CCmdCamera.CmdPlayMotionCamera( ref a_CmdParam );
    }

    /// <summary>
    /// No operands; it forwards to CCmdCamera.CmdStopMotionCamera.
    /// </summary>
    public static int Call_CmdStopMotionCamera(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "stop_motion_camera()" );
        }

        return CCmdCamera.CmdStopMotionCamera( ref a_CmdParam );
    }

    /// <summary>
    /// Reads a loop flag as Int32 and speed as a float, with no camera number.
    /// </summary>
    public static int Call_CmdChangeMotionCamera(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iLoopFlag = a_Buffer.ReadInt32();
        float p_Speed = a_Buffer.ReadFloat();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "change_motion_camera(" + p_iLoopFlag + ", " + p_Speed + ")" );
        }

        return CCmdCamera.CmdChangeMotionCamera( ref a_CmdParam, p_iLoopFlag, p_Speed );
    }

    /// <summary>
    /// No operands; it returns CCmdCamera.CmdResetMotionCamera's int.
    /// </summary>
    public static int Call_CmdResetMotionCamera(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "reset_motion_camera()" );
        }

        return CCmdCamera.CmdResetMotionCamera( ref a_CmdParam );
    }

    /// <summary>
    /// Reads a single wait flag for CCmdCamera.CmdMotionCameraWait.
    /// </summary>
    public static int Call_CmdMotionCameraWait(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iWaitFlag = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "motion_camera_wait(" + p_iWaitFlag + ")" );
        }

        return CCmdCamera.CmdMotionCameraWait( ref a_CmdParam, p_iWaitFlag );
    }

    /// <summary>
    /// Reads X, Y, Z and time as floats followed by easing as Int32, with no slot because the
    /// target is the camera itself.
    /// </summary>
    public static int Call_CmdSetCameraPos(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        float p_Offset_X = a_Buffer.ReadFloat();
        float p_Offset_Y = a_Buffer.ReadFloat();
        float p_Offset_Z = a_Buffer.ReadFloat();
        float p_fTime = a_Buffer.ReadFloat();
        int p_iEasing = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "set_camera_pos(" + p_Offset_X + ", " + p_Offset_Y + ", " + p_Offset_Z + ", "
                                                + p_fTime + ", " + p_iEasing + ")" );
        }

        return CCmdCamera.CmdSetCameraPos( ref a_CmdParam, p_Offset_X, p_Offset_Y, p_Offset_Z, p_fTime, p_iEasing );
    }

    /// <summary>
    /// Same five-field layout as Call_CmdSetCameraPos, forwarded to CCmdCamera.CmdAddCameraPos.
    /// </summary>
    public static int Call_CmdAddCameraPos(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        float p_Offset_X = a_Buffer.ReadFloat();
        float p_Offset_Y = a_Buffer.ReadFloat();
        float p_Offset_Z = a_Buffer.ReadFloat();
        float p_fTime = a_Buffer.ReadFloat();
        int p_iEasing = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "add_camera_pos(" + p_Offset_X + ", " + p_Offset_Y + ", " + p_Offset_Z + ", "
                                        + p_fTime + ", " + p_iEasing + ")" );
        }

        return CCmdCamera.CmdAddCameraPos( ref a_CmdParam, p_Offset_X, p_Offset_Y, p_Offset_Z, p_fTime, p_iEasing );
    }

    /// <summary>
    /// No operands; the handler decides when the camera position wait is over.
    /// </summary>
    public static int Call_CmdCameraPosWait(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "camera_pos_wait()" );
        }

        return CCmdCamera.CmdCameraPosWait( ref a_CmdParam );
    }

    /// <summary>
    /// Same float, float, float, time, easing layout as Call_CmdSetCameraPos, with the floats
    /// handed on as rotation values to CCmdCamera.CmdSetCameraRot.
    /// </summary>
    public static int Call_CmdSetCameraRot(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        float p_Offset_X = a_Buffer.ReadFloat();
        float p_Offset_Y = a_Buffer.ReadFloat();
        float p_Offset_Z = a_Buffer.ReadFloat();
        float p_fTime = a_Buffer.ReadFloat();
        int p_iEasing = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "set_camera_rot(" + p_Offset_X + ", " + p_Offset_Y + ", " + p_Offset_Z + ", "
                                                + p_fTime + ", " + p_iEasing + ")" );
        }

        return CCmdCamera.CmdSetCameraRot( ref a_CmdParam, p_Offset_X, p_Offset_Y, p_Offset_Z, p_fTime, p_iEasing );
    }

    /// <summary>
    /// Same layout as Call_CmdSetCameraRot, forwarded to CCmdCamera.CmdAddCameraRot.
    /// </summary>
    public static int Call_CmdAddCameraRot(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        float p_Offset_X = a_Buffer.ReadFloat();
        float p_Offset_Y = a_Buffer.ReadFloat();
        float p_Offset_Z = a_Buffer.ReadFloat();
        float p_fTime = a_Buffer.ReadFloat();
        int p_iEasing = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "add_camera_rot(" + p_Offset_X + ", " + p_Offset_Y + ", " + p_Offset_Z + ", "
                                        + p_fTime + ", " + p_iEasing + ")" );
        }

        return CCmdCamera.CmdAddCameraRot( ref a_CmdParam, p_Offset_X, p_Offset_Y, p_Offset_Z, p_fTime, p_iEasing );
    }

    /// <summary>
    /// No operands; it returns CCmdCamera.CmdCameraRotWait's int.
    /// </summary>
    public static int Call_CmdCameraRotWait(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "camera_rot_wait()" );
        }

        return CCmdCamera.CmdCameraRotWait( ref a_CmdParam );
    }
    
    /// <summary>
    /// Reads one float near value. No check against the far value happens here.
    /// </summary>
    public static int Call_CmdSetCameraNear( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        float p_near = a_Buffer.ReadFloat();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "set_camera_near(" + p_near + ")" );
        }

        return CCmdCamera.CmdSetCameraNear( ref a_CmdParam, p_near );
    }

    /// <summary>
    /// Reads one float far value for CCmdCamera.CmdSetCameraFar.
    /// </summary>
    public static int Call_CmdSetCameraFar( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        float p_far = a_Buffer.ReadFloat();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "set_camera_far(" + p_far + ")" );
        }

        return CCmdCamera.CmdSetCameraFar( ref a_CmdParam, p_far );
    }

    /// <summary>
    /// Reads one float field of view. Range limits, if any, are applied by
    /// CCmdCamera.CmdSetCameraFieldofview.
    /// </summary>
    public static int Call_CmdSetCameraFieldofview( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        float p_fieldOfView = a_Buffer.ReadFloat();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "set_camera_fieldofview(" + p_fieldOfView + ")" );
        }

        return CCmdCamera.CmdSetCameraFieldofview( ref a_CmdParam, p_fieldOfView );
    }

    /// <summary>
    /// Reads a shake type as Int32 and amount and speed as floats, the same layout as
    /// Call_CmdShakeTextWindow.
    /// </summary>
    public static int Call_CmdShakeCamera( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_ShakeType = a_Buffer.ReadInt32();
        float p_Amount = a_Buffer.ReadFloat();
        float p_Speed = a_Buffer.ReadFloat();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "shake_camera(" + p_ShakeType + ", " + p_Amount + ", " + p_Speed + ")" );
        }

        return CCmdCamera.CmdShakeCamera( ref a_CmdParam, p_ShakeType, p_Amount, p_Speed );
    }

    /// <summary>
    /// Reads a preset number as Int32 followed by six floats: camera position X, Y, Z and then
    /// camera target X, Y, Z.
    /// </summary>
    public static int Call_CmdSetStandingPositionPos(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iPosPresetNo = a_Buffer.ReadInt32();
        float p_CameraPos_X = a_Buffer.ReadFloat();
        float p_CameraPos_Y = a_Buffer.ReadFloat();
        float p_CameraPos_Z = a_Buffer.ReadFloat();
        float p_CameraTarget_X = a_Buffer.ReadFloat();
        float p_CameraTarget_Y = a_Buffer.ReadFloat();
        float p_CameraTarget_Z = a_Buffer.ReadFloat();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "set_standing_position_pos(" + p_iPosPresetNo + ", " + p_CameraPos_X + ", " + p_CameraPos_Y + ", " + p_CameraPos_Z + ", "
                                                    + p_CameraTarget_X + ", " + p_CameraTarget_Y + ", " + p_CameraTarget_Z + ")" );
        }

        return CCmdCamera.CmdSetStandingPositionPos( ref a_CmdParam, p_iPosPresetNo, p_CameraPos_X, p_CameraPos_Y, p_CameraPos_Z, p_CameraTarget_X, p_CameraTarget_Y, p_CameraTarget_Z );
    }

	/// <summary>
	/// Reads six floats, position X, Y, Z and then orient X, Y, Z, and forwards them to
	/// CCmdCamera.CmdSetPresetPosition.
	/// </summary>
	public static int Call_CmdSetPresetPosition( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
	{
		float p_PosX = a_Buffer.ReadFloat();
		float p_PosY = a_Buffer.ReadFloat();
		float p_PosZ = a_Buffer.ReadFloat();
		float p_OrientX = a_Buffer.ReadFloat();
		float p_OrientY = a_Buffer.ReadFloat();
		float p_OrientZ = a_Buffer.ReadFloat();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
		{
            Debug.Log( "set_preset_position(" + p_PosX + ", " + p_PosY + ", " + p_PosZ + ", "
                                            + p_OrientX + ", " + p_OrientY + ", " + p_OrientZ + ")" );
		}
		
		return CCmdCamera.CmdSetPresetPosition( ref a_CmdParam, p_PosX, p_PosY, p_PosZ, p_OrientX, p_OrientY, p_OrientZ );
	}
    
    /// <summary>
    /// Reads X, Y, Z and time as floats and easing as Int32 for CCmdCamera.CmdAddCameraOrientPos.
    /// </summary>
    public static int Call_CmdAddCameraOrientPos( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        float p_X = a_Buffer.ReadFloat();
        float p_Y = a_Buffer.ReadFloat();
        float p_Z = a_Buffer.ReadFloat();
        float p_Time = a_Buffer.ReadFloat();
        int p_iEasing = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "add_camera_orient_pos(" + p_X + ", " + p_Y + ", " + p_Z + ", " + p_Time + ", " + p_iEasing + ")" );
        }

        return CCmdCamera.CmdAddCameraOrientPos( ref a_CmdParam, p_X, p_Y, p_Z, p_Time, p_iEasing );
    }

	/// <summary>
	/// Reads one float Y offset for CCmdCamera.CmdSetPresetPositionOffsetY.
	/// </summary>
	public static int Call_CmdSetPresetPositionOffsetY( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
	{
		float p_OffsetY = a_Buffer.ReadFloat();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
		{
			Debug.Log( "set_preset_position_offset_y(" + p_OffsetY + ")" );
		}
		
		return CCmdCamera.CmdSetPresetPositionOffsetY( ref a_CmdParam, p_OffsetY );
	}

	/// <summary>
	/// Starts the sound group. It reads one Int32 file ID and forwards it to
	/// CCmdSound.CmdSetSeFileID.
	/// </summary>
	public static int Call_CmdSetSeFileID( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
	{
		int p_iFileID = a_Buffer.ReadInt32();

		if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
		{
			Debug.Log( "set_se_file_id(" + p_iFileID + ")" );
		}
		
		return CCmdSound.CmdSetSeFileID( ref a_CmdParam, p_iFileID );
	}

	/// <summary>
	/// Same single-field layout as Call_CmdSetSeFileID, routed to CCmdSound.CmdSetBgmFileID.
	/// </summary>
	public static int Call_CmdSetBgmFileID( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
	{
		int p_iFileID = a_Buffer.ReadInt32();

		if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
		{
			Debug.Log( "set_bgm_file_id(" + p_iFileID + ")" );
		}
		
		return CCmdSound.CmdSetBgmFileID( ref a_CmdParam, p_iFileID );
	}
	
	/// <summary>
	/// Same single-field layout, routed to CCmdSound.CmdSetVoiceFileID.
	/// </summary>
	public static int Call_CmdSetVoiceFileID( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
	{
		int p_iFileID = a_Buffer.ReadInt32();

		if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
		{
			Debug.Log( "set_voice_file_id(" + p_iFileID + ")" );
		}
		
		return CCmdSound.CmdSetVoiceFileID( ref a_CmdParam, p_iFileID );
	}

	/// <summary>
	/// Reads sound number and buffer number as Int32, a loop flag with ReadBool, then fade-in time
	/// and fade volume as floats. The bool sits mid-record, so its reader must stay between the two
	/// groups.
	/// </summary>
	public static int Call_CmdPlaySe( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
	{
		int p_iSeNumber = a_Buffer.ReadInt32();
		int p_iBufferNumber = a_Buffer.ReadInt32();
		bool p_IsLoop = a_Buffer.ReadBool();
		float p_FadeInTime = a_Buffer.ReadFloat();
		float p_FadeVolume = a_Buffer.ReadFloat();

		if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
		{
			Debug.Log( "play_se(" + p_iSeNumber + ", " + p_iBufferNumber + ", " + p_IsLoop + ", " + p_FadeInTime + ", " + p_FadeVolume + ")" );
		}
		
		return CCmdSound.CmdPlaySe( ref a_CmdParam, p_iSeNumber, p_iBufferNumber, p_IsLoop, p_FadeInTime, p_FadeVolume );
	}
	
	/// <summary>
	/// Reads an Int32 sound number and then two floats, time and a generic p_Param, and forwards
	/// them without interpretation.
	/// </summary>
	public static int Call_CmdStopSe( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
	{
		int p_iSeNumber = a_Buffer.ReadInt32();
		float p_Time = a_Buffer.ReadFloat();
		float p_Param = a_Buffer.ReadFloat();
		
        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
		{
			Debug.Log( "stop_se(" + p_iSeNumber + ", " + p_Time + ", " + p_Param + ")" );
		}
		
		return CCmdSound.CmdStopSe( ref a_CmdParam, p_iSeNumber, p_Time, p_Param );
	}
	
	/// <summary>
	/// Reads the sound number as Int32 and then time and volume as floats. The volume is not
	/// clamped here.
	/// </summary>
	public static int Call_CmdSetVolumeSe( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
	{
		int p_iSeNumber = a_Buffer.ReadInt32();
		float p_Time = a_Buffer.ReadFloat();
		float p_Volume = a_Buffer.ReadFloat();
		
        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
		{
			Debug.Log( "set_volume_se(" + p_iSeNumber + ", " + p_Time + ", " + p_Volume + ")" );
		}
		
		return CCmdSound.CmdSetVolumeSe( ref a_CmdParam, p_iSeNumber, p_Time, p_Volume );
	}

	/// <summary>
	/// Reads an Int32 BGM number and two floats, time and p_Param, and returns
	/// CCmdSound.CmdPlayBgm's int.
	/// </summary>
	public static int Call_CmdPlayBgm( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
	{
		int p_iBgmNumber = a_Buffer.ReadInt32();
		float p_Time = a_Buffer.ReadFloat();
		float p_Param = a_Buffer.ReadFloat();
		
        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
		{
			Debug.Log( "play_bgm(" + p_iBgmNumber + ", " + p_Time + ", " + p_Param + ")" );
		}
		
		return CCmdSound.CmdPlayBgm( ref a_CmdParam, p_iBgmNumber, p_Time, p_Param );
	}
	
	/// <summary>
	/// Reads two floats, time and p_Param, with no BGM number.
	/// </summary>
	public static int Call_CmdStopBgm( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
	{
		float p_Time = a_Buffer.ReadFloat();
		float p_Param = a_Buffer.ReadFloat();
		
        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
		{
			Debug.Log( "stop_bgm(" + p_Time + ", " + p_Param + ")" );
		}
		
		return CCmdSound.CmdStopBgm( ref a_CmdParam, p_Time, p_Param );
	}
	
	/// <summary>
	/// Reads time and volume as floats, with no BGM number, for CCmdSound.CmdSetVolumeBgm.
	/// </summary>
	public static int Call_CmdSetVolumeBgm( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
	{
		float p_Time = a_Buffer.ReadFloat();
		float p_Volume = a_Buffer.ReadFloat();
		
        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
		{
			Debug.Log( "set_volume_bgm(" + p_Time + ", " + p_Volume + ")" );
		}
		
		return CCmdSound.CmdSetVolumeBgm( ref a_CmdParam, p_Time, p_Volume );
	}

	/// <summary>
	/// Reads voice number and buffer number as Int32 and then time and p_Param as floats.
	/// </summary>
	public static int Call_CmdPlayVoice( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
	{
		int p_iVoiceNumber = a_Buffer.ReadInt32();
		int p_iBufferNumber = a_Buffer.ReadInt32();
		float p_Time = a_Buffer.ReadFloat();
		float p_Param = a_Buffer.ReadFloat();
		
        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
		{
			Debug.Log( "play_voice(" + p_iVoiceNumber + ", " + p_iBufferNumber + ", " + p_Time + ", " + p_Param + ")" );
		}
		
		return CCmdSound.CmdPlayVoice( ref a_CmdParam, p_iVoiceNumber, p_iBufferNumber, p_Time, p_Param );
	}
	
	/// <summary>
	/// Reads a buffer number as Int32 and two floats, so voices are stopped by buffer rather than
	/// by voice number.
	/// </summary>
	public static int Call_CmdStopVoice( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
	{
		int p_iBufferNumber = a_Buffer.ReadInt32();
		float p_Time = a_Buffer.ReadFloat();
		float p_Param = a_Buffer.ReadFloat();
		
        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
		{
			Debug.Log( "stop_voice(" + p_iBufferNumber + ", " + p_Time + ", " + p_Param + ")" );
		}
		
		return CCmdSound.CmdStopVoice( ref a_CmdParam, p_iBufferNumber, p_Time, p_Param );
	}
	
	/// <summary>
	/// Reads a buffer number as Int32 followed by time and volume as floats.
	/// </summary>
	public static int Call_CmdSetVolumeVoice( ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
	{
		int p_iBufferNumber = a_Buffer.ReadInt32();
		float p_Time = a_Buffer.ReadFloat();
		float p_Volume = a_Buffer.ReadFloat();
		
        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
		{
			Debug.Log( "set_volume_voice(" + p_iBufferNumber + ", " + p_Time + ", " + p_Volume + ")" );
		}
		
		return CCmdSound.CmdSetVolumeVoice( ref a_CmdParam, p_iBufferNumber, p_Time, p_Volume );
	}

	/// <summary>
	/// Starts the emotion group. It reads a slot and file number as Int32 for
	/// CCmdEmotion.CmdLoadEmotion.
	/// </summary>
	public static int Call_CmdLoadEmotion(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
	{
		int p_iSlot = a_Buffer.ReadInt32();
		int p_iFileNo = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
		{
			Debug.Log( "load_emotion(" + p_iSlot + ", " + p_iFileNo + ")" );
		}
		
		return CCmdEmotion.CmdLoadEmotion( ref a_CmdParam, p_iSlot, p_iFileNo );
	}

	/// <summary>
	/// Reads only the slot and returns CCmdEmotion.CmdLoadEmotionWait's int.
	/// </summary>
	public static int Call_CmdLoadEmotionWait(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
	{
		int p_iSlot = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
		{
			Debug.Log( "load_emotion_wait(" + p_iSlot + ")" );
		}
		
		return CCmdEmotion.CmdLoadEmotionWait( ref a_CmdParam, p_iSlot );
	}
	
	/// <summary>
	/// Reads emotion slot, chara slot and bone number as Int32. The bone is chosen by number here,
	/// unlike the item attach commands, which take a bone name string.
	/// </summary>
	public static int Call_CmdAttachEmotion(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
	{
		int p_iEmoSlot = a_Buffer.ReadInt32();
		int p_iCharaSlot = a_Buffer.ReadInt32();
		int p_iBoneNo = a_Buffer.ReadInt32();

		if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
		{
			Debug.Log( "attach_emotion(" + p_iEmoSlot + ", " + p_iCharaSlot + ", " + p_iBoneNo + ")" );
		}
		
        return CCmdEmotion.CmdAttachEmotion( ref a_CmdParam, p_iEmoSlot, p_iCharaSlot, p_iBoneNo );
	}

    /// <summary>
    /// Reads only an emotion slot. Unlike Call_CmdAttachEmotion, no chara or bone fields are read.
    /// </summary>
    public static int Call_CmdAttachEmotionCamera(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iEmoSlot = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "attach_emotion_camera(" + p_iEmoSlot + ")" );
        }

        return CCmdEmotion.CmdAttachEmotionCamera( ref a_CmdParam, p_iEmoSlot );
    }

    /// <summary>
    /// Reads an emotion slot as Int32 and an active flag with ReadBool.
    /// </summary>
    public static int Call_CmdSetEmotionVisible(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iEmoSlot = a_Buffer.ReadInt32();
        bool p_IsActive = a_Buffer.ReadBool();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "set_emotion_visible(" + p_iEmoSlot + ", " + p_IsActive + ")" );
        }

        return CCmdEmotion.CmdSetEmotionVisible( ref a_CmdParam, p_iEmoSlot, p_IsActive );
    }

    /// <summary>
    /// Reads an emotion slot and file number as Int32 for CCmdEmotion.CmdLoadEmotionMotion.
    /// </summary>
    public static int Call_CmdLoadEmotionMotion(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iEmoSlot = a_Buffer.ReadInt32();
        int p_iFileNo = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "load_emotion_motion(" + p_iEmoSlot + ", " + p_iFileNo + ")" );
        }

        return CCmdEmotion.CmdLoadEmotionMotion( ref a_CmdParam, p_iEmoSlot, p_iFileNo );
    }

    /// <summary>
    /// Reads only the emotion slot and forwards it to CCmdEmotion.CmdLoadEmotionMotionWait.
    /// </summary>
    public static int Call_CmdLoadEmotionMotionWait(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iEmoSlot = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "load_emotion_motion_wait(" + p_iEmoSlot + ")" );
        }

        return CCmdEmotion.CmdLoadEmotionMotionWait( ref a_CmdParam, p_iEmoSlot );
    }

    /// <summary>
    /// Reads only the emotion slot and forwards it to CCmdEmotion.CmdPlayEmotionMotion.
    /// </summary>
    public static int Call_CmdPlayEmotionMotion(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iEmoSlot = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "play_emotion_motion(" + p_iEmoSlot + ")" );
        }

        return CCmdEmotion.CmdPlayEmotionMotion( ref a_CmdParam, p_iEmoSlot );
    }

    /// <summary>
    /// Reads only the emotion slot and forwards it to CCmdEmotion.CmdStopEmotionMotion.
    /// </summary>
    public static int Call_CmdStopEmotionMotion(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iEmoSlot = a_Buffer.ReadInt32();
        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "stop_emotion_motion(" + p_iEmoSlot + ")" );
        }

        return CCmdEmotion.CmdStopEmotionMotion( ref a_CmdParam, p_iEmoSlot );
    }

    /// <summary>
    /// Reads emotion slot and loop flag as Int32 and speed as a float.
    /// </summary>
    public static int Call_CmdChangeEmotionMotion(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iEmoSlot = a_Buffer.ReadInt32();
        int p_iLoopFlag = a_Buffer.ReadInt32();
        float p_Speed = a_Buffer.ReadFloat();
        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "change_emotion_motion(" + p_iEmoSlot + ", " + p_iLoopFlag + ", " + p_Speed + ")" );
        }

        return CCmdEmotion.CmdChangeEmotionMotion( ref a_CmdParam, p_iEmoSlot, p_iLoopFlag, p_Speed );
    }

    /// <summary>
    /// Reads an emotion slot and wait value as Int32 for CCmdEmotion.CmdEmotionMotionWait.
    /// </summary>
    public static int Call_CmdEmotionMotionWait(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iEmoSlot = a_Buffer.ReadInt32();
        int p_iWait = a_Buffer.ReadInt32();
        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "emotion_motion_wait(" + p_iEmoSlot + ", " + p_iWait + ")" );
        }

        return CCmdEmotion.CmdEmotionMotionWait( ref a_CmdParam, p_iEmoSlot, p_iWait );
    }

    /// <summary>
    /// Reads the emotion slot as Int32, X, Y, Z and time as floats, then easing as Int32. There is
    /// no offset type field, unlike the character position commands.
    /// </summary>
    public static int Call_CmdSetEmotionPos(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iEmoSlot = a_Buffer.ReadInt32();
        float p_X = a_Buffer.ReadFloat();
        float p_Y = a_Buffer.ReadFloat();
        float p_Z = a_Buffer.ReadFloat();
        float p_Time = a_Buffer.ReadFloat();
        int p_iEasing = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "set_emotion_pos(" + p_iEmoSlot + ", " + p_X + ", " + p_Y + ", " + p_Z + ", "
                                            + p_Time + ", " + p_iEasing + ")" );
        }

        return CCmdEmotion.CmdSetEmotionPos( ref a_CmdParam, p_iEmoSlot, p_X, p_Y, p_Z, p_Time, p_iEasing );
    }

    /// <summary>
    /// Same six-field layout as Call_CmdSetEmotionPos, forwarded to CCmdEmotion.CmdAddEmotionPos.
    /// </summary>
    public static int Call_CmdAddEmotionPos(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iEmoSlot = a_Buffer.ReadInt32();
        float p_X = a_Buffer.ReadFloat();
        float p_Y = a_Buffer.ReadFloat();
        float p_Z = a_Buffer.ReadFloat();
        float p_Time = a_Buffer.ReadFloat();
        int p_iEasing = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "add_emotion_pos(" + p_iEmoSlot + ", " + p_X + ", " + p_Y + ", " + p_Z + ", "
                                            + p_Time + ", " + p_iEasing + ")" );
        }

        return CCmdEmotion.CmdAddEmotionPos( ref a_CmdParam, p_iEmoSlot, p_X, p_Y, p_Z, p_Time, p_iEasing );
    }

    /// <summary>
    /// Reads only the emotion slot and returns CCmdEmotion.CmdEmotionPosWait's int.
    /// </summary>
    public static int Call_CmdEmotionPosWait(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iEmoSlot = a_Buffer.ReadInt32();
        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "emotion_pos_wait(" + p_iEmoSlot + ")" );
        }

        return CCmdEmotion.CmdEmotionPosWait( ref a_CmdParam, p_iEmoSlot );
    }

    /// <summary>
    /// Reads only the emotion slot and forwards it to CCmdEmotion.CmdDeleteEmotion.
    /// </summary>
    public static int Call_CmdDeleteEmotion(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iEmoSlot = a_Buffer.ReadInt32();
        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "delete_emotion(" + p_iEmoSlot + ")" );
        }

        return CCmdEmotion.CmdDeleteEmotion( ref a_CmdParam, p_iEmoSlot );
    }

    /// <summary>
    /// Starts the item group. It reads slot, file number, layout and motion file number as Int32
    /// for CCmdItem.CmdLoadItem.
    /// </summary>
    public static int Call_CmdLoadItem(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iSlot = a_Buffer.ReadInt32();
        int p_iFileNo = a_Buffer.ReadInt32();
        int p_iLayout = a_Buffer.ReadInt32();
        int p_iMotionFileNo = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "load_item(" + p_iSlot + ", " + p_iFileNo + ", " + p_iLayout + ", " + p_iMotionFileNo + ")" );
        }

        return CCmdItem.CmdLoadItem( ref a_CmdParam, p_iSlot, p_iFileNo, p_iLayout, p_iMotionFileNo );
    }

    /// <summary>
    /// Reads only the item slot and forwards it to CCmdItem.CmdLoadItemWait.
    /// </summary>
    public static int Call_CmdLoadItemWait(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iSlot = a_Buffer.ReadInt32();
        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "load_item_wait(" + p_iSlot + ")" );
        }

        return CCmdItem.CmdLoadItemWait( ref a_CmdParam, p_iSlot );
    }

    /// <summary>
    /// Reads item slot, chara slot and chara layout as Int32 and then the attach bone name as a
    /// string. A null or empty name is passed on unchanged.
    /// </summary>
    public static int Call_CmdAttachItemToChara(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iItemSlot = a_Buffer.ReadInt32();
        int p_iCharaSlot = a_Buffer.ReadInt32();
        int p_iCharaLayout = a_Buffer.ReadInt32();
        string p_StrAttachBoneName = a_Buffer.ReadStr();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "attach_item_to_chara(" + p_iItemSlot + ", " + p_iCharaSlot + ", " + p_iCharaLayout + ", " + p_StrAttachBoneName + ")" );
        }

        return CCmdItem.CmdAttachItemToChara( ref a_CmdParam, p_iItemSlot, p_iCharaSlot, p_iCharaLayout, p_StrAttachBoneName );
    }

    /// <summary>
    /// Reads item slot and field slot as Int32 and then the bone name string, forwarded to
    /// CCmdItem.CmdAttachItemToField.
    /// </summary>
    public static int Call_CmdAttachItemToField(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iItemSlot = a_Buffer.ReadInt32();
        int p_iFieldSlot = a_Buffer.ReadInt32();
        string p_StrAttachBoneName = a_Buffer.ReadStr();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "attach_item_to_field(" + p_iItemSlot + ", " + p_iFieldSlot + ", " + p_StrAttachBoneName + ")" );
        }

        return CCmdItem.CmdAttachItemToField( ref a_CmdParam, p_iItemSlot, p_iFieldSlot, p_StrAttachBoneName );
    }

    /// <summary>
    /// Reads two item slots and a bone name string. Nothing here stops both slots from being equal.
    /// </summary>
    public static int Call_CmdAttachItemToItem(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iItemSlot = a_Buffer.ReadInt32();
        int p_iItemSlot2 = a_Buffer.ReadInt32();
        string p_StrAttachBoneName = a_Buffer.ReadStr();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "attach_item_to_item(" + p_iItemSlot + ", " + p_iItemSlot2 + ", " + p_StrAttachBoneName + ")" );
        }

        return CCmdItem.CmdAttachItemToItem( ref a_CmdParam, p_iItemSlot, p_iItemSlot2, p_StrAttachBoneName );
    }

    /// <summary>
    /// Reads an item slot and an active flag with ReadBool for CCmdItem.CmdSetItemVisible.
    /// </summary>
    public static int Call_CmdSetItemVisible(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iItemSlot = a_Buffer.ReadInt32();
        bool p_IsActive = a_Buffer.ReadBool();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "set_item_visible(" + p_iItemSlot + ", " + p_IsActive + ")" );
        }

        return CCmdItem.CmdSetItemVisible( ref a_CmdParam, p_iItemSlot, p_IsActive );
    }

    /// <summary>
    /// Reads an item slot and file number as Int32 for CCmdItem.CmdLoadItemMotion.
    /// </summary>
    public static int Call_CmdLoadItemMotion(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iItemSlot = a_Buffer.ReadInt32();
        int p_iFileNo = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "load_item_motion(" + p_iItemSlot + ", " + p_iFileNo + ")" );
        }

        return CCmdItem.CmdLoadItemMotion( ref a_CmdParam, p_iItemSlot, p_iFileNo );
    }

    /// <summary>
    /// Reads only the item slot and forwards it to CCmdItem.CmdLoadItemMotionWait.
    /// </summary>
    public static int Call_CmdLoadItemMotionWait(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iItemSlot = a_Buffer.ReadInt32();
        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "load_item_motion_wait(" + p_iItemSlot + ")" );
        }

        return CCmdItem.CmdLoadItemMotionWait( ref a_CmdParam, p_iItemSlot );
    }

    /// <summary>
    /// Reads only the item slot and forwards it to CCmdItem.CmdPlayItemMotion.
    /// </summary>
    public static int Call_CmdPlayItemMotion(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iItemSlot = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "play_item_motion(" + p_iItemSlot + ")" );
        }

        return CCmdItem.CmdPlayItemMotion( ref a_CmdParam, p_iItemSlot );
    }

    /// <summary>
    /// Reads only the item slot and forwards it to CCmdItem.CmdStopItemMotion.
    /// </summary>
    public static int Call_CmdStopItemMotion(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iItemSlot = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "stop_item_motion(" + p_iItemSlot + ")" );
        }

        return CCmdItem.CmdStopItemMotion( ref a_CmdParam, p_iItemSlot );
    }

    /// <summary>
    /// Reads item slot and loop flag as Int32 and speed as a float, the same layout as
    /// Call_CmdChangeEmotionMotion.
    /// </summary>
    public static int Call_CmdChangeItemMotion(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iItemSlot = a_Buffer.ReadInt32();
        int p_iLoopFlag = a_Buffer.ReadInt32();
        float p_Speed = a_Buffer.ReadFloat();
        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "change_item_motion(" + p_iItemSlot + ", " + p_iLoopFlag + ", " + p_Speed + ")" );
        }

        return CCmdItem.CmdChangeItemMotion( ref a_CmdParam, p_iItemSlot, p_iLoopFlag, p_Speed );
    }

    /// <summary>
    /// Reads an item slot and wait value for CCmdItem.CmdItemMotionWait.
    /// </summary>
    public static int Call_CmdItemMotionWait(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iItemSlot = a_Buffer.ReadInt32();
        int p_iWait = a_Buffer.ReadInt32();
        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "item_motion_wait(" + p_iItemSlot + ", " + p_iWait + ")" );
        }

        return CCmdItem.CmdItemMotionWait( ref a_CmdParam, p_iItemSlot, p_iWait );
    }

    /// <summary>
    /// Reads the item slot as Int32, X, Y, Z and time as floats, then easing as Int32.
    /// </summary>
    public static int Call_CmdSetItemPos(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iItemSlot = a_Buffer.ReadInt32();
        float p_X = a_Buffer.ReadFloat();
        float p_Y = a_Buffer.ReadFloat();
        float p_Z = a_Buffer.ReadFloat();
        float p_Time = a_Buffer.ReadFloat();
        int p_iEasing = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "set_item_pos(" + p_iItemSlot + ", " + p_X + ", " + p_Y + ", " + p_Z + ", "
                                            + p_Time + ", " + p_iEasing + ")" );
        }

        return CCmdItem.CmdSetItemPos( ref a_CmdParam, p_iItemSlot, p_X, p_Y, p_Z, p_Time, p_iEasing );
    }

    /// <summary>
    /// Same layout as Call_CmdSetItemPos, forwarded to CCmdItem.CmdAddItemPos.
    /// </summary>
    public static int Call_CmdAddItemPos(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iItemSlot = a_Buffer.ReadInt32();
        float p_X = a_Buffer.ReadFloat();
        float p_Y = a_Buffer.ReadFloat();
        float p_Z = a_Buffer.ReadFloat();
        float p_Time = a_Buffer.ReadFloat();
        int p_iEasing = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "add_item_pos(" + p_iItemSlot + ", " + p_X + ", " + p_Y + ", " + p_Z + ", "
                                            + p_Time + ", " + p_iEasing + ")" );
        }

        return CCmdItem.CmdAddItemPos( ref a_CmdParam, p_iItemSlot, p_X, p_Y, p_Z, p_Time, p_iEasing );
    }

    /// <summary>
    /// Reads only the item slot and returns CCmdItem.CmdItemPosWait's int.
    /// </summary>
    public static int Call_CmdItemPosWait(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iItemSlot = a_Buffer.ReadInt32();
        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "item_pos_wait(" + p_iItemSlot + ")" );
        }

        return CCmdItem.CmdItemPosWait( ref a_CmdParam, p_iItemSlot );
    }

    /// <summary>
    /// Same six-field layout as Call_CmdSetItemPos, with the floats forwarded as rotation values to
    /// CCmdItem.CmdSetItemRot.
    /// </summary>
    public static int Call_CmdSetItemRot(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iItemSlot = a_Buffer.ReadInt32();
        float p_X = a_Buffer.ReadFloat();
        float p_Y = a_Buffer.ReadFloat();
        float p_Z = a_Buffer.ReadFloat();
        float p_Time = a_Buffer.ReadFloat();
        int p_iEasing = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "set_item_rot(" + p_iItemSlot + ", " + p_X + ", " + p_Y + ", " + p_Z + ", "
                                            + p_Time + ", " + p_iEasing + ")" );
        }

        return CCmdItem.CmdSetItemRot( ref a_CmdParam, p_iItemSlot, p_X, p_Y, p_Z, p_Time, p_iEasing );
    }

    /// <summary>
    /// Same layout as Call_CmdSetItemRot, forwarded to CCmdItem.CmdAddItemRot.
    /// </summary>
    public static int Call_CmdAddItemRot(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iItemSlot = a_Buffer.ReadInt32();
        float p_X = a_Buffer.ReadFloat();
        float p_Y = a_Buffer.ReadFloat();
        float p_Z = a_Buffer.ReadFloat();
        float p_Time = a_Buffer.ReadFloat();
        int p_iEasing = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "add_item_rot(" + p_iItemSlot + ", " + p_X + ", " + p_Y + ", " + p_Z + ", "
                                            + p_Time + ", " + p_iEasing + ")" );
        }

        return CCmdItem.CmdAddItemRot( ref a_CmdParam, p_iItemSlot, p_X, p_Y, p_Z, p_Time, p_iEasing );
    }

    /// <summary>
    /// Reads only the item slot and forwards it to CCmdItem.CmdItemRotWait.
    /// </summary>
    public static int Call_CmdItemRotWait(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iItemSlot = a_Buffer.ReadInt32();
        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "item_rot_wait(" + p_iItemSlot + ")" );
        }

        return CCmdItem.CmdItemRotWait( ref a_CmdParam, p_iItemSlot );
    }

    /// <summary>
    /// Reads only the item slot and forwards it to CCmdItem.CmdDeleteItem.
    /// </summary>
    public static int Call_CmdDeleteItem(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iItemSlot = a_Buffer.ReadInt32();
        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "delete_item(" + p_iItemSlot + ")" );
        }

        return CCmdItem.CmdDeleteItem( ref a_CmdParam, p_iItemSlot );
    }
    
    /// <summary>
    /// Starts the gacha group. It reads one Int32 local variable slot, which
    /// CCmdGacha.CmdGetGachaSceneState receives as its only operand.
    /// </summary>
    public static int Call_CmdGetGachaSceneState(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iLocalVarSlot = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "get_gacha_scene_state(" + p_iLocalVarSlot + ")" );
        }

        return CCmdGacha.CmdGetGachaSceneState( ref a_CmdParam, p_iLocalVarSlot );
    }

    /// <summary>
    /// Reads a local variable slot as Int32 and then a key string. The key is logged and forwarded
    /// exactly as read.
    /// </summary>
    public static int Call_CmdGetGachaWaitResourceInt(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iLocalVarSlot = a_Buffer.ReadInt32();
        string p_StrKey = a_Buffer.ReadStr();
        
        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "get_gacha_wait_resource_int(" + p_iLocalVarSlot + ", " + p_StrKey + ")" );
        }

        return CCmdGacha.CmdGetGachaWaitResourceInt( ref a_CmdParam, p_iLocalVarSlot, p_StrKey );
    }
    
    /// <summary>
    /// Reads three Int32 fields with positional names only and forwards them to
    /// CCmdGacha.CmdGetGachaWaitResourceObject in read order.
    /// </summary>
    public static int Call_CmdGetGachaWaitResourceObject(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iFirstArg = a_Buffer.ReadInt32();
        int p_iSecondArg = a_Buffer.ReadInt32();
        int p_iThirdArg = a_Buffer.ReadInt32();
        
        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "get_gacha_wait_resource_object(" + p_iFirstArg + ", " + p_iSecondArg + ", " + p_iThirdArg + ")" );
        }

        return CCmdGacha.CmdGetGachaWaitResourceObject( ref a_CmdParam, p_iFirstArg, p_iSecondArg, p_iThirdArg );
    }
    
    /// <summary>
    /// Same slot and key string layout as Call_CmdGetGachaWaitResourceInt, routed to
    /// CCmdGacha.CmdGetCharaResourceInt.
    /// </summary>
    public static int Call_CmdGetCharaResourceInt(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iLocalVarSlot = a_Buffer.ReadInt32();
        string p_StrKey = a_Buffer.ReadStr();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "get_chara_resource_int(" + p_iLocalVarSlot + ", " + p_StrKey + ")" );
        }

        return CCmdGacha.CmdGetCharaResourceInt( ref a_CmdParam, p_iLocalVarSlot, p_StrKey );
    }
    
    /// <summary>
    /// Reads five positional Int32 fields. The log and the handler call both list them first to
    /// fifth.
    /// </summary>
    public static int Call_CmdGetGachaWaitMsgResourceInt(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iFirstArg = a_Buffer.ReadInt32();
        int p_iSecondArg = a_Buffer.ReadInt32();
        int p_iThirdArg = a_Buffer.ReadInt32();
        int p_iFourthArg = a_Buffer.ReadInt32();
        int p_iFifthArg = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "get_gacha_wait_msg_resource_int(" + p_iFirstArg + ", " + p_iSecondArg + ", " + p_iThirdArg + ", " + p_iFourthArg + ", " + p_iFifthArg + ")" );
        }

        return CCmdGacha.CmdGetGachaWaitMsgResourceInt( ref a_CmdParam, p_iFirstArg, p_iSecondArg, p_iThirdArg, p_iFourthArg, p_iFifthArg );
    }

    /// <summary>
    /// Reads a local variable slot and file number as Int32 for CCmdGacha.CmdGetCharaClassInt.
    /// </summary>
    public static int Call_CmdGetCharaClassInt(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iLocalVarSlot = a_Buffer.ReadInt32();
        int p_iFileNo = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "get_chara_class_int(" + p_iLocalVarSlot + ", " + p_iFileNo + ")" );
        }
        
        return CCmdGacha.CmdGetCharaClassInt( ref a_CmdParam, p_iLocalVarSlot, p_iFileNo );
    }

    /// <summary>
    /// Reads three positional Int32 fields for CCmdGacha.CmdGetGachaCharaMotionInt.
    /// </summary>
    public static int Call_CmdGetGachaCharaMotionInt(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iFirstArg = a_Buffer.ReadInt32();
        int p_iSecondArg = a_Buffer.ReadInt32();
        int p_iThirdArg = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "get_gacha_chara_motion_int(" + p_iFirstArg + ", " + p_iSecondArg + ", " + p_iThirdArg + ")" );
        }

        return CCmdGacha.CmdGetGachaCharaMotionInt( ref a_CmdParam, p_iFirstArg, p_iSecondArg, p_iThirdArg );
    }

    /// <summary>
    /// No operands; it returns CCmdGacha.CmdPlayGachaInAnim's int.
    /// </summary>
    public static int Call_CmdPlayGachaInAnim(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "play_gacha_in_anim()" );
        }

        return CCmdGacha.CmdPlayGachaInAnim( ref a_CmdParam );
    }

    /// <summary>
    /// Same three positional Int32 fields as Call_CmdGetGachaCharaMotionInt, routed to
    /// CCmdGacha.CmdGetGachaCameraMotionInt.
    /// </summary>
    public static int Call_CmdGetGachaCameraMotionInt(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iFirstArg = a_Buffer.ReadInt32();
        int p_iSecondArg = a_Buffer.ReadInt32();
        int p_iThirdArg = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "get_gacha_camera_motion_int(" + p_iFirstArg + ", " + p_iSecondArg + ", " + p_iThirdArg + ")" );
        }

        return CCmdGacha.CmdGetGachaCameraMotionInt( ref a_CmdParam, p_iFirstArg, p_iSecondArg, p_iThirdArg );
    }
    
    /// <summary>
    /// Same three positional Int32 fields, routed to CCmdGacha.CmdGetGachaCharaMorphInt.
    /// </summary>
    public static int Call_CmdGetGachaCharaMorphInt(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        int p_iFirstArg = a_Buffer.ReadInt32();
        int p_iSecondArg = a_Buffer.ReadInt32();
        int p_iThirdArg = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "get_gacha_chara_morph_int(" + p_iFirstArg + ", " + p_iSecondArg + ", " + p_iThirdArg + ")" );
        }

        return CCmdGacha.CmdGetGachaCharaMorphInt( ref a_CmdParam, p_iFirstArg, p_iSecondArg, p_iThirdArg );
    }

    /// <summary>
    /// The string is read first and the Int32 value second, the reverse of most commands. This
    /// adapter logs both, and CCmdDebug.CmdDebugPrintInt receives the same pair.
    /// </summary>
    public static int Call_CmdDebugPrintInt(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        string p_StrComment = a_Buffer.ReadStr();
        int p_iIntValue = a_Buffer.ReadInt32();

        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "debug_print_int(" + p_StrComment + ", " + p_iIntValue + ")" );
        }

        return CCmdDebug.CmdDebugPrintInt( ref a_CmdParam, p_StrComment, p_iIntValue );
    }

    /// <summary>
    /// Reads a comment string and then a float. Despite its prefix, p_iFloatValue holds the float,
    /// which is logged and forwarded to CCmdDebug.CmdDebugPrintFloat.
    /// </summary>
    public static int Call_CmdDebugPrintFloat(ref CScriptBuffer a_Buffer, ref CScriptEngine.stCmdParam a_CmdParam )
    {
        string p_StrComment = a_Buffer.ReadStr();
        float p_iFloatValue = a_Buffer.ReadFloat();
        
        if ( a_CmdParam.m_iBeforeCmdRet != CMD_RET__BUFFER_READ )
        {
            Debug.Log( "debug_print_float(" + p_StrComment + ", " + p_iFloatValue + ")" );
        }

        return CCmdDebug.CmdDebugPrintFloat( ref a_CmdParam, p_StrComment, p_iFloatValue );
    }
}
