/*
 * Runs actions on the Android main thread: inline when already there, otherwise posted through
 * Device.BeginInvokeOnMainThread.
 */
using System;
using DevExpress.XamarinForms.Core.Utils;
using Xamarin.Forms;

namespace DevExpress.XamarinForms.Core.Android.Utils {
    public static class ThreadUtils {
        public static bool IsMainThread {
            // A thread without a Looper gets null here, so it counts as not main.
            get { return global::Android.OS.Looper.MyLooper() == global::Android.OS.Looper.MainLooper; }
        }

        public static void RunSafe(Action action) {
            if(IsMainThread) {
                action.Invoke();
            } else {
                // The posted action runs later, so RunSafe returns before it executes.
                Device.BeginInvokeOnMainThread(action);
            }
        }
    }
}
