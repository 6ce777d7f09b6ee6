/*
 * Wraps the Java class org.altbeacon.beacon.startup.RegionBootstrap and its nested
 * InternalBeaconConsumer so that managed code can create and drive them through JNI. Each
 * constructor turns its managed arguments into JNI handles, creates the Java object through the
 * class's shared static _members table and takes ownership of the returned reference. Each public
 * method forwards to the Java method of the same name and JNI signature. Calls from Java go the
 * other way through the static Get…Handler and n_… pairs: a handler hands the runtime a cached
 * delegate, and the n_ method finds the managed wrappers for the Java receiver and arguments and
 * calls the virtual managed member, so a managed override receives calls made on the Java side.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Org.Altbeacon.Beacon.Startup {
	// Metadata.xml XPath class reference: path="/api/package[@name='org.altbeacon.beacon.startup']/class[@name='RegionBootstrap']"
	[Register ("org/altbeacon/beacon/startup/RegionBootstrap", DoNotGenerateAcw=true)]
	public class RegionBootstrap : global::Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon.startup']/class[@name='RegionBootstrap']/field[@name='TAG']"
		[Register ("TAG")]
		protected const string Tag = "AppStarter";
		/// <summary>
		/// Cached native-callback delegates, one per overridable Java method; each stays null until
		/// its Get…Handler is first asked for it, and is then reused.
		/// </summary>
		static Delegate cb_addRegion_Lorg_altbeacon_beacon_Region_;
		static Delegate cb_disable;
		static Delegate cb_removeRegion_Lorg_altbeacon_beacon_Region_;
		/// <summary>
		/// Handle of the Java class object that _members resolved; `new` hides the base type's
		/// member of the same name, so code in this type gets RegionBootstrap's class rather than
		/// java.lang.Object's.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning this type's own _members makes the base Java.Lang.Object machinery resolve
		/// method IDs against RegionBootstrap rather than a base class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the same Java class and managed type that _members is bound to, so the base
		/// class's view of this wrapper matches the peer-member table used by every call below.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java instance without creating a new one; transfer says whether the
		/// wrapper takes over the given reference or leaves it with the caller.
		/// </summary>
		protected RegionBootstrap (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.altbeacon.beacon.startup']/class[@name='RegionBootstrap']/constructor[@name='RegionBootstrap' and count(parameter)=2 and parameter[1][@type='org.altbeacon.beacon.startup.BootstrapNotifier'] and parameter[2][@type='java.util.List']]"
		[Register (".ctor", "(Lorg/altbeacon/beacon/startup/BootstrapNotifier;Ljava/util/List;)V", "")]
		public unsafe RegionBootstrap (global::Org.Altbeacon.Beacon.Startup.IBootstrapNotifier p0, global::System.Collections.Generic.IList<global::Org.Altbeacon.Beacon.Region> p1)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java peer already exists for this wrapper, for example
			// when the Java side created the object first, so creating a second Java instance is
			// skipped.
			if (Handle != IntPtr.Zero)
				return;

			// The managed list is copied into a Java list and a local reference to it is returned;
			// that reference is deleted in the finally block whether or not construction throws.
			IntPtr native_p1 = global::Android.Runtime.JavaList<global::Org.Altbeacon.Beacon.Region>.ToLocalJniHandle (p1);
			try {
				// JNI argument slots are stack-allocated, so they live only for this call; a null
				// notifier is passed as IntPtr.Zero, which Java sees as null.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object) p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle));
				__args [1] = new JniArgumentValue (native_p1);
				// Passing the runtime type lets a managed subclass get an instance of its own Java
				// class instead of the plain RegionBootstrap class; the Java constructor body runs
				// only in FinishCreateInstance.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lorg/altbeacon/beacon/startup/BootstrapNotifier;Ljava/util/List;)V", ((object) this).GetType (), __args);
				// The wrapper takes over the local reference returned by StartCreateInstance; this
				// must happen before FinishCreateInstance, which calls the constructor on this
				// wrapper's handle.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lorg/altbeacon/beacon/startup/BootstrapNotifier;Ljava/util/List;)V", this, __args);
			} finally {
				// Only the temporary Java list is released here; the Java object built from it
				// keeps whatever it stored itself.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
				// Keeping the managed arguments reachable until this point stops their wrappers
				// from being collected, and their Java handles released, while the JNI call still
				// uses those handles.
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.altbeacon.beacon.startup']/class[@name='RegionBootstrap']/constructor[@name='RegionBootstrap' and count(parameter)=2 and parameter[1][@type='org.altbeacon.beacon.startup.BootstrapNotifier'] and parameter[2][@type='org.altbeacon.beacon.Region']]"
		[Register (".ctor", "(Lorg/altbeacon/beacon/startup/BootstrapNotifier;Lorg/altbeacon/beacon/Region;)V", "")]
		public unsafe RegionBootstrap (global::Org.Altbeacon.Beacon.Startup.IBootstrapNotifier p0, global::Org.Altbeacon.Beacon.Region p1)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same early return as the list-based constructor when a Java peer already exists.
			if (Handle != IntPtr.Zero)
				return;

			// Both arguments are existing Java-backed objects, so their handles are passed
			// directly and nothing needs releasing afterwards; either may be null and becomes a
			// Java null.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (((global::Java.Lang.Object) p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle));
			__args [1] = new JniArgumentValue (((global::Java.Lang.Object) p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle));
			var __r = _members.InstanceMethods.StartCreateInstance ("(Lorg/altbeacon/beacon/startup/BootstrapNotifier;Lorg/altbeacon/beacon/Region;)V", ((object) this).GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Lorg/altbeacon/beacon/startup/BootstrapNotifier;Lorg/altbeacon/beacon/Region;)V", this, __args);
			// The KeepAlive calls sit after the calls and outside any try block, so they only need
			// to cover the span in which the raw handles are in use.
			GC.KeepAlive (p0);
			GC.KeepAlive (p1);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.altbeacon.beacon.startup']/class[@name='RegionBootstrap']/constructor[@name='RegionBootstrap' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='org.altbeacon.beacon.MonitorNotifier'] and parameter[3][@type='java.util.List']]"
		[Register (".ctor", "(Landroid/content/Context;Lorg/altbeacon/beacon/MonitorNotifier;Ljava/util/List;)V", "")]
		public unsafe RegionBootstrap (global::Android.Content.Context p0, global::Org.Altbeacon.Beacon.IMonitorNotifier p1, global::System.Collections.Generic.IList<global::Org.Altbeacon.Beacon.Region> p2)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The Context overloads follow the same create sequence as the notifier overloads,
			// with the Context handle as the first JNI argument.
			if (Handle != IntPtr.Zero)
				return;

			// The region list becomes a temporary Java list whose local reference is deleted in
			// the finally block below.
			IntPtr native_p2 = global::Android.Runtime.JavaList<global::Org.Altbeacon.Beacon.Region>.ToLocalJniHandle (p2);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object) p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle));
				__args [1] = new JniArgumentValue (((global::Java.Lang.Object) p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle));
				__args [2] = new JniArgumentValue (native_p2);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Lorg/altbeacon/beacon/MonitorNotifier;Ljava/util/List;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Lorg/altbeacon/beacon/MonitorNotifier;Ljava/util/List;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p2);
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
				GC.KeepAlive (p2);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.altbeacon.beacon.startup']/class[@name='RegionBootstrap']/constructor[@name='RegionBootstrap' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='org.altbeacon.beacon.MonitorNotifier'] and parameter[3][@type='org.altbeacon.beacon.Region']]"
		[Register (".ctor", "(Landroid/content/Context;Lorg/altbeacon/beacon/MonitorNotifier;Lorg/altbeacon/beacon/Region;)V", "")]
		public unsafe RegionBootstrap (global::Android.Content.Context p0, global::Org.Altbeacon.Beacon.IMonitorNotifier p1, global::Org.Altbeacon.Beacon.Region p2)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when a Java peer already exists; otherwise the three handles are
			// passed by reference, with no conversion.
			if (Handle != IntPtr.Zero)
				return;

			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (((global::Java.Lang.Object) p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle));
			__args [1] = new JniArgumentValue (((global::Java.Lang.Object) p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle));
			__args [2] = new JniArgumentValue (((global::Java.Lang.Object) p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle));
			var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Lorg/altbeacon/beacon/MonitorNotifier;Lorg/altbeacon/beacon/Region;)V", ((object) this).GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Lorg/altbeacon/beacon/MonitorNotifier;Lorg/altbeacon/beacon/Region;)V", this, __args);
			GC.KeepAlive (p0);
			GC.KeepAlive (p1);
			GC.KeepAlive (p2);
		}

		/// <summary>
		/// Named in the Register attribute of AddRegion; the runtime calls it when it registers a
		/// managed override of addRegion, and it builds the delegate on the first request.
		/// </summary>
		static Delegate GetAddRegion_Lorg_altbeacon_beacon_Region_Handler ()
		{
			if (cb_addRegion_Lorg_altbeacon_beacon_Region_ == null)
				cb_addRegion_Lorg_altbeacon_beacon_Region_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddRegion_Lorg_altbeacon_beacon_Region_);
			return cb_addRegion_Lorg_altbeacon_beacon_Region_;
		}

		/// <summary>
		/// Entry point for Java calls to addRegion on a managed subclass: it finds the managed
		/// wrappers for the receiver and the region without taking ownership of the caller's
		/// references, then dispatches virtually.
		/// </summary>
		static void n_AddRegion_Lorg_altbeacon_beacon_Region_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Altbeacon.Beacon.Startup.RegionBootstrap __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Startup.RegionBootstrap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Altbeacon.Beacon.Region p0 = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Region> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Because AddRegion is virtual, this reaches the managed override; a class without one
			// would forward straight back to Java.
			__this.AddRegion (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.startup']/class[@name='RegionBootstrap']/method[@name='addRegion' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.Region']]"
		[Register ("addRegion", "(Lorg/altbeacon/beacon/Region;)V", "GetAddRegion_Lorg_altbeacon_beacon_Region_Handler")]
		public virtual unsafe void AddRegion (global::Org.Altbeacon.Beacon.Region p0)
		{
			// One argument slot carries the region handle, or IntPtr.Zero for a null region.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (((global::Java.Lang.Object) p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle));
			// The "name.signature" string picks the Java method; the call is virtual, so an
			// override on the Java side runs if there is one.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("addRegion.(Lorg/altbeacon/beacon/Region;)V", this, __args);
			// Keeps the region wrapper alive until Java has finished with its handle.
			GC.KeepAlive (p0);
		}

		/// <summary>
		/// Handler named by Disable's Register attribute; it creates the two-argument delegate once
		/// and then returns the cached one.
		/// </summary>
		static Delegate GetDisableHandler ()
		{
			if (cb_disable == null)
				cb_disable = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Disable);
			return cb_disable;
		}

		/// <summary>
		/// Java-to-managed entry for disable(); only the receiver needs resolving because the
		/// method has no parameters.
		/// </summary>
		static void n_Disable (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Altbeacon.Beacon.Startup.RegionBootstrap __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Startup.RegionBootstrap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Disable ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.startup']/class[@name='RegionBootstrap']/method[@name='disable' and count(parameter)=0]"
		[Register ("disable", "()V", "GetDisableHandler")]
		public virtual unsafe void Disable ()
		{
			// No arguments, so null is passed instead of an argument array.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("disable.()V", this, null);
		}

		/// <summary>
		/// Handler for removeRegion overrides; it mirrors the addRegion handler, including the lazy
		/// caching of the delegate.
		/// </summary>
		static Delegate GetRemoveRegion_Lorg_altbeacon_beacon_Region_Handler ()
		{
			if (cb_removeRegion_Lorg_altbeacon_beacon_Region_ == null)
				cb_removeRegion_Lorg_altbeacon_beacon_Region_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RemoveRegion_Lorg_altbeacon_beacon_Region_);
			return cb_removeRegion_Lorg_altbeacon_beacon_Region_;
		}

		/// <summary>
		/// Resolves the receiver and region wrappers from the JNI handles, leaving ownership with
		/// Java, then calls the virtual RemoveRegion.
		/// </summary>
		static void n_RemoveRegion_Lorg_altbeacon_beacon_Region_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Altbeacon.Beacon.Startup.RegionBootstrap __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Startup.RegionBootstrap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Altbeacon.Beacon.Region p0 = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Region> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RemoveRegion (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.startup']/class[@name='RegionBootstrap']/method[@name='removeRegion' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.Region']]"
		[Register ("removeRegion", "(Lorg/altbeacon/beacon/Region;)V", "GetRemoveRegion_Lorg_altbeacon_beacon_Region_Handler")]
		public virtual unsafe void RemoveRegion (global::Org.Altbeacon.Beacon.Region p0)
		{
			// The region handle is marshalled exactly as in AddRegion, with null becoming
			// IntPtr.Zero.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (((global::Java.Lang.Object) p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle));
			_members.InstanceMethods.InvokeVirtualVoidMethod ("removeRegion.(Lorg/altbeacon/beacon/Region;)V", this, __args);
			GC.KeepAlive (p0);
		}

		/// <summary>
		/// Static peer-member table binding the JNI class name to this managed type; it resolves
		/// and caches method IDs by the "name.signature" keys used above, and every constructor and
		/// method of this class goes through it.
		/// </summary>
		internal static new readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("org/altbeacon/beacon/startup/RegionBootstrap", typeof (RegionBootstrap));

		// Metadata.xml XPath class reference: path="/api/package[@name='org.altbeacon.beacon.startup']/class[@name='RegionBootstrap.InternalBeaconConsumer']"
		[Register ("org/altbeacon/beacon/startup/RegionBootstrap$InternalBeaconConsumer", DoNotGenerateAcw=true)]
		public class InternalBeaconConsumer : global::Java.Lang.Object, global::Org.Altbeacon.Beacon.IBeaconConsumer {
			/// <summary>
			/// Delegate caches for the four IBeaconConsumer members that a managed subclass may
			/// override, each filled on first use by its handler.
			/// </summary>
			static Delegate cb_getApplicationContext;
			static Delegate cb_bindService_Landroid_content_Intent_Landroid_content_ServiceConnection_I;
			static Delegate cb_onBeaconServiceConnect;
			static Delegate cb_unbindService_Landroid_content_ServiceConnection_;
			/// <summary>
			/// Class handle for the nested Java class; hides both the base member and
			/// RegionBootstrap's own class_ref.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// This is the only constructor, so managed code gets instances only by wrapping an
			/// existing Java object or through a subclass.
			/// </summary>
			protected InternalBeaconConsumer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Handler for the getApplicationContext getter; it uses a Func because the Java method
			/// returns an object reference.
			/// </summary>
			static Delegate GetGetApplicationContextHandler ()
			{
				if (cb_getApplicationContext == null)
					cb_getApplicationContext = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetApplicationContext);
				return cb_getApplicationContext;
			}

			/// <summary>
			/// Java calls land here when a managed subclass overrides ApplicationContext; it reads
			/// the managed property and hands Java a handle to the result.
			/// </summary>
			static IntPtr n_GetApplicationContext (IntPtr jnienv, IntPtr native__this)
			{
				global::Org.Altbeacon.Beacon.Startup.RegionBootstrap.InternalBeaconConsumer __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Startup.RegionBootstrap.InternalBeaconConsumer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// A fresh local reference is returned because Java expects to own the returned
				// object reference; a null Context gives IntPtr.Zero.
				return JNIEnv.ToLocalJniHandle (__this.ApplicationContext);
			}

			public virtual unsafe global::Android.Content.Context ApplicationContext {
				// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.startup']/class[@name='RegionBootstrap.InternalBeaconConsumer']/method[@name='getApplicationContext' and count(parameter)=0]"
				[Register ("getApplicationContext", "()Landroid/content/Context;", "GetGetApplicationContextHandler")]
				get {
					// The local reference from the Java call is passed with TransferLocalRef, so
					// the resulting Context wrapper takes over and releases it.
					return global::Java.Lang.Object.GetObject<global::Android.Content.Context> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getApplicationContext.()Landroid/content/Context;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Handler for bindService; the delegate type Func&lt;…, int, bool&gt; matches the JNI
			/// signature (Intent, ServiceConnection, int) returning boolean.
			/// </summary>
			static Delegate GetBindService_Landroid_content_Intent_Landroid_content_ServiceConnection_IHandler ()
			{
				if (cb_bindService_Landroid_content_Intent_Landroid_content_ServiceConnection_I == null)
					cb_bindService_Landroid_content_Intent_Landroid_content_ServiceConnection_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, int, bool>) n_BindService_Landroid_content_Intent_Landroid_content_ServiceConnection_I);
				return cb_bindService_Landroid_content_Intent_Landroid_content_ServiceConnection_I;
			}

			/// <summary>
			/// Converts the JNI handles to managed wrappers without taking ownership and passes the
			/// boolean from the managed BindService back to Java.
			/// </summary>
			static bool n_BindService_Landroid_content_Intent_Landroid_content_ServiceConnection_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int native_p2)
			{
				global::Org.Altbeacon.Beacon.Startup.RegionBootstrap.InternalBeaconConsumer __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Startup.RegionBootstrap.InternalBeaconConsumer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Content.Intent p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Android.Content.IServiceConnection p1 = global::Java.Lang.Object.GetObject<global::Android.Content.IServiceConnection> (native_p1, JniHandleOwnership.DoNotTransfer);
				// The raw JNI int flags are cast straight into the Bind enum, so a value with no
				// named member still passes through unchanged.
				global::Android.Content.Bind p2 = (global::Android.Content.Bind) native_p2;
				bool __ret = __this.BindService (p0, p1, p2);
				return __ret;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.startup']/class[@name='RegionBootstrap.InternalBeaconConsumer']/method[@name='bindService' and count(parameter)=3 and parameter[1][@type='android.content.Intent'] and parameter[2][@type='android.content.ServiceConnection'] and parameter[3][@type='int']]"
			[Register ("bindService", "(Landroid/content/Intent;Landroid/content/ServiceConnection;I)Z", "GetBindService_Landroid_content_Intent_Landroid_content_ServiceConnection_IHandler")]
			public virtual unsafe bool BindService (global::Android.Content.Intent p0, global::Android.Content.IServiceConnection p1, [global::Android.Runtime.GeneratedEnum] global::Android.Content.Bind p2)
			{
				// Three argument slots: two object handles, each possibly IntPtr.Zero, and the
				// flags value.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object) p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle));
				__args [1] = new JniArgumentValue (((global::Java.Lang.Object) p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle));
				__args [2] = new JniArgumentValue ((int) p2);
				// Java's boolean result is returned unchanged after the argument wrappers are kept
				// alive past the call.
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("bindService.(Landroid/content/Intent;Landroid/content/ServiceConnection;I)Z", this, __args);
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
				return __rm;
			}

			/// <summary>
			/// Handler for onBeaconServiceConnect overrides; the delegate is built on the first
			/// request and cached in cb_onBeaconServiceConnect.
			/// </summary>
			static Delegate GetOnBeaconServiceConnectHandler ()
			{
				if (cb_onBeaconServiceConnect == null)
					cb_onBeaconServiceConnect = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnBeaconServiceConnect);
				return cb_onBeaconServiceConnect;
			}

			/// <summary>
			/// Resolves the Java receiver's managed wrapper and runs the virtual
			/// OnBeaconServiceConnect, so a managed override handles the Java callback.
			/// </summary>
			static void n_OnBeaconServiceConnect (IntPtr jnienv, IntPtr native__this)
			{
				global::Org.Altbeacon.Beacon.Startup.RegionBootstrap.InternalBeaconConsumer __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Startup.RegionBootstrap.InternalBeaconConsumer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnBeaconServiceConnect ();
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.startup']/class[@name='RegionBootstrap.InternalBeaconConsumer']/method[@name='onBeaconServiceConnect' and count(parameter)=0]"
			[Register ("onBeaconServiceConnect", "()V", "GetOnBeaconServiceConnectHandler")]
			public virtual unsafe void OnBeaconServiceConnect ()
			{
				// Forwards to the Java method with no arguments; with no managed override, the
				// Java implementation handles the call.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onBeaconServiceConnect.()V", this, null);
			}

			/// <summary>
			/// Handler for unbindService; it caches a three-argument Action matching (env, this,
			/// connection).
			/// </summary>
			static Delegate GetUnbindService_Landroid_content_ServiceConnection_Handler ()
			{
				if (cb_unbindService_Landroid_content_ServiceConnection_ == null)
					cb_unbindService_Landroid_content_ServiceConnection_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_UnbindService_Landroid_content_ServiceConnection_);
				return cb_unbindService_Landroid_content_ServiceConnection_;
			}

			/// <summary>
			/// Java-to-managed entry for unbindService; the connection handle is wrapped as
			/// IServiceConnection without taking ownership.
			/// </summary>
			static void n_UnbindService_Landroid_content_ServiceConnection_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Org.Altbeacon.Beacon.Startup.RegionBootstrap.InternalBeaconConsumer __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Startup.RegionBootstrap.InternalBeaconConsumer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Content.IServiceConnection p0 = global::Java.Lang.Object.GetObject<global::Android.Content.IServiceConnection> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.UnbindService (p0);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.startup']/class[@name='RegionBootstrap.InternalBeaconConsumer']/method[@name='unbindService' and count(parameter)=1 and parameter[1][@type='android.content.ServiceConnection']]"
			[Register ("unbindService", "(Landroid/content/ServiceConnection;)V", "GetUnbindService_Landroid_content_ServiceConnection_Handler")]
			public virtual unsafe void UnbindService (global::Android.Content.IServiceConnection p0)
			{
				// The connection handle is passed directly, with IntPtr.Zero for null, and the
				// wrapper is kept alive until the call returns.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object) p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle));
				_members.InstanceMethods.InvokeVirtualVoidMethod ("unbindService.(Landroid/content/ServiceConnection;)V", this, __args);
				GC.KeepAlive (p0);
			}

			/// <summary>
			/// Peer-member table for the nested class; the $ in the JNI name is how Java names a
			/// nested class, and all InternalBeaconConsumer calls resolve their method IDs through
			/// it.
			/// </summary>
			internal static new readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("org/altbeacon/beacon/startup/RegionBootstrap$InternalBeaconConsumer", typeof (InternalBeaconConsumer));

		}
	}
}
