using System;
using System.Reflection;
using System.Globalization;

using RalroTix;

#if UNITY_METRO
using BindingFlags = RalroTix.Reflection.MyBindingFlags;
#elif WINDOWS_PHONE
using BindingFlags = RalroTix.MyBindingFlags;
#endif



namespace RalroTix {
	/// <summary>
	/// This class can be used to dynamically get and set fields or properties of any class.
	/// </summary>
	public class Reflector {
		private const BindingFlags PUBLIC_BINDING_FLAGS = BindingFlags.Instance | BindingFlags.Public;
		private const BindingFlags ALL_BINDING_FLAGS = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
		
		#region Static
		
		private static readonly Func<object, Type> GET_TYPE = getType;
		private static Type getType( object obj ) { return obj.GetType(); }
		
		public static object parse( string arg ) {
			int intValue;
			if ( int.TryParse( arg, out intValue ) )
				return intValue;
			float floatValue;
			if ( float.TryParse( arg, NumberStyles.Float, E.INVARIANT_CULTURE, out floatValue ) )
				return floatValue;
			bool boolValue;
			if ( bool.TryParse( arg, out boolValue ) )
				return boolValue;
			return arg;
		}
		
		#endregion
		#region Constructor
		
		/// <summary>
		/// Creates a new dynamic introspection object for the provided object.
		/// </summary>
		/// <param name="target">The object that you will introspect on - the target object.</param>
		public Reflector( object target ) {
			mTarget = target;
		}
		
		#endregion
		#region Public
		
		/// <summary>
		/// The object being introspected.
		/// </summary>
		public object target { get { return mTarget; } }
		
		public FieldInfo[] getAllFields()            { return type.GetFields( ALL_BINDING_FLAGS ); }
		public PropertyInfo[] getAllProperties()     { return type.GetProperties( ALL_BINDING_FLAGS ); }
		public MethodInfo[] getAllMethods()          { return type.GetMethods( ALL_BINDING_FLAGS ); }
		public ConstructorInfo[] getAllConstructors(){ return type.GetConstructors( ALL_BINDING_FLAGS ); }
		
		public FieldInfo[] getPublicFields()         { return type.GetFields( PUBLIC_BINDING_FLAGS ); }
		public PropertyInfo[] getPublicProperties()  { return type.GetProperties( PUBLIC_BINDING_FLAGS ); }
		public MethodInfo[] getPublicMethods()       { return type.GetMethods( PUBLIC_BINDING_FLAGS ); }
		public ConstructorInfo[] getPublicConstructors()
													 { return type.GetConstructors( PUBLIC_BINDING_FLAGS ); }
		
		public object getField( string name ) {
			return field( name ).GetValue( mTarget );
		}
		
		/// <param name="name">The name of the field - caps are sensitive.</param>
		/// <param name="value">The value to set to the field. Setting supports enums - only send as a string.</param>
		/// <returns>the value passed in, as a convenience for chaining method calls if you wish.</returns>
		public object setField( string name, object value ) {
			FieldInfo field = this.field( name );
			field.SetValue( mTarget, convert( value, field.FieldType ) );
			return value;
		}
		
		private FieldInfo field( string name ) {
			return type.GetField( name, ALL_BINDING_FLAGS );
		}
		
		/// <param name="name">The name of the property - caps are sensitive.</param>
		/// <returns>the value of the property.</returns>
		public object getProperty( string name ) {
			return property( name ).GetValue( mTarget, null );
		}
		
		/// <param name="name">The name of the property - caps are sensitive.</param>
		/// <param name="value">The value to set to the property. Setting supports enums - only send as a string.</param>
		/// <returns>the value passed in, as a convenience for chaining method calls if you wish.</returns>
		public object setProperty( string name, object value ) {
			PropertyInfo property = this.property( name );
			property.SetValue( mTarget, convert( value, property.PropertyType ), null );
			return value;
		}
		
		private PropertyInfo property( string name ) {
			return type.GetProperty( name, ALL_BINDING_FLAGS );
		}
		
		/// <param name="methodName">The name of the method - caps are sensitive.</param>
		/// <param name="args">The arguments to pass to the method.</param>
		/// <returns>what the method has returned.</returns>
		public object call( string methodName, params object[] args ) {
			// the param types
			Type[] types = F.toArray<Type>( F.select( args, GET_TYPE ) );

			MethodInfo method = type.GetMethod( methodName, ALL_BINDING_FLAGS, null, types, null );
			
			return method.Invoke( mTarget, args ) ?? "<VOID>";
		}
		
		private static object convert( object value, Type type ) {
			// HACK: looks ugly as hell, but there could be other types that need converting down the road anyway.
			return type.IsEnum ? Enum.Parse( type, value.ToString() ) : value;
		}
		
		#endregion
		#region Private
		
		private readonly object mTarget;
		
		private Type type { get { return mTarget.GetType(); } }
		
		#endregion
	}
}
