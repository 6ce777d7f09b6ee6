/*
 * Exposes a Java monitoring-status class to C# through JNI, so managed code can create it, add,
 * remove and query regions, and turn state preservation on and off. Each wrapped Java method
 * follows the same path: it packs its arguments into stack-allocated JniArgumentValue slots, calls
 * the Java method by name and signature through the shared _members table, and wraps any returned
 * Java reference as a managed object. Calls also run the other way, from Java into C#. For each
 * overridable member, a Get...Handler method builds a delegate once and caches it in a static
 * field. The matching n_ method resolves the managed object for the Java this pointer and calls
 * the virtual member, so a managed override runs. All region and status state lives on the Java
 * side; the managed object holds only the handle.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Org.Altbeacon.Beacon.Service {
	// Metadata.xml XPath class reference: path="/api/package[@name='org.altbeacon.beacon.service']/class[@name='MonitoringStatus']"
	[global::Android.Runtime.Register ("org/altbeacon/beacon/service/MonitoringStatus", DoNotGenerateAcw=true)]
	public class MonitoringStatus : global::Java.Lang.Object {

		// Metadata.xml XPath field reference: path="/api/package[@name='org.altbeacon.beacon.service']/class[@name='MonitoringStatus']/field[@name='STATUS_PRESERVATION_FILE_NAME']"
		[Register ("STATUS_PRESERVATION_FILE_NAME")]
		public const string StatusPreservationFileName = (string) "org.altbeacon.beacon.service.monitoring_status_state";

		/// <summary>
		/// One shared table binds the Java class path to this managed type. Every instance call,
		/// the static call, the class handle and the peer type are resolved through it, so it must
		/// exist before any member runs; being static readonly guarantees that.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("org/altbeacon/beacon/service/MonitoringStatus", typeof (MonitoringStatus));

		/// <summary>
		/// Raw JNI class handle taken from the same table that ThresholdClass reads, so the two
		/// always report the same Java class.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the shared table to the base Java.Lang.Object machinery, so calls made through the
		/// base class resolve methods against this Java class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports this binding's own Java class as the boundary the runtime compares against,
		/// rather than the class of a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed counterpart of ThresholdClass; it returns the type the shared table was created
		/// with, not GetType(), so it stays fixed for subclasses.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists; transfer tells the base whether this wrapper
		/// takes ownership of the given JNI reference or only borrows it.
		/// </summary>
		protected MonitoringStatus (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.altbeacon.beacon.service']/class[@name='MonitoringStatus']/constructor[@name='MonitoringStatus' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe MonitoringStatus (global::Android.Content.Context p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call above starts with a zero handle, so a non-zero Handle here means a
			// Java object is already bound to this instance; going on would create a second Java
			// object and overwrite the binding.
			if (Handle != IntPtr.Zero)
				return;

			// JNI constructor signature: one Context argument and a void return; it must match the
			// Java constructor exactly or the lookup fails.
			const string __id = "(Landroid/content/Context;)V";
			// One slot per Java parameter; stack allocation keeps the argument block alive only
			// for this call.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null context is sent as a zero handle, which Java receives as null; whether the
			// Java constructor accepts that is decided on the Java side.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// Passing this.GetType() lets a managed subclass have its own Java type constructed
			// instead of the base class; the result is a local reference.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, this.GetType (), __args);
			// The wrapper takes over the local reference returned above; the handle must be set
			// before FinishCreateInstance runs, because that step works on this object.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Completes the construction started above, running the Java constructor with the same
			// signature and arguments against the now-bound instance.
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			// Keeps the managed context wrapper reachable until the JNI call has returned, so its
			// handle cannot be released by a collection in the middle of the call.
			GC.KeepAlive (p0);
		}

		/// <summary>
		/// Cached callback delegate; it stays null until the runtime first asks for the handler
		/// below.
		/// </summary>
		static Delegate cb_isStatePreservationOn;
		#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute of IsStatePreservationOn; the runtime calls it to get
		/// the native callback when a managed subclass overrides the property, and it builds the
		/// delegate only on the first request.
		/// </summary>
		static Delegate GetIsStatePreservationOnHandler ()
		{
			if (cb_isStatePreservationOn == null)
				cb_isStatePreservationOn = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsStatePreservationOn);
			return cb_isStatePreservationOn;
		}

		/// <summary>
		/// Entry point from Java. DoNotTransfer is used because the this reference belongs to the
		/// calling Java frame and must not be released here.
		/// </summary>
		static bool n_IsStatePreservationOn (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Altbeacon.Beacon.Service.MonitoringStatus __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Service.MonitoringStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Goes through the virtual property, so a managed override answers Java's call instead
			// of the binding below.
			return __this.IsStatePreservationOn;
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service']/class[@name='MonitoringStatus']/method[@name='isStatePreservationOn' and count(parameter)=0]"
		public virtual unsafe bool IsStatePreservationOn {
			// Ties the getter to the Java method isStatePreservationOn with signature ()Z, a
			// boolean result, and names the handler above for reverse calls.
			[Register ("isStatePreservationOn", "()Z", "GetIsStatePreservationOnHandler")]
			get {
				const string __id = "isStatePreservationOn.()Z";
				
			
				// No parameters, so null is passed for the argument block; a virtual invoke lets a
				// Java-side override of the method run.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Cached delegate for the update-time callback; it is filled on first use by the handler
		/// below.
		/// </summary>
		static Delegate cb_getLastMonitoringStatusUpdateTime;
		#pragma warning disable 0169
		/// <summary>
		/// Returns the cached delegate, creating it on first call; the Func shape (env, this) -&gt;
		/// long mirrors the Java signature ()J.
		/// </summary>
		static Delegate GetGetLastMonitoringStatusUpdateTimeHandler ()
		{
			if (cb_getLastMonitoringStatusUpdateTime == null)
				cb_getLastMonitoringStatusUpdateTime = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetLastMonitoringStatusUpdateTime);
			return cb_getLastMonitoringStatusUpdateTime;
		}

		/// <summary>
		/// Java-to-managed bridge for the time getter; it returns the managed value directly as a
		/// JNI long.
		/// </summary>
		static long n_GetLastMonitoringStatusUpdateTime (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Altbeacon.Beacon.Service.MonitoringStatus __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Service.MonitoringStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads the protected virtual property, so a subclass override supplies the value Java
			// receives.
			return __this.LastMonitoringStatusUpdateTime;
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service']/class[@name='MonitoringStatus']/method[@name='getLastMonitoringStatusUpdateTime' and count(parameter)=0]"
		protected virtual unsafe long LastMonitoringStatusUpdateTime {
			// Binds the getter to getLastMonitoringStatusUpdateTime with signature ()J, a 64-bit
			// long result.
			[Register ("getLastMonitoringStatusUpdateTime", "()J", "GetGetLastMonitoringStatusUpdateTimeHandler")]
			get {
				const string __id = "getLastMonitoringStatusUpdateTime.()J";
				
			
				// The Java long maps to C# long with no conversion; no unit is applied here.
				var __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Cached callback for AddLocalRegion; null until the runtime requests the handler.
		/// </summary>
		static Delegate cb_addLocalRegion_Lorg_altbeacon_beacon_Region_;
		#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate once; its shape takes env, this and a Region handle and returns a
		/// handle, matching the method's object argument and object result.
		/// </summary>
		static Delegate GetAddLocalRegion_Lorg_altbeacon_beacon_Region_Handler ()
		{
			if (cb_addLocalRegion_Lorg_altbeacon_beacon_Region_ == null)
				cb_addLocalRegion_Lorg_altbeacon_beacon_Region_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_AddLocalRegion_Lorg_altbeacon_beacon_Region_);
			return cb_addLocalRegion_Lorg_altbeacon_beacon_Region_;
		}

		/// <summary>
		/// Java-to-managed bridge: it wraps both the this pointer and the Region argument without
		/// taking ownership of either reference.
		/// </summary>
		static IntPtr n_AddLocalRegion_Lorg_altbeacon_beacon_Region_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Altbeacon.Beacon.Service.MonitoringStatus __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Service.MonitoringStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Altbeacon.Beacon.Region p0 = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Region> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The managed result is converted to a new local reference for Java; a null result
			// becomes a zero handle, which Java sees as null.
			return JNIEnv.ToLocalJniHandle (__this.AddLocalRegion (p0));
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service']/class[@name='MonitoringStatus']/method[@name='addLocalRegion' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.Region']]"
		[Register ("addLocalRegion", "(Lorg/altbeacon/beacon/Region;)Lorg/altbeacon/beacon/service/RegionMonitoringState;", "GetAddLocalRegion_Lorg_altbeacon_beacon_Region_Handler")]
		public virtual unsafe global::Org.Altbeacon.Beacon.Service.RegionMonitoringState AddLocalRegion (global::Org.Altbeacon.Beacon.Region p0)
		{
			// The JNI signature encodes one Region argument and a RegionMonitoringState result;
			// any mismatch with the Java method makes the lookup fail at call time.
			const string __id = "addLocalRegion.(Lorg/altbeacon/beacon/Region;)Lorg/altbeacon/beacon/service/RegionMonitoringState;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null region is passed to Java as a zero handle, that is, as Java null.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
			// The call returns a local reference, which the wrapper takes over; a null Java result
			// comes back as a null managed object.
			var __rm = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Service.RegionMonitoringState> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			// Keeps the Region wrapper alive until after the JNI call so its handle stays valid
			// while Java uses it.
			GC.KeepAlive (p0);
			return __rm;
		}

		/// <summary>
		/// Cached callback for AddRegion; it is filled lazily by the handler below.
		/// </summary>
		static Delegate cb_addRegion_Lorg_altbeacon_beacon_Region_Lorg_altbeacon_beacon_service_Callback_;
		#pragma warning disable 0169
		/// <summary>
		/// Creates the callback once; it is an Action because the Java method returns void.
		/// </summary>
		static Delegate GetAddRegion_Lorg_altbeacon_beacon_Region_Lorg_altbeacon_beacon_service_Callback_Handler ()
		{
			if (cb_addRegion_Lorg_altbeacon_beacon_Region_Lorg_altbeacon_beacon_service_Callback_ == null)
				cb_addRegion_Lorg_altbeacon_beacon_Region_Lorg_altbeacon_beacon_service_Callback_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_AddRegion_Lorg_altbeacon_beacon_Region_Lorg_altbeacon_beacon_service_Callback_);
			return cb_addRegion_Lorg_altbeacon_beacon_Region_Lorg_altbeacon_beacon_service_Callback_;
		}

		/// <summary>
		/// Java-to-managed bridge with two object arguments; both are wrapped as borrowed
		/// references.
		/// </summary>
		static void n_AddRegion_Lorg_altbeacon_beacon_Region_Lorg_altbeacon_beacon_service_Callback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Org.Altbeacon.Beacon.Service.MonitoringStatus __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Service.MonitoringStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Altbeacon.Beacon.Region p0 = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Region> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Org.Altbeacon.Beacon.Service.Callback p1 = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Service.Callback> (native_p1, JniHandleOwnership.DoNotTransfer);
			// Calls the virtual method, so a managed override receives both the region and the
			// callback.
			__this.AddRegion (p0, p1);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service']/class[@name='MonitoringStatus']/method[@name='addRegion' and count(parameter)=2 and parameter[1][@type='org.altbeacon.beacon.Region'] and parameter[2][@type='org.altbeacon.beacon.service.Callback']]"
		[Register ("addRegion", "(Lorg/altbeacon/beacon/Region;Lorg/altbeacon/beacon/service/Callback;)V", "GetAddRegion_Lorg_altbeacon_beacon_Region_Lorg_altbeacon_beacon_service_Callback_Handler")]
		public virtual unsafe void AddRegion (global::Org.Altbeacon.Beacon.Region p0, global::Org.Altbeacon.Beacon.Service.Callback p1)
		{
			// Signature: a Region, then a Callback, then a void return; the argument order in the
			// block below must match it.
			const string __id = "addRegion.(Lorg/altbeacon/beacon/Region;Lorg/altbeacon/beacon/service/Callback;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// Slot 0 carries the region; null is sent as a zero handle.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
			// Slot 1 carries the callback; null is also sent as a zero handle.
			__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : p1.Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			// Both wrappers are kept reachable until the call returns, one KeepAlive per object
			// argument.
			GC.KeepAlive (p0);
			GC.KeepAlive (p1);
		}

		/// <summary>
		/// Cached callback for Clear; it stays null until first requested.
		/// </summary>
		static Delegate cb_clear;
		#pragma warning disable 0169
		static Delegate GetClearHandler ()
		{
			if (cb_clear == null)
				cb_clear = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Clear);
			return cb_clear;
		}

		/// <summary>
		/// Java-to-managed bridge for the parameterless clear call.
		/// </summary>
		static void n_Clear (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Altbeacon.Beacon.Service.MonitoringStatus __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Service.MonitoringStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Clear ();
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service']/class[@name='MonitoringStatus']/method[@name='clear' and count(parameter)=0]"
		[Register ("clear", "()V", "GetClearHandler")]
		public virtual unsafe void Clear ()
		{
			// Signature ()V: no arguments and no result.
			const string __id = "clear.()V";
			
			try {
				// Dispatches virtually with no argument block; any Java exception is surfaced by
				// the invoke call, since nothing here catches it.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service']/class[@name='MonitoringStatus']/method[@name='getInstanceForApplication' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("getInstanceForApplication", "(Landroid/content/Context;)Lorg/altbeacon/beacon/service/MonitoringStatus;", "")]
		public static unsafe global::Org.Altbeacon.Beacon.Service.MonitoringStatus GetInstanceForApplication (global::Android.Content.Context p0)
		{
			// Static factory; the empty connector in its Register attribute means no handler
			// exists, so Java cannot route this call to managed code.
			const string __id = "getInstanceForApplication.(Landroid/content/Context;)Lorg/altbeacon/beacon/service/MonitoringStatus;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null context is passed as a zero handle; the Java method decides how it handles
			// that.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// Invoked through StaticMethods with no instance; the returned local reference is
			// taken over, and the runtime wraps it as a MonitoringStatus.
			var __rm = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Service.MonitoringStatus> (_members.StaticMethods.InvokeObjectMethod (__id, __args).Handle, JniHandleOwnership.TransferLocalRef);
			// Keeps the context wrapper alive across the static call.
			GC.KeepAlive (p0);
			return __rm;
		}

		/// <summary>
		/// Cached callback for Regions; it is filled by the handler below on first request.
		/// </summary>
		static Delegate cb_regions;
		#pragma warning disable 0169
		static Delegate GetRegionsHandler ()
		{
			if (cb_regions == null)
				cb_regions = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Regions);
			return cb_regions;
		}

		/// <summary>
		/// Java-to-managed bridge; the managed collection an override returns must be turned back
		/// into a Java Set.
		/// </summary>
		static IntPtr n_Regions (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Altbeacon.Beacon.Service.MonitoringStatus __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Service.MonitoringStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the managed collection into a local Java Set handle for the caller; a null
			// collection becomes a zero handle.
			return JavaSet<global::Org.Altbeacon.Beacon.Region>.ToLocalJniHandle (__this.Regions ());
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service']/class[@name='MonitoringStatus']/method[@name='regions' and count(parameter)=0]"
		[Register ("regions", "()Ljava/util/Set;", "GetRegionsHandler")]
		public virtual unsafe global::System.Collections.Generic.ICollection<global::Org.Altbeacon.Beacon.Region> Regions ()
		{
			// The Java method returns java.util.Set, which the signature ()Ljava/util/Set;
			// records.
			const string __id = "regions.()Ljava/util/Set;";
			
			
			// Wraps the returned Set as ICollection<Region>, taking over its local reference; a
			// null Java result yields null.
			var __rm = global::Android.Runtime.JavaSet<global::Org.Altbeacon.Beacon.Region>.FromJniHandle (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			return __rm;
		}

		/// <summary>
		/// Cached callback for RegionsCount; it is null until first use.
		/// </summary>
		static Delegate cb_regionsCount;
		#pragma warning disable 0169
		static Delegate GetRegionsCountHandler ()
		{
			if (cb_regionsCount == null)
				cb_regionsCount = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_RegionsCount);
			return cb_regionsCount;
		}

		/// <summary>
		/// Java-to-managed bridge; it returns the managed int directly as a JNI int.
		/// </summary>
		static int n_RegionsCount (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Altbeacon.Beacon.Service.MonitoringStatus __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Service.MonitoringStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.RegionsCount ();
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service']/class[@name='MonitoringStatus']/method[@name='regionsCount' and count(parameter)=0]"
		[Register ("regionsCount", "()I", "GetRegionsCountHandler")]
		public virtual unsafe int RegionsCount ()
		{
			// Signature ()I, a 32-bit int result.
			const string __id = "regionsCount.()I";
			
			
			// Asks Java for the count on every call; nothing is cached on the managed side.
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			return __rm;
		}

		/// <summary>
		/// Cached callback for RemoveLocalRegion.
		/// </summary>
		static Delegate cb_removeLocalRegion_Lorg_altbeacon_beacon_Region_;
		#pragma warning disable 0169
		static Delegate GetRemoveLocalRegion_Lorg_altbeacon_beacon_Region_Handler ()
		{
			if (cb_removeLocalRegion_Lorg_altbeacon_beacon_Region_ == null)
				cb_removeLocalRegion_Lorg_altbeacon_beacon_Region_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RemoveLocalRegion_Lorg_altbeacon_beacon_Region_);
			return cb_removeLocalRegion_Lorg_altbeacon_beacon_Region_;
		}

		/// <summary>
		/// Java-to-managed bridge: it wraps the Region argument as borrowed and calls the virtual
		/// method.
		/// </summary>
		static void n_RemoveLocalRegion_Lorg_altbeacon_beacon_Region_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Altbeacon.Beacon.Service.MonitoringStatus __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Service.MonitoringStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Altbeacon.Beacon.Region p0 = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Region> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RemoveLocalRegion (p0);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service']/class[@name='MonitoringStatus']/method[@name='removeLocalRegion' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.Region']]"
		[Register ("removeLocalRegion", "(Lorg/altbeacon/beacon/Region;)V", "GetRemoveLocalRegion_Lorg_altbeacon_beacon_Region_Handler")]
		public virtual unsafe void RemoveLocalRegion (global::Org.Altbeacon.Beacon.Region p0)
		{
			// Takes one Region and returns void; compare RemoveRegion below, which has the same
			// signature but calls a different Java method.
			const string __id = "removeLocalRegion.(Lorg/altbeacon/beacon/Region;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null region is passed to Java as null.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			// Keeps the region wrapper alive until the call completes.
			GC.KeepAlive (p0);
		}

		/// <summary>
		/// Cached callback for RemoveRegion.
		/// </summary>
		static Delegate cb_removeRegion_Lorg_altbeacon_beacon_Region_;
		#pragma warning disable 0169
		static Delegate GetRemoveRegion_Lorg_altbeacon_beacon_Region_Handler ()
		{
			if (cb_removeRegion_Lorg_altbeacon_beacon_Region_ == null)
				cb_removeRegion_Lorg_altbeacon_beacon_Region_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RemoveRegion_Lorg_altbeacon_beacon_Region_);
			return cb_removeRegion_Lorg_altbeacon_beacon_Region_;
		}

		/// <summary>
		/// Java-to-managed bridge for RemoveRegion; it has the same shape as the local variant
		/// above.
		/// </summary>
		static void n_RemoveRegion_Lorg_altbeacon_beacon_Region_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Altbeacon.Beacon.Service.MonitoringStatus __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Service.MonitoringStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Altbeacon.Beacon.Region p0 = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Region> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RemoveRegion (p0);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service']/class[@name='MonitoringStatus']/method[@name='removeRegion' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.Region']]"
		[Register ("removeRegion", "(Lorg/altbeacon/beacon/Region;)V", "GetRemoveRegion_Lorg_altbeacon_beacon_Region_Handler")]
		public virtual unsafe void RemoveRegion (global::Org.Altbeacon.Beacon.Region p0)
		{
			// The Java method name alone tells this call apart from removeLocalRegion, since the
			// signatures match.
			const string __id = "removeRegion.(Lorg/altbeacon/beacon/Region;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			// Keeps the region wrapper reachable across the JNI call.
			GC.KeepAlive (p0);
		}

		/// <summary>
		/// Cached callback for the protected RestoreMonitoringStatus.
		/// </summary>
		static Delegate cb_restoreMonitoringStatus;
		#pragma warning disable 0169
		static Delegate GetRestoreMonitoringStatusHandler ()
		{
			if (cb_restoreMonitoringStatus == null)
				cb_restoreMonitoringStatus = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_RestoreMonitoringStatus);
			return cb_restoreMonitoringStatus;
		}

		/// <summary>
		/// Java-to-managed bridge; it lets a managed subclass override the restore step even though
		/// the method is protected.
		/// </summary>
		static void n_RestoreMonitoringStatus (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Altbeacon.Beacon.Service.MonitoringStatus __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Service.MonitoringStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RestoreMonitoringStatus ();
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service']/class[@name='MonitoringStatus']/method[@name='restoreMonitoringStatus' and count(parameter)=0]"
		[Register ("restoreMonitoringStatus", "()V", "GetRestoreMonitoringStatusHandler")]
		protected virtual unsafe void RestoreMonitoringStatus ()
		{
			// Signature ()V, with no arguments and no result.
			const string __id = "restoreMonitoringStatus.()V";
			
			try {
				// Virtual invoke with a null argument block; Java exceptions propagate to the
				// caller.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached callback for SaveMonitoringStatusIfOn.
		/// </summary>
		static Delegate cb_saveMonitoringStatusIfOn;
		#pragma warning disable 0169
		static Delegate GetSaveMonitoringStatusIfOnHandler ()
		{
			if (cb_saveMonitoringStatusIfOn == null)
				cb_saveMonitoringStatusIfOn = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SaveMonitoringStatusIfOn);
			return cb_saveMonitoringStatusIfOn;
		}

		/// <summary>
		/// Java-to-managed bridge for the protected save call.
		/// </summary>
		static void n_SaveMonitoringStatusIfOn (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Altbeacon.Beacon.Service.MonitoringStatus __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Service.MonitoringStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SaveMonitoringStatusIfOn ();
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service']/class[@name='MonitoringStatus']/method[@name='saveMonitoringStatusIfOn' and count(parameter)=0]"
		[Register ("saveMonitoringStatusIfOn", "()V", "GetSaveMonitoringStatusIfOnHandler")]
		protected virtual unsafe void SaveMonitoringStatusIfOn ()
		{
			// Signature ()V; any condition implied by the name is checked on the Java side, not
			// here.
			const string __id = "saveMonitoringStatusIfOn.()V";
			
			try {
				// Calls through to Java with no arguments.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached callback for StartStatusPreservation.
		/// </summary>
		static Delegate cb_startStatusPreservation;
		#pragma warning disable 0169
		static Delegate GetStartStatusPreservationHandler ()
		{
			if (cb_startStatusPreservation == null)
				cb_startStatusPreservation = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StartStatusPreservation);
			return cb_startStatusPreservation;
		}

		/// <summary>
		/// Java-to-managed bridge for starting preservation.
		/// </summary>
		static void n_StartStatusPreservation (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Altbeacon.Beacon.Service.MonitoringStatus __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Service.MonitoringStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StartStatusPreservation ();
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service']/class[@name='MonitoringStatus']/method[@name='startStatusPreservation' and count(parameter)=0]"
		[Register ("startStatusPreservation", "()V", "GetStartStatusPreservationHandler")]
		public virtual unsafe void StartStatusPreservation ()
		{
			// Signature ()V.
			const string __id = "startStatusPreservation.()V";
			
			try {
				// Invoked virtually with no arguments; any Java-side state change happens inside
				// this call.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached callback for StateOf.
		/// </summary>
		static Delegate cb_stateOf_Lorg_altbeacon_beacon_Region_;
		#pragma warning disable 0169
		static Delegate GetStateOf_Lorg_altbeacon_beacon_Region_Handler ()
		{
			if (cb_stateOf_Lorg_altbeacon_beacon_Region_ == null)
				cb_stateOf_Lorg_altbeacon_beacon_Region_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_StateOf_Lorg_altbeacon_beacon_Region_);
			return cb_stateOf_Lorg_altbeacon_beacon_Region_;
		}

		/// <summary>
		/// Java-to-managed bridge; it wraps the region, calls the override and returns its result
		/// as a new local reference.
		/// </summary>
		static IntPtr n_StateOf_Lorg_altbeacon_beacon_Region_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Altbeacon.Beacon.Service.MonitoringStatus __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Service.MonitoringStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Altbeacon.Beacon.Region p0 = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Region> (native_p0, JniHandleOwnership.DoNotTransfer);
			// A null state from the override reaches Java as null.
			return JNIEnv.ToLocalJniHandle (__this.StateOf (p0));
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service']/class[@name='MonitoringStatus']/method[@name='stateOf' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.Region']]"
		[Register ("stateOf", "(Lorg/altbeacon/beacon/Region;)Lorg/altbeacon/beacon/service/RegionMonitoringState;", "GetStateOf_Lorg_altbeacon_beacon_Region_Handler")]
		public virtual unsafe global::Org.Altbeacon.Beacon.Service.RegionMonitoringState StateOf (global::Org.Altbeacon.Beacon.Region p0)
		{
			// Takes one Region and returns a RegionMonitoringState, the same shape as
			// addLocalRegion.
			const string __id = "stateOf.(Lorg/altbeacon/beacon/Region;)Lorg/altbeacon/beacon/service/RegionMonitoringState;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
			// The wrapper takes over the returned local reference; if Java returns null, the
			// result is null.
			var __rm = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Service.RegionMonitoringState> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			GC.KeepAlive (p0);
			// The caller receives the managed wrapper after the argument has been kept alive.
			return __rm;
		}

		/// <summary>
		/// Cached callback for StopStatusPreservation.
		/// </summary>
		static Delegate cb_stopStatusPreservation;
		#pragma warning disable 0169
		static Delegate GetStopStatusPreservationHandler ()
		{
			if (cb_stopStatusPreservation == null)
				cb_stopStatusPreservation = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StopStatusPreservation);
			return cb_stopStatusPreservation;
		}

		/// <summary>
		/// Java-to-managed bridge for stopping preservation.
		/// </summary>
		static void n_StopStatusPreservation (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Altbeacon.Beacon.Service.MonitoringStatus __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Service.MonitoringStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StopStatusPreservation ();
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service']/class[@name='MonitoringStatus']/method[@name='stopStatusPreservation' and count(parameter)=0]"
		[Register ("stopStatusPreservation", "()V", "GetStopStatusPreservationHandler")]
		public virtual unsafe void StopStatusPreservation ()
		{
			// Signature ()V; it is the counterpart call to startStatusPreservation.
			const string __id = "stopStatusPreservation.()V";
			
			try {
				// Calls Java with no arguments; exceptions are not caught here.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached callback for UpdateLocalState.
		/// </summary>
		static Delegate cb_updateLocalState_Lorg_altbeacon_beacon_Region_Ljava_lang_Integer_;
		#pragma warning disable 0169
		static Delegate GetUpdateLocalState_Lorg_altbeacon_beacon_Region_Ljava_lang_Integer_Handler ()
		{
			if (cb_updateLocalState_Lorg_altbeacon_beacon_Region_Ljava_lang_Integer_ == null)
				cb_updateLocalState_Lorg_altbeacon_beacon_Region_Ljava_lang_Integer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_UpdateLocalState_Lorg_altbeacon_beacon_Region_Ljava_lang_Integer_);
			return cb_updateLocalState_Lorg_altbeacon_beacon_Region_Ljava_lang_Integer_;
		}

		/// <summary>
		/// Java-to-managed bridge; it wraps both the Region and the boxed Integer as borrowed
		/// references.
		/// </summary>
		static void n_UpdateLocalState_Lorg_altbeacon_beacon_Region_Ljava_lang_Integer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Org.Altbeacon.Beacon.Service.MonitoringStatus __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Service.MonitoringStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Altbeacon.Beacon.Region p0 = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Region> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Integer p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (native_p1, JniHandleOwnership.DoNotTransfer);
			// The Integer stays boxed, so a Java null reaches the override as a null
			// Java.Lang.Integer.
			__this.UpdateLocalState (p0, p1);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service']/class[@name='MonitoringStatus']/method[@name='updateLocalState' and count(parameter)=2 and parameter[1][@type='org.altbeacon.beacon.Region'] and parameter[2][@type='java.lang.Integer']]"
		[Register ("updateLocalState", "(Lorg/altbeacon/beacon/Region;Ljava/lang/Integer;)V", "GetUpdateLocalState_Lorg_altbeacon_beacon_Region_Ljava_lang_Integer_Handler")]
		public virtual unsafe void UpdateLocalState (global::Org.Altbeacon.Beacon.Region p0, global::Java.Lang.Integer p1)
		{
			// Signature: a Region and a java.lang.Integer object, not a primitive int, with a void
			// return.
			const string __id = "updateLocalState.(Lorg/altbeacon/beacon/Region;Ljava/lang/Integer;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// Slot 0: the region, or a zero handle when it is null.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
			// Slot 1: the boxed Integer's handle, read through Java.Lang.Object; null is passed as
			// a zero handle.
			__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			// Both argument wrappers are kept alive until the call returns.
			GC.KeepAlive (p0);
			GC.KeepAlive (p1);
		}

		/// <summary>
		/// Cached callback for the protected UpdateMonitoringStatusTime.
		/// </summary>
		static Delegate cb_updateMonitoringStatusTime_J;
		#pragma warning disable 0169
		static Delegate GetUpdateMonitoringStatusTime_JHandler ()
		{
			if (cb_updateMonitoringStatusTime_J == null)
				cb_updateMonitoringStatusTime_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_UpdateMonitoringStatusTime_J);
			return cb_updateMonitoringStatusTime_J;
		}

		/// <summary>
		/// Java-to-managed bridge; the long arrives by value, so no lookup is needed for it.
		/// </summary>
		static void n_UpdateMonitoringStatusTime_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Org.Altbeacon.Beacon.Service.MonitoringStatus __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Service.MonitoringStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.UpdateMonitoringStatusTime (p0);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service']/class[@name='MonitoringStatus']/method[@name='updateMonitoringStatusTime' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("updateMonitoringStatusTime", "(J)V", "GetUpdateMonitoringStatusTime_JHandler")]
		protected virtual unsafe void UpdateMonitoringStatusTime (long p0)
		{
			// Signature (J)V: one primitive long and a void return.
			const string __id = "updateMonitoringStatusTime.(J)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The long is stored by value in the slot; it has no handle, so no KeepAlive is needed
			// afterward.
			__args [0] = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Cached callback for UpdateNewlyInsideInRegionsContaining.
		/// </summary>
		static Delegate cb_updateNewlyInsideInRegionsContaining_Lorg_altbeacon_beacon_Beacon_;
		#pragma warning disable 0169
		static Delegate GetUpdateNewlyInsideInRegionsContaining_Lorg_altbeacon_beacon_Beacon_Handler ()
		{
			if (cb_updateNewlyInsideInRegionsContaining_Lorg_altbeacon_beacon_Beacon_ == null)
				cb_updateNewlyInsideInRegionsContaining_Lorg_altbeacon_beacon_Beacon_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_UpdateNewlyInsideInRegionsContaining_Lorg_altbeacon_beacon_Beacon_);
			return cb_updateNewlyInsideInRegionsContaining_Lorg_altbeacon_beacon_Beacon_;
		}

		/// <summary>
		/// Java-to-managed bridge; it wraps the Beacon argument as a borrowed reference.
		/// </summary>
		static void n_UpdateNewlyInsideInRegionsContaining_Lorg_altbeacon_beacon_Beacon_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Altbeacon.Beacon.Service.MonitoringStatus __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Service.MonitoringStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Altbeacon.Beacon.Beacon p0 = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Beacon> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.UpdateNewlyInsideInRegionsContaining (p0);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service']/class[@name='MonitoringStatus']/method[@name='updateNewlyInsideInRegionsContaining' and count(parameter)=1 and parameter[1][@type='org.altbeacon.beacon.Beacon']]"
		[Register ("updateNewlyInsideInRegionsContaining", "(Lorg/altbeacon/beacon/Beacon;)V", "GetUpdateNewlyInsideInRegionsContaining_Lorg_altbeacon_beacon_Beacon_Handler")]
		public virtual unsafe void UpdateNewlyInsideInRegionsContaining (global::Org.Altbeacon.Beacon.Beacon p0)
		{
			// Takes one Beacon and returns void.
			const string __id = "updateNewlyInsideInRegionsContaining.(Lorg/altbeacon/beacon/Beacon;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null beacon is sent to Java as null.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			// Keeps the Beacon wrapper alive until the JNI call has finished.
			GC.KeepAlive (p0);
		}

		/// <summary>
		/// Cached callback for UpdateNewlyOutside.
		/// </summary>
		static Delegate cb_updateNewlyOutside;
		#pragma warning disable 0169
		static Delegate GetUpdateNewlyOutsideHandler ()
		{
			if (cb_updateNewlyOutside == null)
				cb_updateNewlyOutside = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_UpdateNewlyOutside);
			return cb_updateNewlyOutside;
		}

		/// <summary>
		/// Java-to-managed bridge for the parameterless update call.
		/// </summary>
		static void n_UpdateNewlyOutside (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Altbeacon.Beacon.Service.MonitoringStatus __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Service.MonitoringStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.UpdateNewlyOutside ();
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.service']/class[@name='MonitoringStatus']/method[@name='updateNewlyOutside' and count(parameter)=0]"
		[Register ("updateNewlyOutside", "()V", "GetUpdateNewlyOutsideHandler")]
		public virtual unsafe void UpdateNewlyOutside ()
		{
			// Signature ()V.
			const string __id = "updateNewlyOutside.()V";
			
			try {
				// Virtual invoke with no arguments; every change it makes happens in the Java
				// object's state.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

	}
}
