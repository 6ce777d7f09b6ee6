/*
 * Binds the Java Logger interface: five level methods named d, e, i, v and w, each overloaded with
 * and without a leading Throwable. Every overload ends with two strings and a params array of Java
 * objects, matching the Java varargs signature, and returns nothing. The Register attribute on
 * each method pairs it with its own handler on ILoggerInvoker, so Java calls reach the right .NET
 * overload.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Altbeacon.Beacon.Logging {
	[Register ("org/altbeacon/beacon/logging/Logger", "", "Org.Altbeacon.Beacon.Logging.ILoggerInvoker")]
	public interface ILogger : IJavaObject, IJavaPeerable {
		/// <summary>
		/// p2 is a params array, so callers may pass zero or more Java objects after the two
		/// strings; it maps to the Java Object[] varargs parameter.
		/// </summary>
		[Register ("d", "(Ljava/lang/String;Ljava/lang/String;[Ljava/lang/Object;)V", "GetD_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_Handler:Org.Altbeacon.Beacon.Logging.ILoggerInvoker, BeaconLibraryBindings")]
		void D (string p0, string p1, params global::Java.Lang.Object[] p2);

		/// <summary>
		/// The Throwable comes first, shifting the two strings and the array one place right
		/// compared with the overload above.
		/// </summary>
		[Register ("d", "(Ljava/lang/Throwable;Ljava/lang/String;Ljava/lang/String;[Ljava/lang/Object;)V", "GetD_Ljava_lang_Throwable_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_Handler:Org.Altbeacon.Beacon.Logging.ILoggerInvoker, BeaconLibraryBindings")]
		void D (global::Java.Lang.Throwable p0, string p1, string p2, params global::Java.Lang.Object[] p3);

		/// <summary>
		/// Same shape as D at the e level; the two overloads differ only by the leading Throwable.
		/// </summary>
		[Register ("e", "(Ljava/lang/String;Ljava/lang/String;[Ljava/lang/Object;)V", "GetE_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_Handler:Org.Altbeacon.Beacon.Logging.ILoggerInvoker, BeaconLibraryBindings")]
		void E (string p0, string p1, params global::Java.Lang.Object[] p2);

		/// <summary>
		/// As with D, the Throwable goes first and the params array stays last.
		/// </summary>
		[Register ("e", "(Ljava/lang/Throwable;Ljava/lang/String;Ljava/lang/String;[Ljava/lang/Object;)V", "GetE_Ljava_lang_Throwable_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_Handler:Org.Altbeacon.Beacon.Logging.ILoggerInvoker, BeaconLibraryBindings")]
		void E (global::Java.Lang.Throwable p0, string p1, string p2, params global::Java.Lang.Object[] p3);

		/// <summary>
		/// Same two-string-plus-params shape as D and E, bound to Java's i.
		/// </summary>
		[Register ("i", "(Ljava/lang/String;Ljava/lang/String;[Ljava/lang/Object;)V", "GetI_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_Handler:Org.Altbeacon.Beacon.Logging.ILoggerInvoker, BeaconLibraryBindings")]
		void I (string p0, string p1, params global::Java.Lang.Object[] p2);

		/// <summary>
		/// Throwable overload of I, with the same argument order as the other Throwable overloads.
		/// </summary>
		[Register ("i", "(Ljava/lang/Throwable;Ljava/lang/String;Ljava/lang/String;[Ljava/lang/Object;)V", "GetI_Ljava_lang_Throwable_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_Handler:Org.Altbeacon.Beacon.Logging.ILoggerInvoker, BeaconLibraryBindings")]
		void I (global::Java.Lang.Throwable p0, string p1, string p2, params global::Java.Lang.Object[] p3);

		/// <summary>
		/// Same shape, bound to Java's v.
		/// </summary>
		[Register ("v", "(Ljava/lang/String;Ljava/lang/String;[Ljava/lang/Object;)V", "GetV_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_Handler:Org.Altbeacon.Beacon.Logging.ILoggerInvoker, BeaconLibraryBindings")]
		void V (string p0, string p1, params global::Java.Lang.Object[] p2);

		/// <summary>
		/// Throwable overload of V.
		/// </summary>
		[Register ("v", "(Ljava/lang/Throwable;Ljava/lang/String;Ljava/lang/String;[Ljava/lang/Object;)V", "GetV_Ljava_lang_Throwable_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_Handler:Org.Altbeacon.Beacon.Logging.ILoggerInvoker, BeaconLibraryBindings")]
		void V (global::Java.Lang.Throwable p0, string p1, string p2, params global::Java.Lang.Object[] p3);

		/// <summary>
		/// Same shape, bound to Java's w.
		/// </summary>
		[Register ("w", "(Ljava/lang/String;Ljava/lang/String;[Ljava/lang/Object;)V", "GetW_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_Handler:Org.Altbeacon.Beacon.Logging.ILoggerInvoker, BeaconLibraryBindings")]
		void W (string p0, string p1, params global::Java.Lang.Object[] p2);

		/// <summary>
		/// Throwable overload of W, the last of the ten.
		/// </summary>
		[Register ("w", "(Ljava/lang/Throwable;Ljava/lang/String;Ljava/lang/String;[Ljava/lang/Object;)V", "GetW_Ljava_lang_Throwable_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_Object_Handler:Org.Altbeacon.Beacon.Logging.ILoggerInvoker, BeaconLibraryBindings")]
		void W (global::Java.Lang.Throwable p0, string p1, string p2, params global::Java.Lang.Object[] p3);
	}
}
