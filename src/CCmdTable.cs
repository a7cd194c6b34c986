/// <summary>
/// Maps pairs of category and command numbers to CCmdCall handler delegates, so that
/// CCmdTableBase.CommandUpdate can dispatch a script command by looking up
/// m_CmdTable[category][command] and invoking the delegate it finds. Create must run before any
/// dispatch. It calls the base Create to allocate the outer dictionary, adds one empty inner
/// dictionary under each category key from 0 to 8, and then fills every inner dictionary with
/// handlers under keys that start at 0 and run without gaps. The numbers are the contract with
/// whatever supplies the category and command IDs, so moving an entry to another key changes which
/// handler that pair reaches.
/// </summary>
public class CCmdTable : CCmdTableBase
{
  /// <summary>
  /// Names the nine category numbers that serve as outer keys in Create. The table code indexes
  /// with the raw numbers 0 to 8, not with these members, so keeping the two in step is a matter of
  /// matching values by hand.
  /// </summary>
  private enum eCMD_CATEGORY
  {
    eCMD_CAT_SYSTEM = 0,
    eCMD_CAT_CHARACTER = 1,
    eCMD_CAT_FIELD = 2,
    eCMD_CAT_CAMERA = 3,
    eCMD_CAT_SOUND = 4,
    eCMD_CAT_EMOTION = 5,
    eCMD_CAT_ITEM = 6,
    eCMD_CAT_GACHA = 7,
    eCMD_CAT_DEBUG = 8,
    /// <summary>
    /// A count of categories, not a category. No inner dictionary is created under 9, so any lookup
    /// with category 9 fails inside CommandUpdate.
    /// </summary>
    eCMD_CAT_MAX = 9
  }

  /// <summary>
  /// Rebuilds the whole table on every call, because base.Create first replaces the outer
  /// dictionary with a new empty one; a second call therefore starts fresh instead of adding to the
  /// earlier entries. Entries are stored through the dictionary indexer, which overwrites an
  /// existing key instead of throwing as Add would. A key written twice in the list below would
  /// therefore keep only the later handler, with no error.
  /// </summary>
  public void Create()
  {
    // Must come first. Until the first Create, m_CmdTable is null, and CommandUpdate returns -2 in
    // that state; the loop below also indexes into this outer dictionary, so it needs the
    // dictionary to exist.
    base.Create();

    // Creates the inner dictionaries for categories 0 through 8; the bound 9 equals eCMD_CAT_MAX.
    // Each assignment below first reads m_CmdTable[n] and only then stores into [n][k], so a
    // category without an inner dictionary would make that assignment throw KeyNotFoundException.
    for (uint eCMD_CATEGORY = 0;
    eCMD_CATEGORY < 9;
    eCMD_CATEGORY++)
    {
      // Each pass adds a separate, empty inner dictionary, so the categories share no entries and
      // the same command key can mean a different handler in each category.
      this.m_CmdTable[eCMD_CATEGORY] = new System.Collections.Generic.Dictionary<uint, CmdTableExecute>();
    }

    // System category, keys 0 to 48. Each handler must fit the CmdTableExecute shape that
    // CommandUpdate calls: the script buffer and the command parameters are passed by ref, and the
    // int it returns goes straight back to the caller of CommandUpdate. For example,
    // CommandUpdate(0, 2, ...) reads m_CmdTable[0][2] and runs Call_CmdGo.
    this.m_CmdTable[0][0] = new CmdTableExecute(CCmdCall.Call_CmdScriptEnd);
    this.m_CmdTable[0][1] = new CmdTableExecute(CCmdCall.Call_CmdWait);
    this.m_CmdTable[0][2] = new CmdTableExecute(CCmdCall.Call_CmdGo);
    // The handlers at keys 3, 7, 8 and 17 to 22 are CCmdCall members whose names begin with two
    // underscores; they are stored and dispatched exactly like the others in this category.
    this.m_CmdTable[0][3] = new CmdTableExecute(CCmdCall.Call__CmdMsgInExec);
    this.m_CmdTable[0][4] = new CmdTableExecute(CCmdCall.Call_CmdMsg);
    this.m_CmdTable[0][5] = new CmdTableExecute(CCmdCall.Call_CmdSetMsgTextCenter);
    this.m_CmdTable[0][6] = new CmdTableExecute(CCmdCall.Call_CmdSetMsgTextSize);
    this.m_CmdTable[0][7] = new CmdTableExecute(CCmdCall.Call__CmdMsgEnd);
    this.m_CmdTable[0][8] = new CmdTableExecute(CCmdCall.Call__CmdMsgBreak);
    this.m_CmdTable[0][9] = new CmdTableExecute(CCmdCall.Call_CmdFade);
    this.m_CmdTable[0][10] = new CmdTableExecute(CCmdCall.Call_CmdFadeWait);
    this.m_CmdTable[0][11] = new CmdTableExecute(CCmdCall.Call_CmdSetFadeColor);
    this.m_CmdTable[0][12] = new CmdTableExecute(CCmdCall.Call_CmdSetIntVar);
    this.m_CmdTable[0][13] = new CmdTableExecute(CCmdCall.Call_CmdSetFloatVar);
    this.m_CmdTable[0][14] = new CmdTableExecute(CCmdCall.Call_CmdSetStringVar);
    this.m_CmdTable[0][15] = new CmdTableExecute(CCmdCall.Call_CmdLoadAllWait);
    this.m_CmdTable[0][16] = new CmdTableExecute(CCmdCall.Call_CmdSelect);
    // Keys 17 through 22 hold the six If handlers as one contiguous run of numbers; inserting a
    // command inside this run would shift every key after it.
    this.m_CmdTable[0][17] = new CmdTableExecute(CCmdCall.Call__CmdIfComp);
    this.m_CmdTable[0][18] = new CmdTableExecute(CCmdCall.Call__CmdIfAnd);
    this.m_CmdTable[0][19] = new CmdTableExecute(CCmdCall.Call__CmdIfOr);
    this.m_CmdTable[0][20] = new CmdTableExecute(CCmdCall.Call__CmdIfBracketStart);
    this.m_CmdTable[0][21] = new CmdTableExecute(CCmdCall.Call__CmdIfBracketEnd);
    this.m_CmdTable[0][22] = new CmdTableExecute(CCmdCall.Call__CmdIfCalc);
    this.m_CmdTable[0][23] = new CmdTableExecute(CCmdCall.Call_CmdSetTextWindowVisible);
    this.m_CmdTable[0][24] = new CmdTableExecute(CCmdCall.Call_CmdShakeTextWindow);
    this.m_CmdTable[0][25] = new CmdTableExecute(CCmdCall.Call_CmdShakeTextWindowWait);
    this.m_CmdTable[0][26] = new CmdTableExecute(CCmdCall.Call_CmdGetRandomIntVar);
    this.m_CmdTable[0][27] = new CmdTableExecute(CCmdCall.Call_CmdGetRandomFloatVar);
    // Keys 28 to 44 repeat, for actors, the same Load, Play, Stop, Change, Set, Add and Wait
    // naming pattern that the later categories use for their own objects; each variant is a key of
    // its own and is dispatched on its own.
    this.m_CmdTable[0][28] = new CmdTableExecute(CCmdCall.Call_CmdPlayAllActorMotion);
    this.m_CmdTable[0][29] = new CmdTableExecute(CCmdCall.Call_CmdStopAllActorMotion);
    this.m_CmdTable[0][30] = new CmdTableExecute(CCmdCall.Call_CmdPlayAllOfTypeMotion);
    this.m_CmdTable[0][31] = new CmdTableExecute(CCmdCall.Call_CmdStopAllOfTypeMotion);
    this.m_CmdTable[0][32] = new CmdTableExecute(CCmdCall.Call_CmdLoadActorMotion);
    this.m_CmdTable[0][33] = new CmdTableExecute(CCmdCall.Call_CmdPlayActorMotion);
    this.m_CmdTable[0][34] = new CmdTableExecute(CCmdCall.Call_CmdStopActorMotion);
    this.m_CmdTable[0][35] = new CmdTableExecute(CCmdCall.Call_CmdLoadActorMotionWait);
    this.m_CmdTable[0][36] = new CmdTableExecute(CCmdCall.Call_CmdChangeActorMotion);
    this.m_CmdTable[0][37] = new CmdTableExecute(CCmdCall.Call_CmdActorMotionWait);
    this.m_CmdTable[0][38] = new CmdTableExecute(CCmdCall.Call_CmdSetActorPos);
    this.m_CmdTable[0][39] = new CmdTableExecute(CCmdCall.Call_CmdAddActorPos);
    this.m_CmdTable[0][40] = new CmdTableExecute(CCmdCall.Call_CmdActorPosWait);
    this.m_CmdTable[0][41] = new CmdTableExecute(CCmdCall.Call_CmdSetActorRot);
    this.m_CmdTable[0][42] = new CmdTableExecute(CCmdCall.Call_CmdAddActorRot);
    this.m_CmdTable[0][43] = new CmdTableExecute(CCmdCall.Call_CmdActorRotWait);
    this.m_CmdTable[0][44] = new CmdTableExecute(CCmdCall.Call_CmdSetActorVisible);
    this.m_CmdTable[0][45] = new CmdTableExecute(CCmdCall.Call_CmdMessageArgVariable);
    this.m_CmdTable[0][46] = new CmdTableExecute(CCmdCall.Call_CmdMessageArgVariableEnd);
    this.m_CmdTable[0][47] = new CmdTableExecute(CCmdCall.Call_CmdClearTextWindow);
    // Key 48 is the highest in the system category, so the pair (0, 49) has no entry and a lookup
    // with it throws.
    this.m_CmdTable[0][48] = new CmdTableExecute(CCmdCall.Call_CmdSetActiveFadeLoadIcon);
    // Character category, keys 0 to 58, the largest group. For example, the pair (1, 58) reaches
    // Call_CmdDeleteChara, while (1, 59) has no entry, so CommandUpdate would throw
    // KeyNotFoundException for it.
    this.m_CmdTable[1][0] = new CmdTableExecute(CCmdCall.Call_CmdLoadChara);
    this.m_CmdTable[1][1] = new CmdTableExecute(CCmdCall.Call_CmdLoadCharaFromID);
    // Load handlers and their matching Wait handlers, such as 0 and 2 here, sit under different
    // keys, so each one runs only when its own pair is dispatched.
    this.m_CmdTable[1][2] = new CmdTableExecute(CCmdCall.Call_CmdLoadCharaWait);
    this.m_CmdTable[1][3] = new CmdTableExecute(CCmdCall.Call_CmdSetCharaVisible);
    this.m_CmdTable[1][4] = new CmdTableExecute(CCmdCall.Call_CmdLoadCharaMotion);
    this.m_CmdTable[1][5] = new CmdTableExecute(CCmdCall.Call_CmdLoadCharaMotionWait);
    this.m_CmdTable[1][6] = new CmdTableExecute(CCmdCall.Call_CmdPlayCharaMotion);
    this.m_CmdTable[1][7] = new CmdTableExecute(CCmdCall.Call_CmdStopCharaMotion);
    this.m_CmdTable[1][8] = new CmdTableExecute(CCmdCall.Call_CmdChangeCharaMotion);
    this.m_CmdTable[1][9] = new CmdTableExecute(CCmdCall.Call_CmdCharaMotionWait);
    this.m_CmdTable[1][10] = new CmdTableExecute(CCmdCall.Call_CmdLoadCharaMorph);
    this.m_CmdTable[1][11] = new CmdTableExecute(CCmdCall.Call_CmdLoadCharaMorphWait);
    this.m_CmdTable[1][12] = new CmdTableExecute(CCmdCall.Call_CmdChangeCharaFace);
    this.m_CmdTable[1][13] = new CmdTableExecute(CCmdCall.Call_CmdResetCharaFace);
    this.m_CmdTable[1][14] = new CmdTableExecute(CCmdCall.Call_CmdCharaFaceWait);
    this.m_CmdTable[1][15] = new CmdTableExecute(CCmdCall.Call_CmdChangeCharaHand);
    this.m_CmdTable[1][16] = new CmdTableExecute(CCmdCall.Call_CmdResetCharaHand);
    this.m_CmdTable[1][17] = new CmdTableExecute(CCmdCall.Call_CmdCharaHandWait);
    this.m_CmdTable[1][18] = new CmdTableExecute(CCmdCall.Call_CmdSetCharaPos);
    this.m_CmdTable[1][19] = new CmdTableExecute(CCmdCall.Call_CmdAddCharaPos);
    this.m_CmdTable[1][20] = new CmdTableExecute(CCmdCall.Call_CmdCharaPosWait);
    this.m_CmdTable[1][21] = new CmdTableExecute(CCmdCall.Call_CmdSetCharaRot);
    this.m_CmdTable[1][22] = new CmdTableExecute(CCmdCall.Call_CmdAddCharaRot);
    this.m_CmdTable[1][23] = new CmdTableExecute(CCmdCall.Call_CmdCharaRotWait);
    this.m_CmdTable[1][24] = new CmdTableExecute(CCmdCall.Call_CmdMoveCharaEye);
    this.m_CmdTable[1][25] = new CmdTableExecute(CCmdCall.Call_CmdAddMoveCharaEye);
    this.m_CmdTable[1][26] = new CmdTableExecute(CCmdCall.Call_CmdMoveCharaEyeWait);
    this.m_CmdTable[1][27] = new CmdTableExecute(CCmdCall.Call_CmdResetCharaEye);
    // Keys 28 and 33 are the Follow entries; their UnFollow counterparts are not next to them but
    // at keys 56 and 57, appended near the end of the category.
    this.m_CmdTable[1][28] = new CmdTableExecute(CCmdCall.Call_CmdFollowCameraCharaEye);
    this.m_CmdTable[1][29] = new CmdTableExecute(CCmdCall.Call_CmdRotateCharaHead);
    this.m_CmdTable[1][30] = new CmdTableExecute(CCmdCall.Call_CmdAddRotateCharaHead);
    this.m_CmdTable[1][31] = new CmdTableExecute(CCmdCall.Call_CmdRotateCharaHeadWait);
    this.m_CmdTable[1][32] = new CmdTableExecute(CCmdCall.Call_CmdResetCharaHead);
    this.m_CmdTable[1][33] = new CmdTableExecute(CCmdCall.Call_CmdFollowCameraCharaHead);
    this.m_CmdTable[1][34] = new CmdTableExecute(CCmdCall.Call_CmdCharaFade);
    this.m_CmdTable[1][35] = new CmdTableExecute(CCmdCall.Call_CmdCharaFadeWait);
    this.m_CmdTable[1][36] = new CmdTableExecute(CCmdCall.Call_CmdSetCharaAutoBlink);
    this.m_CmdTable[1][37] = new CmdTableExecute(CCmdCall.Call_CmdPlayCharaBlink);
    this.m_CmdTable[1][38] = new CmdTableExecute(CCmdCall.Call_CmdCharaBlinkWait);
    this.m_CmdTable[1][39] = new CmdTableExecute(CCmdCall.Call_CmdLoadCharaAnimeEye);
    this.m_CmdTable[1][40] = new CmdTableExecute(CCmdCall.Call_CmdLoadCharaAnimeEyeWait);
    this.m_CmdTable[1][41] = new CmdTableExecute(CCmdCall.Call_CmdSetCharaAnimeEye);
    this.m_CmdTable[1][42] = new CmdTableExecute(CCmdCall.Call_CmdSetCharaAnimeEyeVisible);
    this.m_CmdTable[1][43] = new CmdTableExecute(CCmdCall.Call_CmdSetCharaStandingPosition);
    this.m_CmdTable[1][44] = new CmdTableExecute(CCmdCall.Call_CmdAddCharaOrientPos);
    this.m_CmdTable[1][45] = new CmdTableExecute(CCmdCall.Call_CmdLoadCharaLip);
    this.m_CmdTable[1][46] = new CmdTableExecute(CCmdCall.Call_CmdLoadCharaLipWait);
    this.m_CmdTable[1][47] = new CmdTableExecute(CCmdCall.Call_CmdSetCharaLipActive);
    // Keys 48 to 54 cover the face and eye texture handlers, with the Load, Wait and Change
    // entries for face and eye placed alternately instead of grouped by kind.
    this.m_CmdTable[1][48] = new CmdTableExecute(CCmdCall.Call_CmdLoadFaceTexture);
    this.m_CmdTable[1][49] = new CmdTableExecute(CCmdCall.Call_CmdLoadEyeTexture);
    this.m_CmdTable[1][50] = new CmdTableExecute(CCmdCall.Call_CmdLoadFaceTextureWait);
    this.m_CmdTable[1][51] = new CmdTableExecute(CCmdCall.Call_CmdLoadEyeTextureWait);
    this.m_CmdTable[1][52] = new CmdTableExecute(CCmdCall.Call_CmdChangeFaceTexture);
    this.m_CmdTable[1][53] = new CmdTableExecute(CCmdCall.Call_CmdChangeEyeTexture);
    this.m_CmdTable[1][54] = new CmdTableExecute(CCmdCall.Call_CmdChangeDefaultTexture);
    this.m_CmdTable[1][55] = new CmdTableExecute(CCmdCall.Call_CmdSyncSpeakerLip);
    this.m_CmdTable[1][56] = new CmdTableExecute(CCmdCall.Call_CmdUnFollowCameraCharaEye);
    this.m_CmdTable[1][57] = new CmdTableExecute(CCmdCall.Call_CmdUnFollowCameraCharaHead);
    // Key 58, the delete handler, closes the character category.
    this.m_CmdTable[1][58] = new CmdTableExecute(CCmdCall.Call_CmdDeleteChara);
    // Field category, keys 0 to 14. Motion handlers fill keys 3 to 8 and plane-field handlers fill
    // 9 to 13, with delete last at 14.
    this.m_CmdTable[2][0] = new CmdTableExecute(CCmdCall.Call_CmdLoadField);
    this.m_CmdTable[2][1] = new CmdTableExecute(CCmdCall.Call_CmdLoadFieldWait);
    this.m_CmdTable[2][2] = new CmdTableExecute(CCmdCall.Call_CmdSetFieldVisible);
    this.m_CmdTable[2][3] = new CmdTableExecute(CCmdCall.Call_CmdLoadFieldMotion);
    this.m_CmdTable[2][4] = new CmdTableExecute(CCmdCall.Call_CmdLoadFieldMotionWait);
    this.m_CmdTable[2][5] = new CmdTableExecute(CCmdCall.Call_CmdPlayFieldMotion);
    this.m_CmdTable[2][6] = new CmdTableExecute(CCmdCall.Call_CmdStopFieldMotion);
    this.m_CmdTable[2][7] = new CmdTableExecute(CCmdCall.Call_CmdChangeFieldMotion);
    this.m_CmdTable[2][8] = new CmdTableExecute(CCmdCall.Call_CmdFieldMotionWait);
    // Plane-field handlers begin at key 9, so a command added to the motion group above would have
    // to take a key after 14 to leave these numbers unchanged.
    this.m_CmdTable[2][9] = new CmdTableExecute(CCmdCall.Call_CmdLoadPlaneField);
    this.m_CmdTable[2][10] = new CmdTableExecute(CCmdCall.Call_CmdLoadPlaneFieldWait);
    this.m_CmdTable[2][11] = new CmdTableExecute(CCmdCall.Call_CmdSetPlaneFieldVisible);
    this.m_CmdTable[2][12] = new CmdTableExecute(CCmdCall.Call_CmdPlaneFieldCrossFade);
    this.m_CmdTable[2][13] = new CmdTableExecute(CCmdCall.Call_CmdPlaneFieldCrossFadeWait);
    this.m_CmdTable[2][14] = new CmdTableExecute(CCmdCall.Call_CmdDeleteField);
    // Camera category, keys 0 to 20. Motion-camera handlers hold keys 0 to 6, and direct position,
    // rotation and lens settings follow from 7.
    this.m_CmdTable[3][0] = new CmdTableExecute(CCmdCall.Call_CmdLoadMotionCamera);
    this.m_CmdTable[3][1] = new CmdTableExecute(CCmdCall.Call_CmdLoadMotionCameraWait);
    this.m_CmdTable[3][2] = new CmdTableExecute(CCmdCall.Call_CmdPlayMotionCamera);
    this.m_CmdTable[3][3] = new CmdTableExecute(CCmdCall.Call_CmdStopMotionCamera);
    this.m_CmdTable[3][4] = new CmdTableExecute(CCmdCall.Call_CmdChangeMotionCamera);
    this.m_CmdTable[3][5] = new CmdTableExecute(CCmdCall.Call_CmdResetMotionCamera);
    this.m_CmdTable[3][6] = new CmdTableExecute(CCmdCall.Call_CmdMotionCameraWait);
    this.m_CmdTable[3][7] = new CmdTableExecute(CCmdCall.Call_CmdSetCameraPos);
    this.m_CmdTable[3][8] = new CmdTableExecute(CCmdCall.Call_CmdAddCameraPos);
    this.m_CmdTable[3][9] = new CmdTableExecute(CCmdCall.Call_CmdCameraPosWait);
    this.m_CmdTable[3][10] = new CmdTableExecute(CCmdCall.Call_CmdSetCameraRot);
    this.m_CmdTable[3][11] = new CmdTableExecute(CCmdCall.Call_CmdAddCameraRot);
    this.m_CmdTable[3][12] = new CmdTableExecute(CCmdCall.Call_CmdCameraRotWait);
    this.m_CmdTable[3][13] = new CmdTableExecute(CCmdCall.Call_CmdSetCameraNear);
    this.m_CmdTable[3][14] = new CmdTableExecute(CCmdCall.Call_CmdSetCameraFar);
    this.m_CmdTable[3][15] = new CmdTableExecute(CCmdCall.Call_CmdSetCameraFieldofview);
    this.m_CmdTable[3][16] = new CmdTableExecute(CCmdCall.Call_CmdShakeCamera);
    // Keys 17 to 20 hold the preset and standing-position handlers, added after the lens settings;
    // key 20 is the highest camera entry.
    this.m_CmdTable[3][17] = new CmdTableExecute(CCmdCall.Call_CmdSetStandingPositionPos);
    this.m_CmdTable[3][18] = new CmdTableExecute(CCmdCall.Call_CmdSetPresetPosition);
    this.m_CmdTable[3][19] = new CmdTableExecute(CCmdCall.Call_CmdAddCameraOrientPos);
    this.m_CmdTable[3][20] = new CmdTableExecute(CCmdCall.Call_CmdSetPresetPositionOffsetY);
    // Sound category, keys 0 to 11: three file-ID setters come first, then a Play, Stop and
    // SetVolume triple for each kind. For example, CommandUpdate(4, 3, ...) looks up
    // m_CmdTable[4][3], runs Call_CmdPlaySe and returns its int.
    this.m_CmdTable[4][0] = new CmdTableExecute(CCmdCall.Call_CmdSetSeFileID);
    this.m_CmdTable[4][1] = new CmdTableExecute(CCmdCall.Call_CmdSetBgmFileID);
    this.m_CmdTable[4][2] = new CmdTableExecute(CCmdCall.Call_CmdSetVoiceFileID);
    // The Se, Bgm and Voice triples start at keys 3, 6 and 9, three apart, in the same order as
    // the setters at keys 0, 1 and 2.
    this.m_CmdTable[4][3] = new CmdTableExecute(CCmdCall.Call_CmdPlaySe);
    this.m_CmdTable[4][4] = new CmdTableExecute(CCmdCall.Call_CmdStopSe);
    this.m_CmdTable[4][5] = new CmdTableExecute(CCmdCall.Call_CmdSetVolumeSe);
    this.m_CmdTable[4][6] = new CmdTableExecute(CCmdCall.Call_CmdPlayBgm);
    this.m_CmdTable[4][7] = new CmdTableExecute(CCmdCall.Call_CmdStopBgm);
    this.m_CmdTable[4][8] = new CmdTableExecute(CCmdCall.Call_CmdSetVolumeBgm);
    this.m_CmdTable[4][9] = new CmdTableExecute(CCmdCall.Call_CmdPlayVoice);
    this.m_CmdTable[4][10] = new CmdTableExecute(CCmdCall.Call_CmdStopVoice);
    this.m_CmdTable[4][11] = new CmdTableExecute(CCmdCall.Call_CmdSetVolumeVoice);
    // Emotion category, keys 0 to 14. The attach handlers at 2 and 3 come before the visibility,
    // motion and position groups.
    this.m_CmdTable[5][0] = new CmdTableExecute(CCmdCall.Call_CmdLoadEmotion);
    this.m_CmdTable[5][1] = new CmdTableExecute(CCmdCall.Call_CmdLoadEmotionWait);
    this.m_CmdTable[5][2] = new CmdTableExecute(CCmdCall.Call_CmdAttachEmotion);
    this.m_CmdTable[5][3] = new CmdTableExecute(CCmdCall.Call_CmdAttachEmotionCamera);
    this.m_CmdTable[5][4] = new CmdTableExecute(CCmdCall.Call_CmdSetEmotionVisible);
    this.m_CmdTable[5][5] = new CmdTableExecute(CCmdCall.Call_CmdLoadEmotionMotion);
    this.m_CmdTable[5][6] = new CmdTableExecute(CCmdCall.Call_CmdLoadEmotionMotionWait);
    this.m_CmdTable[5][7] = new CmdTableExecute(CCmdCall.Call_CmdPlayEmotionMotion);
    this.m_CmdTable[5][8] = new CmdTableExecute(CCmdCall.Call_CmdStopEmotionMotion);
    this.m_CmdTable[5][9] = new CmdTableExecute(CCmdCall.Call_CmdChangeEmotionMotion);
    this.m_CmdTable[5][10] = new CmdTableExecute(CCmdCall.Call_CmdEmotionMotionWait);
    this.m_CmdTable[5][11] = new CmdTableExecute(CCmdCall.Call_CmdSetEmotionPos);
    this.m_CmdTable[5][12] = new CmdTableExecute(CCmdCall.Call_CmdAddEmotionPos);
    this.m_CmdTable[5][13] = new CmdTableExecute(CCmdCall.Call_CmdEmotionPosWait);
    this.m_CmdTable[5][14] = new CmdTableExecute(CCmdCall.Call_CmdDeleteEmotion);
    // Item category, keys 0 to 18. Three attach targets occupy keys 2 to 4, followed by
    // visibility, motion, position and rotation, with delete at 18.
    this.m_CmdTable[6][0] = new CmdTableExecute(CCmdCall.Call_CmdLoadItem);
    this.m_CmdTable[6][1] = new CmdTableExecute(CCmdCall.Call_CmdLoadItemWait);
    this.m_CmdTable[6][2] = new CmdTableExecute(CCmdCall.Call_CmdAttachItemToChara);
    this.m_CmdTable[6][3] = new CmdTableExecute(CCmdCall.Call_CmdAttachItemToField);
    this.m_CmdTable[6][4] = new CmdTableExecute(CCmdCall.Call_CmdAttachItemToItem);
    this.m_CmdTable[6][5] = new CmdTableExecute(CCmdCall.Call_CmdSetItemVisible);
    this.m_CmdTable[6][6] = new CmdTableExecute(CCmdCall.Call_CmdLoadItemMotion);
    this.m_CmdTable[6][7] = new CmdTableExecute(CCmdCall.Call_CmdLoadItemMotionWait);
    this.m_CmdTable[6][8] = new CmdTableExecute(CCmdCall.Call_CmdPlayItemMotion);
    this.m_CmdTable[6][9] = new CmdTableExecute(CCmdCall.Call_CmdStopItemMotion);
    this.m_CmdTable[6][10] = new CmdTableExecute(CCmdCall.Call_CmdChangeItemMotion);
    this.m_CmdTable[6][11] = new CmdTableExecute(CCmdCall.Call_CmdItemMotionWait);
    this.m_CmdTable[6][12] = new CmdTableExecute(CCmdCall.Call_CmdSetItemPos);
    this.m_CmdTable[6][13] = new CmdTableExecute(CCmdCall.Call_CmdAddItemPos);
    this.m_CmdTable[6][14] = new CmdTableExecute(CCmdCall.Call_CmdItemPosWait);
    this.m_CmdTable[6][15] = new CmdTableExecute(CCmdCall.Call_CmdSetItemRot);
    this.m_CmdTable[6][16] = new CmdTableExecute(CCmdCall.Call_CmdAddItemRot);
    this.m_CmdTable[6][17] = new CmdTableExecute(CCmdCall.Call_CmdItemRotWait);
    this.m_CmdTable[6][18] = new CmdTableExecute(CCmdCall.Call_CmdDeleteItem);
    // Gacha category, keys 0 to 9. Most of these handlers are named as getters of Int or Object
    // values; key 7 is the only Play entry.
    this.m_CmdTable[7][0] = new CmdTableExecute(CCmdCall.Call_CmdGetGachaSceneState);
    this.m_CmdTable[7][1] = new CmdTableExecute(CCmdCall.Call_CmdGetGachaWaitResourceInt);
    this.m_CmdTable[7][2] = new CmdTableExecute(CCmdCall.Call_CmdGetGachaWaitResourceObject);
    this.m_CmdTable[7][3] = new CmdTableExecute(CCmdCall.Call_CmdGetCharaResourceInt);
    this.m_CmdTable[7][4] = new CmdTableExecute(CCmdCall.Call_CmdGetGachaWaitMsgResourceInt);
    this.m_CmdTable[7][5] = new CmdTableExecute(CCmdCall.Call_CmdGetCharaClassInt);
    this.m_CmdTable[7][6] = new CmdTableExecute(CCmdCall.Call_CmdGetGachaCharaMotionInt);
    this.m_CmdTable[7][7] = new CmdTableExecute(CCmdCall.Call_CmdPlayGachaInAnim);
    this.m_CmdTable[7][8] = new CmdTableExecute(CCmdCall.Call_CmdGetGachaCameraMotionInt);
    this.m_CmdTable[7][9] = new CmdTableExecute(CCmdCall.Call_CmdGetGachaCharaMorphInt);
    // Debug category, keys 0 and 1. Category 8 is the highest key that the loop creates, so these
    // are the last registrations.
    this.m_CmdTable[8][0] = new CmdTableExecute(CCmdCall.Call_CmdDebugPrintInt);
    this.m_CmdTable[8][1] = new CmdTableExecute(CCmdCall.Call_CmdDebugPrintFloat);
  }
}
