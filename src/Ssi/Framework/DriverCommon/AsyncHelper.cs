using System;
using System.Threading.Tasks;

namespace Brimeto.Ssi.DriverCommon
{
    /// <summary>
    /// Builds the Begin/End (IAsyncResult) pattern on a blocking method: BeginMethod runs it on
    /// the thread pool and calls the callback when it is done; EndMethod waits for the end and
    /// returns its result or throws its exception (the original one, not wrapped).
    /// </summary>
    public static class AsyncHelper
    {
        public static IAsyncResult BeginMethod<T>(Func<T> method, AsyncCallback callback, object state)
        {
            if (method == null)
            {
                throw new ArgumentNullException(nameof(method));
            }
            var task = new Task<T>(_ => method(), state);
            Start(task, callback);
            return task;
        }

        public static IAsyncResult BeginMethod(Action method, AsyncCallback callback, object state)
        {
            if (method == null)
            {
                throw new ArgumentNullException(nameof(method));
            }
            var task = new Task(_ => method(), state);
            Start(task, callback);
            return task;
        }

        /// <exception cref="ArgumentException">The result does not come from BeginMethod&lt;T&gt;.</exception>
        public static T EndMethod<T>(IAsyncResult asyncResult)
        {
            var task = asyncResult as Task<T>;
            if (task == null)
            {
                throw new ArgumentException("The IAsyncResult was not returned by AsyncHelper.BeginMethod<" + typeof(T).Name + ">.", nameof(asyncResult));
            }
            return task.GetAwaiter().GetResult();
        }

        /// <exception cref="ArgumentException">The result does not come from BeginMethod.</exception>
        public static void EndMethod(IAsyncResult asyncResult)
        {
            var task = asyncResult as Task;
            if (task == null)
            {
                throw new ArgumentException("The IAsyncResult was not returned by AsyncHelper.BeginMethod.", nameof(asyncResult));
            }
            task.GetAwaiter().GetResult();
        }

        private static void Start(Task task, AsyncCallback callback)
        {
            if (callback != null)
            {
                task.ContinueWith(t => callback(t), TaskContinuationOptions.ExecuteSynchronously);
            }
            task.Start(TaskScheduler.Default);
        }
    }
}
