// Stand-in for UniTask's AsyncLazy, which no registry serves here: a small working version on
// System.Threading.Tasks.
using System;
using System.Threading.Tasks;

namespace Cysharp.Threading.Tasks
{
    /// <summary>
    /// Starts its factory's task on the first read of Task and hands every reader that same task.
    /// </summary>
    public class AsyncLazy
    {
        private readonly Lazy<Task> _task;

        public AsyncLazy(Func<Task> taskFactory)
        {
            _task = new Lazy<Task>(taskFactory);
        }

        public Task Task => _task.Value;
    }
}
