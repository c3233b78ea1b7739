/*
 * Process-wide registry that keeps one provider object per type. Resolve returns default when no
 * provider was registered for that type.
 */
using System;
using System.Collections.Generic;

internal sealed class ServiceLocator
{
	public ServiceLocator()
	{
	}

	private  static System.Collections.Generic.Dictionary<Type , object> mProviderList = new Dictionary<Type ,object>();
	public  static void Register< Tkey >(  Tkey provider  )
	{
		// Dictionary.Add throws ArgumentException on a second registration. The key is the generic
		// argument, not the provider's runtime type.
		mProviderList.Add( typeof( Tkey ) , provider );
	}
	public  static Tkey Resolve< Tkey >()
	{
		Tkey result = default( Tkey ); 
		Type t = typeof( Tkey );
		if( mProviderList.ContainsKey( t ) )
		{
			result = (Tkey)mProviderList[t ] ;
		}
		return result;	
	}
}
