/*
 * Holds the serialized references to the music select screen's widgets: title and event sprites,
 * jacket frames and jackets, normal and event background patterns, and the difficulty, level, high
 * score, stamina, rank, full combo, genre, title and enter controls. It declares only fields, all
 * private and assigned in the Unity inspector through SerializeField.
 */
using UnityEngine;

public class CMusicSelect : MonoBehaviour
{
	// 各アニメータ
	// タイトル楽曲リストの中止
	[SerializeField]
	UISprite m_SelectTitleSpr;
	// イベントアイコンの中止
	[SerializeField]
	UISprite m_EventIconSpr;
	// 楽曲ジャケットの枠
	[SerializeField]
	UISprite[] m_JacketWakuSpr;
	// 背景その１
	[SerializeField]
	GameObject m_BackPattern1;
	// 背景その２
	[SerializeField]
	GameObject m_BackPattern2;
	// 背景その１イベント
	[SerializeField]
	GameObject m_BackEventPattern1;
	// 背景その２イベント	
	[SerializeField]
	GameObject m_BackEventPattern2;
	// ボトムシートスタイルボタン
	[SerializeField]
	UIButton m_StyleUI;
	// ボトムシートジャケット
	[SerializeField]
	UISprite[] m_JacketUI;
	// ロックジャケット
	[SerializeField]
	UISprite[] m_LockJacketUI;
	// スタイルアイコン
	[SerializeField]
	UISprite m_JacketStyleUI;
	// ボトムシートジャンルアイコン
	[SerializeField]
	UISprite m_JacketGenreUI;
	// アニメーター
	[SerializeField]
	Animator m_Animtor;
	// 難易度セレクト
	[SerializeField]
	CDifficultyButton m_DifficultyButton;
	// レベル
	[SerializeField]
	CMusicLevel m_MusicLevel;
	// ハイスコア
	[SerializeField]
	CMusicHiScore m_MusicHiScore;
	// 元気ポイント面積計算
	[SerializeField]
	UILabel m_GenkiValue;
	// ランク
	[SerializeField]
	UISprite m_RankSpr;
	// フルコンボ
	[SerializeField]
	UISprite m_FullComboSpr;
	// ジャンル
	[SerializeField]
	UILabel m_MusicGenre;
	// ジャンルアイコン
	[SerializeField]
	UISprite m_MusicGenreIcon;
	// 楽曲の名前
	[SerializeField]
	UILabel m_MusicTitle;
	// ボトムシートのエンターボタン
	[SerializeField]
	UIButton m_EnterButton;
}
