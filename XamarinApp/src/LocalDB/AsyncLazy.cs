/*
 * Defers creating a value until it is first awaited, then runs its factory once on the thread pool
 * and gives every awaiter the same task.
 */
using System;
using System.Threading.Tasks;

namespace XamarinApp.LocalDB
{
    public class AsyncLazy<T> : Lazy<Task<T>>
    {
        readonly Lazy<Task<T>> instance;

        public AsyncLazy(Func<T> factory)
        {
            instance = new Lazy<Task<T>>(() => Task.Run(factory));
        }

        public AsyncLazy(Func<Task<T>> factory)
        {
            instance = new Lazy<Task<T>>(() => Task.Run(factory));
        }

        /// <summary>
        /// Lets the object itself be awaited.
        /// </summary>
        public System.Runtime.CompilerServices.TaskAwaiter<T> GetAwaiter()
        {
            return instance.Value.GetAwaiter();
        }
    }
}
