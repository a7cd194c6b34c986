/*
 * Maps server status codes to client reactions. One method gives the default Japanese message for
 * a few codes, and the other picks where to send the player.
 */
using UnityEngine;

public class CNetworkError
{
    public enum ErrorJump
    {
        kTitle = 0,   // タイトル画面に遷移する
        kAppStore,    // AppStoreのアプリページへ
        kMax,
    }


    public static string getDefaultMessage(int code)
    {
        // Codes with no case return the empty string.
        string message = string.Empty;
        switch (code)
        {
            case 30001:
                message = "エラーが発生しました。" + "\n" + "時間をおいて再度お試しいただくか、" + "\n" + "通信環境の良いところで" + "\n" + "再度お試しください。";
                break;

            case 30000:
                message = "サーバーとの通信がタイムアウトしました。" + "\n" + "通信環境の良いところで" + "\n" + "再度お試しください。";
                break;

            case -10010:
                message = "エラーが発生しました。" + "\n" + "リトライしますか？";
                break;

            case -10009:
				message = "エラーが発生しました。" + "\n" + "タイトルへ戻ります。";
                break;
            default:
                break;
        }

        return message;
    }

    /// <summary>
    /// Five codes lead to the title screen and one to the store page, and each of these also writes
    /// a network debug log. Every other code returns kMax, which names no screen.
    /// </summary>
    public static ErrorJump getMenuKindByStatusCode(int code)
    {
        switch (code)
        {
            case 20000: // セッションエラー
            case 20003: // バージョンエラー
            case 20004: // ユーザ管理状態エラー
            case 30002: // サーバメンテナンス
            case 30004: // 時間外接続制限
                CMonoSingleton<CDebugLogManager>.Instance.Log<CDebugLogNetwork>(string.Format("ToDo タイトル画面に遷移。理由 {0}",code.ToString()));
                return ErrorJump.kTitle;

            case 20001: // 課金停止エラー 
                CMonoSingleton<CDebugLogManager>.Instance.Log<CDebugLogNetwork>("ToDo AppStoreのアプリページに遷移");
                return ErrorJump.kAppStore;
        }

        return ErrorJump.kMax;
    }
}
