/*
 * Script command handlers that each take the engine's shared command parameter struct by ref and
 * return an int status: -1 when the command is done for this call, -3 while it must keep waiting,
 * -2 from script end, -4 from actor visibility, and a non-negative jump size from CmdGo and a
 * false _CmdIfCalc. Multi-step commands keep their step in m_iProgress or m_iMsgProgress inside
 * that struct and set it back to 0 when they finish, so the same struct must persist from one call
 * to the next. A message runs as CmdMsg, which lays out the text, logs it and starts lips and
 * voice, followed by _CmdMsgEnd, which waits for the text animation and a key release and then
 * stops voices and lips. Conditions push codes onto the engine's if-stack through _CmdIfComp,
 * _CmdIfAnd, _CmdIfOr and the bracket commands, and _CmdIfCalc evaluates that stack. Many timed
 * commands force their duration to 0 while the engine reports an end request for the current other
 * process, so the animations complete at once.
 */
using UnityEngine;
using System.Text.RegularExpressions;

internal static class CCmdSystem
{
	//============================================================
	//
	// スクリプト終了
	//
	//============================================================
	public static int CmdScriptEnd(ref CScriptEngine.stCmdParam a_CmdParam)
	{
		// Passes false and the current other-process number to the engine, then returns -2; no
		// other command in this class returns -2.
		a_CmdParam.m_ScriptEngine.SetOtherProcessEndRequest(false, a_CmdParam.m_ScriptEngine.GetOtherProcessNum());
		return -2;
	}
	
	//============================================================
	//
	// 待つ
	//
	//============================================================
	public static int CmdWait(ref CScriptEngine.stCmdParam a_CmdParam, float a_fTime)
	{
		// -3 is the waiting result; it is returned on the setup call and on every countdown call
		// until the time runs out.
		int iRet = -3;
		switch ( a_CmdParam.m_iProgress )
		{
			case 0:
				// The setup call only stores the duration and returns -3, so even a wait of 0
				// takes two calls: one to store it and one to count it down.
				a_CmdParam.m_fTime = a_fTime;
				a_CmdParam.m_iProgress++;
				break;
			
			case 1:
				// Each call subtracts the frame delta. Example: a_fTime 1.0 with a delta of 0.25
				// reaches 0 on the fourth countdown call, which returns -1.
				a_CmdParam.m_fTime -= a_CmdParam.m_fDeltaTime;
				if ( a_CmdParam.m_fTime <= 0.0f )
				{
					// Progress and the remaining time go back to 0 so that the next CmdWait starts
					// again at the setup step.
					a_CmdParam.m_iProgress = 0;
					a_CmdParam.m_fTime = 0.0f;
					iRet = -1;
				}
				break;
		}
		return iRet;
	}
	
	//============================================================
	//
	// 指定行へジャンプ
	//
	//============================================================
	public static int CmdGo(ref CScriptEngine.stCmdParam a_CmdParam, int a_iJumpSize)
	{
		// Returns the jump size as it is, where other commands return a status code.
		return 0 + a_iJumpSize;
	}
	
	
	//============================================================
	//
	// メッセージ：実行(内部処理用)
	//
	//============================================================
	public static int _CmdMsgInExec(ref CScriptEngine.stCmdParam a_CmdParam, int a_iJumpSize)
	{
		// The engine's variables are copied for the other process before that process is set to
		// the jump size, and the command finishes in the same call with -1.
		a_CmdParam.m_ScriptEngine.CopyOtherProcessVar();
		a_CmdParam.m_ScriptEngine.SetOtherProcess(a_iJumpSize);
		return -1;
	}
	
	//============================================================
	//
	// メッセージ
	//
	//============================================================
	public static int CmdMsg(ref CScriptEngine.stCmdParam a_CmdParam, short a_iSpeakerID, int a_iMsgID, int a_iVoiceNum)
	{
		// m_TextWindow must hold a CTextWindow; the as-cast gives null for any other type and the
		// next call would then throw.
		CTextWindow text = ( a_CmdParam.m_TextWindow as CTextWindow );
		
		// The window is cleared before the visibility check. While the window is hidden the
		// command stops here and returns -3, so a later call sets the text only once the window is
		// visible.
		text.TextReset();
		if ( !text.IsVisible() )
		{
			return -3;
		}
		
		string strSpeaker = string.Empty;
		// Regex.IsMatch matches anywhere in the name, so any speaker name containing this word is
		// replaced by the player's name. If the player parameters are null, the speaker stays
		// empty.
		if ( Regex.IsMatch(a_CmdParam.m_ScriptEngine.GetSpeakerName(a_iSpeakerID), "主人公") )
		{
			if ( CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetPlayerParam() != null )
			{
				strSpeaker = CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetPlayerParam().name;
			}
		}
		else if ( Regex.IsMatch(a_CmdParam.m_ScriptEngine.GetSpeakerName(a_iSpeakerID), "SYS") )
		{
			strSpeaker = string.Empty;
		}
		else
		{
			// Any other speaker name is used as it is; GetSpeakerName is called again here rather
			// than reusing the earlier result.
			strSpeaker = a_CmdParam.m_ScriptEngine.GetSpeakerName(a_iSpeakerID);
		}
		
		text.SetSpeakerFromName(strSpeaker);
		
		CScriptBuffer buff = a_CmdParam.m_ScriptEngine.GetNowScriptBuffer();
		// The message text is looked up by ID in the script buffer that is current at call time,
		// and the centering calculation runs after the text has been added.
		string strMessage = buff.GetWords(a_iMsgID);
		text.AddTextDataFromName(strMessage, 0.05f);
		text.SetTextCenteringCalc();
		
		// Slot 2 of m_iSoundFileID supplies the voice ID. The lip number is the voice number plus
		// 1, so voice 0 gives lip 1 and the no-voice value -1 gives lip 0.
		int iVoiceID = a_CmdParam.m_ScriptParam.m_iSoundFileID[2];
		int iLipNum = a_iVoiceNum + 1;
		
		// The backlog entry is written only when a backlog exists, and it is written for every
		// message, including a message with no voice (lip number 0).
		if ( a_CmdParam.m_ScriptParam.m_BackLog != null )
		{
			a_CmdParam.m_ScriptParam.m_BackLog.AddLog(strSpeaker, strMessage, iVoiceID, iLipNum);
		}
		
		text.AddMsgCnt();
		
		// -1 means no voice. In that case no lip, voice or flag handling runs, so any m_bFlag
		// values stay set for a later message.
		if ( a_iVoiceNum != -1 )
		{
			bool bSetVoiceID = false;
			// The speaker ID is mapped to a character ID, which is compared with m_iMainID of each
			// character actor slot.
			int iID = a_CmdParam.m_ScriptEngine.GetCharaID(a_iSpeakerID);
			
			//リップさせるキャラクター
			CCharacter sCharacter = null;
			
			// Every matching slot whose actor is active, has its lip data loaded and has lip
			// active gets the lip change and playback. Only the first of them receives the voice
			// ID, and only when that ID is nonzero. sCharacter keeps the actor of the last
			// matching slot, even if that actor failed the checks.
			for ( int i = 0; i < a_CmdParam.m_ScriptParam.m_ActorParam[(int)CScriptParam.eActorType.CHARACTER].Length; i++ )
			{
				if ( a_CmdParam.m_ScriptParam.m_ActorParam[(int)CScriptParam.eActorType.CHARACTER][i].m_iMainID == iID )
				{
					int iHandle = a_CmdParam.m_ScriptParam.m_ActorParam[(int)CScriptParam.eActorType.CHARACTER][i].m_iHandle;
					sCharacter = CMonoSingleton<CActorManager>.Instance.GetActor(iHandle) as CCharacter;
					
					if ( sCharacter != null && sCharacter.GetActive() && sCharacter.IsLoadlipEnd() && sCharacter.GetLipActive() )
					{
						sCharacter.ChangeLip(iLipNum);
						if ( !bSetVoiceID && iVoiceID != 0 )
						{
							sCharacter.SetVoiceID(iVoiceID);
							bSetVoiceID = true;
						}
						sCharacter.PlayLip(0f);
					}
				}
			}
			
			// Lip copying needs some matching slot to have resolved to a CCharacter; the source is
			// the last one found in the loop above.
			if ( sCharacter != null )
			{
				for ( int i = 0; i < a_CmdParam.m_ScriptParam.m_ActorParam[(int)CScriptParam.eActorType.CHARACTER].Length; i++ )
				{
					//リップさせるキャラクター以外でフラグが立っているものはリップデータをコピー
					if ( a_CmdParam.m_ScriptParam.m_ActorParam[(int)CScriptParam.eActorType.CHARACTER][i].m_iMainID != iID &&
						a_CmdParam.m_ScriptParam.m_ActorParam[(int)CScriptParam.eActorType.CHARACTER][i].m_bFlag)
					{
						int iHandle = a_CmdParam.m_ScriptParam.m_ActorParam[(int)CScriptParam.eActorType.CHARACTER][i].m_iHandle;
						CCharacter sCopyTarget = CMonoSingleton<CActorManager>.Instance.GetActor(iHandle) as CCharacter;
						
						if ( sCopyTarget != null && sCopyTarget.GetActive() && sCopyTarget.GetLipActive() )
						{
							sCopyTarget.CopyLip(sCharacter);
							sCopyTarget.PlayCopyLip(0f);
						}
					}
				}
			}
			
			// This path runs when no character took the voice ID: there was no match, no matching
			// character was ready, or the voice ID was 0. The lip number is then passed as both
			// IDs to CmdPlayVoice.
			if ( !bSetVoiceID )
			{
				//ボイスはなっていないので鳴らす
				CCmdSound.CmdPlayVoice(ref a_CmdParam, iLipNum, iLipNum, 0.0f, 1.0f);
			}
			
			// Every character flag is cleared after each voiced message, so a flag marks lip
			// copying for one voiced message only.
			for ( int i = 0; i < a_CmdParam.m_ScriptParam.m_ActorParam[(int)CScriptParam.eActorType.CHARACTER].Length; i++ )
			{
				a_CmdParam.m_ScriptParam.m_ActorParam[(int)CScriptParam.eActorType.CHARACTER][i].m_bFlag = false;
			}
		}
		
		// Returns -1 right away; the waits for the text animation and the key are done by
		// _CmdMsgEnd.
		return -1;
	}
	
	//============================================================
	//
	// メッセージ:文字列の寄せ方向
	//
	//============================================================
	public static int CmdSetMsgTextCenter(ref CScriptEngine.stCmdParam a_CmdParam, int a_iFlag)
	{
		int iRet = -1;
		CTextWindow text = ( a_CmdParam.m_TextWindow as CTextWindow );
		
		// The int is cast straight to the centering enum with no range check.
		text.SetCenter((CText.eCENTERING_TYPE)a_iFlag);
		
		return iRet;
	}
	
	//============================================================
	//
	// メッセージ:文字列のサイズ
	//
	//============================================================
	public static int CmdSetMsgTextSize(ref CScriptEngine.stCmdParam a_CmdParam, float a_fSize)
	{
		int iRet = -1;
		CTextWindow text = ( a_CmdParam.m_TextWindow as CTextWindow );
		
		// The size value is passed straight to the text window with no range check.
		text.SetAnimTextSizeFromName(a_fSize);
		
		return iRet;
	}
	
	//============================================================
	//
	// （内部処理用）メッセージ:終了処理
	//
	//============================================================
	public static int _CmdMsgEnd(ref CScriptEngine.stCmdParam a_CmdParam)
	{
		// Steps in m_iMsgProgress: 0 waits for the text animation to end, 1 sets KeyWaitFlag, 2
		// waits for that flag to be cleared and then stops voices and lips, 3 waits for the end
		// request to clear. Each step advance returns -3, so a message takes at least four calls
		// to finish.
		int iRet = -3;
		CTextWindow text = ( a_CmdParam.m_TextWindow as CTextWindow );
		
		
		switch (a_CmdParam.m_iMsgProgress)
		{
			case 0:
				if ( !text.GetAnimEnd() )
				{
					iRet = -3;
				}
				else
				{
					a_CmdParam.m_iMsgProgress++;
				}
				break;
			case 1:
				// Nothing in this method clears KeyWaitFlag; step 2 only reads it.
				text.KeyWaitFlag = true;
				a_CmdParam.m_iMsgProgress++;
				break;
			case 2:
				if(	!text.KeyWaitFlag )
				{	// メッセージ送りじゃないとき
					
					//ボイスを止める
					for ( int i = 0; i < a_CmdParam.m_ScriptParam.m_SoundParam[(int)CScriptParam.eSoundType.VOICE].Length; i++ )
					{
						// Voice slots with ID -1 are skipped, and a voice is stopped only while
						// its handle is still playing, using a 0.2 fade time.
						int iID = a_CmdParam.m_ScriptParam.m_SoundParam[(int)CScriptParam.eSoundType.VOICE][i].m_iID;
						int iHandle = a_CmdParam.m_ScriptParam.m_SoundParam[(int)CScriptParam.eSoundType.VOICE][i].m_iHandle;
						if ( iID != -1 &&
							CMonoSingleton<CSoundManager>.Instance.IsPlaying(CSoundManager.eSoundType.eST_VOICE, iHandle) )
						{
							//ボイスを止める
							CCmdSound.CmdStopVoice(ref a_CmdParam, iID, 0.2f, 0.0f);
						}
					}
					
					// StopLip is called on every character actor, not only the speaker. Characters
					// still playing a voice get a 0.2 close time, all others 0.
					for ( int i = 0; i < a_CmdParam.m_ScriptParam.m_ActorParam[(int)CScriptParam.eActorType.CHARACTER].Length; i++ )
					{
						int iHandle = a_CmdParam.m_ScriptParam.m_ActorParam[(int)CScriptParam.eActorType.CHARACTER][i].m_iHandle;
						CCharacter sCharacter = CMonoSingleton<CActorManager>.Instance.GetActor(iHandle) as CCharacter;
						
						if ( sCharacter != null )
						{
							float fTime = 0.0f;
							//ボイスを再生しているキャラクターは口閉じを設定
							if ( sCharacter.IsPlayingVoice() )
							{
								fTime = 0.2f;
							}
							sCharacter.StopLip(fTime);
						}
					}
					
					// The end request is raised with true only when the other process has not
					// already ended. CmdScriptEnd passes false in the same call.
					if (!a_CmdParam.m_ScriptEngine.GetOtherProcessEnd() )
					{
						a_CmdParam.m_ScriptEngine.SetOtherProcessEndRequest(true, a_CmdParam.m_ScriptEngine.GetOtherProcessNum());
					}
					a_CmdParam.m_iMsgProgress++;
				}
				break;
			case 3:
				// Step 3 ends only when the engine no longer reports an end request for the
				// current process number; it then resets the step to 0 for the next message.
				if ( !a_CmdParam.m_ScriptEngine.GetOtherProcessEndRequest(a_CmdParam.m_ScriptEngine.GetOtherProcessNum()) )
				{
					iRet = -1;
					a_CmdParam.m_iMsgProgress = 0;
				}
				break;
		}
		
		return iRet;
	}
	
	//============================================================
	//
	// 改行
	//
	//============================================================
	public static int _CmdMsgBreak(ref CScriptEngine.stCmdParam a_CmdParam)
	{
		CTextWindow text = (a_CmdParam.m_TextWindow as CTextWindow);
		// A line break only advances the window's line count and never waits.
		text.AddLineCnt();
		
		return -1;
	}
	
	//============================================================
	//
	// フェード開始
	//
	//============================================================
	public static int CmdFade(ref CScriptEngine.stCmdParam a_CmdParam, int a_iFadeInOutNum, int a_iFadeType = 0, float a_fFadeTime = 0.2f)
	{
		// While an end request is pending, the fade time becomes 0. Fade numbers other than 0 and
		// 1 start no fade but still return -1.
		if ( a_CmdParam.m_ScriptEngine.GetOtherProcessEndRequest(a_CmdParam.m_ScriptEngine.GetOtherProcessNum()) )
		{
			a_fFadeTime = 0.0f;
		}
		
		switch ( a_iFadeInOutNum )
		{
			case 0:
				//フェードイン
				CMonoSingleton<CFadeManager>.Instance.FadeIn(a_fFadeTime, a_iFadeType);
				break;
			
			case 1:
				//フェードアウト
				CMonoSingleton<CFadeManager>.Instance.FadeOut(a_fFadeTime, a_iFadeType);
				break;
		}
		
		return -1;
	}
	
	//============================================================
	//
	// フェード終了まち
	//
	//============================================================
	public static int CmdFadeWait(ref CScriptEngine.stCmdParam a_CmdParam)
	{
		int iRet = -3;
		// Polls the fade manager once per call and returns -3 for as long as a fade is running.
		if ( !CMonoSingleton<CFadeManager>.Instance.IsFade() )
		{
			iRet = -1;
		}
		return iRet;
	}
	
	//============================================================
	//
	// フェード色の設定
	//
	//============================================================
	public static int CmdSetFadeColor(ref CScriptEngine.stCmdParam a_CmdParam, int a_iR, int a_iG, int a_iB)
	{
		int iRet = -1;
		// The integer colour values go to the fade manager unchanged, with no range check here.
		CMonoSingleton<CFadeManager>.Instance.SetColor(a_iR, a_iG, a_iB);
		return iRet;
	}
	
	//============================================================
	//
	// 数値型変数に指定した値を代入
	//
	//============================================================
	public static int CmdSetIntVar(ref CScriptEngine.stCmdParam a_CmdParam, int a_iVarNum, int a_iValue, int a_iType = 0)
	{
		// Type 0 assigns, 1 adds, 2 subtracts, 3 multiplies and 4 divides; any other type leaves
		// the variable unchanged. a_iVarNum is not bounds-checked here. In the default unchecked
		// context, overflow from + or * wraps.
		switch (a_iType)
		{
			case 0://(代入)
				a_CmdParam.m_iVarArray[a_iVarNum] = a_iValue;
				break;
			case 1://(足し算)
			a_CmdParam.m_iVarArray[a_iVarNum] += a_iValue;
				break;
			case 2://(引き算)
				a_CmdParam.m_iVarArray[a_iVarNum] -= a_iValue;
				break;
			case 3://(掛け算)
				a_CmdParam.m_iVarArray[a_iVarNum] *= a_iValue;
					break;
			case 4://(割り算)
				// A zero divisor sets the variable to 0 instead of throwing DivideByZeroException.
				// Integer division truncates toward zero, so 7 / 2 gives 3 and -7 / 2 gives -3.
				if ( a_iValue == 0 )
				{
					a_CmdParam.m_iVarArray[a_iVarNum] = 0;
				}
				else
				{
					a_CmdParam.m_iVarArray[a_iVarNum] /= a_iValue;
				}
				break;
		}
		
		return -1;
	}

	//============================================================
	//
	// 小数点型変数に指定した値を代入
	//
	//============================================================
	public static int CmdSetFloatVar(ref CScriptEngine.stCmdParam a_CmdParam, int a_iVarNum, float a_fValue, int a_iType = 0)
	{
		// Uses the same type codes as CmdSetIntVar, applied to the float array, and any type
		// outside 0 to 4 does nothing.
		switch (a_iType)
		{
			case 0://(代入)
				a_CmdParam.m_fVarArray[a_iVarNum] = a_fValue;
				break;
			case 1://(足し算)
			a_CmdParam.m_fVarArray[a_iVarNum] += a_fValue;
				break;
			case 2://(引き算)
				a_CmdParam.m_fVarArray[a_iVarNum] -= a_fValue;
				break;
			case 3://(掛け算)
				a_CmdParam.m_fVarArray[a_iVarNum] *= a_fValue;
					break;
			case 4://(割り算)
				// Dividing by 0.0 stores 0 instead of infinity or NaN.
				if ( a_fValue == 0.0f )
				{
					a_CmdParam.m_fVarArray[a_iVarNum] = 0.0f;
				}
				else
				{
					a_CmdParam.m_fVarArray[a_iVarNum] /= a_fValue;
				}
				break;
		}
		
		return -1;
	}
	
	//============================================================
	//
	// 文字列変数に指定した値を代入
	//
	//============================================================
	public static int CmdSetStringVar(ref CScriptEngine.stCmdParam a_CmdParam, int a_iVarNum, string a_sStr)
	{
		// The index is not bounds-checked, and a null string is stored as given.
		a_CmdParam.m_sVarArray[a_iVarNum] = a_sStr;
		return -1;
	}
	
	//============================================================
	//
	// 全アクターのロードが終了するのを待つ
	//
	//============================================================
	public static int CmdLoadAllWait(ref CScriptEngine.stCmdParam a_CmdParam)
	{
		return -1;
	}
	
	//============================================================
	//
	// 選択肢
	//
	//============================================================
	public static int CmdSelect(ref CScriptEngine.stCmdParam a_CmdParam, int a_iVarNum, int a_iSelectMax, int a_iMsgID)
	{
		int iRet = -3;
		CSelectWindow select = (CSelectWindow)a_CmdParam.m_SelectWindow;
		switch ( a_CmdParam.m_iProgress )
		{
			case 0:
				// Step 0 records a_iSelectMax in m_iCount, but the number of choices shown comes
				// from splitting the message on '\n'. Example: "Yes\nNo" gives two choices
				// whatever a_iSelectMax is.
				a_CmdParam.m_iCount = a_iSelectMax;
				
				select.Reset();
				// The target variable index is kept in the select window and read back from it
				// when the choice is stored.
				select.SetResultIndex(a_iVarNum);
				
				CScriptBuffer buff = a_CmdParam.m_ScriptEngine.GetNowScriptBuffer();
				string r_data = buff.GetWords(a_iMsgID);
				string[] data = r_data.Split('\n');
				
				for ( int i = 0; i < data.Length; i++ )
				{
					select.AddChoices(data[i]);
				}
				
				select.SetVisible(true, false);
				
				a_CmdParam.m_iProgress++;
				break;
			case 1:
				// -1 means nothing has been pressed yet. The stored value is one-based, so the
				// first choice writes 1 and the third writes 3.
				if ( select.GetPressIndex() != -1 )
				{
					a_CmdParam.m_iVarArray[select.GetResultIndex()] = select.GetPressIndex() + 1;
					
					select.SetVisible(false, false);
					
					// Progress returns to 0 so that the next CmdSelect starts by building a new
					// set of choices.
					a_CmdParam.m_iProgress = 0;
					
					iRet = -1;
				}
				break;
		}
		
		((CTextWindow)a_CmdParam.m_TextWindow).KeyWaitFlag = true;
		
		return iRet;
	}
	
	//============================================================
	//
	// 条件判断
	//
	//============================================================
	public static int _CmdIfComp(ref CScriptEngine.stCmdParam a_CmdParam, int a_iLeft, int a_iCompNum, int a_iRight)
	{
		// Comparison codes 0 to 5 are ==, !=, >=, <=, > and <. An unknown code leaves bComp false,
		// so 0 is pushed.
		bool bComp = false;
		switch ( a_iCompNum )
		{
			case 0://==(等しい)
				if ( a_iLeft == a_iRight ) 	{ bComp = true; } else { bComp = false; } break;
			case 1://!=(等しくない)
				if ( a_iLeft != a_iRight ) 	{ bComp = true; } else { bComp = false; } break;
			case 2://>=
				if ( a_iLeft >= a_iRight ) 	{ bComp = true; } else { bComp = false; } break;
			case 3://<=
				if ( a_iLeft <= a_iRight ) 	{ bComp = true; } else { bComp = false; } break;
			case 4://>
				if ( a_iLeft > a_iRight ) 	{ bComp = true; } else { bComp = false; } break;
			case 5://<
				if ( a_iLeft < a_iRight ) 	{ bComp = true; } else { bComp = false; } break;
		}
		
		// スタックにデータを追加
		if ( bComp )
		{
			// A result pushes 1 or 0. The And, Or and bracket commands push -1 to -4, so the same
			// stack holds both results and markers in the order the commands run.
			a_CmdParam.m_ScriptEngine.SetIfStackData(1);
		}
		else
		{
			a_CmdParam.m_ScriptEngine.SetIfStackData(0);
		}
		
		return -1;
	}
	
	//============================================================
	//
	// 条件判断:And
	//
	//============================================================
	public static int _CmdIfAnd(ref CScriptEngine.stCmdParam a_CmdParam)
	{
		a_CmdParam.m_ScriptEngine.SetIfStackData(-1);
		return -1;
	}
	
	//============================================================
	//
	// 条件判断:Or
	//
	//============================================================
	public static int _CmdIfOr(ref CScriptEngine.stCmdParam a_CmdParam)
	{
		a_CmdParam.m_ScriptEngine.SetIfStackData(-2);
		return -1;
	}
	
	//============================================================
	//
	// 条件判断:括弧開始
	//
	//============================================================
	public static int _CmdIfBracketStart(ref CScriptEngine.stCmdParam a_CmdParam)
	{
		a_CmdParam.m_ScriptEngine.SetIfStackData(-3);
		return -1;
	}
	
	//============================================================
	//
	// 条件判断:括弧終了
	//
	//============================================================
	public static int _CmdIfBracketEnd(ref CScriptEngine.stCmdParam a_CmdParam)
	{
		a_CmdParam.m_ScriptEngine.SetIfStackData(-4);
		return -1;
	}
	
	//============================================================
	//
	// 条件判断:実行
	//
	//============================================================
	public static int _CmdIfCalc(ref CScriptEngine.stCmdParam a_CmdParam, int a_iSize)
	{
		int iRet = -1;
		
		int index = 0;
		// The stack is evaluated from index 0. A true result returns -1; a false result returns
		// a_iSize, the same kind of value CmdGo returns for a jump.
		bool bRet = a_CmdParam.m_ScriptEngine.IfStackCalc(ref index, 0);
		if ( !bRet )
		{
			iRet = 0 + a_iSize;
		}
		
		return iRet;
	}

	//============================================================
	//
	// TextWindow の 可視性を切り替える
	//
	//============================================================
	public static int CmdSetTextWindowVisible(ref CScriptEngine.stCmdParam a_CmdParam, bool a_bFlag)
	{
		// The explicit cast throws on a window of another type; the null check only covers an
		// empty field.
		CTextWindow waku = (CTextWindow)a_CmdParam.m_TextWindow;
		if ( waku != null )
		{
			waku.Fade(a_bFlag, false);
		}
		return -1;
	}
	
	//============================================================
	//
	// 画面を揺らす
	//
	//============================================================
	public static int CmdShakeTextWindow(ref CScriptEngine.stCmdParam a_CmdParam, int a_iType, float a_fTime, float a_fForce)
	{
		CTextWindow waku = (CTextWindow)a_CmdParam.m_TextWindow;
		if ( waku != null )
		{
			// While an end request is pending, the shake time becomes 0. a_iType is cast to the
			// shake enum with no range check.
			if ( a_CmdParam.m_ScriptEngine.GetOtherProcessEndRequest(a_CmdParam.m_ScriptEngine.GetOtherProcessNum()) )
			{
				a_fTime = 0.0f;
			}
			waku.Shake((CTextWindow.eShake_Type)a_iType, a_fTime, a_fForce);
		}
		return -1;
	}
	
	//============================================================
	//
	// 画面を揺らすのまちい
	//
	//============================================================
	public static int CmdShakeTextWindowWait(ref CScriptEngine.stCmdParam a_CmdParam)
	{
		int iRet = -3;
		
		CTextWindow waku = (CTextWindow)a_CmdParam.m_TextWindow;
		if ( waku != null )
		{
			// When a skip is requested and the shake is still running, SkipShake is called but
			// this call still returns -3; the finished state is reported on a later call.
			if ( waku.IsShakeEnd() )
			{
				iRet = -1;
			}
			else if ( a_CmdParam.m_ScriptEngine.GetOtherProcessEndRequest(a_CmdParam.m_ScriptEngine.GetOtherProcessNum()) )
			{
				waku.SkipShake();
			}
		}
		
		return iRet;
	}
	
	//============================================================
	//
	// ランダム値ゲット
	//
	//============================================================
	public static int CmdGetRandomIntVar(ref CScriptEngine.stCmdParam a_CmdParam,
										  int a_iIntDataIndex,
										  int a_iRangeMin, 
										  int a_iRangeMax)
	{
		int iRet = -1;
		
		// Only the upper bound of the index is checked. Int Random.Range excludes its maximum, so
		// the +1 makes a_iRangeMax reachable: min 1 and max 6 give Range(1, 7), which yields 1 to
		// 6.
		if ( a_iIntDataIndex < a_CmdParam.m_iVarArray.Length )
		{
			a_CmdParam.m_iVarArray[a_iIntDataIndex] = Random.Range(a_iRangeMin, a_iRangeMax+1);
		}
		
		return iRet;
	}
	
	//============================================================
	//
	// ランダム値ゲット
	//
	//============================================================
	public static int CmdGetRandomFloatVar(ref CScriptEngine.stCmdParam a_CmdParam, 
										  int a_iFloatDataIndex, 
										  float a_fRangeMin, 
										  float a_fRangeMax)
	{
		int iRet = -1;
		
		if ( a_iFloatDataIndex < a_CmdParam.m_fVarArray.Length )
		{
			// Float Random.Range includes both ends, so no adjustment is applied here.
			a_CmdParam.m_fVarArray[a_iFloatDataIndex] = Random.Range(a_fRangeMin, a_fRangeMax);
		}
		
		return iRet;
	}
	
	
	
	
	//============================================================
	//
	// アクター全員モーションを再生
	//
	//============================================================
	public static int CmdPlayAllActorMotion(ref CScriptEngine.stCmdParam a_CmdParam)
	{
		// Actor types 0 to 3 are walked, which matches the a_iType < 4 checks in the per-type
		// commands.
		for( int iActorType = 0; iActorType < 4; iActorType++ )
		{
			CmdPlayAllOfTypeMotion(ref a_CmdParam, iActorType);
		}
		return -1;
	}
	
	//============================================================
	//
	// アクター全員モーションを停止
	//
	//============================================================
	public static int CmdStopAllActorMotion(ref CScriptEngine.stCmdParam a_CmdParam)
	{
		for( int iActorType = 0; iActorType < 4; iActorType++ )
		{
			CmdStopAllOfTypeMotion(ref a_CmdParam, iActorType);
		}
		return -1;
	}
	
	//============================================================
	//
	// １タイプのアクター全員モーションを再生
	//
	//============================================================
	public static int CmdPlayAllOfTypeMotion(ref CScriptEngine.stCmdParam a_CmdParam, int a_iType)
	{
		// Only the upper bound of the type is checked. Slots with main ID -1 are empty and
		// skipped; every other slot is resolved again by its main and sub ID.
		if ( a_iType < 4 )
		{
			for ( int j = 0; j < a_CmdParam.m_ScriptParam.m_ActorParam[a_iType].Length; j++ )
			{
				int iMainID	= a_CmdParam.m_ScriptParam.m_ActorParam[a_iType][j].m_iMainID;
				int iSubID	= a_CmdParam.m_ScriptParam.m_ActorParam[a_iType][j].m_iSubID;
				
				if ( iMainID != -1 )
				{
					CmdPlayActorMotion(ref a_CmdParam, a_iType, iMainID, iSubID);
				}
			}
		}
		return -1;
	}
	
	//============================================================
	//
	// １タイプのアクター全員モーションを停止
	//
	//============================================================
	public static int CmdStopAllOfTypeMotion(ref CScriptEngine.stCmdParam a_CmdParam, int a_iType)
	{
		if ( a_iType < 4 )
		{
			for ( int j = 0; j < a_CmdParam.m_ScriptParam.m_ActorParam[a_iType].Length; j++ )
			{
				int iMainID	= a_CmdParam.m_ScriptParam.m_ActorParam[a_iType][j].m_iMainID;
				int iSubID	= a_CmdParam.m_ScriptParam.m_ActorParam[a_iType][j].m_iSubID;
				
				if ( iMainID != -1 )
				{
					CmdStopActorMotion(ref a_CmdParam, a_iType, iMainID, iSubID);
				}
			}
		}
		return -1;
	}
	
	//-----------------------------------------------------
	
	
	//============================================================
	//
	// 指定したアクターにモーションをロード(アクターを生成してから行ってください)
	//
	//============================================================
	public static int CmdLoadActorMotion(ref CScriptEngine.stCmdParam a_CmdParam, int a_iType, int a_iMainID, int a_iSubID, int a_iMotPackID)
	{
		if ( a_iType < 4 )
		{
			// Characters load a music motion pack and other actor types load an ordinary one. A
			// missing actor makes the command do nothing and still return -1.
			int iHandle = a_CmdParam.m_ScriptParam.GetActorParamHandle((CScriptParam.eActorType)a_iType, a_iMainID, a_iSubID);
			if ( a_iType == (int)CScriptParam.eActorType.CHARACTER )
			{
				//キャラクター
				CCharacter pActor = CMonoSingleton<CActorManager>.Instance.GetActor(iHandle) as CCharacter;
				if ( pActor != null )
				{
					pActor.LoadMusicMotion(a_iMotPackID);
				}
			}
			else
			{
				CActorBase pActor = CMonoSingleton<CActorManager>.Instance.GetActor(iHandle);
				if ( pActor != null )
				{
					pActor.LoadMotion(a_iMotPackID);
				}
			}
		}
		return -1;
	}
	
	//============================================================
	//
	// 指定したアクターのモーションを再生
	//
	//============================================================
	public static int CmdPlayActorMotion(ref CScriptEngine.stCmdParam a_CmdParam, int a_iType, int a_iMainID, int a_iSubID)
	{
		if ( a_iType < 4 )
		{
			int iHandle = a_CmdParam.m_ScriptParam.GetActorParamHandle((CScriptParam.eActorType)a_iType, a_iMainID, a_iSubID);
			if ( a_iType == (int)CScriptParam.eActorType.CHARACTER )
			{
				//キャラクター
				CCharacter pActor = CMonoSingleton<CActorManager>.Instance.GetActor(iHandle) as CCharacter;
				if ( pActor != null )
				{
					// Characters play their music motion and other types their ordinary motion; a
					// missing actor or motion is skipped without waiting.
					CCustomMotion pMotion = pActor.GetMusicMotion();
					if ( pMotion != null )
					{
						pMotion.PlayMotion();
					}
				}
			}
			else
			{
				CActorBase pActor = CMonoSingleton<CActorManager>.Instance.GetActor(iHandle);
				if ( pActor != null )
				{
					CMotion pMotion = pActor.GetMotion();
					if ( pMotion != null )
					{
						pMotion.PlayMotion();
					}
				}
			}
		}
		return -1;
	}
	
	//============================================================
	//
	// 指定したアクターのモーションを停止
	//
	//============================================================
	public static int CmdStopActorMotion(ref CScriptEngine.stCmdParam a_CmdParam, int a_iType, int a_iMainID, int a_iSubID)
	{
		if ( a_iType < 4 )
		{
			int iHandle = a_CmdParam.m_ScriptParam.GetActorParamHandle((CScriptParam.eActorType)a_iType, a_iMainID, a_iSubID);
			if ( a_iType == (int)CScriptParam.eActorType.CHARACTER )
			{
				//キャラクター
				CCharacter pActor = CMonoSingleton<CActorManager>.Instance.GetActor(iHandle) as CCharacter;
				if ( pActor != null )
				{
					// Stopping mirrors playback: characters use the music motion, and other types
					// use the ordinary motion.
					CCustomMotion pMotion = pActor.GetMusicMotion();
					if ( pMotion != null )
					{
						pMotion.StopMotion();
					}
				}
			}
			else
			{
				CActorBase pActor = CMonoSingleton<CActorManager>.Instance.GetActor(iHandle);
				if ( pActor != null )
				{
					CMotion pMotion = pActor.GetMotion();
					if ( pMotion != null )
					{
						pMotion.StopMotion();
					}
				}
			}
		}
		return -1;
	}
	
	//============================================================
	//
	// 指定したアクターモーションのロードの終了を待つ
	//
	//============================================================
	public static int CmdLoadActorMotionWait(ref CScriptEngine.stCmdParam a_CmdParam, int a_iType, int a_iMainID, int a_iSubID)
	{
		// The command keeps returning -3 until the actor exists and its load reports done, so a
		// handle with no actor keeps it waiting.
		int iRet = -3;
		
		if ( a_iType < 4 )
		{
			int iHandle = a_CmdParam.m_ScriptParam.GetActorParamHandle((CScriptParam.eActorType)a_iType, a_iMainID, a_iSubID);
			if ( a_iType == (int)CScriptParam.eActorType.CHARACTER )
			{
				//キャラクター
				CCharacter pActor = CMonoSingleton<CActorManager>.Instance.GetActor(iHandle) as CCharacter;
				if ( pActor != null )
				{
					if ( pActor.IsLoadMusicMotionEnd() )
					{
						iRet = -1;
					}
				}
			}
			else
			{
				CActorBase pActor = CMonoSingleton<CActorManager>.Instance.GetActor(iHandle);
				if ( pActor != null )
				{
					if ( pActor.IsLoadMotionEnd() )
					{
						iRet = -1;
					}
				}
			}
		}
		return iRet;
	}

	//============================================================
	//
	// 指定したアクターのモーションを変更
	//
	//============================================================
	public static int CmdChangeActorMotion(ref CScriptEngine.stCmdParam a_CmdParam, int a_iType, int a_iMainID, int a_iSubID, int a_iParamIndex, float a_fTime = -1.0f)
	{
		if ( a_iType < 4 )
		{
			int iHandle = a_CmdParam.m_ScriptParam.GetActorParamHandle((CScriptParam.eActorType)a_iType, a_iMainID, a_iSubID);
			if ( a_iType == (int)CScriptParam.eActorType.CHARACTER )
			{
				//キャラクター
				CCharacter pActor = CMonoSingleton<CActorManager>.Instance.GetActor(iHandle) as CCharacter;
				if ( pActor != null )
				{
					CCustomMotion pMotion = pActor.GetMusicMotion();
					if ( pMotion != null )
					{
						// While an end request is pending, the change time becomes 0; otherwise
						// the default -1.0 is passed on unchanged.
						if ( a_CmdParam.m_ScriptEngine.GetOtherProcessEndRequest(a_CmdParam.m_ScriptEngine.GetOtherProcessNum()) )
						{
							a_fTime = 0.0f;
						}
						pMotion.ChangeMotion(a_iParamIndex, a_fTime);
					}
				}
			}
			else
			{
				CActorBase pActor = CMonoSingleton<CActorManager>.Instance.GetActor(iHandle);
				if ( pActor != null )
				{
					CMotion pMotion = pActor.GetMotion();
					if ( pMotion != null )
					{
						if ( a_CmdParam.m_ScriptEngine.GetOtherProcessEndRequest(a_CmdParam.m_ScriptEngine.GetOtherProcessNum()) )
						{
							a_fTime = 0.0f;
						}
						pMotion.ChangeMotion(a_iParamIndex, a_fTime);
					}
				}
			}
		}
		return -1;
	}
	
	//============================================================
	//
	// アクターのモーションが終了するのを待つ
	//
	//============================================================
	public static int CmdActorMotionWait(ref CScriptEngine.stCmdParam a_CmdParam, int a_iType, int a_iMainID, int a_iSubID, int a_iLoopNum = 1)
	{
		int iRet = -3;
		
		if ( a_iType < 4 )
		{
			int iHandle = a_CmdParam.m_ScriptParam.GetActorParamHandle((CScriptParam.eActorType)a_iType, a_iMainID, a_iSubID);
			CActorBase pActor = CMonoSingleton<CActorManager>.Instance.GetActor(iHandle);
			if ( pActor != null )
			{
				// The wait checks GetMotion for every type, characters included, and counts
				// a_iLoopNum loops (default 1) before returning -1.
				CMotion pMotion = pActor.GetMotion();
				if ( pMotion != null )
				{
					if ( pMotion.isMotionEnd(a_iLoopNum) )
					{
						iRet = -1;
					}
				}
			}
		}
		return iRet;
	}
	
	//============================================================
	//
	// アクターの座標を設定
	//
	//============================================================
	public static int CmdSetActorPos(ref CScriptEngine.stCmdParam a_CmdParam, 
										int a_iActorType, 
										int a_iMainID, 
										int a_iSubID,
										float a_fPosX, 
										float a_fPosY, 
										float a_fPosZ,
										float a_fTime = 0.0f,
										int a_iType = 1)
	{
		if ( a_iActorType < 4 )
		{
			int iHandle = a_CmdParam.m_ScriptParam.GetActorParamHandle((CScriptParam.eActorType)a_iActorType, a_iMainID, a_iSubID);
			CActorBase pActor = CMonoSingleton<CActorManager>.Instance.GetActor(iHandle);
			if ( pActor != null )
			{
				// The move time becomes 0 while an end request is pending. a_iType (default 1) is
				// passed to SetPosition unchanged.
				if ( a_CmdParam.m_ScriptEngine.GetOtherProcessEndRequest(a_CmdParam.m_ScriptEngine.GetOtherProcessNum()) )
				{
					a_fTime = 0.0f;
				}
				
				pActor.SetPosition(a_fPosX, a_fPosY, a_fPosZ, a_fTime, a_iType);
				
			}
		}
		return -1;
	}
	
	//============================================================
	//
	// アクターの座標を加算
	//
	//============================================================
	public static int CmdAddActorPos(ref CScriptEngine.stCmdParam a_CmdParam, 
										int a_iActorType, 
										int a_iMainID, 
										int a_iSubID,
										float a_fPosX, 
										float a_fPosY, 
										float a_fPosZ,
										float a_fTime = 0.0f,
										int a_iType = 1)
	{
		if ( a_iActorType < 4 )
		{
			int iHandle = a_CmdParam.m_ScriptParam.GetActorParamHandle((CScriptParam.eActorType)a_iActorType, a_iMainID, a_iSubID);
			CActorBase pActor = CMonoSingleton<CActorManager>.Instance.GetActor(iHandle);
			if ( pActor != null )
			{
				// The offset is added to the position read at call time. Example: (1, 0, 2) plus
				// (0.5, 0, -1) gives a target of (1.5, 0, 1).
				Vector3 pos = pActor.GetPosition();
				
				if ( a_CmdParam.m_ScriptEngine.GetOtherProcessEndRequest(a_CmdParam.m_ScriptEngine.GetOtherProcessNum()) )
				{
					a_fTime = 0.0f;
				}
				
				pActor.SetPosition(pos.x + a_fPosX, pos.y + a_fPosY, pos.z + a_fPosZ, a_fTime, a_iType);
				
			}
		}
		return -1;
	}
	
	//============================================================
	//
	// アクターの座標補間が終わるまで待つ
	//
	//============================================================
	public static int CmdActorPosWait(ref CScriptEngine.stCmdParam a_CmdParam, int a_iActorType, int a_iMainID, int a_iSubID)
	{
		int iRet = -3;
		if ( a_iActorType < 4 )
		{
			int iHandle = a_CmdParam.m_ScriptParam.GetActorParamHandle((CScriptParam.eActorType)a_iActorType, a_iMainID, a_iSubID);
			CActorBase pActor = CMonoSingleton<CActorManager>.Instance.GetActor(iHandle);
			if ( pActor != null )
			{
				// The end check runs before the skip, so the call that skips a move still returns
				// -3, and completion is seen on a later call.
				if ( pActor.IsEndMovePosition() )
				{
					iRet = -1;
				}
				
				if ( a_CmdParam.m_ScriptEngine.GetOtherProcessEndRequest(a_CmdParam.m_ScriptEngine.GetOtherProcessNum()) )
				{
					pActor.SkipMovePosition();
				}
			}
		}
		return iRet;
	}
	
	
	//============================================================
	//
	// アクターの回転を設定
	//
	//============================================================
	public static int CmdSetActorRot(ref CScriptEngine.stCmdParam a_CmdParam,
										  int a_iActorType, 
										  int a_iMainID, 
										  int a_iSubID,
										  float a_fRotX, 
										  float a_fRotY, 
										  float a_fRotZ,
										  float a_fTime = 0.0f,
										  int a_iType = 1)
	{
		if ( a_iActorType < 4 )
		{
			int iHandle = a_CmdParam.m_ScriptParam.GetActorParamHandle((CScriptParam.eActorType)a_iActorType, a_iMainID, a_iSubID);
			CActorBase pActor = CMonoSingleton<CActorManager>.Instance.GetActor(iHandle);
			if ( pActor != null )
			{
				if ( a_CmdParam.m_ScriptEngine.GetOtherProcessEndRequest(a_CmdParam.m_ScriptEngine.GetOtherProcessNum()) )
				{
					a_fTime = 0.0f;
				}
				
				// The Euler angles in degrees are turned into a quaternion before being passed on,
				// and the time is zeroed while an end request is pending.
				pActor.SetRotate(Quaternion.Euler(new Vector3(a_fRotX, a_fRotY, a_fRotZ)), a_fTime, a_iType );
				
			}
		}
		return -1;
	}
	
	//============================================================
	//
	// アクターの回転を加算
	//
	//============================================================
	public static int CmdAddActorRot(ref CScriptEngine.stCmdParam a_CmdParam,
										  int a_iActorType, 
										  int a_iMainID, 
										  int a_iSubID,
										  float a_fRotX, 
										  float a_fRotY, 
										  float a_fRotZ,
										  float a_fTime = 0.0f,
										  int a_iType = 1)
	{
		if ( a_iActorType < 4 )
		{
			int iHandle = a_CmdParam.m_ScriptParam.GetActorParamHandle((CScriptParam.eActorType)a_iActorType, a_iMainID, a_iSubID);
			CActorBase pActor = CMonoSingleton<CActorManager>.Instance.GetActor(iHandle);
			if ( pActor != null )
			{
				// The current rotation is read as Euler angles in the 0 to 360 range, and the
				// offsets are added per axis. Example: y 350 plus 20 gives 370, which
				// Quaternion.Euler treats the same as 10.
				Quaternion quat = pActor.GetRotate();
				Vector3 Euler = quat.eulerAngles;
				
				if ( a_CmdParam.m_ScriptEngine.GetOtherProcessEndRequest(a_CmdParam.m_ScriptEngine.GetOtherProcessNum()) )
				{
					a_fTime = 0.0f;
				}
				
				pActor.SetRotate(Quaternion.Euler(new Vector3(a_fRotX + Euler.x, a_fRotY + Euler.y, a_fRotZ + Euler.z)), a_fTime, a_iType );
				
			}
		}
		return -1;
	}
	
	//============================================================
	//
	// アクターの回転補間が終わるまで待つ
	//
	//============================================================
	public static int CmdActorRotWait(ref CScriptEngine.stCmdParam a_CmdParam, int a_iActorType, int a_iMainID, int a_iSubID)
	{
		int iRet = -3;
		if ( a_iActorType < 4 )
		{
			int iHandle = a_CmdParam.m_ScriptParam.GetActorParamHandle((CScriptParam.eActorType)a_iActorType, a_iMainID, a_iSubID);
			CActorBase pActor = CMonoSingleton<CActorManager>.Instance.GetActor(iHandle);
			if ( pActor != null )
			{
				// As with position, the skip happens after the end check, so the skipping call
				// still returns -3.
				if ( pActor.IsEndMoveRotate() )
				{
					iRet = -1;
				}
				
				if ( a_CmdParam.m_ScriptEngine.GetOtherProcessEndRequest(a_CmdParam.m_ScriptEngine.GetOtherProcessNum()) )
				{
					pActor.SkipMoveRotate();
				}
			}
		}
		return iRet;
	}
	
	//============================================================
	//
	// 指定したアクターの表示状態を切り替え
	//
	//============================================================
	public static int CmdSetActorVisible(ref CScriptEngine.stCmdParam a_CmdParam,
										  int a_iActorType, 
										  int a_iMainID, 
										  int a_iSubID, 
										  bool a_bFlag)
	{
		// This is the only command in the class that returns -4, and it returns -4 whether or not
		// an actor was found.
		int iRet = -4;
		if ( a_iActorType < 4 )
		{
			int iHandle = a_CmdParam.m_ScriptParam.GetActorParamHandle((CScriptParam.eActorType)a_iActorType, a_iMainID, a_iSubID);
			CActorBase pActor = CMonoSingleton<CActorManager>.Instance.GetActor(iHandle);
			if ( pActor != null )
			{
				pActor.SetActive(a_bFlag);
			}
		}
		return iRet;
	}
	
	//============================================================
	//
	// メッセージ（引数で渡す）
	//
	//============================================================
	public static int CmdMessageArgVariable(ref CScriptEngine.stCmdParam a_CmdParam, int a_iSpeakerID, int a_iMsgID, int a_iVoiceNum)
	{
		// The explicit cast to short truncates values outside the short range in an unchecked
		// context; for example, 40000 becomes -25536.
		return CmdMsg(ref a_CmdParam, (short)a_iSpeakerID, a_iMsgID, a_iVoiceNum);
	}
	
	//============================================================
	//
	// （内部処理用）メッセージ（引数で渡す）：終了処理
	//
	//============================================================
	public static int CmdMessageArgVariableEnd(ref CScriptEngine.stCmdParam a_CmdParam)
	{
		// Reuses the normal message end steps, so its progress lives in the same m_iMsgProgress
		// field.
		return _CmdMsgEnd(ref a_CmdParam);
	}
	
	//============================================================
	//
	// TextWindowをリセットする
	//
	//============================================================
	public static int CmdClearTextWindow(ref CScriptEngine.stCmdParam a_CmdParam)
	{
		CTextWindow waku = (CTextWindow)a_CmdParam.m_TextWindow;
		if ( waku != null )
		{
			// Only the window's text is reset, and a null window is skipped.
			waku.TextReset();
		}
		return -1;
	}
	
	//============================================================
	//
	// フェードの読み込みアイコンのアクティブを操作
	//
	//============================================================
	public static int CmdSetActiveFadeLoadIcon(ref CScriptEngine.stCmdParam a_CmdParam, bool a_bFlag)
	{
		// Passes the flag straight to the fade manager's read-icon setting.
		CMonoSingleton<CFadeManager>.Instance.SetReadIconDraw(a_bFlag);
		return -1;
	}
	
}
