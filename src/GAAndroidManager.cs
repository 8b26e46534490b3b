using UnityEngine;
using System;
using Prime31;


public class GAAndroidManager : AbstractManager
{
	
	/// <summary>
	/// Registers this type with the Prime31 base manager once, before the type's first use.
	/// </summary>
	static GAAndroidManager()
	{
		initialize( typeof( GAAndroidManager ) );
	}

	// Adds a new listener that will be called with the result of onSomething messages.
	public static event Action<string> onSomethingEvent;
	
	
	// This is called with the String value upon completing onSomethingEvent()
	public void onSomething( string result )
	{
		// Raising an event with no subscribers would throw.
		if( onSomethingEvent != null )
			onSomethingEvent( result );
	}
	
}
