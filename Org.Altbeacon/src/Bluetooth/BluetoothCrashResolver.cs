/*
 * Exposes a Java BluetoothCrashResolver object to managed code: a constructor that binds it to an
 * Android Context, read-only int, long and bool properties, and void methods that start, stop,
 * flush, report a scanned device or a crash, toggle debug and set an update notifier. The bound
 * properties and methods forward to the Java method named in their Register attribute through the
 * shared static _members table. Beside each sits a static n_ callback whose delegate is created
 * once and cached, so Java can reach a managed override. The nested IUpdateNotifier interface and
 * its invoker let managed code call a Java UpdateNotifier through a method ID cached against a
 * class reference the invoker owns.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Altbeacon.Bluetooth {
	// Metadata.xml XPath class reference: path="/api/package[@name='org.altbeacon.bluetooth']/class[@name='BluetoothCrashResolver']"
	[global::Android.Runtime.Register ("org/altbeacon/bluetooth/BluetoothCrashResolver", DoNotGenerateAcw=true)]
	public class BluetoothCrashResolver : global::Java.Lang.Object {


		/// <summary>
		/// JNI handle of the Java class, read from _members; the new modifier hides the inherited
		/// member of the same name.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning the shared table makes the base class resolve method IDs against this Java
		/// type.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the Java class this wrapper type is bound to; ThresholdType below gives the
		/// matching managed type.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when the runtime wraps an existing Java object; transfer says whether the wrapper
		/// takes ownership of javaReference.
		/// </summary>
		protected BluetoothCrashResolver (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.altbeacon.bluetooth']/class[@name='BluetoothCrashResolver']/constructor[@name='BluetoothCrashResolver' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe BluetoothCrashResolver (global::Android.Content.Context p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Handle is already set when a Java-side instance activates this wrapper, so no second
			// Java object is created here.
			if (Handle != IntPtr.Zero)
				return;



			try {
							JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null Context reaches Java as a null reference rather than failing in managed
				// code; otherwise the existing handle is passed without a new reference.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;)V", GetType (), __args);
				// The wrapper takes ownership of the new local reference; FinishCreateInstance
				// must run after SetHandle so the Java object is linked to this managed peer.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;)V", this, __args);
									} finally {
				// Keeps p0 reachable until the Java constructor has returned, so its handle stays
				// valid for the whole call.
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Delegate for Java-to-managed calls of getDetectedCrashCount, built on first request and
		/// reused after that.
		/// </summary>
		static Delegate cb_getDetectedCrashCount;
		#pragma warning disable 0169
		/// <summary>
		/// Named as the connector in the Register attribute of DetectedCrashCount, so the runtime
		/// calls it when it needs a native entry point for a managed override.
		/// </summary>
		static Delegate GetGetDetectedCrashCountHandler ()
		{
			if (cb_getDetectedCrashCount == null)
				cb_getDetectedCrashCount = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetDetectedCrashCount);
			return cb_getDetectedCrashCount;
		}

		/// <summary>
		/// Finds the managed wrapper for the Java this without taking ownership of the reference,
		/// then reads the property, which may be overridden.
		/// </summary>
		static int n_GetDetectedCrashCount (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Altbeacon.Bluetooth.BluetoothCrashResolver __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Bluetooth.BluetoothCrashResolver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.DetectedCrashCount;
		}
		#pragma warning restore 0169

		public virtual unsafe int DetectedCrashCount {
			[Register ("getDetectedCrashCount", "()I", "GetGetDetectedCrashCountHandler")]
			get {
				// Key made of the Java method name and JNI signature; the members table looks up
				// and caches the method ID by this key, so it must match the Java signature
				// exactly.
				const string __id = "getDetectedCrashCount.()I";
				try {
					// A virtual invoke, so an overriding Java subclass is reached; the int comes
					// back by value with no reference to free.
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		static Delegate cb_isLastRecoverySucceeded;
		#pragma warning disable 0169
		static Delegate GetIsLastRecoverySucceededHandler ()
		{
			if (cb_isLastRecoverySucceeded == null)
				cb_isLastRecoverySucceeded = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsLastRecoverySucceeded);
			return cb_isLastRecoverySucceeded;
		}

		/// <summary>
		/// The Java boolean result of the managed property is returned through the wrapped delegate
		/// as a plain bool.
		/// </summary>
		static bool n_IsLastRecoverySucceeded (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Altbeacon.Bluetooth.BluetoothCrashResolver __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Bluetooth.BluetoothCrashResolver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsLastRecoverySucceeded;
		}
		#pragma warning restore 0169

		public virtual unsafe bool IsLastRecoverySucceeded {
			[Register ("isLastRecoverySucceeded", "()Z", "GetIsLastRecoverySucceededHandler")]
			get {
				const string __id = "isLastRecoverySucceeded.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		static Delegate cb_isRecoveryInProgress;
		#pragma warning disable 0169
		static Delegate GetIsRecoveryInProgressHandler ()
		{
			if (cb_isRecoveryInProgress == null)
				cb_isRecoveryInProgress = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsRecoveryInProgress);
			return cb_isRecoveryInProgress;
		}

		static bool n_IsRecoveryInProgress (IntPtr jnienv, IntPtr native__this)
		{
			// Same pattern as the other callbacks: wrap this without ownership, then read the
			// managed property.
			global::Org.Altbeacon.Bluetooth.BluetoothCrashResolver __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Bluetooth.BluetoothCrashResolver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsRecoveryInProgress;
		}
		#pragma warning restore 0169

		public virtual unsafe bool IsRecoveryInProgress {
			[Register ("isRecoveryInProgress", "()Z", "GetIsRecoveryInProgressHandler")]
			get {
				const string __id = "isRecoveryInProgress.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		static Delegate cb_getLastBluetoothCrashDetectionTime;
		#pragma warning disable 0169
		static Delegate GetGetLastBluetoothCrashDetectionTimeHandler ()
		{
			if (cb_getLastBluetoothCrashDetectionTime == null)
				cb_getLastBluetoothCrashDetectionTime = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetLastBluetoothCrashDetectionTime);
			return cb_getLastBluetoothCrashDetectionTime;
		}

		/// <summary>
		/// Java long maps to Int64, so the value passes through with all 64 bits intact.
		/// </summary>
		static long n_GetLastBluetoothCrashDetectionTime (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Altbeacon.Bluetooth.BluetoothCrashResolver __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Bluetooth.BluetoothCrashResolver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.LastBluetoothCrashDetectionTime;
		}
		#pragma warning restore 0169

		public virtual unsafe long LastBluetoothCrashDetectionTime {
			[Register ("getLastBluetoothCrashDetectionTime", "()J", "GetGetLastBluetoothCrashDetectionTimeHandler")]
			get {
				const string __id = "getLastBluetoothCrashDetectionTime.()J";
				try {
					// Int64 invoke matches the J return code in the signature; a mismatched invoke
					// kind would use the wrong JNI call.
					var __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		static Delegate cb_getRecoveryAttemptCount;
		#pragma warning disable 0169
		static Delegate GetGetRecoveryAttemptCountHandler ()
		{
			if (cb_getRecoveryAttemptCount == null)
				cb_getRecoveryAttemptCount = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetRecoveryAttemptCount);
			return cb_getRecoveryAttemptCount;
		}

		static int n_GetRecoveryAttemptCount (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Altbeacon.Bluetooth.BluetoothCrashResolver __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Bluetooth.BluetoothCrashResolver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.RecoveryAttemptCount;
		}
		#pragma warning restore 0169

		public virtual unsafe int RecoveryAttemptCount {
			[Register ("getRecoveryAttemptCount", "()I", "GetGetRecoveryAttemptCountHandler")]
			get {
				const string __id = "getRecoveryAttemptCount.()I";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Action rather than Func because crashDetected returns void.
		/// </summary>
		static Delegate cb_crashDetected;
		#pragma warning disable 0169
		static Delegate GetCrashDetectedHandler ()
		{
			if (cb_crashDetected == null)
				cb_crashDetected = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_CrashDetected);
			return cb_crashDetected;
		}

		static void n_CrashDetected (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Altbeacon.Bluetooth.BluetoothCrashResolver __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Bluetooth.BluetoothCrashResolver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.CrashDetected ();
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.bluetooth']/class[@name='BluetoothCrashResolver']/method[@name='crashDetected' and count(parameter)=0]"
		[Register ("crashDetected", "()V", "GetCrashDetectedHandler")]
		public virtual unsafe void CrashDetected ()
		{
			const string __id = "crashDetected.()V";
			try {
				// Passes a null argument pointer because the Java method takes no parameters.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		static Delegate cb_disableDebug;
		#pragma warning disable 0169
		[global::System.Obsolete]
		static Delegate GetDisableDebugHandler ()
		{
			if (cb_disableDebug == null)
				cb_disableDebug = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_DisableDebug);
			return cb_disableDebug;
		}

		/// <summary>
		/// Marked Obsolete because it calls the deprecated DisableDebug; an obsolete caller does
		/// not trigger the obsolete-use warning.
		/// </summary>
		[global::System.Obsolete]
		static void n_DisableDebug (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Altbeacon.Bluetooth.BluetoothCrashResolver __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Bluetooth.BluetoothCrashResolver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.DisableDebug ();
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.bluetooth']/class[@name='BluetoothCrashResolver']/method[@name='disableDebug' and count(parameter)=0]"
		[global::System.Obsolete ("deprecated")]
		[Register ("disableDebug", "()V", "GetDisableDebugHandler")]
		public virtual unsafe void DisableDebug ()
		{
			const string __id = "disableDebug.()V";
			try {
				// Forwards to Java with no arguments; the managed side keeps no debug state of its
				// own.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		static Delegate cb_enableDebug;
		#pragma warning disable 0169
		[global::System.Obsolete]
		static Delegate GetEnableDebugHandler ()
		{
			if (cb_enableDebug == null)
				cb_enableDebug = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_EnableDebug);
			return cb_enableDebug;
		}

		/// <summary>
		/// Obsolete for the same reason as n_DisableDebug, since it calls the deprecated
		/// EnableDebug.
		/// </summary>
		[global::System.Obsolete]
		static void n_EnableDebug (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Altbeacon.Bluetooth.BluetoothCrashResolver __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Bluetooth.BluetoothCrashResolver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.EnableDebug ();
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.bluetooth']/class[@name='BluetoothCrashResolver']/method[@name='enableDebug' and count(parameter)=0]"
		[global::System.Obsolete ("deprecated")]
		[Register ("enableDebug", "()V", "GetEnableDebugHandler")]
		public virtual unsafe void EnableDebug ()
		{
			const string __id = "enableDebug.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		static Delegate cb_forceFlush;
		#pragma warning disable 0169
		static Delegate GetForceFlushHandler ()
		{
			if (cb_forceFlush == null)
				cb_forceFlush = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ForceFlush);
			return cb_forceFlush;
		}

		static void n_ForceFlush (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Altbeacon.Bluetooth.BluetoothCrashResolver __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Bluetooth.BluetoothCrashResolver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ForceFlush ();
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.bluetooth']/class[@name='BluetoothCrashResolver']/method[@name='forceFlush' and count(parameter)=0]"
		[Register ("forceFlush", "()V", "GetForceFlushHandler")]
		public virtual unsafe void ForceFlush ()
		{
			const string __id = "forceFlush.()V";
			try {
				// Forwards to Java with no arguments and no result; any flushing happens on the
				// Java side.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		static Delegate cb_notifyScannedDevice_Landroid_bluetooth_BluetoothDevice_Landroid_bluetooth_BluetoothAdapter_LeScanCallback_;
		#pragma warning disable 0169
		static Delegate GetNotifyScannedDevice_Landroid_bluetooth_BluetoothDevice_Landroid_bluetooth_BluetoothAdapter_LeScanCallback_Handler ()
		{
			if (cb_notifyScannedDevice_Landroid_bluetooth_BluetoothDevice_Landroid_bluetooth_BluetoothAdapter_LeScanCallback_ == null)
				cb_notifyScannedDevice_Landroid_bluetooth_BluetoothDevice_Landroid_bluetooth_BluetoothAdapter_LeScanCallback_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_NotifyScannedDevice_Landroid_bluetooth_BluetoothDevice_Landroid_bluetooth_BluetoothAdapter_LeScanCallback_);
			return cb_notifyScannedDevice_Landroid_bluetooth_BluetoothDevice_Landroid_bluetooth_BluetoothAdapter_LeScanCallback_;
		}

		static void n_NotifyScannedDevice_Landroid_bluetooth_BluetoothDevice_Landroid_bluetooth_BluetoothAdapter_LeScanCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Org.Altbeacon.Bluetooth.BluetoothCrashResolver __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Bluetooth.BluetoothCrashResolver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Both arguments are wrapped without taking ownership, since their references belong
			// to the Java caller for the duration of the call.
			global::Android.Bluetooth.BluetoothDevice p0 = global::Java.Lang.Object.GetObject<global::Android.Bluetooth.BluetoothDevice> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The callback handle is wrapped as the ILeScanCallback interface, which gives an
			// invoker wrapper when the Java object has no managed peer.
			global::Android.Bluetooth.BluetoothAdapter.ILeScanCallback p1 = global::Java.Lang.Object.GetObject<global::Android.Bluetooth.BluetoothAdapter.ILeScanCallback> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.NotifyScannedDevice (p0, p1);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.bluetooth']/class[@name='BluetoothCrashResolver']/method[@name='notifyScannedDevice' and count(parameter)=2 and parameter[1][@type='android.bluetooth.BluetoothDevice'] and parameter[2][@type='android.bluetooth.BluetoothAdapter.LeScanCallback']]"
		[Register ("notifyScannedDevice", "(Landroid/bluetooth/BluetoothDevice;Landroid/bluetooth/BluetoothAdapter$LeScanCallback;)V", "GetNotifyScannedDevice_Landroid_bluetooth_BluetoothDevice_Landroid_bluetooth_BluetoothAdapter_LeScanCallback_Handler")]
		public virtual unsafe void NotifyScannedDevice (global::Android.Bluetooth.BluetoothDevice p0, global::Android.Bluetooth.BluetoothAdapter.ILeScanCallback p1)
		{
			const string __id = "notifyScannedDevice.(Landroid/bluetooth/BluetoothDevice;Landroid/bluetooth/BluetoothAdapter$LeScanCallback;)V";
			try {
				// Two stack slots in Java parameter order: device first, callback second.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null device or callback becomes a null JNI reference; otherwise the existing
				// handle is passed without making a new reference.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps both wrappers alive until the Java call returns, so their handles stay
				// valid while Java uses them.
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
			}
		}

		static Delegate cb_setUpdateNotifier_Lorg_altbeacon_bluetooth_BluetoothCrashResolver_UpdateNotifier_;
		#pragma warning disable 0169
		static Delegate GetSetUpdateNotifier_Lorg_altbeacon_bluetooth_BluetoothCrashResolver_UpdateNotifier_Handler ()
		{
			if (cb_setUpdateNotifier_Lorg_altbeacon_bluetooth_BluetoothCrashResolver_UpdateNotifier_ == null)
				cb_setUpdateNotifier_Lorg_altbeacon_bluetooth_BluetoothCrashResolver_UpdateNotifier_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetUpdateNotifier_Lorg_altbeacon_bluetooth_BluetoothCrashResolver_UpdateNotifier_);
			return cb_setUpdateNotifier_Lorg_altbeacon_bluetooth_BluetoothCrashResolver_UpdateNotifier_;
		}

		static void n_SetUpdateNotifier_Lorg_altbeacon_bluetooth_BluetoothCrashResolver_UpdateNotifier_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Altbeacon.Bluetooth.BluetoothCrashResolver __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Bluetooth.BluetoothCrashResolver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// When the Java notifier has no managed peer, this yields an IUpdateNotifierInvoker,
			// the type named in the interface's Register attribute.
			global::Org.Altbeacon.Bluetooth.BluetoothCrashResolver.IUpdateNotifier p0 = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Bluetooth.BluetoothCrashResolver.IUpdateNotifier> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetUpdateNotifier (p0);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.bluetooth']/class[@name='BluetoothCrashResolver']/method[@name='setUpdateNotifier' and count(parameter)=1 and parameter[1][@type='org.altbeacon.bluetooth.BluetoothCrashResolver.UpdateNotifier']]"
		[Register ("setUpdateNotifier", "(Lorg/altbeacon/bluetooth/BluetoothCrashResolver$UpdateNotifier;)V", "GetSetUpdateNotifier_Lorg_altbeacon_bluetooth_BluetoothCrashResolver_UpdateNotifier_Handler")]
		public virtual unsafe void SetUpdateNotifier (global::Org.Altbeacon.Bluetooth.BluetoothCrashResolver.IUpdateNotifier p0)
		{
			const string __id = "setUpdateNotifier.(Lorg/altbeacon/bluetooth/BluetoothCrashResolver$UpdateNotifier;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null notifier is passed to Java as a null reference.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps p0 reachable until Java has taken the notifier, so its handle is not freed
				// mid-call.
				GC.KeepAlive (p0);
			}
		}

		static Delegate cb_start;
		#pragma warning disable 0169
		static Delegate GetStartHandler ()
		{
			if (cb_start == null)
				cb_start = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Start);
			return cb_start;
		}

		static void n_Start (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Altbeacon.Bluetooth.BluetoothCrashResolver __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Bluetooth.BluetoothCrashResolver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Start ();
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.bluetooth']/class[@name='BluetoothCrashResolver']/method[@name='start' and count(parameter)=0]"
		[Register ("start", "()V", "GetStartHandler")]
		public virtual unsafe void Start ()
		{
			const string __id = "start.()V";
			try {
				// Start and Stop are separate Java calls; this wrapper has no fields of its own
				// tracking whether the resolver is running.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		static Delegate cb_stop;
		#pragma warning disable 0169
		static Delegate GetStopHandler ()
		{
			if (cb_stop == null)
				cb_stop = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Stop);
			return cb_stop;
		}

		static void n_Stop (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Altbeacon.Bluetooth.BluetoothCrashResolver __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Bluetooth.BluetoothCrashResolver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Stop ();
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.bluetooth']/class[@name='BluetoothCrashResolver']/method[@name='stop' and count(parameter)=0]"
		[Register ("stop", "()V", "GetStopHandler")]
		public virtual unsafe void Stop ()
		{
			const string __id = "stop.()V";
			try {
				// Forwards to Java with no arguments, like Start.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='org.altbeacon.bluetooth']/class[@name='BluetoothCrashResolver']/interface[@name='BluetoothCrashResolver.UpdateNotifier']"
		[global::Android.Runtime.Register ("org/altbeacon/bluetooth/BluetoothCrashResolver$UpdateNotifier", "", "Org.Altbeacon.Bluetooth.BluetoothCrashResolver/IUpdateNotifierInvoker")]
		public interface IUpdateNotifier : IJavaObject {

			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.bluetooth']/class[@name='BluetoothCrashResolver']/interface[@name='BluetoothCrashResolver.UpdateNotifier']/method[@name='dataUpdated' and count(parameter)=0]"
			[Register ("dataUpdated", "()V", "GetDataUpdatedHandler:Org.Altbeacon.Bluetooth.BluetoothCrashResolver/IUpdateNotifierInvoker, BeaconLibraryBindings")]
			void DataUpdated ();

		}

		/// <summary>
		/// Wraps a Java UpdateNotifier that has no managed peer, forwarding DataUpdated straight to
		/// the Java object.
		/// </summary>
		[global::Android.Runtime.Register ("org/altbeacon/bluetooth/BluetoothCrashResolver$UpdateNotifier", DoNotGenerateAcw=true)]
		internal class IUpdateNotifierInvoker : global::Java.Lang.Object, IUpdateNotifier {

			/// <summary>
			/// Global reference to the runtime class of the wrapped object, owned by this invoker
			/// and freed in Dispose; it can be a Java class implementing UpdateNotifier rather than
			/// the interface itself.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// The new modifier hides the inherited GetObject so callers receive the interface
			/// type.
			/// </summary>
			public static new IUpdateNotifier GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IUpdateNotifier> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				// Runs before the base constructor stores the handle, so a handle that is not an
				// UpdateNotifier throws InvalidCastException and no wrapper is built.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "org.altbeacon.bluetooth.BluetoothCrashResolver.UpdateNotifier"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// Frees the global class reference once; zeroing the field makes a second Dispose
				// skip the delete.
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IUpdateNotifierInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass gives a local reference, which is promoted to a global one so it
				// outlives the current JNI frame, and the local one is then freed.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate cb_dataUpdated;
			#pragma warning disable 0169
			/// <summary>
			/// Named as the connector in the interface's Register attribute for DataUpdated, so the
			/// runtime can hand Java a native entry point.
			/// </summary>
			static Delegate GetDataUpdatedHandler ()
			{
				if (cb_dataUpdated == null)
					cb_dataUpdated = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_DataUpdated);
				return cb_dataUpdated;
			}

			static void n_DataUpdated (IntPtr jnienv, IntPtr native__this)
			{
				// Wraps the Java this as IUpdateNotifier without ownership and calls its
				// DataUpdated, reaching a managed implementation when one exists.
				global::Org.Altbeacon.Bluetooth.BluetoothCrashResolver.IUpdateNotifier __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Bluetooth.BluetoothCrashResolver.IUpdateNotifier> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.DataUpdated ();
			}
			#pragma warning restore 0169

			/// <summary>
			/// Method ID looked up on first call against the object's own class and then cached; it
			/// stays usable while that class is loaded, which the global class_ref ensures.
			/// </summary>
			IntPtr id_dataUpdated;
			public unsafe void DataUpdated ()
			{
				if (id_dataUpdated == IntPtr.Zero)
					id_dataUpdated = JNIEnv.GetMethodID (class_ref, "dataUpdated", "()V");
				// Calls Java directly through JNIEnv with the cached ID instead of going through
				// _members.
				JNIEnv.CallVoidMethod (Handle, id_dataUpdated);
			}

			internal static readonly JniPeerMembers _members = new XAPeerMembers ("org/altbeacon/bluetooth/BluetoothCrashResolver$UpdateNotifier", typeof (IUpdateNotifierInvoker));

			/// <summary>
			/// Class of the UpdateNotifier interface itself, used by Validate for the type check;
			/// it differs from the per-instance class_ref.
			/// </summary>
			static IntPtr java_class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Reports the instance's runtime class held in class_ref rather than the interface
			/// class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

		}

		/// <summary>
		/// Shared peer table for this Java class, read by class_ref, the threshold properties, the
		/// constructor and every forwarding member above.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("org/altbeacon/bluetooth/BluetoothCrashResolver", typeof (BluetoothCrashResolver));
	}
}
