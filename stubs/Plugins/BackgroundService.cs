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

        /// <summary>One task of each type: a type already added is not added again.</summary>
        readonly Dictionary<Type, Func<IPeriodicTask>> factories = new Dictionary<Type, Func<IPeriodicTask>>();
        readonly List<Timer> timers = new List<Timer>();

        public static bool IsRunning => Instance.timers.Count > 0;

        public static void Add<T>(Func<T> factory) where T : IPeriodicTask
        {
            lock (Instance) Instance.factories.TryAdd(typeof(T), () => factory());
        }

        public static void StartBackgroundService()
        {
            lock (Instance)
            {
                if (Instance.timers.Count > 0) return;
                foreach (var factory in Instance.factories.Values)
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
