// Stand-in for Matcha.BackgroundService (not served here): each added task runs its
// StartJob on a timer at its own interval while the service is started.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Matcha.BackgroundService
{
    public interface IPeriodicTask
    {
        TimeSpan Interval { get; set; }
        Task<bool> StartJob();
    }

    public class BackgroundAggregatorService
    {
        public static BackgroundAggregatorService Instance { get; } = new BackgroundAggregatorService();

        readonly List<Func<IPeriodicTask>> factories = new List<Func<IPeriodicTask>>();
        readonly List<Timer> timers = new List<Timer>();

        public static bool IsRunning => Instance.timers.Count > 0;

        public static void Add(Func<IPeriodicTask> factory)
        {
            lock (Instance) Instance.factories.Add(factory);
        }

        public static void Add<T>(Func<T> factory) where T : IPeriodicTask
        {
            Add(() => (IPeriodicTask)factory());
        }

        public static void StartBackgroundService()
        {
            lock (Instance)
            {
                if (Instance.timers.Count > 0) return;
                foreach (var factory in Instance.factories)
                {
                    var task = factory();
                    Instance.timers.Add(new Timer(async _ => { try { await task.StartJob(); } catch (Exception) { } },
                        null, task.Interval, task.Interval));
                }
            }
        }

        public static void StopBackgroundService()
        {
            lock (Instance)
            {
                foreach (var timer in Instance.timers) timer.Dispose();
                Instance.timers.Clear();
            }
        }

        public void Clear()
        {
            StopBackgroundService();
            lock (Instance) factories.Clear();
        }
    }
}
