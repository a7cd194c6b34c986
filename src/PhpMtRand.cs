using System;

/// <summary>
/// PHP の mt_rand と同じ並びを返すメルセンヌ・ツイスタ(MT19937)
/// mt_srand(seed) の後の mt_rand() / mt_rand(min,max) と同じ値を引くので、サーバーと同じ乱数列になる
/// </summary>
public class PhpMtRand
{
	private const int N = 624;
	private const int M = 397;

	private uint[] m_State = new uint[N];
	private int m_Next = N;

	/// <summary>
	/// シード設定から引いた32bit値の数
	/// </summary>
	private int m_Index = 0;

	public PhpMtRand()
	{
		SetSeed( 0 );
	}

	/// <summary>
	/// シード値の設定 (mt_srand)
	/// </summary>
	public void SetSeed( int a_Seed )
	{
		m_State[0] = (uint)a_Seed;
		for( int i = 1; i < N; i++ )
		{
			m_State[i] = 1812433253U * ( m_State[i - 1] ^ ( m_State[i - 1] >> 30 ) ) + (uint)i;
		}
		Reload();
		m_Index = 0;
	}

	/// <summary>
	/// 32bit の値をひとつ引く (PHP の php_mt_rand)
	/// </summary>
	public uint uint32()
	{
		if( m_Next >= N )
		{
			Reload();
		}
		uint s1 = m_State[m_Next++];
		s1 ^= ( s1 >> 11 );
		s1 ^= ( s1 << 7 ) & 0x9d2c5680U;
		s1 ^= ( s1 << 15 ) & 0xefc60000U;
		m_Index++;
		return s1 ^ ( s1 >> 18 );
	}

	/// <summary>
	/// 引数なしの mt_rand() の値 (31bit)
	/// </summary>
	public int Next()
	{
		return (int)( uint32() >> 1 );
	}

	/// <summary>
	/// mt_rand(min,max) の値 (min, max を含む)
	/// 範囲外の値を捨てて引き直すので、偏りなく PHP と同じ値になる
	/// </summary>
	public int Range( int a_Min, int a_Max )
	{
		uint umax = (uint)( a_Max - a_Min );
		uint result = uint32();
		if( umax == uint.MaxValue )
		{
			return (int)( result + (uint)a_Min );
		}
		umax++;
		if( ( umax & ( umax - 1 ) ) == 0 )
		{
			return (int)( ( result & ( umax - 1 ) ) + (uint)a_Min );
		}
		uint limit = uint.MaxValue - ( uint.MaxValue % umax ) - 1;
		while( result > limit )
		{
			result = uint32();
		}
		return (int)( ( result % umax ) + (uint)a_Min );
	}

	/// <summary>
	/// シード設定から引いた32bit値の数
	/// </summary>
	public int GetIndex()
	{
		return m_Index;
	}

	private void Reload()
	{
		for( int i = 0; i < N; i++ )
		{
			uint y = ( m_State[i] & 0x80000000U ) | ( m_State[( i + 1 ) % N] & 0x7fffffffU );
			uint v = m_State[( i + M ) % N] ^ ( y >> 1 );
			if( ( m_State[( i + 1 ) % N] & 1U ) != 0 )
			{
				v ^= 0x9908b0dfU;
			}
			m_State[i] = v;
		}
		m_Next = 0;
	}
}
