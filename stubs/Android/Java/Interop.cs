// Stand-in for Java.Interop (the JNI layer of Mono.Android): the peer, reference and argument types
// that generated binding code uses. There is no Java VM in this host: a member of a Java class that
// JavaClasses stands in for runs there; any other Java member has no Java class to run in, so
// calling one raises Java.Lang.NoClassDefFoundError.
using System;
using System.Runtime.InteropServices;

namespace Java.Interop
{
	public interface IJavaPeerable : IDisposable
	{
		JniObjectReference PeerReference { get; }
		JniPeerMembers JniPeerMembers { get; }
	}

	public enum JniObjectReferenceType
	{
		Invalid = 0,
		Local = 1,
		Global = 2,
		WeakGlobal = 3,
	}

	public struct JniObjectReference
	{
		public JniObjectReference (IntPtr handle, JniObjectReferenceType type = JniObjectReferenceType.Invalid)
		{
			Handle = handle;
			Type = type;
		}

		public IntPtr Handle { get; }
		public JniObjectReferenceType Type { get; }
		public bool IsValid => Handle != IntPtr.Zero;
	}

	[StructLayout (LayoutKind.Explicit)]
	public struct JniArgumentValue
	{
		[FieldOffset (0)] bool z;
		[FieldOffset (0)] int i;
		[FieldOffset (0)] long j;
		[FieldOffset (0)] float f;
		[FieldOffset (0)] double d;
		[FieldOffset (0)] IntPtr l;

		public JniArgumentValue (bool value) : this () { z = value; }
		public JniArgumentValue (int value) : this () { i = value; }
		public JniArgumentValue (long value) : this () { j = value; }
		public JniArgumentValue (float value) : this () { f = value; }
		public JniArgumentValue (double value) : this () { d = value; }
		public JniArgumentValue (IntPtr value) : this () { l = value; }
		public JniArgumentValue (JniObjectReference value) : this () { l = value.Handle; }
		public JniArgumentValue (IJavaPeerable value) : this () { l = value == null ? IntPtr.Zero : value.PeerReference.Handle; }

		internal IntPtr Handle => l;

		public override string ToString () => "JniArgumentValue(" + j + ")";
	}

	/// <summary>The Java class of a peer type, named by its JNI name.</summary>
	public class JniType
	{
		public JniType (string classname)
		{
			Name = classname;
			PeerReference = new JniObjectReference (global::Android.Runtime.JNIEnv.ClassHandle (classname), JniObjectReferenceType.Global);
		}

		public string Name { get; }
		public JniObjectReference PeerReference { get; }
	}

	public class JniPeerMembers
	{
		JniType jniPeerType;

		public JniPeerMembers (string jniPeerTypeName, Type managedPeerType)
		{
			JniPeerTypeName = jniPeerTypeName;
			ManagedPeerType = managedPeerType;
			InstanceMethods = new JniInstanceMethods (this);
			InstanceFields = new JniInstanceFields (this);
			StaticMethods = new JniStaticMethods (this);
			StaticFields = new JniStaticFields (this);
		}

		public string JniPeerTypeName { get; }
		public Type ManagedPeerType { get; }
		public JniType JniPeerType => jniPeerType ??= new JniType (JniPeerTypeName);
		public JniInstanceMethods InstanceMethods { get; }
		public JniInstanceFields InstanceFields { get; }
		public JniStaticMethods StaticMethods { get; }
		public JniStaticFields StaticFields { get; }

		Exception NoJavaClass (string member) =>
			new global::Java.Lang.NoClassDefFoundError (JniPeerTypeName + " (" + member + "): no Java class is loaded in this host");

		/// <summary>Runs the member in the stand-in Java class, if there is one.</summary>
		unsafe object Invoke (string member, IJavaPeerable self, JniArgumentValue* parameters)
		{
			if (!JavaClasses.TryGetMember (JniPeerTypeName, member, out var body))
				throw NoJavaClass (member);
			return body (self == null ? IntPtr.Zero : self.PeerReference.Handle, JavaClasses.Arguments (member, parameters));
		}

		static JniObjectReference Reference (object handle) => new JniObjectReference (handle == null ? IntPtr.Zero : (IntPtr) handle, JniObjectReferenceType.Local);

		public sealed class JniInstanceMethods
		{
			readonly JniPeerMembers members;
			internal JniInstanceMethods (JniPeerMembers members) { this.members = members; }

			/// <summary>The stand-in Java class builds the whole object here; FinishCreateInstance has nothing left to run.</summary>
			public unsafe JniObjectReference StartCreateInstance (string constructorSignature, Type declaringType, JniArgumentValue* parameters) => Reference (members.Invoke ("<init>" + constructorSignature, null, parameters));
			public unsafe void FinishCreateInstance (string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters) { }
			public unsafe void InvokeVirtualVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => members.Invoke (encodedMember, self, parameters);
			public unsafe bool InvokeVirtualBooleanMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (bool) members.Invoke (encodedMember, self, parameters);
			public unsafe int InvokeVirtualInt32Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (int) members.Invoke (encodedMember, self, parameters);
			public unsafe long InvokeVirtualInt64Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (long) members.Invoke (encodedMember, self, parameters);
			public unsafe double InvokeVirtualDoubleMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (double) members.Invoke (encodedMember, self, parameters);
			public unsafe JniObjectReference InvokeVirtualObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Reference (members.Invoke (encodedMember, self, parameters));
		}

		public sealed class JniInstanceFields
		{
			readonly JniPeerMembers members;
			internal JniInstanceFields (JniPeerMembers members) { this.members = members; }

			/// <summary>
			/// No field goes through JavaClasses: each instance field read or write throws
			/// NoClassDefFoundError, even for a class JavaClasses stands in for, whereas
			/// Java.Interop reads or writes the field over JNI.
			/// </summary>
			public bool GetBooleanValue (string encodedMember, IJavaPeerable self) => throw members.NoJavaClass (encodedMember);
			public JniObjectReference GetObjectValue (string encodedMember, IJavaPeerable self) => throw members.NoJavaClass (encodedMember);
			public void SetValue (string encodedMember, IJavaPeerable self, bool value) => throw members.NoJavaClass (encodedMember);
			public void SetValue (string encodedMember, IJavaPeerable self, JniObjectReference value) => throw members.NoJavaClass (encodedMember);
		}

		public sealed class JniStaticMethods
		{
			readonly JniPeerMembers members;
			internal JniStaticMethods (JniPeerMembers members) { this.members = members; }

			public unsafe void InvokeVoidMethod (string encodedMember, JniArgumentValue* parameters) => members.Invoke (encodedMember, null, parameters);
			public unsafe bool InvokeBooleanMethod (string encodedMember, JniArgumentValue* parameters) => (bool) members.Invoke (encodedMember, null, parameters);
			public unsafe int InvokeInt32Method (string encodedMember, JniArgumentValue* parameters) => (int) members.Invoke (encodedMember, null, parameters);
			public unsafe long InvokeInt64Method (string encodedMember, JniArgumentValue* parameters) => (long) members.Invoke (encodedMember, null, parameters);
			public unsafe JniObjectReference InvokeObjectMethod (string encodedMember, JniArgumentValue* parameters) => Reference (members.Invoke (encodedMember, null, parameters));
		}

		public sealed class JniStaticFields
		{
			readonly JniPeerMembers members;
			internal JniStaticFields (JniPeerMembers members) { this.members = members; }

			/// <summary>
			/// Static fields throw the same way, where Java.Interop would read or set the Java
			/// class's static field.
			/// </summary>
			public JniObjectReference GetObjectValue (string encodedMember) => throw members.NoJavaClass (encodedMember);
			public void SetValue (string encodedMember, JniObjectReference value) => throw members.NoJavaClass (encodedMember);
		}
	}
}
