using System;
using System.Collections.Generic;
using System.Threading;

namespace Brimeto.Ssi.DriverCommon
{
    /// <summary>
    /// Work items handed to a ProcessingQueue are processed one after another, in order, on the
    /// queue's own background thread: DoWork is raised for each item, and WorkException when a
    /// DoWork handler throws. With MaxQueueSize above 0, the oldest pending items are dropped so
    /// that no more than that many wait (the item being processed does not count).
    /// </summary>
    public class ProcessingQueue<T>
    {
        private readonly object _sync = new object();
        private readonly Queue<T> _items = new Queue<T>();
        private Thread _worker;
        private bool _busy;
        private bool _stopped;
        private int _maxQueueSize;

        /// <summary>
        /// Raised on the worker thread for each item.
        /// </summary>
        public event EventHandler<ProcessingQueueEventArgs<T>> DoWork;

        /// <summary>
        /// Raised on the worker thread when a DoWork handler throws; the queue goes on with the
        /// next item.
        /// </summary>
        public event EventHandler<ProcessingQueueExceptionEventArgs<T>> WorkException;

        /// <summary>
        /// Most items that may wait; 0 (the default) means no limit.
        /// </summary>
        public int MaxQueueSize
        {
            get
            {
                lock (_sync)
                {
                    return _maxQueueSize;
                }
            }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException(nameof(value), value, "The queue size must not be negative.");
                }
                lock (_sync)
                {
                    _maxQueueSize = value;
                    TrimToMaxSize();
                }
            }
        }

        /// <summary>
        /// Queues the item for processing. Items queued after Stop are ignored.
        /// </summary>
        public void QueueForWork(T item)
        {
            lock (_sync)
            {
                if (_stopped)
                {
                    return;
                }
                _items.Enqueue(item);
                TrimToMaxSize();
                EnsureWorker();
                Monitor.PulseAll(_sync);
            }
        }

        /// <summary>
        /// Blocks until every queued item has been processed. False when the queue was stopped
        /// before it became idle, or when called from a DoWork handler (the queue cannot become
        /// idle while its own worker waits).
        /// </summary>
        public bool WaitForIdle()
        {
            lock (_sync)
            {
                if (_worker != null && Thread.CurrentThread == _worker)
                {
                    return _items.Count == 0 && !_busy;
                }
                while ((_items.Count > 0 || _busy) && !_stopped)
                {
                    Monitor.Wait(_sync);
                }
                return _items.Count == 0 && !_busy;
            }
        }

        /// <summary>
        /// Drops every waiting item; an item being processed finishes.
        /// </summary>
        public void ClearWorkItems()
        {
            lock (_sync)
            {
                _items.Clear();
                Monitor.PulseAll(_sync);
            }
        }

        /// <summary>
        /// Drops the waiting items and ends the worker after the current item; later items are
        /// ignored.
        /// </summary>
        public void Stop()
        {
            lock (_sync)
            {
                _stopped = true;
                _items.Clear();
                Monitor.PulseAll(_sync);
            }
        }

        private void TrimToMaxSize()
        {
            if (_maxQueueSize <= 0)
            {
                return;
            }
            while (_items.Count > _maxQueueSize)
            {
                _items.Dequeue();
            }
        }

        private void EnsureWorker()
        {
            if (_worker != null)
            {
                return;
            }
            _worker = new Thread(WorkerLoop)
            {
                IsBackground = true,
                Name = "ProcessingQueue<" + typeof(T).Name + ">",
            };
            _worker.Start();
        }

        private void WorkerLoop()
        {
            while (true)
            {
                T item;
                lock (_sync)
                {
                    while (_items.Count == 0 && !_stopped)
                    {
                        Monitor.Wait(_sync);
                    }
                    if (_stopped)
                    {
                        _busy = false;
                        Monitor.PulseAll(_sync);
                        return;
                    }
                    item = _items.Dequeue();
                    _busy = true;
                }

                try
                {
                    DoWork?.Invoke(this, new ProcessingQueueEventArgs<T>(item));
                }
                catch (Exception ex)
                {
                    try
                    {
                        WorkException?.Invoke(this, new ProcessingQueueExceptionEventArgs<T>(item, ex));
                    }
                    catch (Exception)
                    {
                        // A failing exception handler must not end the worker.
                    }
                }
                finally
                {
                    lock (_sync)
                    {
                        _busy = false;
                        Monitor.PulseAll(_sync);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Data of ProcessingQueue.DoWork: the item to process.
    /// </summary>
    public class ProcessingQueueEventArgs<T> : EventArgs
    {
        public ProcessingQueueEventArgs(T work)
        {
            Work = work;
        }

        public T Work { get; }
    }

    /// <summary>
    /// Data of ProcessingQueue.WorkException: the item whose processing failed and the error.
    /// </summary>
    public class ProcessingQueueExceptionEventArgs<T> : ProcessingQueueEventArgs<T>
    {
        public ProcessingQueueExceptionEventArgs(T work, Exception exception)
            : base(work)
        {
            Exception = exception;
        }

        public Exception Exception { get; }
    }
}
