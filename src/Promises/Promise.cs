/*
 * Declares the promise contracts: a base promise that registers callbacks for success, failure or
 * either outcome and reports its state, and a generic form whose callbacks receive a T value.
 */
#region

using System;
using System.Collections.Generic;

#endregion

namespace Promises
{
  public interface Promise
  {
    Promise Done(Action callback);
    Promise Fail(Action callback);
    Promise Always(Action callback);
    bool IsRejected { get; }
    bool IsResolved { get; }
    bool IsFulfilled { get; }
  }

  public interface Promise<T> : Promise
  {
    Promise<T> Done(Action<T> callback);
    /// <summary>
    /// Each registration returns a promise, so calls can be chained; these overloads take a
    /// sequence of callbacks in one call.
    /// </summary>
    Promise<T> Done(IEnumerable<Action<T>> callbacks);
    Promise<T> Fail(Action<T> callback);
    Promise<T> Fail(IEnumerable<Action<T>> callbacks);
    Promise<T> Always(Action<T> callback);
    Promise<T> Always(IEnumerable<Action<T>> callbacks);
  }
}
