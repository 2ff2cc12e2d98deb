/*
 * Shares a cancellation flag and a list of cancel callbacks between an operation and whoever may
 * cancel it. RequestCancelation sets the flag and runs every registered callback, while the
 * operation polls ThrowIfCanceled.
 */
using System;
using System.Collections.Generic;
using Brimeto.Ssi.Connection;

namespace Brimeto.Ssi.Driver.XNPCommon
{
  internal class ProgressCallback
  {
    private readonly object _locker = new object();

    private readonly List<Action> _cancelDelegates = new List<Action>();

    public bool IsCancelationRequested { get; private set; }

    /// <summary>
    /// Throws an OperationCancelationException if Cancelation was requested
    /// </summary>
    public void ThrowIfCanceled()
    {
      if (IsCancelationRequested)
        throw new OperationCanceledException("Connection has been canceled.");
    }

    /// <summary>
    /// Clears only the flag; registered delegates stay in place.
    /// </summary>
    public void Reset()
    {
      IsCancelationRequested = false;
    }

    public void RequestCancelation()
    {
      IsCancelationRequested = true;
      // Callbacks run in registration order while the lock is held, so Add or RemoveCancelDelegate
      // calls from other threads wait until all of them finish.
      lock (_locker)
      {
        foreach (var action in _cancelDelegates)
        {
          action();
        }
      }
    }

    public void AddCancelDelegate(Action action)
    {
      lock (_locker)
      {
        _cancelDelegates.Add(action);
      }
    }

    public void RemoveCancelDelegate(Action action)
    {
      lock (_locker)
      {
        _cancelDelegates.Remove(action);
      }
    }
  }
}
