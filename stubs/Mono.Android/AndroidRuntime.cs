// Stand-in for Android.Runtime (part of Mono.Android): registration attributes, handles and the
// JNIEnv calls the binding classes make. No Java VM: calls into Java throw NoJava.Error.
using System;
using Java.Interop;

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name) { Name = name; }
        public RegisterAttribute(string name, string signature, string connector) : this(name) { Signature = signature; Connector = connector; }
        public string Name { get; }
        public string Signature { get; }
        public string Connector { get; }
        public bool DoNotGenerateAcw { get; set; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class IntDefinitionAttribute : Attribute
    {
        public IntDefinitionAttribute(string constantMember) { ConstantMember = constantMember; }
        public string ConstantMember { get; }
        public string JniField { get; set; }
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute { }

    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    public enum JniHandleOwnership { DoNotTransfer = 0, TransferLocalRef = 1, TransferGlobalRef = 2 }

    public struct JValue
    {
        readonly long value; // unmanaged, so the bindings can stackalloc it
        public JValue(bool value) { this.value = value ? 1 : 0; }
        public JValue(int value) { this.value = value; }
        public JValue(long value) { this.value = value; }
        public JValue(float value) { this.value = BitConverter.SingleToInt32Bits(value); }
        public JValue(double value) { this.value = BitConverter.DoubleToInt64Bits(value); }
        public JValue(IntPtr value) { this.value = value.ToInt64(); }
    }

    public class XAPeerMembers : JniPeerMembers
    {
        public XAPeerMembers(string jniPeerTypeName, Type managedPeerType) : base(jniPeerTypeName, managedPeerType) { }
    }

    public static class JNINativeWrapper
    {
        // Without a VM there is no exception marshalling to add: the callback is used as it is.
        public static Delegate CreateDelegate(Delegate dlg) => dlg;
    }

    public static unsafe class JNIEnv
    {
        /// <summary>
        /// Each JNIEnv call below that would reach Java throws this NotSupportedException, while in
        /// Xamarin.Android the same calls go through JNI into the running Java VM.
        /// </summary>
        static Exception NoJava(string what) => new NotSupportedException($"No Java VM in the Mono.Android stand-in: {what}");

        public static IntPtr StartCreateInstance(string jniClassName, string signature, params JValue[] args) => throw NoJava(jniClassName);
        public static void FinishCreateInstance(IntPtr instance, string signature, params JValue[] args) => throw NoJava(signature);
        public static IntPtr GetMethodID(IntPtr kls, string name, string signature) => throw NoJava(name);
        public static IntPtr GetObjectClass(IntPtr handle) => throw NoJava(nameof(GetObjectClass));
        public static bool IsInstanceOf(IntPtr handle, IntPtr klass) => throw NoJava(nameof(IsInstanceOf));
        public static string GetClassNameFromInstance(IntPtr handle) => throw NoJava(nameof(GetClassNameFromInstance));
        public static IntPtr NewGlobalRef(IntPtr handle) => throw NoJava(nameof(NewGlobalRef));
        // Nothing is ever allocated, so releasing is a no-op.
        public static void DeleteGlobalRef(IntPtr handle) { }
        public static void DeleteLocalRef(IntPtr handle) { }
        /// <summary>
        /// A null peer gives IntPtr.Zero as in Xamarin.Android, but any other peer throws here
        /// instead of getting a local reference.
        /// </summary>
        public static IntPtr ToLocalJniHandle(IJavaObject value) => value == null ? IntPtr.Zero : throw NoJava(nameof(ToLocalJniHandle));
        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod) => throw NoJava(nameof(CallVoidMethod));
        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => throw NoJava(nameof(CallVoidMethod));
        public static bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod) => throw NoJava(nameof(CallBooleanMethod));
        public static bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => throw NoJava(nameof(CallBooleanMethod));
        public static int CallIntMethod(IntPtr jobject, IntPtr jmethod) => throw NoJava(nameof(CallIntMethod));
        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod) => throw NoJava(nameof(CallObjectMethod));
        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => throw NoJava(nameof(CallObjectMethod));
    }

    public static class CharSequence
    {
        public static IntPtr ToLocalJniHandle(Java.Lang.ICharSequence value) => JNIEnv.ToLocalJniHandle(value);
        /// <summary>
        /// A non-null string is wrapped and then passed to JNIEnv.ToLocalJniHandle, so it ends in
        /// the NotSupportedException rather than in a Java string handle.
        /// </summary>
        public static IntPtr ToLocalJniHandle(string value) => value == null ? IntPtr.Zero : JNIEnv.ToLocalJniHandle(new Java.Lang.String(value));
    }

    public static class ResourceIdManager
    {
        /// <summary>True once the resource designers asked for their ids; the ids here are final, so nothing is rewritten.</summary>
        public static bool IdsUpdated { get; private set; }
        /// <summary>
        /// Xamarin.Android rewrites the library resource ids through the app's Resource class here,
        /// but this stub only records that the call was made.
        /// </summary>
        public static void UpdateIdValues() => IdsUpdated = true;
    }
}
