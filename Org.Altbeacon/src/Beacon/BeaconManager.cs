/*
 * Exposes a Java beacon-manager class and three of its nested classes to C#, so managed code can
 * call them through JNI. Members work in two directions. Outbound, each C# member packs its
 * arguments into JNI values, calls the Java member named by a "name.signature" string through the
 * shared _members table, and wraps the result. Inbound, each virtual member has a cached delegate
 * and a static n_ method that Java calls when a managed subclass overrides that member.
 * Constructors create the Java object and bind its handle before the Java constructor runs.
 * GC.KeepAlive calls and local-reference deletions in finally blocks keep handles valid only for
 * as long as each call needs them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Org.Altbeacon.Beacon
{
	// Metadata.xml XPath class reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']"
	[global::Android.Runtime.Register ("org/altbeacon/beacon/BeaconManager", DoNotGenerateAcw=true)]
	public class BeaconManager : global::Java.Lang.Object {
		// Metadata.xml XPath class reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager.BeaconServiceConnection']"
		[global::Android.Runtime.Register ("org/altbeacon/beacon/BeaconManager$BeaconServiceConnection", DoNotGenerateAcw=true)]
		public class BeaconServiceConnection : global::Java.Lang.Object, global::Android.Content.IServiceConnection {
			/// <summary>
			/// Cached callback delegate for onServiceConnected. It stays null until the runtime
			/// first asks for it, and it is static, so all instances share one delegate.
			/// </summary>
			static Delegate cb_onServiceConnected_Landroid_content_ComponentName_Landroid_os_IBinder_;
#pragma warning disable 0169
			/// <summary>
			/// The Register attribute on OnServiceConnected names this getter as its connector. The
			/// runtime calls it to get the delegate that Java invocations are routed to when a
			/// managed subclass overrides OnServiceConnected.
			/// </summary>
			static Delegate GetOnServiceConnected_Landroid_content_ComponentName_Landroid_os_IBinder_Handler ()
			{
				// The delegate is built lazily on the first request and reused afterwards.
				// JNINativeWrapper.CreateDelegate wraps the n_ method so that a managed exception
				// is handed back across the JNI boundary rather than unwinding through native
				// frames.
				if (cb_onServiceConnected_Landroid_content_ComponentName_Landroid_os_IBinder_ == null)
					cb_onServiceConnected_Landroid_content_ComponentName_Landroid_os_IBinder_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnServiceConnected_Landroid_content_ComponentName_Landroid_os_IBinder_);
				return cb_onServiceConnected_Landroid_content_ComponentName_Landroid_os_IBinder_;
			}

			/// <summary>
			/// Entry point that Java calls for this callback. The arguments are the JNI
			/// environment, the Java object's handle and one raw handle per Java parameter. They
			/// must be turned into managed objects before the C# method can run.
			/// </summary>
			static void n_OnServiceConnected_Landroid_content_ComponentName_Landroid_os_IBinder_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				// DoNotTransfer is used because these handles belong to the JNI call frame. The
				// wrapper must not delete them, or Java would be left with dangling references.
				// GetObject returns the existing managed peer when one is registered for the
				// handle.
				global::Org.Altbeacon.Beacon.BeaconManager.BeaconServiceConnection __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager.BeaconServiceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Content.ComponentName p0 = global::Java.Lang.Object.GetObject<global::Android.Content.ComponentName> (native_p0, JniHandleOwnership.DoNotTransfer);
				// The binder handle is resolved to the IBinder interface. A zero handle from Java
				// produces null, which is then passed on unchanged.
				global::Android.OS.IBinder p1 = global::Java.Lang.Object.GetObject<global::Android.OS.IBinder> (native_p1, JniHandleOwnership.DoNotTransfer);
				// The call goes through the virtual method, so a C# subclass override runs here
				// instead of the base version that would call back into Java.
				__this.OnServiceConnected (p0, p1);
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached delegate for the onServiceDisconnected callback. It is filled on first use by
			/// the getter below and shared across instances.
			/// </summary>
			static Delegate cb_onServiceDisconnected_Landroid_content_ComponentName_;
#pragma warning disable 0169
			/// <summary>
			/// Connector named by the Register attribute on OnServiceDisconnected. It hands the
			/// runtime the wrapped trampoline for managed overrides.
			/// </summary>
			static Delegate GetOnServiceDisconnected_Landroid_content_ComponentName_Handler ()
			{
				if (cb_onServiceDisconnected_Landroid_content_ComponentName_ == null)
					cb_onServiceDisconnected_Landroid_content_ComponentName_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnServiceDisconnected_Landroid_content_ComponentName_);
				return cb_onServiceDisconnected_Landroid_content_ComponentName_;
			}

			/// <summary>
			/// Trampoline for onServiceDisconnected. It has one parameter handle fewer than the
			/// connected callback, which matches the three-IntPtr Action type used to build its
			/// delegate.
			/// </summary>
			static void n_OnServiceDisconnected_Landroid_content_ComponentName_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				// The peer lookup for the Java object itself. The JNI frame keeps ownership of the
				// handle, so DoNotTransfer is used.
				global::Org.Altbeacon.Beacon.BeaconManager.BeaconServiceConnection __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager.BeaconServiceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Content.ComponentName p0 = global::Java.Lang.Object.GetObject<global::Android.Content.ComponentName> (native_p0, JniHandleOwnership.DoNotTransfer);
				// Virtual dispatch lets a managed subclass handle the disconnect itself.
				__this.OnServiceDisconnected (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// Raw JNI class reference for the nested Java class, taken from the peer-type
			/// information in _members. The new modifier hides the base class's member of the same
			/// name.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Returns this nested type's own member table, so lookups by name and signature
			/// resolve against the nested Java class rather than the base object class.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// The JNI class handle that marks this binding as the boundary between bound Java code
			/// and managed subclasses. The runtime consults it when dispatching calls on subclass
			/// instances.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// The managed type paired with ThresholdClass. The runtime compares an instance's
			/// actual type against it when deciding how to dispatch.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Used by the runtime to wrap a Java object that already exists. transfer states
			/// whether the new wrapper takes over javaReference or leaves it with the caller.
			/// </summary>
			protected BeaconServiceConnection (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Static member table that ties the JNI class name to this managed type. Method and
			/// field IDs are looked up through it using the __id strings below.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("org/altbeacon/beacon/BeaconManager$BeaconServiceConnection", typeof (BeaconServiceConnection));

			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager.BeaconServiceConnection']/method[@name='onServiceConnected' and count(parameter)=2 and parameter[1][@type='android.content.ComponentName'] and parameter[2][@type='android.os.IBinder']]"
			[Register ("onServiceConnected", "(Landroid/content/ComponentName;Landroid/os/IBinder;)V", "GetOnServiceConnected_Landroid_content_ComponentName_Landroid_os_IBinder_Handler")]
			public virtual unsafe void OnServiceConnected (global::Android.Content.ComponentName p0, global::Android.OS.IBinder p1)
			{
				// The __id string holds the Java method name, a dot, then the JNI signature.
				// JniPeerMembers splits it there. Here it is two parameters, a ComponentName and
				// an IBinder, returning V (void).
				const string __id = "onServiceConnected.(Landroid/content/ComponentName;Landroid/os/IBinder;)V";
				try {
					// Argument buffer on the stack, with one JniArgumentValue per Java parameter,
					// so index 0 is p0 and index 1 is p1. It is released automatically when the
					// method returns.
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					// A null argument becomes IntPtr.Zero, which Java receives as null. Otherwise
					// the wrapper's handle is passed. The cast reaches Handle through
					// Java.Lang.Object.
					__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					// IBinder is an interface, so the cast to Java.Lang.Object is what exposes the
					// handle of the object behind it.
					__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
					// Invokes the Java method on this object through the member table. The Java
					// result is void, so nothing is returned.
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Keeps both argument wrappers reachable until the Java call has finished.
					// Without this, a collection during the call could release a handle that Java
					// is still using.
					GC.KeepAlive (p0);
					// Same lifetime guard for the binder argument.
					GC.KeepAlive (p1);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager.BeaconServiceConnection']/method[@name='onServiceDisconnected' and count(parameter)=1 and parameter[1][@type='android.content.ComponentName']]"
			[Register ("onServiceDisconnected", "(Landroid/content/ComponentName;)V", "GetOnServiceDisconnected_Landroid_content_ComponentName_Handler")]
			public virtual unsafe void OnServiceDisconnected (global::Android.Content.ComponentName p0)
			{
				// Signature example: (Landroid/content/ComponentName;)V means one ComponentName
				// parameter and a void result.
				const string __id = "onServiceDisconnected.(Landroid/content/ComponentName;)V";
				try {
					// A single-slot buffer, because the Java method has exactly one parameter.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null component name is passed to Java as a zero handle, which is null on
					// the Java side.
					__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					// Forwards the call to the Java implementation on this instance.
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Keeps p0 alive until after the Java call, because only its raw handle was
					// placed in the buffer.
					GC.KeepAlive (p0);
				}
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager.ConsumerInfo']"
		[global::Android.Runtime.Register ("org/altbeacon/beacon/BeaconManager$ConsumerInfo", DoNotGenerateAcw=true)]
		public class ConsumerInfo : global::Java.Lang.Object {

			// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager.ConsumerInfo']/field[@name='beaconServiceConnection']"
			[Register ("beaconServiceConnection")]
			public global::Org.Altbeacon.Beacon.BeaconManager.BeaconServiceConnection BeaconServiceConnection {
				// Reads the Java instance field directly through JNI. No Java getter method is
				// involved.
				get {
					// The field id holds the field name, a dot and its JNI type. The $ in the type
					// names the nested class inside the outer beacon-manager class.
					const string __id = "beaconServiceConnection.Lorg/altbeacon/beacon/BeaconManager$BeaconServiceConnection;";
					// GetObjectValue returns a local JNI reference to the field's current value.
					var __v = _members.InstanceFields.GetObjectValue (__id, this);
					// TransferLocalRef makes the wrapping step take over the local reference and
					// delete it, so a read does not leave a reference behind.
					return global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager.BeaconServiceConnection> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
				// Stores a new connection object into the Java field.
				set {
					// Same field id as the getter. Both accessors must name the same field and
					// type, or JNI lookup fails.
					const string __id = "beaconServiceConnection.Lorg/altbeacon/beacon/BeaconManager$BeaconServiceConnection;";
					// Creates a temporary local reference for the value, and a null value yields a
					// zero handle, which stores Java null in the field.
					IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
					try {
						// The reference is tagged as Local so the field setter treats it as a
						// short-lived JNI local reference.
						_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value, JniObjectReferenceType.Local));
					} finally {
						// The Java field now holds its own reference to the object, so the
						// temporary local reference is deleted. This stops local references from
						// piling up across repeated sets.
						global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager.ConsumerInfo']/field[@name='isConnected']"
			[Register ("isConnected")]
			public bool IsConnected {
				// Reads the Java boolean field directly.
				get {
					// The type code Z is JNI's code for boolean, so "isConnected.Z" means the
					// boolean field isConnected.
					const string __id = "isConnected.Z";
					// Primitive field reads return the value itself, so no handle has to be
					// wrapped or released.
					return _members.InstanceFields.GetBooleanValue (__id, this);
				}
				// Writes the Java boolean field directly. The empty finally has nothing to release
				// because no reference was created.
				set {
					const string __id = "isConnected.Z";
					try {
						// The bool overload of SetValue writes a primitive, so no JNI reference is
						// created for it.
						_members.InstanceFields.SetValue (__id, this, value);
					} finally {
					}
				}
			}
			/// <summary>
			/// JNI class reference of the nested consumer-info class, from its own member table.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Points member lookups for this nested type at its own Java class.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Boundary class used by the runtime when dispatching for managed subclasses of this
			/// type.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Managed boundary type that matches ThresholdClass.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing Java consumer-info object. Used by the runtime rather than by
			/// callers.
			/// </summary>
			protected ConsumerInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager.ConsumerInfo']/constructor[@name='BeaconManager.ConsumerInfo' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.BeaconManager']]"
			[Register (".ctor", "(Lorg/altbeacon/beacon/BeaconManager;)V", "")]
			public unsafe ConsumerInfo (global::Org.Altbeacon.Beacon.BeaconManager __self) : base (global::System.IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// The Java constructor of this inner class takes the enclosing instance as its
				// only parameter. For ConsumerInfo itself, DeclaringType is BeaconManager, so the
				// string becomes (Lorg/altbeacon/beacon/BeaconManager;)V.
				var __encodedName = "(L" + JNIEnv.GetJniName (((System.Reflection.MemberInfo) this.GetType ()).DeclaringType) + ";)V";
				// A non-zero handle here means Java already created the object and the runtime is
				// building its managed peer. Creating a second Java object would orphan the first,
				// so the constructor returns early.
				if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
					return;

				try {
					// One slot, holding the enclosing-instance argument.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// __self is the enclosing manager. A null one is passed to Java as a zero
					// handle.
					__args [0] = new JniArgumentValue ((__self == null) ? IntPtr.Zero : __self.Handle);
					// Allocates the Java object. Passing the runtime type lets a managed subclass
					// get its own Java counterpart instead of the base class.
					var __o = _members.InstanceMethods.StartCreateInstance (__encodedName, ((object) this).GetType (), __args);
					// The handle is attached before the Java constructor runs, so any callback the
					// constructor makes into managed code finds this peer.
					SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
					// Runs the Java constructor on the object allocated above. It must come after
					// SetHandle.
					_members.InstanceMethods.FinishCreateInstance (__encodedName, this, __args);
				} finally {
					// Keeps the enclosing manager alive until construction has completed.
					GC.KeepAlive (__self);
				}
			}

			/// <summary>
			/// Member table for the nested consumer-info Java class, used by the field accessors
			/// and the constructor above.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("org/altbeacon/beacon/BeaconManager$ConsumerInfo", typeof (ConsumerInfo));
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager.ServiceNotDeclaredException']"
		[global::Android.Runtime.Register ("org/altbeacon/beacon/BeaconManager$ServiceNotDeclaredException", DoNotGenerateAcw=true)]
		public class ServiceNotDeclaredException : global::Java.Lang.RuntimeException {
			/// <summary>
			/// JNI class reference of the nested exception class.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Gives this exception type its own member table, so constructor lookups use the
			/// nested Java class.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Boundary class for dispatch on managed subclasses of the exception.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Managed boundary type that matches the class above.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing Java exception, for example one that the runtime surfaces from a
			/// Java call.
			/// </summary>
			protected ServiceNotDeclaredException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager.ServiceNotDeclaredException']/constructor[@name='BeaconManager.ServiceNotDeclaredException' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.BeaconManager']]"
			[Register (".ctor", "(Lorg/altbeacon/beacon/BeaconManager;)V", "")]
			public unsafe ServiceNotDeclaredException (global::Org.Altbeacon.Beacon.BeaconManager __self) : base (global::System.IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Constructor signature taking the enclosing manager and returning void. It is the
				// id passed to both creation steps below.
				const string __id = "(Lorg/altbeacon/beacon/BeaconManager;)V";
				var __encodedName = $"(L{JNIEnv.GetJniName (((System.Reflection.MemberInfo) this.GetType ()).DeclaringType)};)V";
				// Skips creation when a Java object already exists for this peer, as during
				// activation from Java.
				if (this.Handle != global::System.IntPtr.Zero)
					return;

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The enclosing manager instance is the constructor's only argument. Null is
					// sent as a zero handle.
					__args [0] = new JniArgumentValue ((__self == null) ? IntPtr.Zero : __self.Handle);
					// Allocates the Java exception object for the actual runtime type.
					var __o = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
					// Binds the new handle before the Java constructor runs, using the same order
					// as the other constructors in this class.
					SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
					// Completes construction by invoking the Java constructor identified by __id.
					_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
				} finally {
				}
			}

			/// <summary>
			/// Member table for the nested exception class.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("org/altbeacon/beacon/BeaconManager$ServiceNotDeclaredException", typeof (ServiceNotDeclaredException));
		}

		/// <summary>
		/// Register ties this constant to the Java static final field of the same name. It is a C#
		/// const, so callers compile the number in and do not read it from Java at run time.
		/// </summary>
		[Register ("DEFAULT_BACKGROUND_BETWEEN_SCAN_PERIOD")]
		public const long DefaultBackgroundBetweenScanPeriod = 300000L;

		/// <summary>
		/// Java-side default for the background scan period, mirrored as a compile-time constant:
		/// 10000, against 300000 for the background between-scan default.
		/// </summary>
		[Register ("DEFAULT_BACKGROUND_SCAN_PERIOD")]
		public const long DefaultBackgroundScanPeriod = 10000L;

		/// <summary>
		/// Mirrored Java default for the exit period, also 10000.
		/// </summary>
		[Register ("DEFAULT_EXIT_PERIOD")]
		public const long DefaultExitPeriod = 10000L;

		/// <summary>
		/// Mirrored Java default for the foreground between-scan period, which is 0.
		/// </summary>
		[Register ("DEFAULT_FOREGROUND_BETWEEN_SCAN_PERIOD")]
		public const long DefaultForegroundBetweenScanPeriod = 0L;

		/// <summary>
		/// Mirrored Java default for the foreground scan period, which is 1100.
		/// </summary>
		[Register ("DEFAULT_FOREGROUND_SCAN_PERIOD")]
		public const long DefaultForegroundScanPeriod = 1100L;

		/// <summary>
		/// Protected accessor for a Java instance field of type java.util.Set. Each access crosses
		/// JNI, and nothing is cached on the managed side.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("monitorNotifiers")]
		protected global::System.Collections.ICollection MonitorNotifiers {
			get {
				// The field's local reference is handed to JavaSet.FromJniHandle with
				// TransferLocalRef. The result is exposed as a non-generic ICollection over the
				// Java set.
				return global::Android.Runtime.JavaSet.FromJniHandle (_members.InstanceFields.GetObjectValue ("monitorNotifiers.Ljava/util/Set;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// Converts the managed collection into a local JNI handle for a Java set before it
				// is stored.
				var __v = global::Android.Runtime.JavaSet.ToLocalJniHandle (value);
				// The field keeps its own reference after SetValue, so the temporary local handle
				// is deleted in finally, even if the set throws.
				try { _members.InstanceFields.SetValue ("monitorNotifiers.Ljava/util/Set;", this, new JniObjectReference (__v, JniObjectReferenceType.Local)); } finally { global::Android.Runtime.JNIEnv.DeleteLocalRef (__v); }
			}
		}

		/// <summary>
		/// Protected accessor for the Java range-notifier set field. It follows the same read and
		/// write pattern as MonitorNotifiers.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("rangeNotifiers")]
		protected global::System.Collections.ICollection RangeNotifiers {
			get {
				// Wraps the field's current Java set for managed reading.
				return global::Android.Runtime.JavaSet.FromJniHandle (_members.InstanceFields.GetObjectValue ("rangeNotifiers.Ljava/util/Set;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// Temporary local handle for the value being stored into the field.
				var __v = global::Android.Runtime.JavaSet.ToLocalJniHandle (value);
				// Stores the set and then drops the temporary reference.
				try { _members.InstanceFields.SetValue ("rangeNotifiers.Ljava/util/Set;", this, new JniObjectReference (__v, JniObjectReferenceType.Local)); } finally { global::Android.Runtime.JNIEnv.DeleteLocalRef (__v); }
			}
		}

		/// <summary>
		/// Static property backed by a pair of static Java methods. The Register attributes carry
		/// no connector name, because static members cannot be overridden from C#.
		/// </summary>
		public static unsafe bool AndroidLScanningDisabled {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='isAndroidLScanningDisabled' and count(parameter)=0]"
			[Register ("isAndroidLScanningDisabled", "()Z", "")]
			get {
				// The signature ()Z means no parameters and a boolean result.
				const string __id = "isAndroidLScanningDisabled.()Z";
				// Static call with no argument buffer, so null is passed.
				return _members.StaticMethods.InvokeBooleanMethod (__id, null);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='setAndroidLScanningDisabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setAndroidLScanningDisabled", "(Z)V", "")]
			set {
				// The signature (Z)V means one boolean parameter and a void result.
				const string __id = "setAndroidLScanningDisabled.(Z)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The boolean is stored directly in the argument slot, so no handle has to be
					// kept alive or released.
					__args [0] = new JniArgumentValue (value);
					// Calls the static Java setter. The empty finally has nothing to clean up.
					_members.StaticMethods.InvokeVoidMethod (__id, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the Java getter of the background between-scan period. It lets Java
		/// reach a C# override of the property getter.
		/// </summary>
		static Delegate cb_getBackgroundBetweenScanPeriod;
#pragma warning disable 0169
		/// <summary>
		/// Connector named by the getter's Register attribute. It builds the delegate once and
		/// returns the cached copy afterwards.
		/// </summary>
		static Delegate GetGetBackgroundBetweenScanPeriodHandler ()
		{
			if (cb_getBackgroundBetweenScanPeriod == null)
				cb_getBackgroundBetweenScanPeriod = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetBackgroundBetweenScanPeriod);
			return cb_getBackgroundBetweenScanPeriod;
		}

		/// <summary>
		/// Trampoline for Java calls to the getter. The long result passes straight back through
		/// JNI, so no handle conversion is needed.
		/// </summary>
		static long n_GetBackgroundBetweenScanPeriod (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads through the virtual property, so a managed override supplies the value Java
			// receives.
			return __this.BackgroundBetweenScanPeriod;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the matching setter callback. The J in the name follows JNI's code
		/// for long.
		/// </summary>
		static Delegate cb_setBackgroundBetweenScanPeriod_J;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the setter. Its Action type takes the environment, the object handle and
		/// the long value.
		/// </summary>
		static Delegate GetSetBackgroundBetweenScanPeriod_JHandler ()
		{
			if (cb_setBackgroundBetweenScanPeriod_J == null)
				cb_setBackgroundBetweenScanPeriod_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SetBackgroundBetweenScanPeriod_J);
			return cb_setBackgroundBetweenScanPeriod_J;
		}

		/// <summary>
		/// Setter trampoline. p0 arrives as a plain long and is assigned through the virtual
		/// property.
		/// </summary>
		static void n_SetBackgroundBetweenScanPeriod_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.BackgroundBetweenScanPeriod = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Virtual property whose getter and setter map to two separate Java methods. Overriding
		/// either one routes Java calls for that half into C#.
		/// </summary>
		public virtual unsafe long BackgroundBetweenScanPeriod {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='getBackgroundBetweenScanPeriod' and count(parameter)=0]"
			[Register ("getBackgroundBetweenScanPeriod", "()J", "GetGetBackgroundBetweenScanPeriodHandler")]
			get {
				// The signature ()J means no parameters and a long result.
				const string __id = "getBackgroundBetweenScanPeriod.()J";
				// No parameters, so no argument buffer is built. The Java long comes back as a C#
				// long.
				return _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='setBackgroundBetweenScanPeriod' and count(parameter)=1 and parameter[1][@type='long']]"
			[Register ("setBackgroundBetweenScanPeriod", "(J)V", "GetSetBackgroundBetweenScanPeriod_JHandler")]
			set {
				// The signature (J)V means it takes a long and returns nothing.
				const string __id = "setBackgroundBetweenScanPeriod.(J)V";
				try {
					// One stack slot for the long value.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					// Forwards the new period to the Java setter on this instance.
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the background-mode getter callback.
		/// </summary>
		static Delegate cb_getBackgroundMode;
#pragma warning disable 0169
		/// <summary>
		/// Connector for getBackgroundMode. It is created once and then reused.
		/// </summary>
		static Delegate GetGetBackgroundModeHandler ()
		{
			if (cb_getBackgroundMode == null)
				cb_getBackgroundMode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetBackgroundMode);
			return cb_getBackgroundMode;
		}

		/// <summary>
		/// Returns the managed property value to Java as a JNI boolean.
		/// </summary>
		static bool n_GetBackgroundMode (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Goes through the virtual property so that overrides apply.
			return __this.BackgroundMode;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the background-mode setter callback.
		/// </summary>
		static Delegate cb_setBackgroundMode_Z;
#pragma warning disable 0169
		/// <summary>
		/// Connector for setBackgroundMode. Z in the name marks the boolean parameter.
		/// </summary>
		static Delegate GetSetBackgroundMode_ZHandler ()
		{
			if (cb_setBackgroundMode_Z == null)
				cb_setBackgroundMode_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetBackgroundMode_Z);
			return cb_setBackgroundMode_Z;
		}

		/// <summary>
		/// Java passes the new mode as a bool, and it is assigned through the virtual property.
		/// </summary>
		static void n_SetBackgroundMode_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.BackgroundMode = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Virtual boolean property mapped onto the Java getBackgroundMode and setBackgroundMode
		/// pair.
		/// </summary>
		public virtual unsafe bool BackgroundMode {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='getBackgroundMode' and count(parameter)=0]"
			[Register ("getBackgroundMode", "()Z", "GetGetBackgroundModeHandler")]
			get {
				// A boolean getter with no parameters.
				const string __id = "getBackgroundMode.()Z";
				// Invokes the Java getter and returns its boolean unchanged.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='setBackgroundMode' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setBackgroundMode", "(Z)V", "GetSetBackgroundMode_ZHandler")]
			set {
				// Signature for a setter that takes one boolean.
				const string __id = "setBackgroundMode.(Z)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A primitive argument needs no null check and no cleanup.
					__args [0] = new JniArgumentValue (value);
					// Passes the mode to the Java setter.
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the background scan period getter callback.
		/// </summary>
		static Delegate cb_getBackgroundScanPeriod;
#pragma warning disable 0169
		/// <summary>
		/// Connector for getBackgroundScanPeriod.
		/// </summary>
		static Delegate GetGetBackgroundScanPeriodHandler ()
		{
			if (cb_getBackgroundScanPeriod == null)
				cb_getBackgroundScanPeriod = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetBackgroundScanPeriod);
			return cb_getBackgroundScanPeriod;
		}

		/// <summary>
		/// Hands the managed long to Java as the return value.
		/// </summary>
		static long n_GetBackgroundScanPeriod (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.BackgroundScanPeriod;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the background scan period setter callback.
		/// </summary>
		static Delegate cb_setBackgroundScanPeriod_J;
#pragma warning disable 0169
		/// <summary>
		/// Connector for setBackgroundScanPeriod.
		/// </summary>
		static Delegate GetSetBackgroundScanPeriod_JHandler ()
		{
			if (cb_setBackgroundScanPeriod_J == null)
				cb_setBackgroundScanPeriod_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SetBackgroundScanPeriod_J);
			return cb_setBackgroundScanPeriod_J;
		}

		/// <summary>
		/// Applies the long from Java through the virtual setter.
		/// </summary>
		static void n_SetBackgroundScanPeriod_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.BackgroundScanPeriod = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Virtual long property over the Java background scan period accessors.
		/// </summary>
		public virtual unsafe long BackgroundScanPeriod {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='getBackgroundScanPeriod' and count(parameter)=0]"
			[Register ("getBackgroundScanPeriod", "()J", "GetGetBackgroundScanPeriodHandler")]
			get {
				const string __id = "getBackgroundScanPeriod.()J";
				// Reads the period from the Java getter.
				return _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='setBackgroundScanPeriod' and count(parameter)=1 and parameter[1][@type='long']]"
			[Register ("setBackgroundScanPeriod", "(J)V", "GetSetBackgroundScanPeriod_JHandler")]
			set {
				// Setter signature taking a long.
				const string __id = "setBackgroundScanPeriod.(J)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					// Sends the new background scan period to Java.
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the parser-list getter callback. The property has no setter, so
		/// there is no matching setter delegate.
		/// </summary>
		static Delegate cb_getBeaconParsers;
#pragma warning disable 0169
		/// <summary>
		/// Connector for getBeaconParsers.
		/// </summary>
		static Delegate GetGetBeaconParsersHandler ()
		{
			if (cb_getBeaconParsers == null)
				cb_getBeaconParsers = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetBeaconParsers);
			return cb_getBeaconParsers;
		}

		/// <summary>
		/// Trampoline that returns a Java list handle built from the managed property value.
		/// </summary>
		static IntPtr n_GetBeaconParsers (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the managed IList into a local JNI reference. That reference becomes the
			// Java method's return value.
			return global::Android.Runtime.JavaList<global::Org.Altbeacon.Beacon.BeaconParser>.ToLocalJniHandle (__this.BeaconParsers);
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only virtual list of parsers, returned from the Java getter.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.IList<global::Org.Altbeacon.Beacon.BeaconParser> BeaconParsers {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='getBeaconParsers' and count(parameter)=0]"
			[Register ("getBeaconParsers", "()Ljava/util/List;", "GetGetBeaconParsersHandler")]
			get {
				// The signature ()Ljava/util/List; means no parameters and a java.util.List
				// result.
				const string __id = "getBeaconParsers.()Ljava/util/List;";
				// Wraps the returned Java list as IList<BeaconParser>. TransferLocalRef gives the
				// returned local reference to the wrapper.
				return global::Android.Runtime.JavaList<global::Org.Altbeacon.Beacon.BeaconParser>.FromJniHandle (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Static property backed by static Java getter and setter methods. It takes an
		/// interface-typed simulator.
		/// </summary>
		public static unsafe global::Org.Altbeacon.Beacon.Simulator.IBeaconSimulator BeaconSimulator {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='getBeaconSimulator' and count(parameter)=0]"
			[Register ("getBeaconSimulator", "()Lorg/altbeacon/beacon/simulator/BeaconSimulator;", "")]
			get {
				// The return type is the simulator interface in the simulator subpackage.
				const string __id = "getBeaconSimulator.()Lorg/altbeacon/beacon/simulator/BeaconSimulator;";
				// Wraps the returned handle as the IBeaconSimulator interface and takes over the
				// local reference.
				return global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Simulator.IBeaconSimulator> (_members.StaticMethods.InvokeObjectMethod (__id, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='setBeaconSimulator' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.simulator.BeaconSimulator']]"
			[Register ("setBeaconSimulator", "(Lorg/altbeacon/beacon/simulator/BeaconSimulator;)V", "")]
			set {
				// Setter signature taking one simulator.
				const string __id = "setBeaconSimulator.(Lorg/altbeacon/beacon/simulator/BeaconSimulator;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// An interface value has no Handle member of its own, so it is cast to
					// Java.Lang.Object. Null goes to Java as a zero handle.
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					// Calls the static Java setter.
					_members.StaticMethods.InvokeVoidMethod (__id, __args);
				} finally {
					// Keeps the simulator wrapper alive until the Java call has returned.
					GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Cached delegate for the data-request notifier getter callback.
		/// </summary>
		static Delegate cb_getDataRequestNotifier;
#pragma warning disable 0169
		/// <summary>
		/// Connector for getDataRequestNotifier.
		/// </summary>
		static Delegate GetGetDataRequestNotifierHandler ()
		{
			if (cb_getDataRequestNotifier == null)
				cb_getDataRequestNotifier = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDataRequestNotifier);
			return cb_getDataRequestNotifier;
		}

		/// <summary>
		/// Returns the managed notifier to Java as a local reference.
		/// </summary>
		static IntPtr n_GetDataRequestNotifier (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JNIEnv.ToLocalJniHandle makes a new local reference for the interface value. A null
			// notifier yields a zero handle.
			return JNIEnv.ToLocalJniHandle (__this.DataRequestNotifier);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the data-request notifier setter callback.
		/// </summary>
		static Delegate cb_setDataRequestNotifier_Lorg_altbeacon_beacon_RangeNotifier_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for setDataRequestNotifier.
		/// </summary>
		static Delegate GetSetDataRequestNotifier_Lorg_altbeacon_beacon_RangeNotifier_Handler ()
		{
			if (cb_setDataRequestNotifier_Lorg_altbeacon_beacon_RangeNotifier_ == null)
				cb_setDataRequestNotifier_Lorg_altbeacon_beacon_RangeNotifier_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetDataRequestNotifier_Lorg_altbeacon_beacon_RangeNotifier_);
			return cb_setDataRequestNotifier_Lorg_altbeacon_beacon_RangeNotifier_;
		}

		/// <summary>
		/// Setter trampoline. It resolves the notifier handle to its managed interface wrapper.
		/// </summary>
		static void n_SetDataRequestNotifier_Lorg_altbeacon_beacon_RangeNotifier_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The JNI frame owns native_p0, so the wrapper is created without taking ownership.
			global::Org.Altbeacon.Beacon.IRangeNotifier p0 = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.IRangeNotifier> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Assigns through the virtual property so a managed override sees the new notifier.
			__this.DataRequestNotifier = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Protected virtual notifier property mapped onto the Java getter and setter pair. It is
		/// reachable from subclasses only.
		/// </summary>
		protected virtual unsafe global::Org.Altbeacon.Beacon.IRangeNotifier DataRequestNotifier {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='getDataRequestNotifier' and count(parameter)=0]"
			[Register ("getDataRequestNotifier", "()Lorg/altbeacon/beacon/RangeNotifier;", "GetGetDataRequestNotifierHandler")]
			get {
				const string __id = "getDataRequestNotifier.()Lorg/altbeacon/beacon/RangeNotifier;";
				// Wraps the Java notifier as IRangeNotifier, taking over the returned local
				// reference.
				return global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.IRangeNotifier> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='setDataRequestNotifier' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.RangeNotifier']]"
			[Register ("setDataRequestNotifier", "(Lorg/altbeacon/beacon/RangeNotifier;)V", "GetSetDataRequestNotifier_Lorg_altbeacon_beacon_RangeNotifier_Handler")]
			set {
				// Setter signature taking one notifier.
				const string __id = "setDataRequestNotifier.(Lorg/altbeacon/beacon/RangeNotifier;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Null clears the notifier on the Java side by passing a zero handle.
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					// Invokes the Java setter on this instance.
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Keeps the managed notifier alive until after the Java call.
					GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Static string property over static Java accessors. Text crosses JNI as java.lang.String.
		/// </summary>
		public static unsafe string DistanceModelUpdateUrl {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='getDistanceModelUpdateUrl' and count(parameter)=0]"
			[Register ("getDistanceModelUpdateUrl", "()Ljava/lang/String;", "")]
			get {
				// The signature ()Ljava/lang/String; means no parameters and a string result.
				const string __id = "getDistanceModelUpdateUrl.()Ljava/lang/String;";
				// JNIEnv.GetString converts the Java string to a .NET string and releases the
				// returned local reference. A null Java string becomes null.
				return JNIEnv.GetString (_members.StaticMethods.InvokeObjectMethod (__id, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='setDistanceModelUpdateUrl' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setDistanceModelUpdateUrl", "(Ljava/lang/String;)V", "")]
			set {
				// Setter signature taking one string.
				const string __id = "setDistanceModelUpdateUrl.(Ljava/lang/String;)V";
				// Creates a Java string from the managed text, and a null value gives a zero
				// handle that Java sees as null.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The new string's handle is the only argument.
					__args [0] = new JniArgumentValue (native_value);
					// Calls the static Java setter with the converted string.
					_members.StaticMethods.InvokeVoidMethod (__id, __args);
				} finally {
					// Deletes the temporary Java string reference whether or not the call threw.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Cached delegate for the foreground between-scan getter callback.
		/// </summary>
		static Delegate cb_getForegroundBetweenScanPeriod;
#pragma warning disable 0169
		/// <summary>
		/// Connector for getForegroundBetweenScanPeriod.
		/// </summary>
		static Delegate GetGetForegroundBetweenScanPeriodHandler ()
		{
			if (cb_getForegroundBetweenScanPeriod == null)
				cb_getForegroundBetweenScanPeriod = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetForegroundBetweenScanPeriod);
			return cb_getForegroundBetweenScanPeriod;
		}

		/// <summary>
		/// Returns the managed long to the Java caller.
		/// </summary>
		static long n_GetForegroundBetweenScanPeriod (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads through the virtual property so a managed override decides the value.
			return __this.ForegroundBetweenScanPeriod;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the foreground between-scan setter callback.
		/// </summary>
		static Delegate cb_setForegroundBetweenScanPeriod_J;
#pragma warning disable 0169
		/// <summary>
		/// Connector for setForegroundBetweenScanPeriod.
		/// </summary>
		static Delegate GetSetForegroundBetweenScanPeriod_JHandler ()
		{
			if (cb_setForegroundBetweenScanPeriod_J == null)
				cb_setForegroundBetweenScanPeriod_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SetForegroundBetweenScanPeriod_J);
			return cb_setForegroundBetweenScanPeriod_J;
		}

		/// <summary>
		/// Passes the long from Java into the virtual setter.
		/// </summary>
		static void n_SetForegroundBetweenScanPeriod_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ForegroundBetweenScanPeriod = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Virtual long property over the foreground between-scan Java accessors. The related Java
		/// constant is 0.
		/// </summary>
		public virtual unsafe long ForegroundBetweenScanPeriod {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='getForegroundBetweenScanPeriod' and count(parameter)=0]"
			[Register ("getForegroundBetweenScanPeriod", "()J", "GetGetForegroundBetweenScanPeriodHandler")]
			get {
				const string __id = "getForegroundBetweenScanPeriod.()J";
				// Reads the current value from Java.
				return _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='setForegroundBetweenScanPeriod' and count(parameter)=1 and parameter[1][@type='long']]"
			[Register ("setForegroundBetweenScanPeriod", "(J)V", "GetSetForegroundBetweenScanPeriod_JHandler")]
			set {
				// Setter signature taking a long.
				const string __id = "setForegroundBetweenScanPeriod.(J)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					// Sends the value to the Java setter.
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the foreground scan period getter callback.
		/// </summary>
		static Delegate cb_getForegroundScanPeriod;
#pragma warning disable 0169
		/// <summary>
		/// Connector for getForegroundScanPeriod.
		/// </summary>
		static Delegate GetGetForegroundScanPeriodHandler ()
		{
			if (cb_getForegroundScanPeriod == null)
				cb_getForegroundScanPeriod = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetForegroundScanPeriod);
			return cb_getForegroundScanPeriod;
		}

		/// <summary>
		/// Getter trampoline that returns a primitive long.
		/// </summary>
		static long n_GetForegroundScanPeriod (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Managed overrides supply the value here.
			return __this.ForegroundScanPeriod;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the foreground scan period setter callback.
		/// </summary>
		static Delegate cb_setForegroundScanPeriod_J;
#pragma warning disable 0169
		/// <summary>
		/// Connector for setForegroundScanPeriod.
		/// </summary>
		static Delegate GetSetForegroundScanPeriod_JHandler ()
		{
			if (cb_setForegroundScanPeriod_J == null)
				cb_setForegroundScanPeriod_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SetForegroundScanPeriod_J);
			return cb_setForegroundScanPeriod_J;
		}

		/// <summary>
		/// Setter trampoline for the long coming from Java.
		/// </summary>
		static void n_SetForegroundScanPeriod_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ForegroundScanPeriod = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Virtual long property over the Java foreground scan period accessors. The related Java
		/// constant is 1100.
		/// </summary>
		public virtual unsafe long ForegroundScanPeriod {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='getForegroundScanPeriod' and count(parameter)=0]"
			[Register ("getForegroundScanPeriod", "()J", "GetGetForegroundScanPeriodHandler")]
			get {
				const string __id = "getForegroundScanPeriod.()J";
				// Reads the foreground scan period through JNI.
				return _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='setForegroundScanPeriod' and count(parameter)=1 and parameter[1][@type='long']]"
			[Register ("setForegroundScanPeriod", "(J)V", "GetSetForegroundScanPeriod_JHandler")]
			set {
				// Setter signature taking one long.
				const string __id = "setForegroundScanPeriod.(J)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					// Forwards the period to the Java setter.
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the notification getter callback. This property is read-only from
		/// C#.
		/// </summary>
		static Delegate cb_getForegroundServiceNotification;
#pragma warning disable 0169
		/// <summary>
		/// Connector for getForegroundServiceNotification.
		/// </summary>
		static Delegate GetGetForegroundServiceNotificationHandler ()
		{
			if (cb_getForegroundServiceNotification == null)
				cb_getForegroundServiceNotification = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetForegroundServiceNotification);
			return cb_getForegroundServiceNotification;
		}

		/// <summary>
		/// Returns the managed Notification to Java as a local reference.
		/// </summary>
		static IntPtr n_GetForegroundServiceNotification (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A null notification is returned to Java as a zero handle.
			return JNIEnv.ToLocalJniHandle (__this.ForegroundServiceNotification);
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only virtual property mapped to a single Java getter.
		/// </summary>
		public virtual unsafe global::Android.App.Notification ForegroundServiceNotification {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='getForegroundServiceNotification' and count(parameter)=0]"
			[Register ("getForegroundServiceNotification", "()Landroid/app/Notification;", "GetGetForegroundServiceNotificationHandler")]
			get {
				// The return type is android.app.Notification.
				const string __id = "getForegroundServiceNotification.()Landroid/app/Notification;";
				// Wraps the returned notification handle and takes over its local reference.
				return global::Java.Lang.Object.GetObject<global::Android.App.Notification> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached delegate for the notification id getter callback.
		/// </summary>
		static Delegate cb_getForegroundServiceNotificationId;
#pragma warning disable 0169
		/// <summary>
		/// Connector for getForegroundServiceNotificationId. It is built around a delegate with an
		/// int result.
		/// </summary>
		static Delegate GetGetForegroundServiceNotificationIdHandler ()
		{
			if (cb_getForegroundServiceNotificationId == null)
				cb_getForegroundServiceNotificationId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetForegroundServiceNotificationId);
			return cb_getForegroundServiceNotificationId;
		}

		/// <summary>
		/// Returns the int from the managed property straight to Java.
		/// </summary>
		static int n_GetForegroundServiceNotificationId (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ForegroundServiceNotificationId;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only virtual int property.
		/// </summary>
		public virtual unsafe int ForegroundServiceNotificationId {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='getForegroundServiceNotificationId' and count(parameter)=0]"
			[Register ("getForegroundServiceNotificationId", "()I", "GetGetForegroundServiceNotificationIdHandler")]
			get {
				const string __id = "getForegroundServiceNotificationId.()I";
				// A 32-bit Java int maps directly to C# int.
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
		}

		/// <summary>
		/// Cached delegate for the isAnyConsumerBound callback.
		/// </summary>
		static Delegate cb_isAnyConsumerBound;
#pragma warning disable 0169
		/// <summary>
		/// Connector for isAnyConsumerBound.
		/// </summary>
		static Delegate GetIsAnyConsumerBoundHandler ()
		{
			if (cb_isAnyConsumerBound == null)
				cb_isAnyConsumerBound = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsAnyConsumerBound);
			return cb_isAnyConsumerBound;
		}

		/// <summary>
		/// Returns the managed boolean to Java.
		/// </summary>
		static bool n_IsAnyConsumerBound (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsAnyConsumerBound;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only virtual boolean mapped to a Java is-prefixed method.
		/// </summary>
		public virtual unsafe bool IsAnyConsumerBound {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='isAnyConsumerBound' and count(parameter)=0]"
			[Register ("isAnyConsumerBound", "()Z", "GetIsAnyConsumerBoundHandler")]
			get {
				const string __id = "isAnyConsumerBound.()Z";
				// Returns the Java method's boolean unchanged.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
		}

		/// <summary>
		/// Cached delegate for the isBackgroundModeUninitialized callback.
		/// </summary>
		static Delegate cb_isBackgroundModeUninitialized;
#pragma warning disable 0169
		/// <summary>
		/// Connector for isBackgroundModeUninitialized.
		/// </summary>
		static Delegate GetIsBackgroundModeUninitializedHandler ()
		{
			if (cb_isBackgroundModeUninitialized == null)
				cb_isBackgroundModeUninitialized = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsBackgroundModeUninitialized);
			return cb_isBackgroundModeUninitialized;
		}

		/// <summary>
		/// Trampoline that lets a managed override answer this query for Java.
		/// </summary>
		static bool n_IsBackgroundModeUninitialized (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsBackgroundModeUninitialized;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only virtual boolean mirroring the Java query method.
		/// </summary>
		public virtual unsafe bool IsBackgroundModeUninitialized {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='isBackgroundModeUninitialized' and count(parameter)=0]"
			[Register ("isBackgroundModeUninitialized", "()Z", "GetIsBackgroundModeUninitializedHandler")]
			get {
				const string __id = "isBackgroundModeUninitialized.()Z";
				// Invokes the Java query and returns its result.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
		}

		/// <summary>
		/// Cached delegate for the isMainProcess callback.
		/// </summary>
		static Delegate cb_isMainProcess;
#pragma warning disable 0169
		/// <summary>
		/// Connector for isMainProcess.
		/// </summary>
		static Delegate GetIsMainProcessHandler ()
		{
			if (cb_isMainProcess == null)
				cb_isMainProcess = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsMainProcess);
			return cb_isMainProcess;
		}

		/// <summary>
		/// Returns the managed property value to Java.
		/// </summary>
		static bool n_IsMainProcess (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsMainProcess;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only virtual boolean over the Java isMainProcess method.
		/// </summary>
		public virtual unsafe bool IsMainProcess {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='isMainProcess' and count(parameter)=0]"
			[Register ("isMainProcess", "()Z", "GetIsMainProcessHandler")]
			get {
				const string __id = "isMainProcess.()Z";
				// Passes the Java boolean straight through.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
		}

		/// <summary>
		/// Cached delegate for the isScannerInDifferentProcess callback.
		/// </summary>
		static Delegate cb_isScannerInDifferentProcess;
#pragma warning disable 0169
		/// <summary>
		/// Connector for isScannerInDifferentProcess.
		/// </summary>
		static Delegate GetIsScannerInDifferentProcessHandler ()
		{
			if (cb_isScannerInDifferentProcess == null)
				cb_isScannerInDifferentProcess = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsScannerInDifferentProcess);
			return cb_isScannerInDifferentProcess;
		}

		/// <summary>
		/// Trampoline that forwards the query to the managed property.
		/// </summary>
		static bool n_IsScannerInDifferentProcess (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsScannerInDifferentProcess;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only virtual boolean over the matching Java method.
		/// </summary>
		public virtual unsafe bool IsScannerInDifferentProcess {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='isScannerInDifferentProcess' and count(parameter)=0]"
			[Register ("isScannerInDifferentProcess", "()Z", "GetIsScannerInDifferentProcessHandler")]
			get {
				const string __id = "isScannerInDifferentProcess.()Z";
				// Invokes the Java method with no arguments.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
		}

		/// <summary>
		/// Static boolean property. Its getter and setter are separate static Java methods with no
		/// connectors.
		/// </summary>
		public static unsafe bool ManifestCheckingDisabled {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='getManifestCheckingDisabled' and count(parameter)=0]"
			[Register ("getManifestCheckingDisabled", "()Z", "")]
			get {
				// A boolean getter with no parameters.
				const string __id = "getManifestCheckingDisabled.()Z";
				// Static invocation with no arguments.
				return _members.StaticMethods.InvokeBooleanMethod (__id, null);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='setManifestCheckingDisabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setManifestCheckingDisabled", "(Z)V", "")]
			set {
				// Setter signature taking one boolean.
				const string __id = "setManifestCheckingDisabled.(Z)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					// Calls the static setter. The empty finally has nothing to release.
					_members.StaticMethods.InvokeVoidMethod (__id, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the monitored-regions getter callback.
		/// </summary>
		static Delegate cb_getMonitoredRegions;
#pragma warning disable 0169
		/// <summary>
		/// Connector for getMonitoredRegions.
		/// </summary>
		static Delegate GetGetMonitoredRegionsHandler ()
		{
			if (cb_getMonitoredRegions == null)
				cb_getMonitoredRegions = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMonitoredRegions);
			return cb_getMonitoredRegions;
		}

		/// <summary>
		/// Converts the managed region collection to a Java collection handle for the Java caller.
		/// </summary>
		static IntPtr n_GetMonitoredRegions (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JavaCollection<Region>.ToLocalJniHandle produces the local reference that is
			// returned as the result.
			return global::Android.Runtime.JavaCollection<global::Org.Altbeacon.Beacon.Region>.ToLocalJniHandle (__this.MonitoredRegions);
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only virtual collection of regions.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.ICollection<global::Org.Altbeacon.Beacon.Region> MonitoredRegions {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='getMonitoredRegions' and count(parameter)=0]"
			[Register ("getMonitoredRegions", "()Ljava/util/Collection;", "GetGetMonitoredRegionsHandler")]
			get {
				// The signature ()Ljava/util/Collection; means no parameters and a
				// java.util.Collection result.
				const string __id = "getMonitoredRegions.()Ljava/util/Collection;";
				// Wraps the Java collection as ICollection<Region> and takes over the returned
				// local reference.
				return global::Android.Runtime.JavaCollection<global::Org.Altbeacon.Beacon.Region>.FromJniHandle (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached delegate for the obsolete single monitor-notifier getter.
		/// </summary>
		static Delegate cb_getMonitoringNotifier;
#pragma warning disable 0169
		/// <summary>
		/// Marked Obsolete together with its property, so the connector carries the same
		/// deprecation.
		/// </summary>
		[Obsolete]
		static Delegate GetGetMonitoringNotifierHandler ()
		{
			if (cb_getMonitoringNotifier == null)
				cb_getMonitoringNotifier = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMonitoringNotifier);
			return cb_getMonitoringNotifier;
		}

		/// <summary>
		/// Obsolete trampoline that still routes Java calls to a managed override of
		/// MonitoringNotifier.
		/// </summary>
		[Obsolete]
		static IntPtr n_GetMonitoringNotifier (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the notifier as a local reference, or a zero handle for null.
			return JNIEnv.ToLocalJniHandle (__this.MonitoringNotifier);
		}
#pragma warning restore 0169

		/// <summary>
		/// Deprecated single-notifier getter. MonitoringNotifiers below exposes the whole set.
		/// </summary>
		[Obsolete ("deprecated")]
		public virtual unsafe global::Org.Altbeacon.Beacon.IMonitorNotifier MonitoringNotifier {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='getMonitoringNotifier' and count(parameter)=0]"
			[Register ("getMonitoringNotifier", "()Lorg/altbeacon/beacon/MonitorNotifier;", "GetGetMonitoringNotifierHandler")]
			get {
				const string __id = "getMonitoringNotifier.()Lorg/altbeacon/beacon/MonitorNotifier;";
				// Wraps the Java MonitorNotifier as the managed interface.
				return global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.IMonitorNotifier> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached delegate for the monitor-notifier set getter.
		/// </summary>
		static Delegate cb_getMonitoringNotifiers;
#pragma warning disable 0169
		/// <summary>
		/// Connector for getMonitoringNotifiers.
		/// </summary>
		static Delegate GetGetMonitoringNotifiersHandler ()
		{
			if (cb_getMonitoringNotifiers == null)
				cb_getMonitoringNotifiers = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMonitoringNotifiers);
			return cb_getMonitoringNotifiers;
		}

		/// <summary>
		/// Turns the managed collection into a Java Set handle for the Java caller.
		/// </summary>
		static IntPtr n_GetMonitoringNotifiers (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JavaSet<IMonitorNotifier>.ToLocalJniHandle supplies the local reference that is
			// returned.
			return global::Android.Runtime.JavaSet<global::Org.Altbeacon.Beacon.IMonitorNotifier>.ToLocalJniHandle (__this.MonitoringNotifiers);
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only virtual collection over a Java Set of monitor notifiers.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.ICollection<global::Org.Altbeacon.Beacon.IMonitorNotifier> MonitoringNotifiers {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='getMonitoringNotifiers' and count(parameter)=0]"
			[Register ("getMonitoringNotifiers", "()Ljava/util/Set;", "GetGetMonitoringNotifiersHandler")]
			get {
				// The signature ()Ljava/util/Set; means no parameters and a java.util.Set result.
				const string __id = "getMonitoringNotifiers.()Ljava/util/Set;";
				// Wraps the returned Java set as a generic collection and takes over its local
				// reference.
				return global::Android.Runtime.JavaSet<global::Org.Altbeacon.Beacon.IMonitorNotifier>.FromJniHandle (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached delegate for the non-beacon scan callback getter.
		/// </summary>
		static Delegate cb_getNonBeaconLeScanCallback;
#pragma warning disable 0169
		/// <summary>
		/// Connector for getNonBeaconLeScanCallback.
		/// </summary>
		static Delegate GetGetNonBeaconLeScanCallbackHandler ()
		{
			if (cb_getNonBeaconLeScanCallback == null)
				cb_getNonBeaconLeScanCallback = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetNonBeaconLeScanCallback);
			return cb_getNonBeaconLeScanCallback;
		}

		/// <summary>
		/// Returns the managed callback to Java as a local reference.
		/// </summary>
		static IntPtr n_GetNonBeaconLeScanCallback (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A null callback goes back to Java as a zero handle.
			return JNIEnv.ToLocalJniHandle (__this.NonBeaconLeScanCallback);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the non-beacon scan callback setter.
		/// </summary>
		static Delegate cb_setNonBeaconLeScanCallback_Lorg_altbeacon_beacon_service_scanner_NonBeaconLeScanCallback_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for setNonBeaconLeScanCallback, taking the callback from the scanner
		/// subpackage.
		/// </summary>
		static Delegate GetSetNonBeaconLeScanCallback_Lorg_altbeacon_beacon_service_scanner_NonBeaconLeScanCallback_Handler ()
		{
			if (cb_setNonBeaconLeScanCallback_Lorg_altbeacon_beacon_service_scanner_NonBeaconLeScanCallback_ == null)
				cb_setNonBeaconLeScanCallback_Lorg_altbeacon_beacon_service_scanner_NonBeaconLeScanCallback_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetNonBeaconLeScanCallback_Lorg_altbeacon_beacon_service_scanner_NonBeaconLeScanCallback_);
			return cb_setNonBeaconLeScanCallback_Lorg_altbeacon_beacon_service_scanner_NonBeaconLeScanCallback_;
		}

		/// <summary>
		/// Setter trampoline that resolves the callback handle to its managed interface.
		/// </summary>
		static void n_SetNonBeaconLeScanCallback_Lorg_altbeacon_beacon_service_scanner_NonBeaconLeScanCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The JNI frame keeps ownership of native_p0.
			global::Org.Altbeacon.Beacon.Service.Scanner.INonBeaconLeScanCallback p0 = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Service.Scanner.INonBeaconLeScanCallback> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Assigns through the virtual property.
			__this.NonBeaconLeScanCallback = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Virtual property over the Java getter and setter for the non-beacon scan callback.
		/// </summary>
		public virtual unsafe global::Org.Altbeacon.Beacon.Service.Scanner.INonBeaconLeScanCallback NonBeaconLeScanCallback {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='getNonBeaconLeScanCallback' and count(parameter)=0]"
			[Register ("getNonBeaconLeScanCallback", "()Lorg/altbeacon/beacon/service/scanner/NonBeaconLeScanCallback;", "GetGetNonBeaconLeScanCallbackHandler")]
			get {
				const string __id = "getNonBeaconLeScanCallback.()Lorg/altbeacon/beacon/service/scanner/NonBeaconLeScanCallback;";
				// Wraps the returned callback handle as INonBeaconLeScanCallback.
				return global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Service.Scanner.INonBeaconLeScanCallback> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='setNonBeaconLeScanCallback' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.service.scanner.NonBeaconLeScanCallback']]"
			[Register ("setNonBeaconLeScanCallback", "(Lorg/altbeacon/beacon/service/scanner/NonBeaconLeScanCallback;)V", "GetSetNonBeaconLeScanCallback_Lorg_altbeacon_beacon_service_scanner_NonBeaconLeScanCallback_Handler")]
			set {
				// Setter signature taking one callback and returning void.
				const string __id = "setNonBeaconLeScanCallback.(Lorg/altbeacon/beacon/service/scanner/NonBeaconLeScanCallback;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Interface values are cast to Java.Lang.Object for their handle. Null becomes
					// a zero handle.
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					// Sends the callback to the Java setter.
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Keeps the callback wrapper alive through the call.
					GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Cached delegate for the ranged-regions getter callback.
		/// </summary>
		static Delegate cb_getRangedRegions;
#pragma warning disable 0169
		/// <summary>
		/// Connector for getRangedRegions.
		/// </summary>
		static Delegate GetGetRangedRegionsHandler ()
		{
			if (cb_getRangedRegions == null)
				cb_getRangedRegions = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRangedRegions);
			return cb_getRangedRegions;
		}

		/// <summary>
		/// Returns a Java collection handle built from the managed property.
		/// </summary>
		static IntPtr n_GetRangedRegions (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Local reference produced for the Java caller's result.
			return global::Android.Runtime.JavaCollection<global::Org.Altbeacon.Beacon.Region>.ToLocalJniHandle (__this.RangedRegions);
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only virtual collection of ranged regions.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.ICollection<global::Org.Altbeacon.Beacon.Region> RangedRegions {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='getRangedRegions' and count(parameter)=0]"
			[Register ("getRangedRegions", "()Ljava/util/Collection;", "GetGetRangedRegionsHandler")]
			get {
				const string __id = "getRangedRegions.()Ljava/util/Collection;";
				// Wraps the Java collection and takes over the local reference.
				return global::Android.Runtime.JavaCollection<global::Org.Altbeacon.Beacon.Region>.FromJniHandle (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached delegate for the obsolete single range-notifier getter.
		/// </summary>
		static Delegate cb_getRangingNotifier;
#pragma warning disable 0169
		/// <summary>
		/// The connector is marked Obsolete together with the property it serves.
		/// </summary>
		[Obsolete]
		static Delegate GetGetRangingNotifierHandler ()
		{
			if (cb_getRangingNotifier == null)
				cb_getRangingNotifier = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRangingNotifier);
			return cb_getRangingNotifier;
		}

		/// <summary>
		/// Obsolete trampoline that forwards to RangingNotifier.
		/// </summary>
		[Obsolete]
		static IntPtr n_GetRangingNotifier (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the notifier to Java as a local reference.
			return JNIEnv.ToLocalJniHandle (__this.RangingNotifier);
		}
#pragma warning restore 0169

		/// <summary>
		/// Deprecated single range-notifier getter. RangingNotifiers exposes the full set.
		/// </summary>
		[Obsolete ("deprecated")]
		public virtual unsafe global::Org.Altbeacon.Beacon.IRangeNotifier RangingNotifier {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='getRangingNotifier' and count(parameter)=0]"
			[Register ("getRangingNotifier", "()Lorg/altbeacon/beacon/RangeNotifier;", "GetGetRangingNotifierHandler")]
			get {
				const string __id = "getRangingNotifier.()Lorg/altbeacon/beacon/RangeNotifier;";
				// Wraps the returned Java RangeNotifier.
				return global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.IRangeNotifier> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached delegate for the range-notifier set getter.
		/// </summary>
		static Delegate cb_getRangingNotifiers;
#pragma warning disable 0169
		/// <summary>
		/// Connector for getRangingNotifiers.
		/// </summary>
		static Delegate GetGetRangingNotifiersHandler ()
		{
			if (cb_getRangingNotifiers == null)
				cb_getRangingNotifiers = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRangingNotifiers);
			return cb_getRangingNotifiers;
		}

		/// <summary>
		/// Converts the managed set back into a Java Set for the caller.
		/// </summary>
		static IntPtr n_GetRangingNotifiers (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Local reference returned as the Java result.
			return global::Android.Runtime.JavaSet<global::Org.Altbeacon.Beacon.IRangeNotifier>.ToLocalJniHandle (__this.RangingNotifiers);
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only virtual collection over the Java Set of range notifiers.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.ICollection<global::Org.Altbeacon.Beacon.IRangeNotifier> RangingNotifiers {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='getRangingNotifiers' and count(parameter)=0]"
			[Register ("getRangingNotifiers", "()Ljava/util/Set;", "GetGetRangingNotifiersHandler")]
			get {
				const string __id = "getRangingNotifiers.()Ljava/util/Set;";
				// Wraps the returned set and takes over its local reference.
				return global::Android.Runtime.JavaSet<global::Org.Altbeacon.Beacon.IRangeNotifier>.FromJniHandle (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Static long property over static Java accessors for the region exit period. The related
		/// Java default constant is 10000.
		/// </summary>
		public static unsafe long RegionExitPeriod {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='getRegionExitPeriod' and count(parameter)=0]"
			[Register ("getRegionExitPeriod", "()J", "")]
			get {
				// A static getter returning a long.
				const string __id = "getRegionExitPeriod.()J";
				// Static invocation with no arguments, returning a C# long.
				return _members.StaticMethods.InvokeInt64Method (__id, null);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='setRegionExitPeriod' and count(parameter)=1 and parameter[1][@type='long']]"
			[Register ("setRegionExitPeriod", "(J)V", "")]
			set {
				// Setter signature taking a long.
				const string __id = "setRegionExitPeriod.(J)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					// Calls the static setter with the new period.
					_members.StaticMethods.InvokeVoidMethod (__id, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the region-state-persistence getter callback.
		/// </summary>
		static Delegate cb_isRegionStatePersistenceEnabled;
#pragma warning disable 0169
		/// <summary>
		/// Connector for isRegionStatePersistenceEnabled.
		/// </summary>
		static Delegate GetIsRegionStatePersistenceEnabledHandler ()
		{
			if (cb_isRegionStatePersistenceEnabled == null)
				cb_isRegionStatePersistenceEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsRegionStatePersistenceEnabled);
			return cb_isRegionStatePersistenceEnabled;
		}

		/// <summary>
		/// Returns the managed boolean to Java.
		/// </summary>
		static bool n_IsRegionStatePersistenceEnabled (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.RegionStatePersistenceEnabled;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the region-state-persistence setter callback.
		/// </summary>
		static Delegate cb_setRegionStatePersistenceEnabled_Z;
#pragma warning disable 0169
		/// <summary>
		/// Connector for setRegionStatePersistenceEnabled.
		/// </summary>
		static Delegate GetSetRegionStatePersistenceEnabled_ZHandler ()
		{
			if (cb_setRegionStatePersistenceEnabled_Z == null)
				cb_setRegionStatePersistenceEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetRegionStatePersistenceEnabled_Z);
			return cb_setRegionStatePersistenceEnabled_Z;
		}

		/// <summary>
		/// Applies the boolean from Java through the virtual property.
		/// </summary>
		static void n_SetRegionStatePersistenceEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RegionStatePersistenceEnabled = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Virtual boolean over the Java is-getter and setter pair. A separate deprecated setter
		/// with a differently spelled name appears further down.
		/// </summary>
		public virtual unsafe bool RegionStatePersistenceEnabled {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='isRegionStatePersistenceEnabled' and count(parameter)=0]"
			[Register ("isRegionStatePersistenceEnabled", "()Z", "GetIsRegionStatePersistenceEnabledHandler")]
			get {
				const string __id = "isRegionStatePersistenceEnabled.()Z";
				// Reads the flag from Java.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='setRegionStatePersistenceEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setRegionStatePersistenceEnabled", "(Z)V", "GetSetRegionStatePersistenceEnabled_ZHandler")]
			set {
				// Setter signature taking one boolean.
				const string __id = "setRegionStatePersistenceEnabled.(Z)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					// Forwards the flag to the Java setter.
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Static property holding a java.lang.Class value, passed as a Class object rather than a
		/// name.
		/// </summary>
		public static unsafe global::Java.Lang.Class RssiFilterImplClass {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='getRssiFilterImplClass' and count(parameter)=0]"
			[Register ("getRssiFilterImplClass", "()Ljava/lang/Class;", "")]
			get {
				// The signature ()Ljava/lang/Class; means no parameters and a Class result.
				const string __id = "getRssiFilterImplClass.()Ljava/lang/Class;";
				// Wraps the returned Class handle and takes over the local reference.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (_members.StaticMethods.InvokeObjectMethod (__id, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='setRssiFilterImplClass' and count(parameter)=1 and parameter[1][@type='java.lang.Class']]"
			[Register ("setRssiFilterImplClass", "(Ljava/lang/Class;)V", "")]
			set {
				// Setter signature taking one Class.
				const string __id = "setRssiFilterImplClass.(Ljava/lang/Class;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null class is passed as a zero handle.
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					// Calls the static setter.
					_members.StaticMethods.InvokeVoidMethod (__id, __args);
				} finally {
					// Keeps the Class wrapper alive until the call returns.
					GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Cached delegate for the scheduled-scan-jobs getter callback.
		/// </summary>
		static Delegate cb_getScheduledScanJobsEnabled;
#pragma warning disable 0169
		/// <summary>
		/// Connector for getScheduledScanJobsEnabled.
		/// </summary>
		static Delegate GetGetScheduledScanJobsEnabledHandler ()
		{
			if (cb_getScheduledScanJobsEnabled == null)
				cb_getScheduledScanJobsEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetScheduledScanJobsEnabled);
			return cb_getScheduledScanJobsEnabled;
		}

		/// <summary>
		/// Returns the managed flag to Java.
		/// </summary>
		static bool n_GetScheduledScanJobsEnabled (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ScheduledScanJobsEnabled;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only here. The flag is changed through SetEnableScheduledScanJobs, which maps to a
		/// separately named Java method.
		/// </summary>
		public virtual unsafe bool ScheduledScanJobsEnabled {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='getScheduledScanJobsEnabled' and count(parameter)=0]"
			[Register ("getScheduledScanJobsEnabled", "()Z", "GetGetScheduledScanJobsEnabledHandler")]
			get {
				const string __id = "getScheduledScanJobsEnabled.()Z";
				// Reads the flag from Java.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
		}

		/// <summary>
		/// Cached delegate for the addMonitorNotifier callback.
		/// </summary>
		static Delegate cb_addMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for AddMonitorNotifier.
		/// </summary>
		static Delegate GetAddMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_Handler ()
		{
			if (cb_addMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_ == null)
				cb_addMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_);
			return cb_addMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_;
		}

		/// <summary>
		/// Trampoline that resolves the notifier and calls the virtual AddMonitorNotifier.
		/// </summary>
		static void n_AddMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Altbeacon.Beacon.IMonitorNotifier p0 = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.IMonitorNotifier> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Virtual dispatch so that a managed override handles the call.
			__this.AddMonitorNotifier (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='addMonitorNotifier' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.MonitorNotifier']]"
		[Register ("addMonitorNotifier", "(Lorg/altbeacon/beacon/MonitorNotifier;)V", "GetAddMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_Handler")]
		public virtual unsafe void AddMonitorNotifier (global::Org.Altbeacon.Beacon.IMonitorNotifier p0)
		{
			// Signature taking one MonitorNotifier and returning void.
			const string __id = "addMonitorNotifier.(Lorg/altbeacon/beacon/MonitorNotifier;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The notifier is cast to Java.Lang.Object for its handle. Null becomes a zero
				// handle.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Passes the notifier to the Java add method.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the notifier wrapper alive until Java returns.
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cached delegate for the addRangeNotifier callback.
		/// </summary>
		static Delegate cb_addRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for AddRangeNotifier.
		/// </summary>
		static Delegate GetAddRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_Handler ()
		{
			if (cb_addRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_ == null)
				cb_addRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_);
			return cb_addRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_;
		}

		/// <summary>
		/// Trampoline that forwards the resolved range notifier to the virtual method.
		/// </summary>
		static void n_AddRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Altbeacon.Beacon.IRangeNotifier p0 = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.IRangeNotifier> (native_p0, JniHandleOwnership.DoNotTransfer);
			// A managed override, if present, receives the call here.
			__this.AddRangeNotifier (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='addRangeNotifier' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.RangeNotifier']]"
		[Register ("addRangeNotifier", "(Lorg/altbeacon/beacon/RangeNotifier;)V", "GetAddRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_Handler")]
		public virtual unsafe void AddRangeNotifier (global::Org.Altbeacon.Beacon.IRangeNotifier p0)
		{
			// Signature taking one RangeNotifier.
			const string __id = "addRangeNotifier.(Lorg/altbeacon/beacon/RangeNotifier;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null notifier is passed as a zero handle.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Invokes the Java add method.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Lifetime guard for the notifier.
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cached delegate for the applySettings callback.
		/// </summary>
		static Delegate cb_applySettings;
#pragma warning disable 0169
		/// <summary>
		/// Connector for ApplySettings. It has no parameters, so an Action over the two IntPtrs is
		/// used.
		/// </summary>
		static Delegate GetApplySettingsHandler ()
		{
			if (cb_applySettings == null)
				cb_applySettings = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ApplySettings);
			return cb_applySettings;
		}

		/// <summary>
		/// Trampoline that needs only the object handle, because the method has no arguments.
		/// </summary>
		static void n_ApplySettings (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ApplySettings ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='applySettings' and count(parameter)=0]"
		[Register ("applySettings", "()V", "GetApplySettingsHandler")]
		public virtual unsafe void ApplySettings ()
		{
			// The signature ()V means no parameters and a void result.
			const string __id = "applySettings.()V";
			try {
				// No arguments, so null is passed instead of a buffer.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the bind callback.
		/// </summary>
		static Delegate cb_bind_Lorg_altbeacon_beacon_BeaconConsumer_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for Bind.
		/// </summary>
		static Delegate GetBind_Lorg_altbeacon_beacon_BeaconConsumer_Handler ()
		{
			if (cb_bind_Lorg_altbeacon_beacon_BeaconConsumer_ == null)
				cb_bind_Lorg_altbeacon_beacon_BeaconConsumer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Bind_Lorg_altbeacon_beacon_BeaconConsumer_);
			return cb_bind_Lorg_altbeacon_beacon_BeaconConsumer_;
		}

		/// <summary>
		/// Resolves the consumer handle and calls the virtual Bind.
		/// </summary>
		static void n_Bind_Lorg_altbeacon_beacon_BeaconConsumer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The consumer is resolved through its managed interface wrapper.
			global::Org.Altbeacon.Beacon.IBeaconConsumer p0 = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.IBeaconConsumer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Bind (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='bind' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.BeaconConsumer']]"
		[Register ("bind", "(Lorg/altbeacon/beacon/BeaconConsumer;)V", "GetBind_Lorg_altbeacon_beacon_BeaconConsumer_Handler")]
		public virtual unsafe void Bind (global::Org.Altbeacon.Beacon.IBeaconConsumer p0)
		{
			// Signature taking one BeaconConsumer.
			const string __id = "bind.(Lorg/altbeacon/beacon/BeaconConsumer;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The consumer interface is cast to reach its handle. Null becomes a zero handle.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Passes the consumer to the Java bind method.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the consumer wrapper alive through the call.
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cached delegate for the checkAvailability callback.
		/// </summary>
		static Delegate cb_checkAvailability;
#pragma warning disable 0169
		/// <summary>
		/// Connector for CheckAvailability, built around a delegate with a bool result.
		/// </summary>
		static Delegate GetCheckAvailabilityHandler ()
		{
			if (cb_checkAvailability == null)
				cb_checkAvailability = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_CheckAvailability);
			return cb_checkAvailability;
		}

		/// <summary>
		/// Returns the managed method's boolean to Java.
		/// </summary>
		static bool n_CheckAvailability (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CheckAvailability ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='checkAvailability' and count(parameter)=0]"
		[Register ("checkAvailability", "()Z", "GetCheckAvailabilityHandler")]
		public virtual unsafe bool CheckAvailability ()
		{
			// A boolean method with no parameters.
			const string __id = "checkAvailability.()Z";
			try {
				// Returns directly from inside try. The empty finally adds no cleanup.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the protected checkIfMainProcess callback.
		/// </summary>
		static Delegate cb_checkIfMainProcess;
#pragma warning disable 0169
		/// <summary>
		/// Connector for CheckIfMainProcess.
		/// </summary>
		static Delegate GetCheckIfMainProcessHandler ()
		{
			if (cb_checkIfMainProcess == null)
				cb_checkIfMainProcess = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_CheckIfMainProcess);
			return cb_checkIfMainProcess;
		}

		/// <summary>
		/// Lets Java reach a managed override of the protected method.
		/// </summary>
		static void n_CheckIfMainProcess (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.CheckIfMainProcess ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='checkIfMainProcess' and count(parameter)=0]"
		[Register ("checkIfMainProcess", "()V", "GetCheckIfMainProcessHandler")]
		protected virtual unsafe void CheckIfMainProcess ()
		{
			// A void method with no parameters.
			const string __id = "checkIfMainProcess.()V";
			try {
				// Invokes the Java method on this instance.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the disableForegroundServiceScanning callback.
		/// </summary>
		static Delegate cb_disableForegroundServiceScanning;
#pragma warning disable 0169
		/// <summary>
		/// Connector for DisableForegroundServiceScanning.
		/// </summary>
		static Delegate GetDisableForegroundServiceScanningHandler ()
		{
			if (cb_disableForegroundServiceScanning == null)
				cb_disableForegroundServiceScanning = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_DisableForegroundServiceScanning);
			return cb_disableForegroundServiceScanning;
		}

		/// <summary>
		/// Trampoline with no arguments beyond the object handle.
		/// </summary>
		static void n_DisableForegroundServiceScanning (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.DisableForegroundServiceScanning ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='disableForegroundServiceScanning' and count(parameter)=0]"
		[Register ("disableForegroundServiceScanning", "()V", "GetDisableForegroundServiceScanningHandler")]
		public virtual unsafe void DisableForegroundServiceScanning ()
		{
			// A void method with no parameters.
			const string __id = "disableForegroundServiceScanning.()V";
			try {
				// Forwards the call to Java.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the two-argument enableForegroundServiceScanning callback.
		/// </summary>
		static Delegate cb_enableForegroundServiceScanning_Landroid_app_Notification_I;
#pragma warning disable 0169
		/// <summary>
		/// Connector. Its Action type carries a notification handle followed by an int.
		/// </summary>
		static Delegate GetEnableForegroundServiceScanning_Landroid_app_Notification_IHandler ()
		{
			if (cb_enableForegroundServiceScanning_Landroid_app_Notification_I == null)
				cb_enableForegroundServiceScanning_Landroid_app_Notification_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_EnableForegroundServiceScanning_Landroid_app_Notification_I);
			return cb_enableForegroundServiceScanning_Landroid_app_Notification_I;
		}

		/// <summary>
		/// The notification arrives as a handle and the id as a plain int. Only the handle needs
		/// resolving.
		/// </summary>
		static void n_EnableForegroundServiceScanning_Landroid_app_Notification_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.App.Notification p0 = global::Java.Lang.Object.GetObject<global::Android.App.Notification> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Calls the virtual method with the resolved notification and the id.
			__this.EnableForegroundServiceScanning (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='enableForegroundServiceScanning' and count(parameter)=2 and parameter[1][@type='android.app.Notification'] and parameter[2][@type='int']]"
		[Register ("enableForegroundServiceScanning", "(Landroid/app/Notification;I)V", "GetEnableForegroundServiceScanning_Landroid_app_Notification_IHandler")]
		public virtual unsafe void EnableForegroundServiceScanning (global::Android.App.Notification p0, int p1)
		{
			// The signature (Landroid/app/Notification;I)V means a Notification and an int,
			// returning void.
			const string __id = "enableForegroundServiceScanning.(Landroid/app/Notification;I)V";
			try {
				// Two slots: index 0 is the notification handle, index 1 is the int.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null notification is passed as a zero handle.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The int is stored directly, so it needs no cleanup.
				__args [1] = new JniArgumentValue (p1);
				// Invokes the Java method with both arguments.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Only p0 needs a KeepAlive, because p1 is a value rather than a handle.
				GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='getInstanceForApplication' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("getInstanceForApplication", "(Landroid/content/Context;)Lorg/altbeacon/beacon/BeaconManager;", "")]
		public static unsafe global::Org.Altbeacon.Beacon.BeaconManager GetInstanceForApplication (global::Android.Content.Context p0)
		{
			// Static factory signature taking a Context and returning the manager type.
			const string __id = "getInstanceForApplication.(Landroid/content/Context;)Lorg/altbeacon/beacon/BeaconManager;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The context handle is the only argument. Null becomes a zero handle.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Wraps the returned manager handle. GetObject reuses an existing managed peer
				// when one is registered, and TransferLocalRef releases the returned reference.
				return global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (_members.StaticMethods.InvokeObjectMethod (__id, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the context wrapper alive until the Java call has returned.
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cached delegate for the isBound callback.
		/// </summary>
		static Delegate cb_isBound_Lorg_altbeacon_beacon_BeaconConsumer_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for IsBound. It has a handle parameter and a bool result.
		/// </summary>
		static Delegate GetIsBound_Lorg_altbeacon_beacon_BeaconConsumer_Handler ()
		{
			if (cb_isBound_Lorg_altbeacon_beacon_BeaconConsumer_ == null)
				cb_isBound_Lorg_altbeacon_beacon_BeaconConsumer_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_IsBound_Lorg_altbeacon_beacon_BeaconConsumer_);
			return cb_isBound_Lorg_altbeacon_beacon_BeaconConsumer_;
		}

		/// <summary>
		/// Resolves the consumer and returns the managed IsBound result to Java.
		/// </summary>
		static bool n_IsBound_Lorg_altbeacon_beacon_BeaconConsumer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Altbeacon.Beacon.IBeaconConsumer p0 = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.IBeaconConsumer> (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.IsBound (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='isBound' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.BeaconConsumer']]"
		[Register ("isBound", "(Lorg/altbeacon/beacon/BeaconConsumer;)Z", "GetIsBound_Lorg_altbeacon_beacon_BeaconConsumer_Handler")]
		public virtual unsafe bool IsBound (global::Org.Altbeacon.Beacon.IBeaconConsumer p0)
		{
			// Signature taking a BeaconConsumer and returning a boolean.
			const string __id = "isBound.(Lorg/altbeacon/beacon/BeaconConsumer;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null consumer is passed as a zero handle.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Returns the Java method's boolean unchanged.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			} finally {
				// Lifetime guard for the consumer argument.
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Deprecated static logging entry with two string arguments. It has no connector, so it
		/// cannot be overridden.
		/// </summary>
		[Obsolete ("deprecated")]
		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='logDebug' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("logDebug", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
		public static unsafe void LogDebug (string p0, string p1)
		{
			// Signature taking two strings and returning void.
			const string __id = "logDebug.(Ljava/lang/String;Ljava/lang/String;)V";
			// Both strings are converted to Java strings before the try, so the finally below can
			// delete them.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Index 0 receives the first converted string.
				__args [0] = new JniArgumentValue (native_p0);
				// Index 1 receives the second converted string.
				__args [1] = new JniArgumentValue (native_p1);
				// Calls the static Java method.
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				// Deletes both temporary Java strings, whether or not the call threw.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Deprecated static logging overload that also passes a Throwable.
		/// </summary>
		[Obsolete ("deprecated")]
		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='logDebug' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.Throwable']]"
		[Register ("logDebug", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/Throwable;)V", "")]
		public static unsafe void LogDebug (string p0, string p1, global::Java.Lang.Throwable p2)
		{
			// Signature taking two strings and a Throwable.
			const string __id = "logDebug.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/Throwable;)V";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// Three slots, in the order the signature lists them.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				// Throwable is a class, so its Handle is read directly. Null becomes a zero
				// handle.
				__args [2] = new JniArgumentValue (p2 == null ? IntPtr.Zero : p2.Handle);
				// Calls the static Java overload with all three arguments.
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				// Releases the two temporary strings and keeps the Throwable wrapper alive through
				// the call.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
				GC.KeepAlive (p2);
			}
		}

		/// <summary>
		/// Cached delegate for the removeAllMonitorNotifiers callback.
		/// </summary>
		static Delegate cb_removeAllMonitorNotifiers;
#pragma warning disable 0169
		/// <summary>
		/// Connector for RemoveAllMonitorNotifiers.
		/// </summary>
		static Delegate GetRemoveAllMonitorNotifiersHandler ()
		{
			if (cb_removeAllMonitorNotifiers == null)
				cb_removeAllMonitorNotifiers = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_RemoveAllMonitorNotifiers);
			return cb_removeAllMonitorNotifiers;
		}

		/// <summary>
		/// Trampoline with no arguments beyond the object handle.
		/// </summary>
		static void n_RemoveAllMonitorNotifiers (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RemoveAllMonitorNotifiers ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='removeAllMonitorNotifiers' and count(parameter)=0]"
		[Register ("removeAllMonitorNotifiers", "()V", "GetRemoveAllMonitorNotifiersHandler")]
		public virtual unsafe void RemoveAllMonitorNotifiers ()
		{
			// A void method with no parameters.
			const string __id = "removeAllMonitorNotifiers.()V";
			try {
				// Forwards the call to Java.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the removeAllRangeNotifiers callback.
		/// </summary>
		static Delegate cb_removeAllRangeNotifiers;
#pragma warning disable 0169
		/// <summary>
		/// Connector for RemoveAllRangeNotifiers.
		/// </summary>
		static Delegate GetRemoveAllRangeNotifiersHandler ()
		{
			if (cb_removeAllRangeNotifiers == null)
				cb_removeAllRangeNotifiers = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_RemoveAllRangeNotifiers);
			return cb_removeAllRangeNotifiers;
		}

		/// <summary>
		/// Routes the Java call into the virtual managed method.
		/// </summary>
		static void n_RemoveAllRangeNotifiers (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RemoveAllRangeNotifiers ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='removeAllRangeNotifiers' and count(parameter)=0]"
		[Register ("removeAllRangeNotifiers", "()V", "GetRemoveAllRangeNotifiersHandler")]
		public virtual unsafe void RemoveAllRangeNotifiers ()
		{
			// A void method with no parameters.
			const string __id = "removeAllRangeNotifiers.()V";
			try {
				// Invokes the Java method on this instance.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the removeMonitorNotifier callback, which returns a boolean.
		/// </summary>
		static Delegate cb_removeMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_;
#pragma warning disable 0169
		/// <summary>
		/// Connector, built around a Func with a handle parameter and a bool result.
		/// </summary>
		static Delegate GetRemoveMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_Handler ()
		{
			if (cb_removeMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_ == null)
				cb_removeMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_RemoveMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_);
			return cb_removeMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_;
		}

		/// <summary>
		/// Resolves the notifier and returns the managed method's result to Java.
		/// </summary>
		static bool n_RemoveMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Altbeacon.Beacon.IMonitorNotifier p0 = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.IMonitorNotifier> (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.RemoveMonitorNotifier (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='removeMonitorNotifier' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.MonitorNotifier']]"
		[Register ("removeMonitorNotifier", "(Lorg/altbeacon/beacon/MonitorNotifier;)Z", "GetRemoveMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_Handler")]
		public virtual unsafe bool RemoveMonitorNotifier (global::Org.Altbeacon.Beacon.IMonitorNotifier p0)
		{
			// Signature taking a MonitorNotifier and returning a boolean.
			const string __id = "removeMonitorNotifier.(Lorg/altbeacon/beacon/MonitorNotifier;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null notifier is passed as a zero handle.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Returns the Java method's boolean unchanged.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			} finally {
				// Lifetime guard for the notifier.
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cached delegate for the obsolete, differently spelled removal callback.
		/// </summary>
		static Delegate cb_removeMonitoreNotifier_Lorg_altbeacon_beacon_MonitorNotifier_;
#pragma warning disable 0169
		/// <summary>
		/// The connector is marked Obsolete together with its method.
		/// </summary>
		[Obsolete]
		static Delegate GetRemoveMonitoreNotifier_Lorg_altbeacon_beacon_MonitorNotifier_Handler ()
		{
			if (cb_removeMonitoreNotifier_Lorg_altbeacon_beacon_MonitorNotifier_ == null)
				cb_removeMonitoreNotifier_Lorg_altbeacon_beacon_MonitorNotifier_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_RemoveMonitoreNotifier_Lorg_altbeacon_beacon_MonitorNotifier_);
			return cb_removeMonitoreNotifier_Lorg_altbeacon_beacon_MonitorNotifier_;
		}

		/// <summary>
		/// Obsolete trampoline that forwards to RemoveMonitoreNotifier.
		/// </summary>
		[Obsolete]
		static bool n_RemoveMonitoreNotifier_Lorg_altbeacon_beacon_MonitorNotifier_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Altbeacon.Beacon.IMonitorNotifier p0 = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.IMonitorNotifier> (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.RemoveMonitoreNotifier (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Deprecated removal method. It keeps the Java method's spelling so the registration
		/// matches by name.
		/// </summary>
		[Obsolete ("deprecated")]
		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='removeMonitoreNotifier' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.MonitorNotifier']]"
		[Register ("removeMonitoreNotifier", "(Lorg/altbeacon/beacon/MonitorNotifier;)Z", "GetRemoveMonitoreNotifier_Lorg_altbeacon_beacon_MonitorNotifier_Handler")]
		public virtual unsafe bool RemoveMonitoreNotifier (global::Org.Altbeacon.Beacon.IMonitorNotifier p0)
		{
			// The __id must match the Java name exactly, spelling included, or method lookup
			// fails.
			const string __id = "removeMonitoreNotifier.(Lorg/altbeacon/beacon/MonitorNotifier;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null notifier is passed as a zero handle.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Returns the Java boolean result.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			} finally {
				// Keeps the notifier alive through the call.
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cached delegate for the removeRangeNotifier callback.
		/// </summary>
		static Delegate cb_removeRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for RemoveRangeNotifier.
		/// </summary>
		static Delegate GetRemoveRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_Handler ()
		{
			if (cb_removeRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_ == null)
				cb_removeRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_RemoveRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_);
			return cb_removeRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_;
		}

		/// <summary>
		/// Resolves the notifier and returns the boolean from the virtual method.
		/// </summary>
		static bool n_RemoveRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Altbeacon.Beacon.IRangeNotifier p0 = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.IRangeNotifier> (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.RemoveRangeNotifier (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='removeRangeNotifier' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.RangeNotifier']]"
		[Register ("removeRangeNotifier", "(Lorg/altbeacon/beacon/RangeNotifier;)Z", "GetRemoveRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_Handler")]
		public virtual unsafe bool RemoveRangeNotifier (global::Org.Altbeacon.Beacon.IRangeNotifier p0)
		{
			// Signature taking a RangeNotifier and returning a boolean.
			const string __id = "removeRangeNotifier.(Lorg/altbeacon/beacon/RangeNotifier;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null notifier is passed as a zero handle.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Returns the Java result unchanged.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			} finally {
				// Lifetime guard for the notifier.
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cached delegate for the requestStateForRegion callback.
		/// </summary>
		static Delegate cb_requestStateForRegion_Lorg_altbeacon_beacon_Region_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for RequestStateForRegion.
		/// </summary>
		static Delegate GetRequestStateForRegion_Lorg_altbeacon_beacon_Region_Handler ()
		{
			if (cb_requestStateForRegion_Lorg_altbeacon_beacon_Region_ == null)
				cb_requestStateForRegion_Lorg_altbeacon_beacon_Region_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RequestStateForRegion_Lorg_altbeacon_beacon_Region_);
			return cb_requestStateForRegion_Lorg_altbeacon_beacon_Region_;
		}

		/// <summary>
		/// Resolves the region handle and calls the virtual method.
		/// </summary>
		static void n_RequestStateForRegion_Lorg_altbeacon_beacon_Region_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Altbeacon.Beacon.Region p0 = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Region> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RequestStateForRegion (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='requestStateForRegion' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.Region']]"
		[Register ("requestStateForRegion", "(Lorg/altbeacon/beacon/Region;)V", "GetRequestStateForRegion_Lorg_altbeacon_beacon_Region_Handler")]
		public virtual unsafe void RequestStateForRegion (global::Org.Altbeacon.Beacon.Region p0)
		{
			// Signature taking one Region.
			const string __id = "requestStateForRegion.(Lorg/altbeacon/beacon/Region;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Region is a class, so its Handle is read without a cast. Null becomes a zero
				// handle.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : p0.Handle);
				// Passes the region to Java.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the region wrapper alive until the call returns.
				GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='setDebug' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setDebug", "(Z)V", "")]
		public static unsafe void SetDebug (bool p0)
		{
			// Static method with one boolean parameter and no connector.
			const string __id = "setDebug.(Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// Calls the static Java method with the flag.
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the setEnableScheduledScanJobs callback.
		/// </summary>
		static Delegate cb_setEnableScheduledScanJobs_Z;
#pragma warning disable 0169
		/// <summary>
		/// Connector for SetEnableScheduledScanJobs.
		/// </summary>
		static Delegate GetSetEnableScheduledScanJobs_ZHandler ()
		{
			if (cb_setEnableScheduledScanJobs_Z == null)
				cb_setEnableScheduledScanJobs_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetEnableScheduledScanJobs_Z);
			return cb_setEnableScheduledScanJobs_Z;
		}

		/// <summary>
		/// Applies the flag from Java through the virtual method.
		/// </summary>
		static void n_SetEnableScheduledScanJobs_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetEnableScheduledScanJobs (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='setEnableScheduledScanJobs' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setEnableScheduledScanJobs", "(Z)V", "GetSetEnableScheduledScanJobs_ZHandler")]
		public virtual unsafe void SetEnableScheduledScanJobs (bool p0)
		{
			// Signature taking one boolean. It is the write side for ScheduledScanJobsEnabled.
			const string __id = "setEnableScheduledScanJobs.(Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// Forwards the flag to the Java method.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate cb_setMaxTrackingAge_I;
#pragma warning disable 0169
		/// <summary>
		/// Connector for SetMaxTrackingAge.
		/// </summary>
		static Delegate GetSetMaxTrackingAge_IHandler ()
		{
			if (cb_setMaxTrackingAge_I == null)
				cb_setMaxTrackingAge_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetMaxTrackingAge_I);
			return cb_setMaxTrackingAge_I;
		}

		/// <summary>
		/// Passes the int from Java to the virtual method.
		/// </summary>
		static void n_SetMaxTrackingAge_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetMaxTrackingAge (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='setMaxTrackingAge' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setMaxTrackingAge", "(I)V", "GetSetMaxTrackingAge_IHandler")]
		public virtual unsafe void SetMaxTrackingAge (int p0)
		{
			// The signature (I)V means one int and a void result.
			const string __id = "setMaxTrackingAge.(I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The int goes directly into the argument slot.
				__args [0] = new JniArgumentValue (p0);
				// Invokes the Java method.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the obsolete setMonitorNotifier callback.
		/// </summary>
		static Delegate cb_setMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_;
#pragma warning disable 0169
		/// <summary>
		/// The connector is marked Obsolete together with its method.
		/// </summary>
		[Obsolete]
		static Delegate GetSetMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_Handler ()
		{
			if (cb_setMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_ == null)
				cb_setMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_);
			return cb_setMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_;
		}

		/// <summary>
		/// Obsolete trampoline that forwards the notifier to SetMonitorNotifier.
		/// </summary>
		[Obsolete]
		static void n_SetMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Altbeacon.Beacon.IMonitorNotifier p0 = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.IMonitorNotifier> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetMonitorNotifier (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Deprecated single-notifier setter. AddMonitorNotifier takes notifiers one at a time
		/// instead.
		/// </summary>
		[Obsolete ("deprecated")]
		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='setMonitorNotifier' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.MonitorNotifier']]"
		[Register ("setMonitorNotifier", "(Lorg/altbeacon/beacon/MonitorNotifier;)V", "GetSetMonitorNotifier_Lorg_altbeacon_beacon_MonitorNotifier_Handler")]
		public virtual unsafe void SetMonitorNotifier (global::Org.Altbeacon.Beacon.IMonitorNotifier p0)
		{
			// Signature taking one MonitorNotifier.
			const string __id = "setMonitorNotifier.(Lorg/altbeacon/beacon/MonitorNotifier;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null notifier is passed as a zero handle.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Calls the Java setter.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Lifetime guard for the notifier.
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cached delegate for the obsolete setRangeNotifier callback.
		/// </summary>
		static Delegate cb_setRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_;
#pragma warning disable 0169
		/// <summary>
		/// The connector is marked Obsolete together with its method.
		/// </summary>
		[Obsolete]
		static Delegate GetSetRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_Handler ()
		{
			if (cb_setRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_ == null)
				cb_setRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_);
			return cb_setRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_;
		}

		/// <summary>
		/// Obsolete trampoline for the range-notifier setter.
		/// </summary>
		[Obsolete]
		static void n_SetRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Altbeacon.Beacon.IRangeNotifier p0 = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.IRangeNotifier> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetRangeNotifier (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Deprecated single range-notifier setter. AddRangeNotifier is the additive counterpart.
		/// </summary>
		[Obsolete ("deprecated")]
		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='setRangeNotifier' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.RangeNotifier']]"
		[Register ("setRangeNotifier", "(Lorg/altbeacon/beacon/RangeNotifier;)V", "GetSetRangeNotifier_Lorg_altbeacon_beacon_RangeNotifier_Handler")]
		public virtual unsafe void SetRangeNotifier (global::Org.Altbeacon.Beacon.IRangeNotifier p0)
		{
			// Signature taking one RangeNotifier.
			const string __id = "setRangeNotifier.(Lorg/altbeacon/beacon/RangeNotifier;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null notifier is passed as a zero handle.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Invokes the Java setter.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the notifier alive through the call.
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cached delegate for the deprecated, differently spelled persistence setter.
		/// </summary>
		static Delegate cb_setRegionStatePeristenceEnabled_Z;
#pragma warning disable 0169
		/// <summary>
		/// The connector is marked Obsolete together with its method.
		/// </summary>
		[Obsolete]
		static Delegate GetSetRegionStatePeristenceEnabled_ZHandler ()
		{
			if (cb_setRegionStatePeristenceEnabled_Z == null)
				cb_setRegionStatePeristenceEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetRegionStatePeristenceEnabled_Z);
			return cb_setRegionStatePeristenceEnabled_Z;
		}

		/// <summary>
		/// Obsolete trampoline that forwards the flag.
		/// </summary>
		[Obsolete]
		static void n_SetRegionStatePeristenceEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetRegionStatePeristenceEnabled (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Deprecated setter whose name keeps the Java spelling. RegionStatePersistenceEnabled maps
		/// to the other Java setter.
		/// </summary>
		[Obsolete ("deprecated")]
		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='setRegionStatePeristenceEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setRegionStatePeristenceEnabled", "(Z)V", "GetSetRegionStatePeristenceEnabled_ZHandler")]
		public virtual unsafe void SetRegionStatePeristenceEnabled (bool p0)
		{
			// The __id spelling must match the Java method for lookup to succeed.
			const string __id = "setRegionStatePeristenceEnabled.(Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// Forwards the flag to Java.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the setScannerInSameProcess callback.
		/// </summary>
		static Delegate cb_setScannerInSameProcess_Z;
#pragma warning disable 0169
		/// <summary>
		/// Connector for SetScannerInSameProcess.
		/// </summary>
		static Delegate GetSetScannerInSameProcess_ZHandler ()
		{
			if (cb_setScannerInSameProcess_Z == null)
				cb_setScannerInSameProcess_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetScannerInSameProcess_Z);
			return cb_setScannerInSameProcess_Z;
		}

		/// <summary>
		/// Applies the flag from Java through the virtual method.
		/// </summary>
		static void n_SetScannerInSameProcess_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetScannerInSameProcess (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='setScannerInSameProcess' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setScannerInSameProcess", "(Z)V", "GetSetScannerInSameProcess_ZHandler")]
		public virtual unsafe void SetScannerInSameProcess (bool p0)
		{
			// Signature taking one boolean.
			const string __id = "setScannerInSameProcess.(Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// Invokes the Java method on this instance.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='setUseTrackingCache' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setUseTrackingCache", "(Z)V", "")]
		public static unsafe void SetUseTrackingCache (bool p0)
		{
			// Static setter-style method with one boolean and no connector.
			const string __id = "setUseTrackingCache.(Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// Calls the static Java method.
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
			}
		}

		[Obsolete ("deprecated")]
		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='setsManifestCheckingDisabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setsManifestCheckingDisabled", "(Z)V", "")]
		public static unsafe void SetsManifestCheckingDisabled (bool p0)
		{
			// Deprecated static method. ManifestCheckingDisabled above exposes the getter and
			// setter pair.
			const string __id = "setsManifestCheckingDisabled.(Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// Calls the static Java method with the flag.
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the startMonitoringBeaconsInRegion callback.
		/// </summary>
		static Delegate cb_startMonitoringBeaconsInRegion_Lorg_altbeacon_beacon_Region_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for StartMonitoringBeaconsInRegion.
		/// </summary>
		static Delegate GetStartMonitoringBeaconsInRegion_Lorg_altbeacon_beacon_Region_Handler ()
		{
			if (cb_startMonitoringBeaconsInRegion_Lorg_altbeacon_beacon_Region_ == null)
				cb_startMonitoringBeaconsInRegion_Lorg_altbeacon_beacon_Region_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_StartMonitoringBeaconsInRegion_Lorg_altbeacon_beacon_Region_);
			return cb_startMonitoringBeaconsInRegion_Lorg_altbeacon_beacon_Region_;
		}

		/// <summary>
		/// Resolves the region and calls the virtual start method.
		/// </summary>
		static void n_StartMonitoringBeaconsInRegion_Lorg_altbeacon_beacon_Region_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Altbeacon.Beacon.Region p0 = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Region> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.StartMonitoringBeaconsInRegion (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='startMonitoringBeaconsInRegion' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.Region']]"
		[Register ("startMonitoringBeaconsInRegion", "(Lorg/altbeacon/beacon/Region;)V", "GetStartMonitoringBeaconsInRegion_Lorg_altbeacon_beacon_Region_Handler")]
		public virtual unsafe void StartMonitoringBeaconsInRegion (global::Org.Altbeacon.Beacon.Region p0)
		{
			// Signature taking one Region.
			const string __id = "startMonitoringBeaconsInRegion.(Lorg/altbeacon/beacon/Region;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Region's handle is passed directly. Null becomes a zero handle.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : p0.Handle);
				// Forwards the region to Java.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the region wrapper alive through the call.
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cached delegate for the startRangingBeaconsInRegion callback.
		/// </summary>
		static Delegate cb_startRangingBeaconsInRegion_Lorg_altbeacon_beacon_Region_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for StartRangingBeaconsInRegion.
		/// </summary>
		static Delegate GetStartRangingBeaconsInRegion_Lorg_altbeacon_beacon_Region_Handler ()
		{
			if (cb_startRangingBeaconsInRegion_Lorg_altbeacon_beacon_Region_ == null)
				cb_startRangingBeaconsInRegion_Lorg_altbeacon_beacon_Region_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_StartRangingBeaconsInRegion_Lorg_altbeacon_beacon_Region_);
			return cb_startRangingBeaconsInRegion_Lorg_altbeacon_beacon_Region_;
		}

		/// <summary>
		/// Resolves the region and calls the virtual method.
		/// </summary>
		static void n_StartRangingBeaconsInRegion_Lorg_altbeacon_beacon_Region_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Altbeacon.Beacon.Region p0 = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Region> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.StartRangingBeaconsInRegion (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='startRangingBeaconsInRegion' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.Region']]"
		[Register ("startRangingBeaconsInRegion", "(Lorg/altbeacon/beacon/Region;)V", "GetStartRangingBeaconsInRegion_Lorg_altbeacon_beacon_Region_Handler")]
		public virtual unsafe void StartRangingBeaconsInRegion (global::Org.Altbeacon.Beacon.Region p0)
		{
			// Signature taking one Region.
			const string __id = "startRangingBeaconsInRegion.(Lorg/altbeacon/beacon/Region;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null region is passed as a zero handle.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : p0.Handle);
				// Invokes the Java method.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Lifetime guard for the region.
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cached delegate for the stopMonitoringBeaconsInRegion callback.
		/// </summary>
		static Delegate cb_stopMonitoringBeaconsInRegion_Lorg_altbeacon_beacon_Region_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for StopMonitoringBeaconsInRegion.
		/// </summary>
		static Delegate GetStopMonitoringBeaconsInRegion_Lorg_altbeacon_beacon_Region_Handler ()
		{
			if (cb_stopMonitoringBeaconsInRegion_Lorg_altbeacon_beacon_Region_ == null)
				cb_stopMonitoringBeaconsInRegion_Lorg_altbeacon_beacon_Region_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_StopMonitoringBeaconsInRegion_Lorg_altbeacon_beacon_Region_);
			return cb_stopMonitoringBeaconsInRegion_Lorg_altbeacon_beacon_Region_;
		}

		/// <summary>
		/// Routes the Java call into the managed stop method.
		/// </summary>
		static void n_StopMonitoringBeaconsInRegion_Lorg_altbeacon_beacon_Region_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Altbeacon.Beacon.Region p0 = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Region> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.StopMonitoringBeaconsInRegion (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='stopMonitoringBeaconsInRegion' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.Region']]"
		[Register ("stopMonitoringBeaconsInRegion", "(Lorg/altbeacon/beacon/Region;)V", "GetStopMonitoringBeaconsInRegion_Lorg_altbeacon_beacon_Region_Handler")]
		public virtual unsafe void StopMonitoringBeaconsInRegion (global::Org.Altbeacon.Beacon.Region p0)
		{
			// Signature taking one Region.
			const string __id = "stopMonitoringBeaconsInRegion.(Lorg/altbeacon/beacon/Region;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null region is passed as a zero handle.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : p0.Handle);
				// Forwards the call to Java.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the region alive through the call.
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cached delegate for the stopRangingBeaconsInRegion callback.
		/// </summary>
		static Delegate cb_stopRangingBeaconsInRegion_Lorg_altbeacon_beacon_Region_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for StopRangingBeaconsInRegion.
		/// </summary>
		static Delegate GetStopRangingBeaconsInRegion_Lorg_altbeacon_beacon_Region_Handler ()
		{
			if (cb_stopRangingBeaconsInRegion_Lorg_altbeacon_beacon_Region_ == null)
				cb_stopRangingBeaconsInRegion_Lorg_altbeacon_beacon_Region_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_StopRangingBeaconsInRegion_Lorg_altbeacon_beacon_Region_);
			return cb_stopRangingBeaconsInRegion_Lorg_altbeacon_beacon_Region_;
		}

		/// <summary>
		/// Resolves the region and calls the virtual stop method.
		/// </summary>
		static void n_StopRangingBeaconsInRegion_Lorg_altbeacon_beacon_Region_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Altbeacon.Beacon.Region p0 = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Region> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.StopRangingBeaconsInRegion (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='stopRangingBeaconsInRegion' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.Region']]"
		[Register ("stopRangingBeaconsInRegion", "(Lorg/altbeacon/beacon/Region;)V", "GetStopRangingBeaconsInRegion_Lorg_altbeacon_beacon_Region_Handler")]
		public virtual unsafe void StopRangingBeaconsInRegion (global::Org.Altbeacon.Beacon.Region p0)
		{
			// Signature taking one Region.
			const string __id = "stopRangingBeaconsInRegion.(Lorg/altbeacon/beacon/Region;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null region is passed as a zero handle.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : p0.Handle);
				// Invokes the Java method.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Lifetime guard for the region.
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cached delegate for the protected syncSettingsToService callback.
		/// </summary>
		static Delegate cb_syncSettingsToService;
#pragma warning disable 0169
		/// <summary>
		/// Connector for SyncSettingsToService.
		/// </summary>
		static Delegate GetSyncSettingsToServiceHandler ()
		{
			if (cb_syncSettingsToService == null)
				cb_syncSettingsToService = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SyncSettingsToService);
			return cb_syncSettingsToService;
		}

		/// <summary>
		/// Lets Java reach a managed override of this protected method.
		/// </summary>
		static void n_SyncSettingsToService (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SyncSettingsToService ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='syncSettingsToService' and count(parameter)=0]"
		[Register ("syncSettingsToService", "()V", "GetSyncSettingsToServiceHandler")]
		protected virtual unsafe void SyncSettingsToService ()
		{
			// A void method with no parameters.
			const string __id = "syncSettingsToService.()V";
			try {
				// Forwards the call to Java.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the unbind callback.
		/// </summary>
		static Delegate cb_unbind_Lorg_altbeacon_beacon_BeaconConsumer_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for Unbind.
		/// </summary>
		static Delegate GetUnbind_Lorg_altbeacon_beacon_BeaconConsumer_Handler ()
		{
			if (cb_unbind_Lorg_altbeacon_beacon_BeaconConsumer_ == null)
				cb_unbind_Lorg_altbeacon_beacon_BeaconConsumer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Unbind_Lorg_altbeacon_beacon_BeaconConsumer_);
			return cb_unbind_Lorg_altbeacon_beacon_BeaconConsumer_;
		}

		/// <summary>
		/// Resolves the consumer and calls the virtual Unbind.
		/// </summary>
		static void n_Unbind_Lorg_altbeacon_beacon_BeaconConsumer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Altbeacon.Beacon.IBeaconConsumer p0 = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.IBeaconConsumer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Unbind (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='unbind' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.BeaconConsumer']]"
		[Register ("unbind", "(Lorg/altbeacon/beacon/BeaconConsumer;)V", "GetUnbind_Lorg_altbeacon_beacon_BeaconConsumer_Handler")]
		public virtual unsafe void Unbind (global::Org.Altbeacon.Beacon.IBeaconConsumer p0)
		{
			// Signature taking one BeaconConsumer.
			const string __id = "unbind.(Lorg/altbeacon/beacon/BeaconConsumer;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The consumer interface is cast to reach its handle. Null becomes a zero handle.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Passes the consumer to the Java unbind method.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the consumer alive through the call.
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cached delegate for the updateScanPeriods callback.
		/// </summary>
		static Delegate cb_updateScanPeriods;
#pragma warning disable 0169
		/// <summary>
		/// Connector for UpdateScanPeriods.
		/// </summary>
		static Delegate GetUpdateScanPeriodsHandler ()
		{
			if (cb_updateScanPeriods == null)
				cb_updateScanPeriods = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_UpdateScanPeriods);
			return cb_updateScanPeriods;
		}

		/// <summary>
		/// Trampoline with no arguments beyond the object handle.
		/// </summary>
		static void n_UpdateScanPeriods (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Altbeacon.Beacon.BeaconManager __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.UpdateScanPeriods ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/method[@name='updateScanPeriods' and count(parameter)=0]"
		[Register ("updateScanPeriods", "()V", "GetUpdateScanPeriodsHandler")]
		public virtual unsafe void UpdateScanPeriods ()
		{
			// A void method with no parameters.
			const string __id = "updateScanPeriods.()V";
			try {
				// Invokes the Java method on this instance.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Protected accessor for a static Java field of the manager's own type. It uses
		/// StaticFields instead of instance fields.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("sInstance")]
		protected static global::Org.Altbeacon.Beacon.BeaconManager SInstance {
			get {
				// Field id holding the field name and its JNI type.
				const string __id = "sInstance.Lorg/altbeacon/beacon/BeaconManager;";
				// Reads the static field as a local reference. No instance is needed.
				var __v = _members.StaticFields.GetObjectValue (__id);
				// Wraps the value, reusing a registered peer if one exists, and takes over the
				// local reference.
				return global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "sInstance.Lorg/altbeacon/beacon/BeaconManager;";
				// Temporary local reference for the new value. A null value stores Java null.
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					// Writes the static field.
					_members.StaticFields.SetValue (__id, new JniObjectReference (native_value, JniObjectReferenceType.Local));
				} finally {
					// Deletes the temporary reference, because the field now holds its own.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Member table for the outer Java class. It resolves every instance and static member id
		/// in this class.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("org/altbeacon/beacon/BeaconManager", typeof (BeaconManager));
		/// <summary>
		/// JNI class reference of the outer class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Points member lookups at the outer class's table.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Boundary class that the runtime uses when dispatching calls for managed subclasses of
		/// the manager.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed boundary type that matches ThresholdClass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java manager, as done by GetInstanceForApplication and the trampolines
		/// through GetObject.
		/// </summary>
		protected BeaconManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconManager']/constructor[@name='BeaconManager' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		protected unsafe BeaconManager (global::Android.Content.Context p0) : base (global::System.IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Constructor signature taking one Context and returning void.
			const string __id = "(Landroid/content/Context;)V";
			// A non-zero handle means Java is activating an object it already created, so a new
			// Java instance must not be allocated.
			if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The context handle is the only argument. Null becomes a zero handle.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Allocates the Java object for this instance's runtime type, so a managed
				// subclass gets its own Java counterpart.
				var __o = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				// Binds the handle before the Java constructor runs, so callbacks made during
				// construction reach this peer.
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor with the context argument.
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Keeps the context wrapper alive until construction has finished.
				GC.KeepAlive (p0);
			}
		}

	}
}
