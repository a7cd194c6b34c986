// Stand-in for CRI ADX2's CriAtom component: keeps the cue sheets added to it, by name; loads and
// plays nothing. A cue's length is known only where the game's data gives one (CueLength).
using System;
using System.Collections.Generic;
using UnityEngine;

public class CriAtom : MonoBehaviour
{
	public bool dontRemoveExistsCueSheet = false;

	/// <summary>The length (ms) of a cue, by the sound file (cue sheet) id and cue id that the game plays it under, where
	/// the game's data gives one: the host sets it (the sheets hold no sound data). Unset or 0: the cue has no length.</summary>
	public static Func<int, int, long> CueLength;

	readonly List<CriAtomCueSheet> mCueSheets = new List<CriAtomCueSheet>();

	public CriAtomCueSheet[] cueSheets { get { return mCueSheets.ToArray(); } }

	/// <summary>The sheet of that name, or null when none is registered.</summary>
	public CriAtomCueSheet GetCueSheetInternal( string a_name )
	{
		return mCueSheets.Find( s => s.name == a_name );
	}

	/// <summary>Registers a sheet (the binder is unused: files are never opened). An existing sheet of
	/// the same name is kept and returned.</summary>
	public CriAtomCueSheet AddCueSheetInternal( string a_name, string a_acbFile, string a_awbFile, object a_binder )
	{
		CriAtomCueSheet sheet = GetCueSheetInternal( a_name );
		if( sheet != null ) return sheet;
		sheet = new CriAtomCueSheet();
		sheet.name = a_name;
		sheet.acbFile = a_acbFile;
		sheet.awbFile = a_awbFile;
		mCueSheets.Add( sheet );
		return sheet;
	}

	public void RemoveCueSheetInternal( string a_name )
	{
		mCueSheets.RemoveAll( s => s.name == a_name );
	}
}
