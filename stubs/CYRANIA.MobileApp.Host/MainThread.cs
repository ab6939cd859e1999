// Stand-in for the Android head (CYRANIA.MobileApp.Droid), which cannot be built here: the UI
// thread of the running app. One thread runs the queued actions in order; like Android's UI
// thread it has a SynchronizationContext that posts to the same queue, so the app's awaits
// resume on it. Stopping it is like ending the app's process: what is still queued or posted
// later is dropped.
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

namespace CYRANIA.MobileApp.Host
{
    public sealed class MainThread
    {
        private readonly BlockingCollection<Action> _queue = new BlockingCollection<Action>();

        private readonly Thread _thread;

        private MainThread()
        {
            _thread = new Thread(Run) { IsBackground = true, Name = "main" };
            _thread.Start();
        }

        /// <summary>
        /// The main thread of the app that runs now.
        /// </summary>
        public static MainThread Current { get; private set; }

        /// <summary>
        /// True on this main thread.
        /// </summary>
        public bool IsCurrent => Thread.CurrentThread == _thread;

        public static MainThread Start()
        {
            return Current = new MainThread();
        }

        public void Stop()
        {
            _queue.CompleteAdding();
        }

        public void Post(Action action)
        {
            try
            {
                _queue.Add(action);
            }
            catch (InvalidOperationException)
            {
                // Stopped: dropped.
            }
        }

        /// <summary>
        /// Runs the function on the main thread; the task ends with its result or its exception.
        /// </summary>
        public Task<T> InvokeAsync<T>(Func<T> function)
        {
            var result = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            Post(() =>
            {
                try
                {
                    result.SetResult(function());
                }
                catch (Exception ex)
                {
                    result.SetException(ex);
                }
            });
            return result.Task;
        }

        private void Run()
        {
            SynchronizationContext.SetSynchronizationContext(new MainThreadSynchronizationContext(this));
            foreach (var action in _queue.GetConsumingEnumerable())
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    // On a phone this ends the app; here it is printed and kept for the tests.
                    AppHost.ReportError(ex);
                }
            }
        }

        private class MainThreadSynchronizationContext : SynchronizationContext
        {
            private readonly MainThread _mainThread;

            public MainThreadSynchronizationContext(MainThread mainThread)
            {
                _mainThread = mainThread;
            }

            public override void Post(SendOrPostCallback callback, object state)
            {
                _mainThread.Post(() => callback(state));
            }

            public override void Send(SendOrPostCallback callback, object state)
            {
                if (_mainThread.IsCurrent)
                    callback(state);
                else
                    _mainThread.InvokeAsync(() => { callback(state); return true; }).GetAwaiter().GetResult();
            }

            public override SynchronizationContext CreateCopy()
            {
                return this;
            }
        }
    }
}
