/*
 * Drives a coin box icon that fills over time and empties when opened. Init hides the amount
 * label, hides the coin template and builds four fill thresholds from the box maximum, then calls
 * Setup, which loads the stored amount and the seconds already spent in the current 300-second
 * cycle. Update adds the box's increase amount each full cycle while the collider is enabled. Open
 * plays sounds, spawns coin effects, zeroes the amount held in the player data and runs OpenAnim.
 * Resume waits for any running animation, then runs Setup again and pops the icon back in.
 * isPlayingAnim keeps the two animations from overlapping.
 */
using System.Collections;
using UnityEngine;

public class CCoinBoxIcon : MonoBehaviour
{
	const int COIN_ADD_SEC = 300;

	[SerializeField] UISprite sprite;
	[SerializeField] UISprite spriteShadow;
	[SerializeField] UILabel coinLabel;
	[SerializeField] BoxCollider2D col;
	[SerializeField] Transform spriteAnchor;
	[SerializeField] Transform labelAnchor;
	[SerializeField] CCoinObject coinObject;
	/// <summary>
	/// Fill thresholds: max_amount*i/3 with integer division, so a maximum of 100 gives 0, 33, 66,
	/// 100; the last entry is the cap.
	/// </summary>
	int[ ] step = new int[ 4 ];
	[SerializeField] float m_timer; 
	[SerializeField] int m_coin;
	bool isPlayingAnim;

//DebugParam
	[SerializeField] bool EXEC;
	[SerializeField] float d_vx;
	[SerializeField] float d_vy;
	[SerializeField] float d_g;
	[SerializeField] int d_num;

	public void Init()
	{
		labelAnchor.gameObject.SetActive( false );
		this.coinObject.SetOriginal();

		this.col.enabled = true;

		CAsGetNowPlayerStatusAll param = CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetPlayerParam();

		for ( int i = 0 ; i < this.step.Length ; i++ )
			this.step[ i ] = param.coinbox_list[ 0 ].max_amount * i / 3;

		Setup();
	}

	void Setup()
	{
		CAsGetNowPlayerStatusAll param = CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetPlayerParam();

		m_coin = param.coinbox_list[ 0 ].coin_amount;
		UpdateView();

		// The remainder is the number of seconds already spent in the current cycle; for example,
		// 650 gives 50.
		int min = param.coinbox_list[ 0 ].last_coinbox_unixtime % COIN_ADD_SEC;
		m_timer = min;
	}

	void Update()
	{
		if ( EXEC )
		{
			EXEC = false;
			DEBUG();
		}

		// The timer keeps running while the box is closed, but coins are only added once the
		// collider is enabled again.
		m_timer += Time.deltaTime;

		if ( col.enabled == false ) return;

		// At most one increase is applied per frame, and subtracting 300 keeps the overshoot for
		// the next cycle.
		if ( m_timer >= COIN_ADD_SEC )
		{
			m_coin += CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetPlayerParam().coinbox_list[ 0 ].increase;
			m_coin = Mathf.Min( m_coin, this.step[ this.step.Length - 1 ] ); // MAX

			UpdateView();
			m_timer -= COIN_ADD_SEC;
		}
	}

	void UpdateView()
	{
		coinLabel.text = "+" + m_coin.ToString();
		// Sprite suffixes run from 1 to 5: with thresholds 0, 33, 66, 100, an amount of 0 gives
		// _1, 50 gives _3 and 100 gives _5.
		sprite.spriteName = "tex_01home_coinbox_" + ( GetStepLevel( m_coin ) + 1 ).ToString();
		spriteShadow.spriteName = sprite.spriteName;
	}

	int GetStepLevel( int coin )
	{
		// An empty box gets level 0 directly; otherwise the result counts the thresholds the
		// amount has reached.
		if ( coin == this.step[ 0 ] ) return 0;

		int view_step = 0;

		for ( int i = 0; i < this.step.Length; i++ )
			if ( this.step[ i ] <= coin ) view_step++;

		return view_step;
	}

	public void Open()
	{
		//SE
			if ( m_coin == this.step[ this.step.Length - 1 ] )
				CExSound.Play( CExSound.KIND.COINBOX_OPEN_MAX );
			else if ( m_coin > 0 )
				CExSound.Play( CExSound.KIND.COINBOX_OPEN_FEW );

		// エフェクト
		if ( m_coin > 0 )
		{
			// Spawns one coin per five coins plus one, so an amount of 12 spawns 3. Through
			// Spawn's parameter order, the first random value is the lifetime in seconds, the
			// second is horizontal speed and the third is upward speed, with gravity at -4900.
			for ( int i = 0 ; i < ( m_coin / 5 + 1 ) ; i++ )
			{
				float vx = UnityEngine.Random.Range( 1.9f, 2.1f );
				float vy = UnityEngine.Random.Range( -200f, 200f );
				float g = UnityEngine.Random.Range( 750f, 1500f );

				float grand = UnityEngine.Random.Range( -64f, 0f );

				CCoinObject.Spawn( vx, gameObject.transform, vy, g, -4900f, grand );
			}
		}

		// ResetParam
		CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetPlayerParam().coinbox_list[ 0 ].coin_amount = 0; // Coin Free.
		// Storing the truncated timer makes the next Setup resume the cycle where it stands; for
		// example, 123.7 becomes 123.
		CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetPlayerParam().coinbox_list[ 0 ].last_coinbox_unixtime = (int)m_timer; // Reset Time

		StartCoroutine( OpenAnim() );
	}

	IEnumerator OpenAnim()
	{
		// Disabling the collider stops coin accrual in Update until ResumeAnim enables it again.
		this.col.enabled = false;

		if ( m_coin > this.step[ 0 ] )
		{
			sprite.spriteName = "tex_01home_coinbox_6";
			spriteShadow.spriteName = sprite.spriteName;
		}

		isPlayingAnim = true;

		for ( float t = 0; t < 0.5f; t += Time.deltaTime )
		{
			// Alpha falls from 1 to 0 over half a second while the sprite sinks by up to 10 units;
			// the shadow's alpha is scaled to 192/255.
			float alpha = 1f - t * 2f;

			sprite.color = new Color( sprite.color.r, sprite.color.g, sprite.color.b, alpha );
			spriteShadow.color = new Color( spriteShadow.color.r, spriteShadow.color.g, spriteShadow.color.b, alpha * 192f / 255f );

			float posY = -20f * t;
			spriteAnchor.localPosition = new Vector3( 0f, posY, 0f );

			yield return null;
		}

		sprite.color = new Color( 1f, 1f, 1f, 0f );
		spriteShadow.color = Color.clear;
		spriteAnchor.localPosition = Vector3.zero;

		yield return new WaitForSeconds( 0.5f );

		if ( m_coin != 0 )
		{
			CExSound.Play( CExSound.KIND.COINBOX_GET );
		}

		labelAnchor.gameObject.SetActive( true );

		for ( float t = 0; t < 0.25f; t += Time.deltaTime )
		{
			// The label rises from 0 to about 50 units in a quarter second, then stays for 1.75
			// seconds.
			float posY = t * 200f;
			labelAnchor.localPosition = new Vector3( 0f, posY, 0f );

			yield return null;
		}

		yield return new WaitForSeconds( 1.75f );

		labelAnchor.gameObject.SetActive( false );

		isPlayingAnim = false;
	}

	public void Resume()
	{
		StartCoroutine( ResumeAnim() );
	}

	IEnumerator ResumeAnim()
	{
		while ( this.isPlayingAnim ) yield return null;

		// Setup reloads from the player data, so the amount is whatever that data holds now, which
		// is 0 right after Open.
		Setup();

		isPlayingAnim = true;

		sprite.color = Color.white;
		spriteShadow.color = new Color( 0f, 0f, 0f, 192f / 255f );

		for ( float t = 0; t < 0.75f; t += Time.deltaTime )
		{
			// Scale grows as t*5/3 and nearly reaches 1.25 at 0.75 seconds; the line after the
			// loop sets it to exactly 1.25.
			float size = ( t / 3f * 5f );
			sprite.gameObject.transform.localScale = new Vector3( size, size, 1f );

			yield return null;
		}

		sprite.gameObject.transform.localScale = new Vector3( 1.25f, 1.25f, 1f );

		isPlayingAnim = false;

		this.col.enabled = true;
	}

	void DEBUG()
	{
		// Triggered once from the EXEC inspector flag; every spawned coin lives 2 seconds and
		// lands at height 0.
		for ( int i = 0 ; i < d_num ; i++ )
		{
			CCoinObject.Spawn( 2f, gameObject.transform, UnityEngine.Random.Range( -d_vx, d_vx ), UnityEngine.Random.Range( d_vy / 2f, d_vy ), d_g );
		}
	}
}
