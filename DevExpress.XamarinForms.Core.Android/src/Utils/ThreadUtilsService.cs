/*
 * Exposes the main-Looper comparison through IPlatformThreadUtilsService, as a Java.Lang.Object
 * subclass.
 */
using System;
using DevExpress.XamarinForms.Core.Utils;
using Java.Lang;

namespace DevExpress.XamarinForms.Core.Android.Utils {
    class ThreadUtilsService : Java.Lang.Object, IPlatformThreadUtilsService {
        public bool IsMainThread { get { return global::Android.OS.Looper.MyLooper() == global::Android.OS.Looper.MainLooper; } }
    }
}
