/*
 * RegisterPackages hands TypeManager empty package and converter arrays, so it registers no
 * mappings; Lookup maps a Java type name to a managed Type, returning null when no mapping exists.
 */
using System;
using Android.Runtime;

namespace Java.Interop {

	/// <summary>Implementation detail. Do not use.</summary>
	/// <remarks>Type registration for output assembly `BeaconLibraryBindings`.</remarks>
	internal class __TypeRegistrations {
		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages(
					new string [] {
					},
					new Converter<string, Type> [] {
					}
			);
		}

		static Type Lookup (string[] mappings, string javaType)
		{
			string managedType = TypeManager.LookupTypeMapping (mappings, javaType);
			if (managedType == null)
				return null;
			return Type.GetType (managedType);
		}
	}
}
