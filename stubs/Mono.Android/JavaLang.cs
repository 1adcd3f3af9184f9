// Stand-in for Java.Lang (part of Mono.Android): the base peer class and the string types the
// bindings call. Peers hold a handle but there is no Java object behind it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
    public interface ICharSequence : IJavaObject { }

    public class Object : IJavaObject, IJavaPeerable
    {
        static readonly JniPeerMembers members = new XAPeerMembers("java/lang/Object", typeof(Object));
        IntPtr handle;

        public Object() { }
        public Object(IntPtr handle, JniHandleOwnership transfer) { this.handle = handle; }

        public IntPtr Handle => handle;
        public virtual JniPeerMembers JniPeerMembers => members;
        protected virtual IntPtr ThresholdClass => IntPtr.Zero;
        protected virtual Type ThresholdType => typeof(Object);

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer) => handle = value;

        /// <summary>Only a null reference can be wrapped without a VM.</summary>
        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject =>
            handle == IntPtr.Zero ? null : throw new NotSupportedException("No Java VM in the Mono.Android stand-in: GetObject");
        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject =>
            GetObject<T>(handle, transfer);

        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }
        protected virtual void Dispose(bool disposing) => handle = IntPtr.Zero;
    }

    public sealed class String : Object, ICharSequence
    {
        readonly string value;
        public String(string value) { this.value = value; }
        public override string ToString() => value;
    }

    public sealed class StringBuilder : Object, ICharSequence
    {
        readonly System.Text.StringBuilder value = new System.Text.StringBuilder();
        public override string ToString() => value.ToString();
    }
}
