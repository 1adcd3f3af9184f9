// Stand-in for Java.Interop (part of Mono.Android): the peer-member tables the binding classes call.
// There is no Java VM here, so any call that would cross into Java throws NoJava.Error.
using System;

namespace Java.Interop
{
    public interface IJavaPeerable { }

    public struct JniObjectReference
    {
        public JniObjectReference(IntPtr handle) { Handle = handle; }
        public IntPtr Handle { get; }
    }

    public struct JniArgumentValue
    {
        readonly long value; // unmanaged, so the bindings can stackalloc it
        public JniArgumentValue(bool value) { this.value = value ? 1 : 0; }
        public JniArgumentValue(int value) { this.value = value; }
        public JniArgumentValue(long value) { this.value = value; }
        public JniArgumentValue(float value) { this.value = BitConverter.SingleToInt32Bits(value); }
        public JniArgumentValue(double value) { this.value = BitConverter.DoubleToInt64Bits(value); }
        public JniArgumentValue(IntPtr value) { this.value = value.ToInt64(); }
    }

    public sealed class JniType
    {
        public JniType(string name) { Name = name; }
        public string Name { get; }
        // No class is loaded without a VM: the reference stays empty.
        public JniObjectReference PeerReference => default;
    }

    public class JniPeerMembers
    {
        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType)
        {
            JniPeerType = new JniType(jniPeerTypeName);
            ManagedPeerType = managedPeerType;
            InstanceMethods = new JniInstanceMethods();
            StaticMethods = new JniStaticMethods();
        }
        public JniType JniPeerType { get; }
        public Type ManagedPeerType { get; }
        public JniInstanceMethods InstanceMethods { get; }
        public JniStaticMethods StaticMethods { get; }
    }

    /// <summary>
    /// Every member throws NotSupportedException, while in Java.Interop these create the Java
    /// instance or invoke the Java method through JNI.
    /// </summary>
    public unsafe sealed class JniInstanceMethods
    {
        public JniObjectReference StartCreateInstance(string signature, Type declaringType, JniArgumentValue* args) => throw NoJava.Error(signature);
        public void FinishCreateInstance(string signature, IJavaPeerable self, JniArgumentValue* args) => throw NoJava.Error(signature);
        public void InvokeAbstractVoidMethod(string id, IJavaPeerable self, JniArgumentValue* args) => throw NoJava.Error(id);
        public bool InvokeAbstractBooleanMethod(string id, IJavaPeerable self, JniArgumentValue* args) => throw NoJava.Error(id);
        public void InvokeVirtualVoidMethod(string id, IJavaPeerable self, JniArgumentValue* args) => throw NoJava.Error(id);
        public bool InvokeVirtualBooleanMethod(string id, IJavaPeerable self, JniArgumentValue* args) => throw NoJava.Error(id);
        public int InvokeVirtualInt32Method(string id, IJavaPeerable self, JniArgumentValue* args) => throw NoJava.Error(id);
        public JniObjectReference InvokeVirtualObjectMethod(string id, IJavaPeerable self, JniArgumentValue* args) => throw NoJava.Error(id);
        public void InvokeNonvirtualVoidMethod(string id, IJavaPeerable self, JniArgumentValue* args) => throw NoJava.Error(id);
        public int InvokeNonvirtualInt32Method(string id, IJavaPeerable self, JniArgumentValue* args) => throw NoJava.Error(id);
        public float InvokeNonvirtualSingleMethod(string id, IJavaPeerable self, JniArgumentValue* args) => throw NoJava.Error(id);
        public JniObjectReference InvokeNonvirtualObjectMethod(string id, IJavaPeerable self, JniArgumentValue* args) => throw NoJava.Error(id);
    }

    /// <summary>
    /// Both calls throw NotSupportedException, while Java.Interop would invoke the static Java
    /// method.
    /// </summary>
    public unsafe sealed class JniStaticMethods
    {
        public void InvokeVoidMethod(string id, JniArgumentValue* args) => throw NoJava.Error(id);
        public JniObjectReference InvokeObjectMethod(string id, JniArgumentValue* args) => throw NoJava.Error(id);
    }

    /// <summary>Maps Java class names to managed types through the tables the bindings register.</summary>
    public static class TypeManager
    {
        static readonly System.Collections.Generic.List<(string Package, Converter<string, Type> Lookup)> packages = new();

        public static void RegisterPackages(string[] packageNames, Converter<string, Type>[] lookups)
        {
            lock (packages)
                for (int i = 0; i < packageNames.Length; i++)
                    packages.Add((packageNames[i], lookups[i]));
        }

        /// <summary>Finds "javaType:Managed.Type" in an ordinal-sorted table; null when absent.</summary>
        public static string LookupTypeMapping(string[] mappings, string javaType)
        {
            int lo = 0, hi = mappings.Length - 1;
            while (lo <= hi) {
                int mid = (lo + hi) / 2;
                string entry = mappings[mid];
                int colon = entry.IndexOf(':');
                int c = string.CompareOrdinal(entry.Substring(0, colon), javaType);
                if (c == 0)
                    return entry.Substring(colon + 1);
                if (c < 0) lo = mid + 1; else hi = mid - 1;
            }
            return null;
        }
    }

    static class NoJava
    {
        public static Exception Error(string what) =>
            new NotSupportedException($"No Java VM in the Mono.Android stand-in: {what}");
    }
}
