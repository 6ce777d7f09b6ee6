/*
 * Lets managed code drive the Java class org/altbeacon/beacon/service/ScanJobScheduler through
 * JNI: a static getInstance accessor and four void instance methods taking a Context plus, for two
 * of them, a BeaconManager or a list of ScanResult. Outbound calls pack each argument's JNI handle
 * into a stack-allocated array and dispatch through the shared _members table, which finds Java
 * methods by their name-and-signature string. Inbound calls from Java take the opposite path: a
 * cached delegate turns raw pointers back into managed objects and calls the matching virtual
 * method, so a managed subclass override can run.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Altbeacon.Beacon.Service {
	/// <summary>
	/// Register binds this type to the Java class name, and DoNotGenerateAcw=true means no Android
	/// callable wrapper is produced for it, because the Java class already exists.
	/// </summary>
	[global::Android.Runtime.Register ("org/altbeacon/beacon/service/ScanJobScheduler", DoNotGenerateAcw=true)]
	public class ScanJobScheduler : global::Java.Lang.Object {
		/// <summary>
		/// Each of these four static fields holds one callback delegate. It stays null until its
		/// Get...Handler method first creates it, and is then reused.
		/// </summary>
		static Delegate cb_applySettingsToScheduledJob_Landroid_content_Context_Lorg_altbeacon_beacon_BeaconManager_;
		static Delegate cb_cancelSchedule_Landroid_content_Context_;
		static Delegate cb_forceScheduleNextScan_Landroid_content_Context_;
		static Delegate cb_scheduleAfterBackgroundWakeup_Landroid_content_Context_Ljava_util_List_;
		/// <summary>
		/// Gives the JNI class handle held by _members, hiding the base member of the same name.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Every method lookup and invocation in this type goes through this table.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType give the runtime the Java class and managed type to
		/// compare with an instance's actual type when it chooses how to dispatch a call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime uses this constructor to wrap an existing Java object. The transfer value
		/// says whether the wrapper takes ownership of the handle.
		/// </summary>
		protected ScanJobScheduler (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public static unsafe ScanJobScheduler Instance {
			[Register ("getInstance", "()Lorg/altbeacon/beacon/service/ScanJobScheduler;", "")]
			get {
				// Each read calls Java's getInstance again. TransferLocalRef hands the returned
				// local reference to the wrapper, and a zero handle yields null.
				return global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Service.ScanJobScheduler> (_members.StaticMethods.InvokeObjectMethod ("getInstance.()Lorg/altbeacon/beacon/service/ScanJobScheduler;", null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetApplySettingsToScheduledJob_Landroid_content_Context_Lorg_altbeacon_beacon_BeaconManager_Handler ()
		{
			// The delegate is built on first request and then reused.
			// JNINativeWrapper.CreateDelegate wraps the static callback so it can be registered
			// for the Java method.
			if (cb_applySettingsToScheduledJob_Landroid_content_Context_Lorg_altbeacon_beacon_BeaconManager_ == null)
				cb_applySettingsToScheduledJob_Landroid_content_Context_Lorg_altbeacon_beacon_BeaconManager_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_ApplySettingsToScheduledJob_Landroid_content_Context_Lorg_altbeacon_beacon_BeaconManager_);
			return cb_applySettingsToScheduledJob_Landroid_content_Context_Lorg_altbeacon_beacon_BeaconManager_;
		}

		static void n_ApplySettingsToScheduledJob_Landroid_content_Context_Lorg_altbeacon_beacon_BeaconManager_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			// DoNotTransfer is used because these handles belong to the calling Java frame, so the
			// wrappers must not release them.
			global::Org.Altbeacon.Beacon.Service.ScanJobScheduler __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Service.ScanJobScheduler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Org.Altbeacon.Beacon.BeaconManager p1 = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconManager> (native_p1, JniHandleOwnership.DoNotTransfer);
			// This call is virtual, so a managed override runs. If there is no override, the base
			// method below calls back into Java.
			__this.ApplySettingsToScheduledJob (p0, p1);
		}

		[Register ("applySettingsToScheduledJob", "(Landroid/content/Context;Lorg/altbeacon/beacon/BeaconManager;)V", "GetApplySettingsToScheduledJob_Landroid_content_Context_Lorg_altbeacon_beacon_BeaconManager_Handler")]
		public virtual unsafe void ApplySettingsToScheduledJob (global::Android.Content.Context p0, global::Org.Altbeacon.Beacon.BeaconManager p1)
		{
			const string __id = "applySettingsToScheduledJob.(Landroid/content/Context;Lorg/altbeacon/beacon/BeaconManager;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// A null argument becomes IntPtr.Zero, which Java receives as null.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			// The method is looked up by the name-and-signature in __id. The argument array must
			// match that signature's parameter order.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			// These calls keep the managed wrappers alive until the Java call returns, so their
			// handles are not released while Java still uses them.
			GC.KeepAlive (p0);
			GC.KeepAlive (p1);
		}

		static Delegate GetCancelSchedule_Landroid_content_Context_Handler ()
		{
			if (cb_cancelSchedule_Landroid_content_Context_ == null)
				cb_cancelSchedule_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_CancelSchedule_Landroid_content_Context_);
			return cb_cancelSchedule_Landroid_content_Context_;
		}

		static void n_CancelSchedule_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Altbeacon.Beacon.Service.ScanJobScheduler __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Service.ScanJobScheduler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Forwards the Java call to the virtual CancelSchedule, so an override sees the
			// wrapped Context.
			__this.CancelSchedule (p0);
		}

		[Register ("cancelSchedule", "(Landroid/content/Context;)V", "GetCancelSchedule_Landroid_content_Context_Handler")]
		public virtual unsafe void CancelSchedule (global::Android.Content.Context p0)
		{
			const string __id = "cancelSchedule.(Landroid/content/Context;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// The single argument is the Context handle, or zero for null.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			GC.KeepAlive (p0);
		}

		static Delegate GetForceScheduleNextScan_Landroid_content_Context_Handler ()
		{
			if (cb_forceScheduleNextScan_Landroid_content_Context_ == null)
				cb_forceScheduleNextScan_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ForceScheduleNextScan_Landroid_content_Context_);
			return cb_forceScheduleNextScan_Landroid_content_Context_;
		}

		static void n_ForceScheduleNextScan_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Altbeacon.Beacon.Service.ScanJobScheduler __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Service.ScanJobScheduler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Forwards the Java call to the virtual ForceScheduleNextScan.
			__this.ForceScheduleNextScan (p0);
		}

		[Register ("forceScheduleNextScan", "(Landroid/content/Context;)V", "GetForceScheduleNextScan_Landroid_content_Context_Handler")]
		public virtual unsafe void ForceScheduleNextScan (global::Android.Content.Context p0)
		{
			const string __id = "forceScheduleNextScan.(Landroid/content/Context;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// The id string must match the Java signature exactly, or the method lookup fails.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			GC.KeepAlive (p0);
		}

		static Delegate GetScheduleAfterBackgroundWakeup_Landroid_content_Context_Ljava_util_List_Handler ()
		{
			if (cb_scheduleAfterBackgroundWakeup_Landroid_content_Context_Ljava_util_List_ == null)
				cb_scheduleAfterBackgroundWakeup_Landroid_content_Context_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_ScheduleAfterBackgroundWakeup_Landroid_content_Context_Ljava_util_List_);
			return cb_scheduleAfterBackgroundWakeup_Landroid_content_Context_Ljava_util_List_;
		}

		static void n_ScheduleAfterBackgroundWakeup_Landroid_content_Context_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Org.Altbeacon.Beacon.Service.ScanJobScheduler __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Service.ScanJobScheduler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The incoming java.util.List handle is exposed as an IList<ScanResult> through
			// JavaList.FromJniHandle, again without taking ownership.
			global::System.Collections.Generic.IList<global::Android.Bluetooth.LE.ScanResult> p1 = global::Android.Runtime.JavaList<global::Android.Bluetooth.LE.ScanResult>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.ScheduleAfterBackgroundWakeup (p0, p1);
		}

		[Register ("scheduleAfterBackgroundWakeup", "(Landroid/content/Context;Ljava/util/List;)V", "GetScheduleAfterBackgroundWakeup_Landroid_content_Context_Ljava_util_List_Handler")]
		public unsafe virtual void ScheduleAfterBackgroundWakeup (global::Android.Content.Context p0, global::System.Collections.Generic.IList<global::Android.Bluetooth.LE.ScanResult> p1)
		{
			const string __id = "scheduleAfterBackgroundWakeup.(Landroid/content/Context;Ljava/util/List;)V";
			// The managed list is turned into a Java list local reference before the try block, so
			// the finally block always has a handle to delete.
			IntPtr native_p1 = global::Android.Runtime.JavaList<global::Android.Bluetooth.LE.ScanResult>.ToLocalJniHandle (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Unlike the Context, this argument uses the newly created local reference rather
				// than an existing wrapper's Handle.
				__args [1] = new JniArgumentValue (native_p1);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// The local reference is deleted even if the Java call throws, so repeated calls
				// do not use up JNI local reference slots.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
			}
		}

		/// <summary>
		/// The table is keyed by the JNI class name and this managed type. Every property and
		/// method above reads it, so it must be set before any of them are used, which the static
		/// initializer ensures.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("org/altbeacon/beacon/service/ScanJobScheduler", typeof (ScanJobScheduler));

	}
}
