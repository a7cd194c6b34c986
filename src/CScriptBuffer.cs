/*
 * Decodes two binary formats held in byte arrays. One is a compiled script whose commands and
 * typed arguments are handed out one at a time; the other is a table of words read by
 * WordsAnalyze. Analyze parses the header, walks the command chunk by chaining each command's size
 * to find the string chunk, then calls SetCommand to decode the first command header. Callers pull
 * that command's arguments in order with the Read methods, each advancing a type cursor and a data
 * cursor, and move on with NextCommand or JumpCommand. Variable arguments are looked up in the
 * int, float and string arrays given to the constructor, which are stored as references.
 */
using UnityEngine;
using System;
using System.Text;

public class CScriptBuffer {

	/// <summary>
	/// Argument type codes, one byte per argument in the command's type area; RAW means the value
	/// sits in the data area itself, while each VAR code means the data holds a one-byte index into
	/// the matching variable array.
	/// </summary>
	private enum eARG_TYPE{
		eARG_TYPE_RAW = 0,		//生の定数
		eARG_TYPE_INT_VAR,		//整数変数
		eARG_TYPE_FLOAT_VAR,		//少数変数
		eARG_TYPE_STRING_VAR,		//文字列変数
	};

	/// <summary>
	/// Decoded header of the current command; ArgTypeStart and ArgDataStart are absolute offsets
	/// into m_BinData, and the two Offset fields are cursors relative to them that SetCommand
	/// resets to zero.
	/// </summary>
	private struct stCommandData{
		public int		m_iCmdSize;
		public uint		m_uiArgNum;
		public ushort	m_uiCategoryID;
		public ushort	m_uiCmdID;
		public int		m_iArgTypeStart;
		public int		m_iArgDataStart;
		//------------------------
		public int		m_iArgTypeOffset;
		public int		m_iArgDataOffset;
	}

	/// <summary>
	/// Script header read by Analyze: 4 name bytes, an Int16 command count and four Int32 reserve
	/// values, 22 bytes before the command chunk.
	/// </summary>
	private struct stHeaderData{
		public string	m_ScriptTypeName;
		public short	m_iAllCmdNum;
		public int[]	m_iReserve;
	}

	/// <summary>
	/// Word-file header read by WordsAnalyze: 4 name bytes, two UInt16 values and four Int32
	/// reserve values, 24 bytes, followed by the length-prefixed words.
	/// </summary>
	private struct stWordsData{
		public string	m_ScriptTypeName;
		public ushort	m_uiAllWordsNum;
		public ushort	m_uiTapMax;
		public int[]	m_iReserve;
		public string[] m_sWordsTable;
	}

	/// <summary>
	/// Whole script buffer kept by Analyze; SetCommand and every Read index into it, so it stays
	/// null until Analyze receives non-null data.
	/// </summary>
	private byte[]		m_BinData;
	private bool		m_bLoad;		// ロード完了しているか

	// === スクリプトデータ ===
	private int 			m_iScriptNum;

	// === ファイル情報 ===
	private stHeaderData	m_stHeaderData;
	private stCommandData	m_stCommandData;
	private stWordsData		m_stWordsData;
	private int[]			m_iVarArray;	// 整数変数の配列
	private float[]			m_fVarArray;	// 少数変数の配列
	private string[]		m_sVarArray;	// 文字列変数の配列

	// === スクリプト解釈用 ===
	private int	m_iCmdChunkStart;	// スクリプトの始まり＝コマンドチャンクのスタート
	/// <summary>
	/// Absolute offset of the string chunk; ReadStr adds each string argument's UInt16 relative
	/// offset to it.
	/// </summary>
	private int m_iStrChunkStart;	// 文字列のチャンクのスタート
	/// <summary>
	/// Absolute offset of the first byte of the current command, moved by NextCommand and
	/// JumpCommand.
	/// </summary>
	private int m_iReadBinOffset;
	private int m_iIndex;

    public CScriptBuffer(int[] a_iVarArray, float[] a_fVarArray, string[] a_sVarArray)
    {
        Initialize(a_iVarArray, a_fVarArray, a_sVarArray);
    }

	/// <summary>
	/// Clears only the load flag and script number and swaps the variable arrays; parsed header,
	/// buffer and cursors from an earlier Analyze are left as they were.
	/// </summary>
	public void Initialize(int[] a_iVarArray, float[] a_fVarArray, string[] a_sVarArray){
		m_bLoad = false;
		m_iScriptNum = -1;
		m_iVarArray = a_iVarArray;
		m_fVarArray = a_fVarArray;
		m_sVarArray = a_sVarArray;
	}

	// === プロパティ ===
	public bool LoadFlag{ set{ m_bLoad = value; } get{ return m_bLoad; } }
	public int ScriptNum{ set{ m_iScriptNum = value; } get{ return m_iScriptNum; } }

	/// <summary>
    /// 入力情報（スタッフロール用）を分析
    /// </summary>
    public void WordsAnalyze(UnityEngine.Object a_ScriptData) 
    {
        // For an object that is not a TextAsset the cast gives null, so reading bytes on the next
        // line throws NullReferenceException.
        var ScriptData = new TextAsset();
        ScriptData = a_ScriptData as TextAsset;
        WordsAnalyze(ScriptData.bytes);
    }

    /// <summary>
    /// 入力情報（スタッフロール用）を分析
    /// </summary>
    public void WordsAnalyze(Byte[] a_ScriptData)
    {
        if (a_ScriptData == null)
        {
            return;
        }

        // BitConverter reads in the platform byte order, little-endian on the usual targets, so
        // the file must be written that way.
        int  iOffset = 0;

        // The first 4 bytes are decoded as UTF-8 text and stored only as the format name; nothing
        // here compares them with an expected value.
        m_stWordsData.m_ScriptTypeName = System.Text.Encoding.GetEncoding("utf-8").GetString(a_ScriptData, iOffset, 4); // ファイルフォーマットネーム
        iOffset += 4;
        m_stWordsData.m_uiAllWordsNum = System.BitConverter.ToUInt16(a_ScriptData, iOffset);                              // 単語の数
        iOffset += 2;
        m_stWordsData.m_uiTapMax = System.BitConverter.ToUInt16(a_ScriptData, iOffset);
        iOffset += 2;

        // リザーブ
        m_stWordsData.m_iReserve = new int[4];

        for (int i = 0; i < 4; i++)
        {
            m_stWordsData.m_iReserve[i] = System.BitConverter.ToInt32(a_ScriptData, iOffset);

            iOffset += 4;
        }

        // The table size comes from the header count; a count of 0 leaves an empty table and
        // GetWordsNum returns 0.
        m_stWordsData.m_sWordsTable = new string[m_stWordsData.m_uiAllWordsNum];

        for (int i = 0; i < m_stWordsData.m_uiAllWordsNum; i++) 
        {
            // Each word is a UInt16 byte length followed by that many UTF-8 bytes; a length 5 at
            // offset 24 covers bytes 26 to 30 and the next word starts at 31.
            ushort length = System.BitConverter.ToUInt16(a_ScriptData, iOffset);
            iOffset += 2;
            m_stWordsData.m_sWordsTable[i] = System.Text.Encoding.GetEncoding("utf-8").GetString(a_ScriptData, iOffset, length);
            iOffset += length;
        }
    }

    /// <summary>
    /// 単語数 (0 before WordsAnalyze)
    /// </summary>
    public int GetWordsNum()
    {
        // The null check covers both the state before WordsAnalyze and a WordsAnalyze call that
        // returned early on null input.
        return m_stWordsData.m_sWordsTable != null ? m_stWordsData.m_sWordsTable.Length : 0;
    }

    /// <summary>
    /// 単語リクエスト
    /// </summary>
    public string GetWords(int a_iID)
    {
        // No bounds check: an ID outside 0 to GetWordsNum()-1 throws IndexOutOfRangeException, and
        // before WordsAnalyze the null table throws NullReferenceException.
        return m_stWordsData.m_sWordsTable[a_iID];
    }

    /// <summary>
	/// スクリプト解析
    /// </summary>
    public void Analyze( UnityEngine.Object	a_ScriptData	){
		TextAsset	ScriptData	= new TextAsset();
					ScriptData	= a_ScriptData as TextAsset;

		Analyze( ScriptData.bytes );
    }
    
    /// <summary>
	/// スクリプト解析
    /// </summary>
    public void Analyze(Byte[] a_ScriptData) 
    {             
        // Null input returns before any field changes, so the previous buffer, cursors and load
        // flag stay in effect.
        if (a_ScriptData == null) 
        {
            return;
        }

        Int32 length = 0;
        Int32 offset = 0;

        m_BinData = a_ScriptData;
        m_stHeaderData.m_ScriptTypeName = System.Text.Encoding.GetEncoding("utf-8").GetString(m_BinData, offset, 4); // ファイルフォーマットネーム
        offset += 4;
        // The count is signed; a negative value makes the chunk walk below run zero times.
        m_stHeaderData.m_iAllCmdNum = System.BitConverter.ToInt16(m_BinData, offset);                                // コマンド数
        offset += 2;

        // リザーブ
        m_stHeaderData.m_iReserve = new int[ 4 ];

        for (int i = 0; i < 4; i++) 
        {
            m_stHeaderData.m_iReserve[i] = System.BitConverter.ToInt32(m_BinData, offset);
            offset += 4;
        }

        // コマンドチャンク
        m_iCmdChunkStart = offset;

        // Each command begins with its Int32 total size, including that field, so adding sizes
        // hops from command to command; after the 22-byte header, sizes 14 and 20 put the string
        // chunk at 56.
        for (int i = 0; i < m_stHeaderData.m_iAllCmdNum; i++) 
        {
            length = System.BitConverter.ToInt32(m_BinData, offset);
            offset += length;
        }

        // テキストチャンク
        m_iStrChunkStart = offset;

        // スクリプトの読み込み準備
        m_iReadBinOffset = m_iCmdChunkStart;
        // Decodes the first command header so Read calls can follow at once; the load flag is set
        // only after this returns without throwing.
        SetCommand();
        m_bLoad = true;
    }

    //================================================================
	/*!
	 * 次のコマンドに移る
	 * @param	なし
	 * @retval	なし
	 */
	//================================================================
	public void NextCommand(){
		// Steps by the current command's size; the new offset is not compared with the string
		// chunk start, so stopping after the last command is left to the caller.
		m_iReadBinOffset	+=	m_stCommandData.m_iCmdSize;
		SetCommand();
	}

    //================================================================
	/*!
	 * 指定オフセットのコマンドにジャンプ
	 * @param	a_iOffset	コマンドチャンク先頭からのオフセット
	 * @retval	なし
	 */
	//================================================================
	public void JumpCommand( int a_iOffset ){
		// The offset is relative to the command chunk, so 0 reaches the first command, and it must
		// land on a command's first byte for the header to decode correctly.
		m_iReadBinOffset	=	m_iCmdChunkStart + a_iOffset;
		SetCommand();
	}

	//================================================================
	/*!
	 * 引数格納変数のセット
	 * @param	なし
	 * @retval	なし
	 */
	//================================================================
    public void SetCommand() 
    {
        int offset = m_iReadBinOffset;

        // A command header is an Int32 size, a UInt16 argument count, a UInt16 category and a
        // UInt16 command ID, 10 bytes; a command at 22 with 3 arguments has type bytes 32 to 34
        // and data from 35.
        m_stCommandData.m_iCmdSize = System.BitConverter.ToInt32(m_BinData, offset);
        offset += 4;
        m_stCommandData.m_uiArgNum = System.BitConverter.ToUInt16(m_BinData, offset);
        offset += 2;
        m_stCommandData.m_uiCategoryID = System.BitConverter.ToUInt16(m_BinData, offset);
        offset += 2;
        m_stCommandData.m_uiCmdID = System.BitConverter.ToUInt16(m_BinData, offset);
        offset += 2;
        m_stCommandData.m_iArgTypeStart = offset;
        m_stCommandData.m_iArgDataStart = offset + (int)m_stCommandData.m_uiArgNum;

        // Resetting both cursors makes the next Read return the first argument; arguments must
        // then be read in stored order with the matching Read method.
        m_stCommandData.m_iArgTypeOffset = 0;
        m_stCommandData.m_iArgDataOffset = 0;
    }

	//================================================================
	/*!
	 * 引数の読み込み(t_char型)
	 * @param	なし
	 * @retval	読み込んだ文字列
	 */
	//================================================================
	public string ReadStr(){
		// The type byte decides the source: a string variable uses one data byte as an index into
		// the string array, anything else is a UInt16 offset into the string chunk.
		int		ArgTypeOffset = m_stCommandData.m_iArgTypeStart + m_stCommandData.m_iArgTypeOffset;
		int		offset		= m_stCommandData.m_iArgDataStart + m_stCommandData.m_iArgDataOffset;
		string	cData		= string.Empty;
		byte	btemp		= 0;
		
		byte	type		= m_BinData[ ArgTypeOffset ];		// 引数型の取得

		if( type == (int)eARG_TYPE.eARG_TYPE_STRING_VAR ){
			btemp = m_BinData[ offset ];
			cData = m_sVarArray[ btemp ];
		}else{
			// With the string chunk at 56 and offset 10, the UInt16 length sits at 66 and the
			// UTF-8 text starts at 68.
			ushort uiOffsetBin	= System.BitConverter.ToUInt16( m_BinData, offset );
			int    strBindex	= m_iStrChunkStart + uiOffsetBin;
			ushort str_len		= System.BitConverter.ToUInt16( m_BinData, strBindex );
				   strBindex	+= 2; // 文字列の長さ分
			cData = System.Text.Encoding.GetEncoding("utf-8").GetString(m_BinData, strBindex, str_len ); // 文字列のフォーマット
		}

		// Both branches advance the data cursor by 2, so a variable string argument still occupies
		// two data bytes even though only one is read.
		m_stCommandData.m_iArgDataOffset += 2;
		m_stCommandData.m_iArgTypeOffset += 1;

		return( cData );
	}

	//================================================================
	/*!
	 * 引数の読み込み(int8_t型)
	 * @param	なし
	 * @retval	読み込んだ値
	 */
	//================================================================
	public SByte ReadInt8(){
		// The type byte is not consulted, so the raw byte is returned; the type cursor still
		// advances to keep later typed reads aligned.
		int		offset	= m_stCommandData.m_iArgDataStart + m_stCommandData.m_iArgDataOffset;
		SByte	cData	= (sbyte)m_BinData[ offset ];

		m_stCommandData.m_iArgDataOffset += 1;
		m_stCommandData.m_iArgTypeOffset += 1;
		
		return( cData );
	}
	
	//================================================================
	/*!
	 * 引数の読み込み(uint8_t型)
	 * @param	なし
	 * @retval	読み込んだ値
	 */
	//================================================================
    public Byte ReadUInt8()
    {
        // Like ReadInt8, a raw byte read without checking the argument type.
        int offset = m_stCommandData.m_iArgDataStart + m_stCommandData.m_iArgDataOffset;
        Byte cData = m_BinData[offset];
        m_stCommandData.m_iArgDataOffset += 1;
        m_stCommandData.m_iArgTypeOffset += 1;

        return (cData);
    }

	//================================================================
	/*!
	 * 引数の読み込み(int16_t型)
	 * @param	なし
	 * @retval	読み込んだ値
	 */
	//================================================================
    public Int16 ReadInt16() 
    {
        int offset = m_stCommandData.m_iArgDataStart + m_stCommandData.m_iArgDataOffset;
        // Raw two-byte read; no variable lookup happens here, unlike ReadInt32 and ReadFloat.
        Int16 cData = System.BitConverter.ToInt16(m_BinData, offset);

        m_stCommandData.m_iArgDataOffset += 2;
        m_stCommandData.m_iArgTypeOffset += 1;

        return (cData);
    }

	//================================================================
	/*!
	 * 引数の読み込み(uint16_t型)
	 * @param	なし
	 * @retval	読み込んだ値
	 */
	//================================================================
    public UInt16 ReadUInt16() 
    {
        int offset = m_stCommandData.m_iArgDataStart + m_stCommandData.m_iArgDataOffset;
        UInt16 cData = System.BitConverter.ToUInt16(m_BinData, offset);

        m_stCommandData.m_iArgDataOffset += 2;
        m_stCommandData.m_iArgTypeOffset += 1;

        return (cData);
    }

	//================================================================
	/*!
	 * 引数の読み込み(int32_t型)
	 * @param	なし
	 * @retval	読み込んだ値
	 */
	//================================================================
    public Int32 ReadInt32() 
    {
        // Integer variables are read from m_iVarArray; float variables are cast to int, which
        // truncates toward zero, so 2.7 gives 2 and -2.7 gives -2.
        int ArgTypeOffset = m_stCommandData.m_iArgTypeStart + m_stCommandData.m_iArgTypeOffset;
        int offset = m_stCommandData.m_iArgDataStart + m_stCommandData.m_iArgDataOffset;
        int iData = 0;
        byte btemp = 0;

        byte type = m_BinData[ArgTypeOffset];		// 引数型の取得
        if (type == (int)eARG_TYPE.eARG_TYPE_INT_VAR) 
        {
            btemp = m_BinData[offset];
            iData = m_iVarArray[btemp];
        } 
        else if (type == (int)eARG_TYPE.eARG_TYPE_FLOAT_VAR) 
        {
            btemp = m_BinData[offset];
            iData = (int)m_fVarArray[btemp];
        } 
        else 
        {
            iData = System.BitConverter.ToInt32(m_BinData, offset);
        }

        // The data cursor moves 4 bytes in every branch, so a variable argument still takes four
        // data bytes though only its first is used as the index.
        m_stCommandData.m_iArgDataOffset += 4;
        m_stCommandData.m_iArgTypeOffset++;

        return (iData);
    }
    /// <summary>
	/// 引数の読み込み(UInt32型)
	/// </summary>
	/// <returns>UInt32型データ</returns>
    public UInt32 ReadUInt32() 
    {
        // Raw four-byte read with no variable lookup.
        int offset = m_stCommandData.m_iArgDataStart + m_stCommandData.m_iArgDataOffset;
        UInt32 cData = System.BitConverter.ToUInt32(m_BinData, offset);

        m_stCommandData.m_iArgDataOffset += 4;
        m_stCommandData.m_iArgTypeOffset += 1;

        return (cData);
    }

	//================================================================
	/*!
	 * 引数の読み込み(float型)
	 * @param	なし
	 * @retval	読み込んだ値
	 */
	//================================================================
    public float ReadFloat()
    {
        // Mirrors ReadInt32 with the roles swapped; an integer variable is converted to float,
        // which can lose precision above 2^24.
        int offset = m_stCommandData.m_iArgDataStart + m_stCommandData.m_iArgDataOffset;
        int ArgTypeOffset = m_stCommandData.m_iArgTypeStart + m_stCommandData.m_iArgTypeOffset;
        float fData = 0.0f;
        byte btemp = 0;
        byte type = m_BinData[ArgTypeOffset];		// 引数型の取得

        if (type == (int)eARG_TYPE.eARG_TYPE_FLOAT_VAR) 
        {
            btemp = m_BinData[offset];
            fData = m_fVarArray[btemp];
        } 
        else if (type == (int)eARG_TYPE.eARG_TYPE_INT_VAR) 
        {
            btemp = m_BinData[offset];
            fData = m_iVarArray[btemp];
        } 
        else
        {
            fData = System.BitConverter.ToSingle(m_BinData, offset);
        }

        m_stCommandData.m_iArgDataOffset += 4;
        m_stCommandData.m_iArgTypeOffset++;

        return (fData);
    }

	//================================================================
	/*!
	 * 引数の読み込み(double型)
	 * @param	なし
	 * @retval	読み込んだ値
	 */
	//================================================================
    public double ReadDouble() 
    {
        int offset = m_stCommandData.m_iArgDataStart + m_stCommandData.m_iArgDataOffset;
        // Raw eight-byte read, the only argument that moves the data cursor by 8.
        double dData = System.BitConverter.ToDouble(m_BinData, offset);

        m_stCommandData.m_iArgDataOffset += 8;
        m_stCommandData.m_iArgTypeOffset += 1;

        return (dData);
    }

	//================================================================
	/*!
	 * 引数の読み込み(bool型)
	 * @param	なし
	 * @retval	読み込んだ値
	 */
	//================================================================
    public bool ReadBool() 
    {
        int offset = m_stCommandData.m_iArgDataStart + m_stCommandData.m_iArgDataOffset;
        // BitConverter.ToBoolean treats any nonzero byte as true.
        bool bData = System.BitConverter.ToBoolean(m_BinData, offset);

        m_stCommandData.m_iArgDataOffset += 1;
        m_stCommandData.m_iArgTypeOffset += 1;

        return (bData);
    }

	
	//================================================================
	/*!
	 * スクリプトバイナリデータ
	 * @param	なし
	 * @return	バイナリ型のバイトデータポインタ
	 */
	//================================================================
	public byte[] BinData{ get{ return m_BinData; } }


	//================================================================
	/*!
	 * 入力情報数を返す
	 * @param	なし
	 * @retval	入力情報数
	 */
	//================================================================
	public UInt16 GetAllTapNum(){
		// Value read from the word-file header by WordsAnalyze; it stays 0 until that method has
		// run on non-null data.
		return( m_stWordsData.m_uiTapMax );
	}

	//================================================================
	/*!
	 * 現在のカテゴリーIDを返す
	 * @param	なし
	 * @retval	現在のカテゴリーID
	 */
	//================================================================
	public UInt32 GetCategoryID(){
		// Returns the UInt16 category of the command last decoded by SetCommand, widened to
		// UInt32.
		return( m_stCommandData.m_uiCategoryID );
	}
	
	//================================================================
	/*!
	 * 現在のコマンドIDを返す
	 * @param	なし
	 * @retval	現在のコマンドID
	 */
	//================================================================
	public UInt32 GetCommandID(){
		return( m_stCommandData.m_uiCmdID );
	}
}
