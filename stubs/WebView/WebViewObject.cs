// Stand-in for the web view plug-in's WebViewObject: keeps its URL, margins, visibility, scripts
// and message callback; loads and shows nothing.
using System;
using System.Collections.Generic;
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
	Action<string> mCallback;
	bool mTransparent;
	string mUrl;
	bool mVisibility;
	int mErrorCode;
	readonly List<string> mScripts = new List<string>();

	public int marginLeft { get; private set; }
	public int marginTop { get; private set; }
	public int marginRight { get; private set; }
	public int marginBottom { get; private set; }

	public string url { get { return mUrl; } }
	public bool visibility { get { return mVisibility; } }
	public bool transparent { get { return mTransparent; } }
	/// <summary>The scripts handed to EvaluateJS, oldest first.</summary>
	public List<string> evaluatedScripts { get { return mScripts; } }

	public void Init( Action<string> a_callback, bool a_transparent )
	{
		mCallback = a_callback;
		mTransparent = a_transparent;
	}

	public void LoadURL( string a_url )
	{
		mUrl = a_url;
		mErrorCode = 0;
	}

	public void SetMargins( int a_left, int a_top, int a_right, int a_bottom )
	{
		marginLeft = a_left;
		marginTop = a_top;
		marginRight = a_right;
		marginBottom = a_bottom;
	}

	public void SetVisibility( bool a_visibility )
	{
		mVisibility = a_visibility;
	}

	public void EvaluateJS( string a_js )
	{
		mScripts.Add( a_js );
	}

	/// <summary>True after the page failed to load; nothing loads here, so only SetError makes it so.</summary>
	public bool IsError()
	{
		return mErrorCode != 0;
	}

	/// <summary>The OS's error code of the last load, 0 for none.</summary>
	public int GetErrorCode()
	{
		return mErrorCode;
	}

	/// <summary>What the page would report on a failed load (for a test to stand in for the page).</summary>
	public void SetError( int a_errorCode )
	{
		mErrorCode = a_errorCode;
	}

	/// <summary>A message from the page's script: handed to the Init callback.</summary>
	public void CallFromJS( string a_message )
	{
		if( mCallback != null ) mCallback( a_message );
	}
}
