/*
 * Keeps a local stamina counter between server updates. SetStaminaData seeds the maximum, the
 * current value and the remaining seconds. Update then counts down in real time, adds one stamina
 * per recovery interval and copies the result into the player parameters. On pause it saves the
 * current time and, if stamina notices are enabled, schedules a local notification; on resume it
 * cancels pending notifications and credits the stamina recovered during the wall-clock time away.
 */
using UnityEngine;

/// <summary>
/// 元気回復カウントクラス
/// </summary>
public class CGenkiCount : CMonoSingleton<CGenkiCount>
{

    /// <summary>
    /// m_HaveHealSecond is the full recovery interval; m_RemainHealSecond counts down to the next
    /// point.
    /// </summary>
    public struct stNextSecond
    {
        public int m_MaxStamina;
        public int m_Stamina;
        public int m_HaveHealSecond;
        public int m_RemainHealSecond;
    }
    private stNextSecond m_Data;
	/// <summary>
	/// Collects frame time so the countdown advances in whole seconds.
	/// </summary>
	private float m_DeltaTime;

    public int GetMaxStamina()
    {
        return m_Data.m_MaxStamina;
    }
    public int GetNowStamina()
    {
        return m_Data.m_Stamina;
    }
    public int GetHealSecond()
    {
        return m_Data.m_HaveHealSecond;
    }
    public int GetNextHealSecond()
    {
        return m_Data.m_RemainHealSecond;
    }
    public void SetStaminaData( int a_MaxStamina , int a_NowStamina, int a_HealSecond)
    {
        CMstConfig TableData = CTableManager.Instance.m_MstConfig;
        m_Data.m_MaxStamina = a_MaxStamina;
        m_Data.m_Stamina = a_NowStamina;
        m_Data.m_RemainHealSecond = a_HealSecond;
        // The interval always comes from the master config, not from the caller.
        m_Data.m_HaveHealSecond = TableData.mst_config.STAMINA_HEAL_INTERVAL.int_value;
        Debug.Log("RemainSecond:" + m_Data.m_RemainHealSecond + " HaveSecond:" + m_Data.m_HaveHealSecond);
    }

	public void DeleteStaminaData()
	{
	}
	
	// Update is called once per frame
	void Update()
    {
        m_DeltaTime += Time.deltaTime;
        // At most one second is used per frame, and subtracting 1.0 keeps the fractional
        // remainder. While stamina is full the collected time is thrown away and the countdown
        // stops.
        if (m_DeltaTime >= 1.0f)
        {
            if (m_Data.m_Stamina >= m_Data.m_MaxStamina)
            {
                m_DeltaTime = 0.0f;
                return;
            }
            m_Data.m_RemainHealSecond--;
            if (m_Data.m_RemainHealSecond <= 0)
            {
                m_Data.m_Stamina++;
                m_Data.m_RemainHealSecond = m_Data.m_HaveHealSecond;
                if (m_Data.m_Stamina >= m_Data.m_MaxStamina)
                {
                    m_Data.m_Stamina = m_Data.m_MaxStamina;
                }
                CAsGetNowPlayerStatusAll	param = CParamManager.Instance.m_PlayerParam.GetPlayerParam();
                if (param != null)
                {
                    param.stamina = m_Data.m_Stamina;
                    // The player parameters receive the full interval as the next countdown.
                    param.next_heal_seconds = m_Data.m_HaveHealSecond;
                }
            }
			m_DeltaTime -= 1.0f;
        }
	}

    //Push Notification
    void OnApplicationPause(bool pauseStatus)
    {
        CPushNotification rPush = new CPushNotification();

        CMonoSingleton<CSaveDataManager>.Instance.Load<CUserParameter>(CSaveDataManager.eDATA_TYPE.eUSER_DATA);
        CUserParameter UserParameter = CMonoSingleton<CSaveDataManager>.Instance.GetData<CUserParameter>(CSaveDataManager.eDATA_TYPE.eUSER_DATA);
        if (pauseStatus)
        {
            //サスペンド（バックグラウンドに移行）するときに呼ばれる
            UserParameter.staminaSyncTime = System.DateTime.Now.Ticks;
            // The pause time is saved before the notice check, so it is recorded even when
            // notifications are off.
            CMonoSingleton<CSaveDataManager>.Instance.Save(CSaveDataManager.eDATA_TYPE.eUSER_DATA);

            if(UserParameter.noticeAll == false || UserParameter.noticeGenki == false)
            {
                return;
            }

            // Any earlier notification is cleared before a new one is scheduled.
            rPush.LocalPushUnRegister();
            LocalPush(rPush);
            Debug.Log("バックグランドに移行");

        }
        else
        {
            //Pushを解除
            rPush.LocalPushUnRegister();

            //サスペンドしていたところから再開したときに呼ばれる
            CAsGetNowPlayerStatusAll param = CParamManager.Instance.m_PlayerParam.GetPlayerParam();
            
            if (param != null)
            {
                System.DateTime OldTime = new System.DateTime(UserParameter.staminaSyncTime);

                System.TimeSpan span = System.DateTime.Now.Subtract(OldTime);
                double TotalSec = span.TotalSeconds;
                // The frame time is reset even when stamina is already full.
                m_DeltaTime = 0.0f;

                stNextSecond CalcData = m_Data;

                //バックグラウンドに回っている時間の計算を行う
                if (CalcData.m_Stamina >= CalcData.m_MaxStamina)
                {
                    return;
                }

                // Seconds already spent in the current interval, added to the background time so
                // that partial progress carries over.
                int TempTime = CalcData.m_HaveHealSecond - CalcData.m_RemainHealSecond;

                // Example: with an interval of 300 and 120 remaining, TempTime is 180. After 500
                // seconds away, (500 + 180) / 300 truncates to 2 recovered points, and (500 + 180)
                // % 300 = 80 leaves 300 - 80 = 220 seconds to the next point.
                double HealStamina = System.Math.Truncate((TotalSec + TempTime) / CalcData.m_HaveHealSecond);
                
                Debug.Log("TotalSec::" + TotalSec.ToString());
                Debug.Log("TempTime::" + TempTime.ToString());
                Debug.Log("HealStamina::" + HealStamina.ToString());

                int SumStamina = (int)HealStamina + CalcData.m_Stamina;
                Debug.Log("SumStamina::" + SumStamina.ToString());
                if (SumStamina >= CalcData.m_MaxStamina)
                {
                    CalcData.m_Stamina = CalcData.m_MaxStamina;
                    CalcData.m_RemainHealSecond = CalcData.m_HaveHealSecond;
                    param.stamina = CalcData.m_Stamina;
                    param.next_heal_seconds = CalcData.m_HaveHealSecond;
                }
                else
                {
                    // With less than one point recovered, for example 60 seconds away from the
                    // state above, only the remaining time shrinks, to 120 - 60 = 60.
                    if(HealStamina < 1)
                    {
                        CalcData.m_RemainHealSecond -= (int)TotalSec;
                        param.next_heal_seconds = CalcData.m_RemainHealSecond;
                    }
                    else
                    {
                        CalcData.m_Stamina = SumStamina;
                        double TimeSec = System.Math.Truncate((TotalSec + TempTime) % CalcData.m_HaveHealSecond);
                        CalcData.m_RemainHealSecond = CalcData.m_HaveHealSecond - (int)TimeSec;
                        param.stamina = CalcData.m_Stamina;
                        param.next_heal_seconds = CalcData.m_RemainHealSecond;
                    }
                }
                // The copy is written back only here, so the early return for full stamina leaves
                // m_Data unchanged.
                m_Data = CalcData;
            }
            Debug.Log("バックグランドから復帰");
        }
    }

    //ノーテイフィケーション
    void LocalPush(CPushNotification a_Push)
    {
        //次の回復カウントが0以上なら
        int KeepTime = -1;
        CAsGetNowPlayerStatusAll param = CParamManager.Instance.m_PlayerParam.GetPlayerParam();
        if(param == null)
        {
            return;
        }

        int MaxStamina = param.max_stamina;
        int NowStamina = param.stamina;
        // KeepTime ends up as the stamina deficit, or -1 when current stamina exceeds the maximum;
        // nothing is scheduled unless it is positive.
        int LeftCountStamina = MaxStamina - NowStamina;

        if(LeftCountStamina > KeepTime)
        {
            KeepTime = LeftCountStamina;
        }

        if(KeepTime <= 0)
        {
            return;
        }

        // The delay is the deficit times next_heal_seconds, for example 5 missing points at 300
        // gives 1500; the same message string is passed as both text arguments.
        long Keep = KeepTime * param.next_heal_seconds;
        string Message = CDefine.kSTAMINA_HEAL;
        Debug.Log("Local Push Time:::" + Keep.ToString());
        a_Push.LocalPushRegister(Message, Message, Keep , 0);
    }
}
