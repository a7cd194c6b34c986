// Stand-in for NGUI's EventDelegate: a call to a method by name on a MonoBehaviour (with its
// parameters) or to a plain delegate; Execute really calls it.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Serializable]
public class EventDelegate
{
	public delegate void Callback();

	/// <summary>One argument of the call: an object, or a plain value once one is set.</summary>
	[Serializable]
	public class Parameter
	{
		public UnityEngine.Object obj;
		public Type expectedType = typeof(void);
		[NonSerialized] object mValue;
		[NonSerialized] bool mValueSet;

		public object value
		{
			get { return mValueSet ? mValue : obj; }
			set { mValue = value; mValueSet = true; }
		}
	}

	[SerializeField] MonoBehaviour mTarget;
	[SerializeField] string mMethodName;
	[SerializeField] Parameter[] mParameters;
	[NonSerialized] Callback mCallback;
	[NonSerialized] MethodInfo mMethod;
	[NonSerialized] bool mCached;

	public EventDelegate() { }
	public EventDelegate( Callback a_call ) { Set( a_call ); }

	public MonoBehaviour target
	{
		get { return mTarget; }
		set { mTarget = value; mCallback = null; mCached = false; }
	}

	public string methodName
	{
		get { return mMethodName; }
		set { mMethodName = value; mCallback = null; mCached = false; }
	}

	/// <summary>One entry per parameter of the target method; null when it takes none.</summary>
	public Parameter[] parameters
	{
		get { if( !mCached ) Cache(); return mParameters; }
	}

	void Set( Callback a_call )
	{
		mCallback = a_call;
		mTarget = a_call == null ? null : a_call.Target as MonoBehaviour;
		mMethodName = a_call == null ? null : a_call.Method.Name;
		mCached = false;
	}

	/// <summary>Points the delegate at a method by name on a_target.</summary>
	public void Set( MonoBehaviour a_target, string a_methodName )
	{
		mTarget = a_target;
		mMethodName = a_methodName;
		mCallback = null;
		mCached = false;
	}

	/// <summary>The delegate is used while it still points at the target (a copy made by Instantiate
	/// has its target moved to the copy and so calls by name).</summary>
	bool UseCallback
	{
		get { return mCallback != null && ( mCallback.Target as MonoBehaviour ) == mTarget; }
	}

	void Cache()
	{
		mCached = true;
		mMethod = null;
		if( UseCallback ) { mParameters = null; return; }
		if( mTarget == null || string.IsNullOrEmpty( mMethodName ) ) return;
		for( Type type = mTarget.GetType(); type != null && mMethod == null; type = type.BaseType )
		{
			mMethod = type.GetMethod( mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly );
		}
		if( mMethod == null )
		{
			Debug.LogError( "Could not find method '" + mMethodName + "' on " + mTarget.GetType() );
			return;
		}
		ParameterInfo[] infos = mMethod.GetParameters();
		if( infos.Length == 0 ) { mParameters = null; return; }
		if( mParameters == null || mParameters.Length != infos.Length )
		{
			Parameter[] old = mParameters;
			mParameters = new Parameter[infos.Length];
			for( int i = 0; i < infos.Length; i++ )
			{
				mParameters[i] = ( old != null && i < old.Length ) ? old[i] : new Parameter();
			}
		}
		for( int i = 0; i < infos.Length; i++ ) mParameters[i].expectedType = infos[i].ParameterType;
	}

	static object Convert( object a_value, Type a_type )
	{
		if( a_value == null || a_type.IsInstanceOfType( a_value ) ) return a_value;
		if( a_type == typeof( GameObject ) && a_value is Component ) return ( (Component)a_value ).gameObject;
		if( typeof( Component ).IsAssignableFrom( a_type ) )
		{
			if( a_value is GameObject ) return ( (GameObject)a_value ).GetComponent( a_type );
			if( a_value is Component ) return ( (Component)a_value ).GetComponent( a_type );
		}
		if( a_value is IConvertible && typeof( IConvertible ).IsAssignableFrom( a_type ) ) return System.Convert.ChangeType( a_value, a_type );
		return a_value;
	}

	/// <summary>Calls the target; false when there is nothing to call.</summary>
	public bool Execute()
	{
		if( !mCached ) Cache();
		if( UseCallback ) { mCallback(); return true; }
		if( mMethod == null || mTarget == null ) return false;
		object[] args = null;
		if( mParameters != null )
		{
			args = new object[mParameters.Length];
			for( int i = 0; i < mParameters.Length; i++ ) args[i] = Convert( mParameters[i].value, mParameters[i].expectedType );
		}
		try
		{
			mMethod.Invoke( mTarget, args );
		}
		catch( TargetInvocationException e )
		{
			System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture( e.InnerException ).Throw();
		}
		return true;
	}

	/// <summary>Calls every delegate of the list in order (a handler may change the list meanwhile).</summary>
	public static void Execute( List<EventDelegate> a_list )
	{
		if( a_list == null ) return;
		for( int i = 0; i < a_list.Count; i++ )
		{
			if( a_list[i] != null ) a_list[i].Execute();
		}
	}

	/// <summary>Replaces the list's contents with one delegate for a_call.</summary>
	public static EventDelegate Set( List<EventDelegate> a_list, Callback a_call )
	{
		if( a_list == null ) return null;
		EventDelegate del = new EventDelegate( a_call );
		a_list.Clear();
		a_list.Add( del );
		return del;
	}
}
