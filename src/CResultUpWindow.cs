/*
 * Fills a popup with the selected idol's full name, last name first and then first name, from the
 * character master table. It also shows the area and stage names of the stage whose master ID is
 * stored in the saved music data.
 */
using UnityEngine;

//リザルトでのレベルアップタイミングで差し込むポップウィンドウ
public class CResultUpWindow : MonoBehaviour
{
    // 対象アイドル名表示
    [SerializeField]
    private UILabel m_charaNameLabel;
    // 場所名表示
    [SerializeField]
    private UILabel m_areaNameLabel;
    // ステージ名表示
    [SerializeField]
    private UILabel m_stageNameLabel;

    // セットアップ
    public void Setup()
    {
        // 選択キャラクター情報セットアップ
        int id = CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetSelectIdolMstID();
        CMstCharacter.CMstCharacterData charaData = CMonoSingleton<CTableManager>.Instance.m_MstCharacter.GetMstCharacter(id);
        m_charaNameLabel.text = charaData.last_name + " " + charaData.first_name;

        // ライブ詳細情報取得
        CMusicParameter data = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>(CSaveDataManager.eDATA_TYPE.eMUSIC_DATA);
        int stageId = data.mst_stage_id;
        // The stage is found by its master ID, not by a list index. The area name comes from the
        // stage record itself.
        CAsGetStageList stageData = CMonoSingleton<CParamManager>.Instance.m_AreaStageParam.GetStageFromMstID(stageId);
        m_areaNameLabel.text = stageData.area_name;
        m_stageNameLabel.text = stageData.name;

    }
}
