/*
 * Wraps the Java ModelSpecificDistanceCalculator class as a .NET peer that implements
 * IDistanceCalculator. Calls from C# go through the shared _members table, which finds Java
 * methods by name and JNI signature and invokes them on this object's handle. Calls from Java into
 * overridable members go the other way: each static Get...Handler method builds a delegate to an
 * n_ method, which turns the raw JNI this pointer back into the managed object and calls its
 * virtual member. The constructors create the Java object only when no handle is attached yet.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Altbeacon.Beacon.Distance {
	// Metadata.xml XPath class reference: path="/api/package[@name='org.altbeacon.beacon.distance']/class[@name='ModelSpecificDistanceCalculator']"
	[global::Android.Runtime.Register ("org/altbeacon/beacon/distance/ModelSpecificDistanceCalculator", DoNotGenerateAcw=true)]
	public class ModelSpecificDistanceCalculator : global::Java.Lang.Object, global::Org.Altbeacon.Beacon.Distance.IDistanceCalculator {
		/// <summary>
		/// These cached marshalling delegates, one per overridable member, start null and are
		/// filled lazily by the matching Get...Handler method.
		/// </summary>
		static Delegate cb_getModel;
		static Delegate cb_getRequestedModel;
		static Delegate cb_calculateDistance_ID;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on Model names this method; it supplies the delegate that lets a
		/// managed override of Model answer Java calls to getModel.
		/// </summary>
		static Delegate GetGetModelHandler ()
		{
			// Built on the first request and then reused, so later requests get the same delegate.
			if (cb_getModel == null)
				cb_getModel = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetModel);
			return cb_getModel;
		}

		/// <summary>
		/// DoNotTransfer leaves ownership of native__this with the Java caller; the wrapper only
		/// borrows the reference to locate the managed object.
		/// </summary>
		static IntPtr n_GetModel (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Altbeacon.Beacon.Distance.ModelSpecificDistanceCalculator __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Distance.ModelSpecificDistanceCalculator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed result is handed back to Java as a new JNI local reference.
			return JNIEnv.ToLocalJniHandle (__this.Model);
		}
#pragma warning restore 0169

		/// <summary>
		/// Virtual, so a C# subclass can override it, and that override is also reachable from Java
		/// through GetGetModelHandler.
		/// </summary>
		public virtual unsafe global::Org.Altbeacon.Beacon.Distance.AndroidModel Model {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.distance']/class[@name='ModelSpecificDistanceCalculator']/method[@name='getModel' and count(parameter)=0]"
			[Register ("getModel", "()Lorg/altbeacon/beacon/distance/AndroidModel;", "GetGetModelHandler")]
			get {
				// The id joins the Java method name with its JNI signature; _members uses it to
				// find the method to call.
				const string __id = "getModel.()Lorg/altbeacon/beacon/distance/AndroidModel;";
				// Dispatch is virtual, so a Java subclass's getModel runs if one exists; null
				// means no arguments are passed.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef gives the returned local reference to the wrapper, so it must
				// not also be deleted here.
				return global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Distance.AndroidModel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Same lazy delegate pattern as GetGetModelHandler, for getRequestedModel.
		/// </summary>
		static Delegate GetGetRequestedModelHandler ()
		{
			if (cb_getRequestedModel == null)
				cb_getRequestedModel = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRequestedModel);
			return cb_getRequestedModel;
		}

		/// <summary>
		/// Recovers the managed peer without taking ownership and returns its RequestedModel as a
		/// local reference.
		/// </summary>
		static IntPtr n_GetRequestedModel (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Altbeacon.Beacon.Distance.ModelSpecificDistanceCalculator __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Distance.ModelSpecificDistanceCalculator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.RequestedModel);
		}
#pragma warning restore 0169

		/// <summary>
		/// Same call path and ownership rules as Model, but reads Java's getRequestedModel.
		/// </summary>
		public virtual unsafe global::Org.Altbeacon.Beacon.Distance.AndroidModel RequestedModel {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.distance']/class[@name='ModelSpecificDistanceCalculator']/method[@name='getRequestedModel' and count(parameter)=0]"
			[Register ("getRequestedModel", "()Lorg/altbeacon/beacon/distance/AndroidModel;", "GetGetRequestedModelHandler")]
			get {
				const string __id = "getRequestedModel.()Lorg/altbeacon/beacon/distance/AndroidModel;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Distance.AndroidModel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// The delegate type mirrors (ID)D: JNI environment and this pointers, then the int and the
		/// double, returning a double.
		/// </summary>
		static Delegate GetCalculateDistance_IDHandler ()
		{
			if (cb_calculateDistance_ID == null)
				cb_calculateDistance_ID = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, double, double>) n_CalculateDistance_ID);
			return cb_calculateDistance_ID;
		}

		/// <summary>
		/// Java-to-managed path for calculateDistance: a C# override of CalculateDistance answers
		/// calls made from Java.
		/// </summary>
		static double n_CalculateDistance_ID (IntPtr jnienv, IntPtr native__this, int p0, double p1)
		{
			global::Org.Altbeacon.Beacon.Distance.ModelSpecificDistanceCalculator __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Distance.ModelSpecificDistanceCalculator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CalculateDistance (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath class reference: path="/api/package[@name='org.altbeacon.beacon.distance']/class[@name='ModelSpecificDistanceCalculator']"
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("org/altbeacon/beacon/distance/ModelSpecificDistanceCalculator", typeof (ModelSpecificDistanceCalculator));

		/// <summary>
		/// Raw handle of the Java class, taken from the peer type that all instances share.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Gives base-class code the shared member table, so its lookups resolve against this Java
		/// class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports this binding's Java class handle to the Java.Lang.Object base class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Reports the managed type this binding covers, paired with ThresholdClass above.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer says whether this wrapper takes ownership of
		/// javaReference.
		/// </summary>
		protected ModelSpecificDistanceCalculator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.altbeacon.beacon.distance']/class[@name='ModelSpecificDistanceCalculator']/constructor[@name='ModelSpecificDistanceCalculator' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String']]"
		[Register (".ctor", "(Landroid/content/Context;Ljava/lang/String;)V", "")]
		public unsafe ModelSpecificDistanceCalculator (global::Android.Content.Context p0, string p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call passes IntPtr.Zero, so a non-zero Handle means a Java object is
			// already attached and creating another would duplicate it.
			if (Handle != IntPtr.Zero)
				return;

			// The Java string is a local reference; the finally block deletes it whether
			// construction succeeds or throws.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			const string __id = "(Landroid/content/Context;Ljava/lang/String;)V";
			try {
				// Arguments sit on the stack for the JNI call; a null Context is sent as a null
				// Java reference.
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (native_p1);
				// Passing the runtime type lets a C# subclass be constructed as its own Java class
				// instead of this one.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				// The wrapper takes ownership of the new reference before FinishCreateInstance
				// completes creation with the same arguments.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
				// Keeps p0 from being collected while the JNI call still holds its raw handle.
				GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.altbeacon.beacon.distance']/class[@name='ModelSpecificDistanceCalculator']/constructor[@name='ModelSpecificDistanceCalculator' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='org.altbeacon.beacon.distance.AndroidModel']]"
		[Register (".ctor", "(Landroid/content/Context;Ljava/lang/String;Lorg/altbeacon/beacon/distance/AndroidModel;)V", "")]
		public unsafe ModelSpecificDistanceCalculator (global::Android.Content.Context p0, string p1, global::Org.Altbeacon.Beacon.Distance.AndroidModel p2) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same creation sequence as the two-argument constructor, with the AndroidModel handle
			// as a third argument, null sent as a null reference.
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_p1 = JNIEnv.NewString (p1);
			const string __id = "(Landroid/content/Context;Ljava/lang/String;Lorg/altbeacon/beacon/distance/AndroidModel;)V";
			try {
				var __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
				GC.KeepAlive (p0);
				// Both object arguments stay alive until the JNI calls have finished with their
				// handles.
				GC.KeepAlive (p2);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon.distance']/class[@name='ModelSpecificDistanceCalculator']/method[@name='calculateDistance' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='double']]"
		[Register ("calculateDistance", "(ID)D", "GetCalculateDistance_IDHandler")]
		public virtual unsafe double CalculateDistance (int p0, double p1)
		{
			// The int and double are passed in (ID)D order and the Java method is called
			// virtually; its double result is returned unchanged.
			const string __id = "calculateDistance.(ID)D";
			var __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (p0);
			__args [1] = new JniArgumentValue (p1);
			var __rm = _members.InstanceMethods.InvokeVirtualDoubleMethod (__id, this, __args);
			return __rm;
		}

	}
}
