/*
 * Static command handlers that let an adventure script load, pose, animate and remove character
 * actors. A character is identified by a pair of character ID and class ID, which CScriptParam
 * maps to an actor handle owned by CActorManager. The load command registers that handle, and
 * every later command looks it up the same way to reach the CCharacter. Commands that start an
 * action return -1 at once, while the matching Wait commands return -3 until the actor reports
 * that the action has finished. Before starting or waiting, many commands check
 * GetOtherProcessEndRequest; if it is set, they zero transition times or skip transitions so the
 * effect completes at once.
 */
using UnityEngine;

internal static class CCmdCharacter
{
    public static int CmdLoadChara(
    ref CScriptEngine.stCmdParam a_CmdParam,
    int a_iCharaID,
    string a_sClass,
    string a_sClothID,
    int a_iHeadColor = 1,
    int a_iBodyColor = 1,
    int a_iHipColor = 1)
    {
        return -1;
    }

    public static int CmdLoadCharaFromID(
    ref CScriptEngine.stCmdParam a_CmdParam,
    int a_iCharaID,
    int a_iClassID,
    int a_iHeadID,
    int a_iBodyID,
    int a_iHipID,
    int a_iHeadColor = 1,
    int a_iBodyColor = 1,
    int a_iHipColor = 1)
    {
        // The result stays -1 whatever Attach returns, so the caller cannot tell from this value
        // whether creation succeeded; CmdLoadCharaWait is the way to find out.
        int num = -1;
        CActorManager instance = CMonoSingleton<CActorManager>.Instance;
        // Create() is called on the setup object before any model or color slot is written.
        CCharacter.CSetupParameter create = new CCharacter.CSetupParameter();
        create.Create();
        // Slot 0 of both lists holds the head, slot 1 the body and slot 2 the hip, so model and
        // color entries at the same index belong to the same part.
        create.m_iModelIDList[0] = a_iHeadID;
        create.m_iModelIDList[1] = a_iBodyID;
        create.m_iModelIDList[2] = a_iHipID;
        create.m_iColorIDList[0] = a_iHeadColor;
        create.m_iColorIDList[1] = a_iBodyColor;
        create.m_iColorIDList[2] = a_iHipColor;
        // The category and class values are written as given; the class ID is cast from int to
        // uint, so a negative ID wraps to a large unsigned value.
        create.m_iCategory = 1;
        create.m_iMstIdolID = a_iCharaID;
        create.m_uiClassNum = (uint)a_iClassID;
        // The new CCharacter component is registered with the manager together with its setup
        // data, and the returned handle is the only reference kept to it.
        int actorHandle = instance.Attach(instance.CreateActorComponent<CCharacter>(), create);
        // Stores the handle under the (character ID, class ID) pair. Every other method in this
        // class finds the actor through this entry, so loading the same pair again replaces the
        // handle it resolves to.
        a_CmdParam.m_ScriptParam.SetActorParam(CScriptParam.eActorType.eAT_CHARA, a_iCharaID, a_iClassID, actorHandle);
        return num;
    }

    public static int CmdLoadCharaWait(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iCharaID,
      int a_iClassID)
    {
        // Starts at -3 and changes to -1 only on a call that finds the actor and sees that it has
        // finished creating.
        int num = -3;
        int paramHandle = a_CmdParam.m_ScriptParam.GetActorParamHandle(CScriptParam.eActorType.eAT_CHARA, a_iCharaID, a_iClassID);
        CCharacter actor = CMonoSingleton<CActorManager>.Instance.GetActor(paramHandle) as CCharacter;
        // Every call that sees m_bCreate set runs Attach again. If the actor is not found, the
        // result stays -3 on every call.
        if ((UnityEngine.Object)actor != (UnityEngine.Object)null && actor.m_bCreate)
        {
            // Passing a null GameObject together with the node name "CharacterNode" places the
            // actor under the named node instead of an explicit parent object.
            actor.Attach((GameObject)null, "CharacterNode");
            num = -1;
        }
        return num;
    }

    public static int CmdSetCharaVisible(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iCharaID,
      int a_iClassID,
      bool a_bFlag)
    {
        // The shared actor routine in CCmdSystem receives eAT_CHARA cast to int, so characters
        // follow the same visibility rules as other actor types.
        return CCmdSystem.CmdSetActorVisible(ref a_CmdParam, (int)CScriptParam.eActorType.eAT_CHARA, a_iCharaID, a_iClassID, a_bFlag);
    }

    public static int CmdLoadCharaMotion(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iCharaID,
      int a_iClassID,
      int a_iMotPackID)
    {
        // Motion loading is done by the generic actor code; only the actor type is fixed to
        // character here.
        return CCmdSystem.CmdLoadActorMotion(ref a_CmdParam, (int)CScriptParam.eActorType.eAT_CHARA, a_iCharaID, a_iClassID, a_iMotPackID);
    }

    public static int CmdLoadCharaMotionWait(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iCharaID,
      int a_iClassID)
    {
        // Whether this waits is decided by CCmdSystem; the return value is passed through
        // unchanged.
        return CCmdSystem.CmdLoadActorMotionWait(ref a_CmdParam, (int)CScriptParam.eActorType.eAT_CHARA, a_iCharaID, a_iClassID);
    }

    public static int CmdPlayCharaMotion(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iCharaID,
      int a_iClassID)
    {
        // Plays the motion loaded for this character and class through the generic actor path.
        return CCmdSystem.CmdPlayActorMotion(ref a_CmdParam, (int)CScriptParam.eActorType.eAT_CHARA, a_iCharaID, a_iClassID);
    }

    public static int CmdStopCharaMotion(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iCharaID,
      int a_iClassID)
    {
        // Stops the character's motion through the shared actor code, which resolves the same
        // actor-type key.
        return CCmdSystem.CmdStopActorMotion(ref a_CmdParam, (int)CScriptParam.eActorType.eAT_CHARA, a_iCharaID, a_iClassID);
    }

    public static int CmdChangeCharaMotion(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iCharaID,
      int a_iClassID,
      int a_iParamIndex,
      float a_fTime = -1f)
    {
        // The default time of -1 is passed through as is, so any special meaning of a negative
        // time is decided by CmdChangeActorMotion.
        return CCmdSystem.CmdChangeActorMotion(ref a_CmdParam, (int)CScriptParam.eActorType.eAT_CHARA, a_iCharaID, a_iClassID, a_iParamIndex, a_fTime);
    }

    public static int CmdCharaMotionWait(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iCharaID,
      int a_iClassID,
      int a_iLoopNum = 1)
    {
        // The loop count defaults to 1 and is passed to the generic motion wait, which returns the
        // result.
        return CCmdSystem.CmdActorMotionWait(ref a_CmdParam, (int)CScriptParam.eActorType.eAT_CHARA, a_iCharaID, a_iClassID, a_iLoopNum);
    }

    public static int CmdLoadCharaMorph(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iCharaID,
      int a_iClassID,
      int a_iMorphPackID)
    {
        // Only starts the morph load; completion is checked separately by CmdLoadCharaMorphWait.
        int paramHandle = a_CmdParam.m_ScriptParam.GetActorParamHandle(CScriptParam.eActorType.eAT_CHARA, a_iCharaID, a_iClassID);
        CCharacter actor = CMonoSingleton<CActorManager>.Instance.GetActor(paramHandle) as CCharacter;
        if ((UnityEngine.Object)actor != (UnityEngine.Object)null)
            actor.LoadMorph(a_iMorphPackID);
        // Returns -1 even when the actor was not found, so a missing character is ignored without
        // error.
        return -1;
    }

    public static int CmdLoadCharaMorphWait(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iCharaID,
      int a_iClassID)
    {
        // -3 until the actor exists and IsLoadMorphEnd reports true, then -1. A missing actor
        // keeps it at -3.
        int num = -3;
        int paramHandle = a_CmdParam.m_ScriptParam.GetActorParamHandle(CScriptParam.eActorType.eAT_CHARA, a_iCharaID, a_iClassID);
        CCharacter actor = CMonoSingleton<CActorManager>.Instance.GetActor(paramHandle) as CCharacter;
        if ((UnityEngine.Object)actor != (UnityEngine.Object)null && actor.IsLoadMorphEnd())
            num = -1;
        return num;
    }

    public static int CmdChangeCharaFace(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iCharaID,
      int a_iClassID,
      int a_iFaceID,
      float a_fTime = 0.0f)
    {
        int paramHandle = a_CmdParam.m_ScriptParam.GetActorParamHandle(CScriptParam.eActorType.eAT_CHARA, a_iCharaID, a_iClassID);
        CCharacter actor = CMonoSingleton<CActorManager>.Instance.GetActor(paramHandle) as CCharacter;
        if ((UnityEngine.Object)actor != (UnityEngine.Object)null)
        {
            // If an end request is pending, the time is forced to 0 so the face change takes
            // effect at once instead of blending.
            if (a_CmdParam.m_ScriptEngine.GetOtherProcessEndRequest(a_CmdParam.m_ScriptEngine.GetOtherProcessNum()))
                a_fTime = 0f;
            // The face is set through the actor's face morph component; CmdCharaFaceWait later
            // polls that same component.
            actor.m_MorphFace.Set(a_iFaceID, a_fTime);
        }
        return -1;
    }

    public static int CmdResetCharaFace(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iCharaID,
      int a_iClassID,
      float a_fTime = 0.0f)
    {
        int paramHandle = a_CmdParam.m_ScriptParam.GetActorParamHandle(CScriptParam.eActorType.eAT_CHARA, a_iCharaID, a_iClassID);
        CCharacter actor = CMonoSingleton<CActorManager>.Instance.GetActor(paramHandle) as CCharacter;
        if ((UnityEngine.Object)actor != (UnityEngine.Object)null)
        {
            if (a_CmdParam.m_ScriptEngine.GetOtherProcessEndRequest(a_CmdParam.m_ScriptEngine.GetOtherProcessNum()))
                a_fTime = 0f;
            // Reset uses the possibly zeroed time, so under an end request the face snaps back to
            // its default immediately.
            actor.m_MorphFace.Reset(a_fTime);
        }
        return -1;
    }

    public static int CmdCharaFaceWait(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iCharaID,
      int a_iClassID)
    {
        // The actor is looked up fresh on every poll, so deleting the character between calls
        // leaves this returning -3.
        int num = -3;
        int paramHandle = a_CmdParam.m_ScriptParam.GetActorParamHandle(CScriptParam.eActorType.eAT_CHARA, a_iCharaID, a_iClassID);
        CCharacter actor = CMonoSingleton<CActorManager>.Instance.GetActor(paramHandle) as CCharacter;
        if ((UnityEngine.Object)actor != (UnityEngine.Object)null)
        {
            // Completion is tested before any skip below. A call that triggers the skip still
            // reports the state it found, and the finished state shows up on the next call.
            if (actor.m_MorphFace.IsEnd())
                num = -1;
            if (a_CmdParam.m_ScriptEngine.GetOtherProcessEndRequest(a_CmdParam.m_ScriptEngine.GetOtherProcessNum()))
                actor.m_MorphFace.SkipTransition();
        }
        return num;
    }

    public static int CmdChangeCharaHand(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iCharaID,
      int a_iClassID,
      int a_iLeftHandID,
      int a_iRightHandID,
      float a_fTime = 0.0f)
    {
        int paramHandle = a_CmdParam.m_ScriptParam.GetActorParamHandle(CScriptParam.eActorType.eAT_CHARA, a_iCharaID, a_iClassID);
        CCharacter actor = CMonoSingleton<CActorManager>.Instance.GetActor(paramHandle) as CCharacter;
        if ((UnityEngine.Object)actor != (UnityEngine.Object)null)
        {
            // Both hands share a single transition time, which is zeroed when an end request is
            // pending.
            if (a_CmdParam.m_ScriptEngine.GetOtherProcessEndRequest(a_CmdParam.m_ScriptEngine.GetOtherProcessNum()))
                a_fTime = 0f;
            // Left and right hand IDs are set in one call on the hand morph component, so they
            // change together.
            actor.m_MorphHand.Set(a_iLeftHandID, a_iRightHandID, a_fTime);
        }
        return -1;
    }

    public static int CmdResetCharaHand(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iCharaID,
      int a_iClassID,
      float a_fTime = 0.0f)
    {
        int paramHandle = a_CmdParam.m_ScriptParam.GetActorParamHandle(CScriptParam.eActorType.eAT_CHARA, a_iCharaID, a_iClassID);
        CCharacter actor = CMonoSingleton<CActorManager>.Instance.GetActor(paramHandle) as CCharacter;
        if ((UnityEngine.Object)actor != (UnityEngine.Object)null)
        {
            if (a_CmdParam.m_ScriptEngine.GetOtherProcessEndRequest(a_CmdParam.m_ScriptEngine.GetOtherProcessNum()))
                a_fTime = 0f;
            // Resets both hands with the same time. Under an end request that time is 0, so the
            // reset is instant.
            actor.m_MorphHand.Reset(a_fTime);
        }
        return -1;
    }

    public static int CmdCharaHandWait(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iCharaID,
      int a_iClassID)
    {
        // Same polling pattern as the face wait, applied to the hand morph component.
        int num = -3;
        int paramHandle = a_CmdParam.m_ScriptParam.GetActorParamHandle(CScriptParam.eActorType.eAT_CHARA, a_iCharaID, a_iClassID);
        CCharacter actor = CMonoSingleton<CActorManager>.Instance.GetActor(paramHandle) as CCharacter;
        if ((UnityEngine.Object)actor != (UnityEngine.Object)null)
        {
            // The end check comes before the skip, so the result reflects the hand state at the
            // start of this call.
            if (actor.m_MorphHand.IsEnd())
                num = -1;
            if (a_CmdParam.m_ScriptEngine.GetOtherProcessEndRequest(a_CmdParam.m_ScriptEngine.GetOtherProcessNum()))
                actor.m_MorphHand.SkipTransition();
        }
        return num;
    }

    public static int CmdSetCharaPos(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iCharaID,
      int a_iClassID,
      float a_fPosX,
      float a_fPosY,
      float a_fPosZ,
      float a_fTime = 0.0f,
      int a_iType = 1)
    {
        // The time defaults to 0 and the type to 1; both are handed unchanged to the shared
        // set-position routine.
        return CCmdSystem.CmdSetActorPos(ref a_CmdParam, (int)CScriptParam.eActorType.eAT_CHARA, a_iCharaID, a_iClassID, a_fPosX, a_fPosY, a_fPosZ, a_fTime, a_iType);
    }

    public static int CmdAddCharaPos(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iCharaID,
      int a_iClassID,
      float a_fPosX,
      float a_fPosY,
      float a_fPosZ,
      float a_fTime = 0.0f,
      int a_iType = 1)
    {
        // Adds to the current position through CCmdSystem. CmdAddCharaOrientPos also calls this
        // after rotating its offset.
        return CCmdSystem.CmdAddActorPos(ref a_CmdParam, (int)CScriptParam.eActorType.eAT_CHARA, a_iCharaID, a_iClassID, a_fPosX, a_fPosY, a_fPosZ, a_fTime, a_iType);
    }

    public static int CmdCharaPosWait(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iCharaID,
      int a_iClassID)
    {
        // Waits on the position transition of this character through the generic actor wait.
        return CCmdSystem.CmdActorPosWait(ref a_CmdParam, (int)CScriptParam.eActorType.eAT_CHARA, a_iCharaID, a_iClassID);
    }

    public static int CmdSetCharaRot(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iCharaID,
      int a_iClassID,
      float a_fRotX,
      float a_fRotY,
      float a_fRotZ,
      float a_fTime = 0.0f,
      int a_iType = 1)
    {
        // Rotation values are passed unchanged to the shared actor code.
        return CCmdSystem.CmdSetActorRot(ref a_CmdParam, (int)CScriptParam.eActorType.eAT_CHARA, a_iCharaID, a_iClassID, a_fRotX, a_fRotY, a_fRotZ, a_fTime, a_iType);
    }

    public static int CmdAddCharaRot(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iCharaID,
      int a_iClassID,
      float a_fRotX,
      float a_fRotY,
      float a_fRotZ,
      float a_fTime = 0.0f,
      int a_iType = 1)
    {
        // Relative rotation through the shared actor routine, with the same defaults as the
        // absolute version.
        return CCmdSystem.CmdAddActorRot(ref a_CmdParam, (int)CScriptParam.eActorType.eAT_CHARA, a_iCharaID, a_iClassID, a_fRotX, a_fRotY, a_fRotZ, a_fTime, a_iType);
    }

    public static int CmdCharaRotWait(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iCharaID,
      int a_iClassID)
    {
        // The rotation wait result comes directly from CmdActorRotWait.
        return CCmdSystem.CmdActorRotWait(ref a_CmdParam, (int)CScriptParam.eActorType.eAT_CHARA, a_iCharaID, a_iClassID);
    }

    public static int CmdMoveCharaEye(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iCharaID,
      int a_iClassID,
      float a_fLeftX,
      float a_fLeftY,
      float a_fRightX,
      float a_fRightY,
      float a_fLeftTime,
      float a_fRightTime,
      int a_iType = 1)
    {
        int paramHandle = a_CmdParam.m_ScriptParam.GetActorParamHandle(CScriptParam.eActorType.eAT_CHARA, a_iCharaID, a_iClassID);
        CCharacter actor = CMonoSingleton<CActorManager>.Instance.GetActor(paramHandle) as CCharacter;
        // The eye move is ignored entirely while the eyes are following an object, so a follow set
        // by CmdFollowCameraCharaEye must be cleared with CmdUnFollowCameraCharaEye first.
        if ((UnityEngine.Object)actor != (UnityEngine.Object)null && !actor.m_EyeController.IsFollowObject())
        {
            // Both eye times are zeroed together so neither eye is left moving under an end
            // request.
            if (a_CmdParam.m_ScriptEngine.GetOtherProcessEndRequest(a_CmdParam.m_ScriptEngine.GetOtherProcessNum()))
            {
                a_fLeftTime = 0f;
                a_fRightTime = 0f;
            }
            // Each eye is packed into one Vector3 with x and y as the target and z holding that
            // eye's time. For example, left (0.1, -0.2) over 0.5 seconds becomes (0.1, -0.2, 0.5).
            Vector3 a_v3Pos0 = new Vector3(a_fLeftX, a_fLeftY, a_fLeftTime);
            Vector3 a_v3Pos1 = new Vector3(a_fRightX, a_fRightY, a_fRightTime);
            // The left-eye vector is passed first and the right-eye vector second.
            actor.m_EyeController.Move(a_v3Pos0, a_v3Pos1, a_iType);
        }
        return -1;
    }

    public static int CmdAddMoveCharaEye(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iCharaID,
      int a_iClassID,
      float a_fLeftX,
      float a_fLeftY,
      float a_fRightX,
      float a_fRightY,
      float a_fLeftTime,
      float a_fRightTime,
      int a_iType = 1)
    {
        int paramHandle = a_CmdParam.m_ScriptParam.GetActorParamHandle(CScriptParam.eActorType.eAT_CHARA, a_iCharaID, a_iClassID);
        CCharacter actor = CMonoSingleton<CActorManager>.Instance.GetActor(paramHandle) as CCharacter;
        // Like CmdMoveCharaEye, this does nothing while the eye controller is following an object.
        if ((UnityEngine.Object)actor != (UnityEngine.Object)null && !actor.m_EyeController.IsFollowObject())
        {
            if (a_CmdParam.m_ScriptEngine.GetOtherProcessEndRequest(a_CmdParam.m_ScriptEngine.GetOtherProcessNum()))
            {
                a_fLeftTime = 0f;
                a_fRightTime = 0f;
            }
            // Uses the same packing as the absolute move: x and y are the offset and z is the time
            // for that eye.
            Vector3 a_v3Pos0 = new Vector3(a_fLeftX, a_fLeftY, a_fLeftTime);
            Vector3 a_v3Pos1 = new Vector3(a_fRightX, a_fRightY, a_fRightTime);
            // AddMove receives the vectors as offsets rather than absolute targets; the type value
            // is passed through.
            actor.m_EyeController.AddMove(a_v3Pos0, a_v3Pos1, a_iType);
        }
        return -1;
    }

    public static int CmdMoveCharaEyeWait(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iCharaID,
      int a_iClassID)
    {
        int num = -3;
        int paramHandle = a_CmdParam.m_ScriptParam.GetActorParamHandle(CScriptParam.eActorType.eAT_CHARA, a_iCharaID, a_iClassID);
        CCharacter actor = CMonoSingleton<CActorManager>.Instance.GetActor(paramHandle) as CCharacter;
        if ((UnityEngine.Object)actor != (UnityEngine.Object)null)
        {
            // -1 once the eye controller reports IsEnd. Like the other waits, the check comes
            // before the skip.
            if (actor.m_EyeController.IsEnd())
                num = -1;
            if (a_CmdParam.m_ScriptEngine.GetOtherProcessEndRequest(a_CmdParam.m_ScriptEngine.GetOtherProcessNum()))
            {
                // The two indices 0 and 1 are skipped one after the other, so both position
                // transitions end under an end request.
                int num1 = 0;
                int num2 = 1;
                actor.m_EyeController.SkipTransitionPos(num1);
                actor.m_EyeController.SkipTransitionPos(num2);
            }
        }
        return num;
    }

    public static int CmdResetCharaEye(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iCharaID,
      int a_iClassID,
      float a_fTime,
      int a_iType = 1)
    {
        int paramHandle = a_CmdParam.m_ScriptParam.GetActorParamHandle(CScriptParam.eActorType.eAT_CHARA, a_iCharaID, a_iClassID);
        CCharacter actor = CMonoSingleton<CActorManager>.Instance.GetActor(paramHandle) as CCharacter;
        if ((UnityEngine.Object)actor != (UnityEngine.Object)null)
        {
            if (a_CmdParam.m_ScriptEngine.GetOtherProcessEndRequest(a_CmdParam.m_ScriptEngine.GetOtherProcessNum()))
                a_fTime = 0f;
            // The same time is passed for both arguments of Reset, so the two eyes return over
            // equal durations.
            actor.m_EyeController.Reset(a_fTime, a_fTime, a_iType);
        }
        return -1;
    }

    public static int CmdFollowCameraCharaEye(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iCharaID,
      int a_iClassID,
      float a_fTime,
      bool a_bLoop = false,
      int a_iType = 1)
    {
        int paramHandle = a_CmdParam.m_ScriptParam.GetActorParamHandle(CScriptParam.eActorType.eAT_CHARA, a_iCharaID, a_iClassID);
        CCharacter actor = CMonoSingleton<CActorManager>.Instance.GetActor(paramHandle) as CCharacter;
        // The camera is found by the object name "Main Camera" on every call. If no active object
        // has that name, the command does nothing and still returns -1.
        GameObject gameObject = GameObject.Find("Main Camera");
        if ((UnityEngine.Object)actor != (UnityEngine.Object)null && (UnityEngine.Object)gameObject != (UnityEngine.Object)null)
        {
            if (a_CmdParam.m_ScriptEngine.GetOtherProcessEndRequest(a_CmdParam.m_ScriptEngine.GetOtherProcessNum()))
                a_fTime = 0f;
            // Following is not blocked by the IsFollowObject checks used by the move commands; it
            // replaces whatever the eye controller was doing.
            actor.m_EyeController.FollowObject(gameObject, a_fTime, a_iType, a_bLoop);
        }
        return -1;
    }

    public static int CmdRotateCharaHead(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iCharaID,
      int a_iClassID,
      float a_fAngleX,
      float a_fAngleY,
      float a_fAngleZ,
      float a_fTime,
      int a_iType = 1)
    {
        int paramHandle = a_CmdParam.m_ScriptParam.GetActorParamHandle(CScriptParam.eActorType.eAT_CHARA, a_iCharaID, a_iClassID);
        CCharacter actor = CMonoSingleton<CActorManager>.Instance.GetActor(paramHandle) as CCharacter;
        // As with the eyes, the rotation is skipped while the head controller is following an
        // object.
        if ((UnityEngine.Object)actor != (UnityEngine.Object)null && !actor.m_HeadController.IsFollowObject())
        {
            Vector3 a_v3Rot = new Vector3(a_fAngleX, a_fAngleY, a_fAngleZ);
            if (a_CmdParam.m_ScriptEngine.GetOtherProcessEndRequest(a_CmdParam.m_ScriptEngine.GetOtherProcessNum()))
                a_fTime = 0f;
            // The angle vector is built before the time is possibly zeroed; building it does not
            // depend on the time.
            actor.m_HeadController.Rotate(a_v3Rot, a_fTime, a_iType);
        }
        return -1;
    }

    public static int CmdAddRotateCharaHead(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iCharaID,
      int a_iClassID,
      float a_fAngleX,
      float a_fAngleY,
      float a_fAngleZ,
      float a_fTime,
      int a_iType = 1)
    {
        int paramHandle = a_CmdParam.m_ScriptParam.GetActorParamHandle(CScriptParam.eActorType.eAT_CHARA, a_iCharaID, a_iClassID);
        CCharacter actor = CMonoSingleton<CActorManager>.Instance.GetActor(paramHandle) as CCharacter;
        // Relative head rotation follows the same guard and end-request handling as
        // CmdRotateCharaHead.
        if ((UnityEngine.Object)actor != (UnityEngine.Object)null && !actor.m_HeadController.IsFollowObject())
        {
            if (a_CmdParam.m_ScriptEngine.GetOtherProcessEndRequest(a_CmdParam.m_ScriptEngine.GetOtherProcessNum()))
                a_fTime = 0f;
            Vector3 a_v3Rot = new Vector3(a_fAngleX, a_fAngleY, a_fAngleZ);
            // AddRotate receives the angles as an offset together with the possibly zeroed time.
            actor.m_HeadController.AddRotate(a_v3Rot, a_fTime, a_iType);
        }
        return -1;
    }

    public static int CmdRotateCharaHeadWait(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iCharaID,
      int a_iClassID)
    {
        int num = -3;
        int paramHandle = a_CmdParam.m_ScriptParam.GetActorParamHandle(CScriptParam.eActorType.eAT_CHARA, a_iCharaID, a_iClassID);
        CCharacter actor = CMonoSingleton<CActorManager>.Instance.GetActor(paramHandle) as CCharacter;
        if ((UnityEngine.Object)actor != (UnityEngine.Object)null)
        {
            // Finishes once the head controller reports IsEnd, checked before any skip.
            if (actor.m_HeadController.IsEnd())
                num = -1;
            if (a_CmdParam.m_ScriptEngine.GetOtherProcessEndRequest(a_CmdParam.m_ScriptEngine.GetOtherProcessNum()))
                actor.m_HeadController.SkipTransitionRot(0);
        }
        return num;
    }

    public static int CmdResetCharaHead(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iCharaID,
      int a_iClassID,
      float a_fTime,
      int a_iType = 1)
    {
        int paramHandle = a_CmdParam.m_ScriptParam.GetActorParamHandle(CScriptParam.eActorType.eAT_CHARA, a_iCharaID, a_iClassID);
        CCharacter actor = CMonoSingleton<CActorManager>.Instance.GetActor(paramHandle) as CCharacter;
        if ((UnityEngine.Object)actor != (UnityEngine.Object)null)
        {
            if (a_CmdParam.m_ScriptEngine.GetOtherProcessEndRequest(a_CmdParam.m_ScriptEngine.GetOtherProcessNum()))
                a_fTime = 0f;
            // Head reset takes one time plus the type; the time is 0 under an end request.
            actor.m_HeadController.Reset(a_fTime, a_iType);
        }
        return -1;
    }

    public static int CmdFollowCameraCharaHead(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iCharaID,
      int a_iClassID,
      float a_fTime,
      bool a_bLoop = false,
      int a_iType = 1)
    {
        int paramHandle = a_CmdParam.m_ScriptParam.GetActorParamHandle(CScriptParam.eActorType.eAT_CHARA, a_iCharaID, a_iClassID);
        CCharacter actor = CMonoSingleton<CActorManager>.Instance.GetActor(paramHandle) as CCharacter;
        // The head follows the object named "Main Camera". Without that object, or without the
        // actor, nothing changes.
        GameObject gameObject = GameObject.Find("Main Camera");
        if ((UnityEngine.Object)actor != (UnityEngine.Object)null && (UnityEngine.Object)gameObject != (UnityEngine.Object)null)
        {
            if (a_CmdParam.m_ScriptEngine.GetOtherProcessEndRequest(a_CmdParam.m_ScriptEngine.GetOtherProcessNum()))
                a_fTime = 0f;
            actor.m_HeadController.FollowObject(gameObject, a_fTime, a_iType, a_bLoop);
        }
        return -1;
    }

    public static int CmdCharaFade(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iFadeInOutNum,
      float a_fFadeTime,
      int a_iCharaID_00,
      int a_iClassID_00,
      int a_iCharaID_01 = -1,
      int a_iClassID_01 = -1,
      int a_iCharaID_02 = -1,
      int a_iClassID_02 = -1)
    {
        // Holds up to three characters. Slots not filled below stay null and are passed to
        // StartRenderTex that way.
        CCharacter[] ppActor = new CCharacter[3];
        // The first character is always looked up. If its pair is not registered, slot 0 simply
        // holds whatever GetActor returns.
        int actorParamHandle = a_CmdParam.m_ScriptParam.GetActorParamHandle(CScriptParam.eActorType.eAT_CHARA, a_iCharaID_00, a_iClassID_00);
        ppActor[0] = CMonoSingleton<CActorManager>.Instance.GetActor(actorParamHandle) as CCharacter;
        // The second and third characters are optional. Their IDs default to -1, and only values
        // above -1 trigger a lookup, so with defaults only slot 0 is filled.
        if (a_iCharaID_01 > -1)
        {
            int paramHandle1 = a_CmdParam.m_ScriptParam.GetActorParamHandle(CScriptParam.eActorType.eAT_CHARA, a_iCharaID_01, a_iClassID_01);
            ppActor[1] = CMonoSingleton<CActorManager>.Instance.GetActor(paramHandle1) as CCharacter;
        }
        if (a_iCharaID_02 > -1)
        {
            int paramHandle2 = a_CmdParam.m_ScriptParam.GetActorParamHandle(CScriptParam.eActorType.eAT_CHARA, a_iCharaID_02, a_iClassID_02);
            ppActor[2] = CMonoSingleton<CActorManager>.Instance.GetActor(paramHandle2) as CCharacter;
        }
        if (a_CmdParam.m_ScriptEngine.GetOtherProcessEndRequest(a_CmdParam.m_ScriptEngine.GetOtherProcessNum()))
            a_fFadeTime = 0f;
        // The render-texture fade runs through the adventure object, with the fade in/out value
        // and time passed on unchanged.
        a_CmdParam.m_ScriptParam.m_ADV.StartRenderTex(a_iFadeInOutNum, a_fFadeTime, ppActor);
        // Returns -4 rather than the -1 used by the other start commands in this class.
        return -4;
    }

    public static int CmdCharaFadeWait(ref CScriptEngine.stCmdParam a_CmdParam)
    {
        int num = -1;
        // Completion is read from the shared CRenderTexFadeManager state, not from any character,
        // so any running render-texture fade keeps this at -3 until the state returns to
        // eRENDER_TEX_FADE_NONE.
        if (CMonoSingleton<CRenderTexFadeManager>.Instance.m_eRenderTexState != CRenderTexFadeManager.eRENDER_TEX_STATE.eRENDER_TEX_FADE_NONE)
            num = -3;
        return num;
    }

    public static int CmdSetCharaAutoBlink(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iCharaID,
      int a_iClassID,
      bool a_bFlag)
    {
        int paramHandle = a_CmdParam.m_ScriptParam.GetActorParamHandle(CScriptParam.eActorType.eAT_CHARA, a_iCharaID, a_iClassID);
        CCharacter actor = CMonoSingleton<CActorManager>.Instance.GetActor(paramHandle) as CCharacter;
        if ((UnityEngine.Object)actor != (UnityEngine.Object)null)
            actor.SetActiveAutoBlink(a_bFlag);
        return -1;
    }

    public static int CmdPlayCharaBlink(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iCharaID,
      int a_iClassID,
      float a_fTime = -1f)
    {
        int paramHandle = a_CmdParam.m_ScriptParam.GetActorParamHandle(CScriptParam.eActorType.eAT_CHARA, a_iCharaID, a_iClassID);
        CCharacter actor = CMonoSingleton<CActorManager>.Instance.GetActor(paramHandle) as CCharacter;
        // Triggers a single blink. The default time of -1 is passed through, and any meaning of a
        // negative time is left to PlayOneBlink.
        if ((UnityEngine.Object)actor != (UnityEngine.Object)null)
            actor.PlayOneBlink(a_fTime);
        return -1;
    }

    public static int CmdCharaBlinkWait(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iCharaID,
      int a_iClassID)
    {
        int num = -3;
        int paramHandle = a_CmdParam.m_ScriptParam.GetActorParamHandle(CScriptParam.eActorType.eAT_CHARA, a_iCharaID, a_iClassID);
        CCharacter actor = CMonoSingleton<CActorManager>.Instance.GetActor(paramHandle) as CCharacter;
        // -1 only when the actor exists and is not blinking. A missing actor keeps the result at
        // -3.
        if ((UnityEngine.Object)actor != (UnityEngine.Object)null && !actor.IsBlink())
            num = -1;
        return num;
    }

    public static int CmdLoadCharaAnimeEye(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iResourceID,
      int a_iAnimeEyeID)
    {
        // The anime eye is loaded as an item under a_iAnimeEyeID as the item ID, with the last two
        // arguments fixed at 0.
        return CCmdItem.CmdLoadItem(ref a_CmdParam, a_iResourceID, a_iAnimeEyeID, 0, 0);
    }

    public static int CmdLoadCharaAnimeEyeWait(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iAnimeEyeID)
    {
        // The load wait is delegated to the item wait using the same anime eye ID.
        return CCmdItem.CmdLoadItemWait(ref a_CmdParam, a_iAnimeEyeID);
    }

    public static int CmdSetCharaAnimeEye(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iAnimeEyeID,
      int a_iCharaID,
      int a_iClassID)
    {
        // Attaches the loaded item to the character at the node named "head".
        return CCmdItem.CmdAttachItemToChara(ref a_CmdParam, a_iAnimeEyeID, a_iCharaID, a_iClassID, "head");
    }

    public static int CmdSetCharaAnimeEyeVisible(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iCharaID,
      int a_iClassID,
      int a_iAnimeEyeID,
      bool a_bFlag)
    {
        int paramHandle = a_CmdParam.m_ScriptParam.GetActorParamHandle(CScriptParam.eActorType.eAT_CHARA, a_iCharaID, a_iClassID);
        CCharacter actor = CMonoSingleton<CActorManager>.Instance.GetActor(paramHandle) as CCharacter;
        // The face morph's eye deformation is switched with the same flag as the item's
        // visibility, so both change together.
        if ((UnityEngine.Object)actor != (UnityEngine.Object)null)
            actor.m_MorphFace.SetDeformEye(a_bFlag);
        // The item visibility call and its result do not depend on whether the actor was found.
        return CCmdItem.CmdSetItemVisible(ref a_CmdParam, a_iAnimeEyeID, a_bFlag);
    }

    public static int CmdSetCharaStandingPosition(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iCharaID,
      int a_iClassID,
      int a_iType,
      float a_fOffset)
    {
        int paramHandle = a_CmdParam.m_ScriptParam.GetActorParamHandle(CScriptParam.eActorType.eAT_CHARA, a_iCharaID, a_iClassID);
        CCharacter actor = CMonoSingleton<CActorManager>.Instance.GetActor(paramHandle) as CCharacter;
        // a_iType is checked only against the length of the standing position name array before it
        // is cast to eSTANDING_POS.
        if ((UnityEngine.Object)actor != (UnityEngine.Object)null && a_iType < a_CmdParam.m_ScriptParam.m_ADV.m_StandingPositionName.Length)
        {
            // The actor is first attached to the offset transform for that standing position, so
            // moving that transform moves the character.
            actor.Attach(a_CmdParam.m_ScriptParam.m_ADV.GetStandingPosOffsetTransform((CAdventureBase.eSTANDING_POS)a_iType));
            Transform standingPosOffsetTransform = a_CmdParam.m_ScriptParam.m_ADV.GetStandingPosOffsetTransform((CAdventureBase.eSTANDING_POS)a_iType);
            // The local position is replaced rather than adjusted, so x and z are always reset to
            // 0. For example, an offset of 0.5 gives (0, 0.5, 0).
            standingPosOffsetTransform.localPosition = new Vector3(0.0f, a_fOffset, 0.0f);
        }
        return -1;
    }

    public static int CmdAddCharaOrientPos(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iCharaID,
      int a_iClassID,
      float a_fPosX,
      float a_fPosY,
      float a_fPosZ,
      float a_fTime = 0.0f,
      int a_iType = 1)
    {
        // Always -1. The value returned by the nested CmdAddCharaPos call is discarded, and a
        // missing camera controller changes nothing.
        int num = -1;
        CCustomCameraController cameraCtr = CCmdCamera.GetCameraCtr();
        if ((UnityEngine.Object)cameraCtr != (UnityEngine.Object)null)
        {
            Vector3 point = new Vector3(a_fPosX, a_fPosY, a_fPosZ);
            // The camera's Euler angles are turned into a rotation so the requested offset is read
            // relative to the camera's facing.
            Quaternion quaternion = Quaternion.Euler(cameraCtr.GetRotate());
            // Rotates the offset into world space. With the camera turned 90 degrees about Y and
            // no pitch, the input (1, 0, 0) becomes (0, 0, -1).
            Vector3 vector3 = quaternion * point;
            // The vertical part is dropped after rotation, so the character moves only
            // horizontally; with no camera pitch an input of (0, 2, 0) becomes no movement.
            vector3.y = 0.0f;
            CCmdCharacter.CmdAddCharaPos(ref a_CmdParam, a_iCharaID, a_iClassID, vector3.x, vector3.y, vector3.z, a_fTime, a_iType);
        }
        return num;
    }

    public static int CmdLoadCharaLip(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iCharaID,
      int a_iClassID,
      int a_iLipPackID)
    {
        int paramHandle = a_CmdParam.m_ScriptParam.GetActorParamHandle(CScriptParam.eActorType.eAT_CHARA, a_iCharaID, a_iClassID);
        CCharacter actor = CMonoSingleton<CActorManager>.Instance.GetActor(paramHandle) as CCharacter;
        // Starts loading the lip data set; CmdLoadCharaLipWait reports when it has finished.
        if ((UnityEngine.Object)actor != (UnityEngine.Object)null)
            actor.LoadLip(a_iLipPackID);
        return -1;
    }

    public static int CmdLoadCharaLipWait(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iCharaID,
      int a_iClassID)
    {
        int num = -3;
        int paramHandle = a_CmdParam.m_ScriptParam.GetActorParamHandle(CScriptParam.eActorType.eAT_CHARA, a_iCharaID, a_iClassID);
        CCharacter actor = CMonoSingleton<CActorManager>.Instance.GetActor(paramHandle) as CCharacter;
        // Finishes once IsLoadlipEnd is true. A missing actor keeps it at -3.
        if ((UnityEngine.Object)actor != (UnityEngine.Object)null && actor.IsLoadlipEnd())
            num = -1;
        return num;
    }

    public static int CmdSetCharaLipActive(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iCharaID,
      int a_iClassID,
      bool a_bActive)
    {
        int paramHandle = a_CmdParam.m_ScriptParam.GetActorParamHandle(CScriptParam.eActorType.eAT_CHARA, a_iCharaID, a_iClassID);
        CCharacter actor = CMonoSingleton<CActorManager>.Instance.GetActor(paramHandle) as CCharacter;
        if ((UnityEngine.Object)actor != (UnityEngine.Object)null)
            actor.SetLipActive(a_bActive);
        return -1;
    }

    public static int CmdLoadFaceTexture(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iFaceResourceID,
      int a_iFaceTexID)
    {
        int num = -1;
        CResourceManager instance = CMonoSingleton<CResourceManager>.Instance;
        // The first argument to Load is passed as the fixed value 2 together with the resource ID,
        // and the returned handle is stored below.
        int resourceHandle = instance.Load(2, a_iFaceResourceID);
        // Face textures are registered under the eRT_CHARA_FACE_TEX key with the texture ID chosen
        // by the script, so CmdChangeFaceTexture can find the handle later.
        a_CmdParam.m_ScriptParam.SetResourceParam(CScriptParam.eResourceType.eRT_CHARA_FACE_TEX, a_iFaceTexID, resourceHandle);
        return num;
    }

    public static int CmdLoadEyeTexture(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iEyeResourceID,
      int a_iEyeTexID)
    {
        int num = -1;
        CResourceManager instance = CMonoSingleton<CResourceManager>.Instance;
        int resourceHandle = instance.Load(2, a_iEyeResourceID);
        // Eye textures use the same eRT_CHARA_FACE_TEX key as face textures, so face and eye
        // texture IDs share one ID space and the same number refers to the same entry.
        a_CmdParam.m_ScriptParam.SetResourceParam(CScriptParam.eResourceType.eRT_CHARA_FACE_TEX, a_iEyeTexID, resourceHandle);
        return num;
    }

    public static int CmdLoadFaceTextureWait(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iFaceTexID)
    {
        // Unlike the actor waits, this starts at -1 and becomes -3 only while the resource manager
        // reports the load unfinished.
        int num = -1;
        CResourceManager instance = CMonoSingleton<CResourceManager>.Instance;
        int paramHandle = a_CmdParam.m_ScriptParam.GetResourceParamHandle(CScriptParam.eResourceType.eRT_CHARA_FACE_TEX, a_iFaceTexID);
        if (!instance.IsLoadEnd(paramHandle))
            num = -3;
        return num;
    }

    public static int CmdLoadEyeTextureWait(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iEyeTexID)
    {
        int num = -1;
        CResourceManager instance = CMonoSingleton<CResourceManager>.Instance;
        // Reads the handle from the shared face texture key, matching how CmdLoadEyeTexture stored
        // it.
        int paramHandle = a_CmdParam.m_ScriptParam.GetResourceParamHandle(CScriptParam.eResourceType.eRT_CHARA_FACE_TEX, a_iEyeTexID);
        if (!instance.IsLoadEnd(paramHandle))
            num = -3;
        return num;
    }

    public static int CmdChangeFaceTexture(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iCharaID,
      int a_iClassID,
      int a_iFaceTexID)
    {
        int paramHandle1 = a_CmdParam.m_ScriptParam.GetActorParamHandle(CScriptParam.eActorType.eAT_CHARA, a_iCharaID, a_iClassID);
        CCharacter actor = CMonoSingleton<CActorManager>.Instance.GetActor(paramHandle1) as CCharacter;
        if ((UnityEngine.Object)actor != (UnityEngine.Object)null)
        {
            CResourceManager instance = CMonoSingleton<CResourceManager>.Instance;
            // The texture must already be registered by CmdLoadFaceTexture and should have
            // finished loading; the handle is read by texture ID.
            int paramHandle2 = a_CmdParam.m_ScriptParam.GetResourceParamHandle(CScriptParam.eResourceType.eRT_CHARA_FACE_TEX, a_iFaceTexID);
            // The same texture is applied to both name patterns, face and mouth. GetData is cast
            // with as, so a result that is not a Texture is passed as null.
            actor.ChangeTexture("fac_.*_face", instance.GetData(paramHandle2) as Texture);
            actor.ChangeTexture("fac_.*_mouth", instance.GetData(paramHandle2) as Texture);
        }
        return -1;
    }

    public static int CmdChangeEyeTexture(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iCharaID,
      int a_iClassID,
      int a_iEyeTexID)
    {
        int paramHandle1 = a_CmdParam.m_ScriptParam.GetActorParamHandle(CScriptParam.eActorType.eAT_CHARA, a_iCharaID, a_iClassID);
        CCharacter actor = CMonoSingleton<CActorManager>.Instance.GetActor(paramHandle1) as CCharacter;
        if ((UnityEngine.Object)actor != (UnityEngine.Object)null)
        {
            CResourceManager instance = CMonoSingleton<CResourceManager>.Instance;
            int paramHandle2 = a_CmdParam.m_ScriptParam.GetResourceParamHandle(CScriptParam.eResourceType.eRT_CHARA_FACE_TEX, a_iEyeTexID);
            // One texture is applied to both the right and left eye names, so the two eyes always
            // change together.
            actor.ChangeTexture("eye_R_eyes", instance.GetData(paramHandle2) as Texture);
            actor.ChangeTexture("eye_L_eyes", instance.GetData(paramHandle2) as Texture);
        }
        return -1;
    }

    public static int CmdChangeDefaultTexture(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iCharaID,
      int a_iClassID)
    {
        int paramHandle = a_CmdParam.m_ScriptParam.GetActorParamHandle(CScriptParam.eActorType.eAT_CHARA, a_iCharaID, a_iClassID);
        CCharacter actor = CMonoSingleton<CActorManager>.Instance.GetActor(paramHandle) as CCharacter;
        // Restores the actor's default textures, undoing changes made by CmdChangeFaceTexture and
        // CmdChangeEyeTexture.
        if ((UnityEngine.Object)actor != (UnityEngine.Object)null)
            actor.RestoreDefaultTex();
        return -1;
    }

    public static int CmdSyncSpeakerLip(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iCharaID,
      int a_iClassID)
    {
        // Only sets the actor entry's flag to true; nothing in this class clears it again. No
        // actor lookup is made, so the flag is set even if no actor is registered.
        a_CmdParam.m_ScriptParam.SetActorParamFlag(CScriptParam.eActorType.eAT_CHARA, a_iCharaID, a_iClassID, true);
        return -1;
    }

    public static int CmdUnFollowCameraCharaEye(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iCharaID,
      int a_iClassID)
    {
        int paramHandle = a_CmdParam.m_ScriptParam.GetActorParamHandle(CScriptParam.eActorType.eAT_CHARA, a_iCharaID, a_iClassID);
        CCharacter actor = CMonoSingleton<CActorManager>.Instance.GetActor(paramHandle) as CCharacter;
        // Clears the eye follow set by CmdFollowCameraCharaEye, which lets eye move commands take
        // effect again.
        if ((UnityEngine.Object)actor != (UnityEngine.Object)null)
            actor.m_EyeController.UnFollowObject();
        return -1;
    }

    public static int CmdUnFollowCameraCharaHead(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iCharaID,
      int a_iClassID)
    {
        int paramHandle = a_CmdParam.m_ScriptParam.GetActorParamHandle(CScriptParam.eActorType.eAT_CHARA, a_iCharaID, a_iClassID);
        CCharacter actor = CMonoSingleton<CActorManager>.Instance.GetActor(paramHandle) as CCharacter;
        // Clears the head follow so that head rotate commands are no longer ignored.
        if ((UnityEngine.Object)actor != (UnityEngine.Object)null)
            actor.m_HeadController.UnFollowObject();
        return -1;
    }

    public static int CmdDeleteChara(
      ref CScriptEngine.stCmdParam a_CmdParam,
      int a_iCharaID,
      int a_iClassID)
    {
        // The handle is read before the entry is deleted, because after DeleteActorParam the pair
        // no longer maps to it.
        int paramHandle = a_CmdParam.m_ScriptParam.GetActorParamHandle(CScriptParam.eActorType.eAT_CHARA, a_iCharaID, a_iClassID);
        // The actor is detached from the manager first, then the script's pair entry is removed so
        // later lookups no longer find this handle.
        CMonoSingleton<CActorManager>.Instance.Detach(paramHandle);
        a_CmdParam.m_ScriptParam.DeleteActorParam(CScriptParam.eActorType.eAT_CHARA, a_iCharaID, a_iClassID);
        return -1;
    }
}
