/*
 * A single-shot promise: until it settles, callbacks wait in m_callbacks. Settle stores the value,
 * sets exactly one outcome flag, runs the queue through Run and empties it. Run skips a callback
 * whose condition does not match the outcome, and otherwise calls its delegate with or without the
 * value. Registration methods return this, so calls chain. The non-generic Deferred fixes the
 * value type to object.
 */
using System;
using System.Collections.Generic;

namespace Promises
{
	public class Deferred : Deferred<object>
	{
	}
}

namespace Promises
{
	/// <summary>
	/// Settles once, by Resolve or Reject. Callbacks run in the order added; one added after
	/// settling runs at once when its condition holds.
	/// </summary>
	public class Deferred<T> : Promise<T>
	{
		#region Fields
		bool m_resolved;
		bool m_rejected;
		T m_value;
		readonly List<Callback> m_callbacks = new List<Callback>();
		#endregion

		#region Properties
		public bool IsResolved
		{
			get { return m_resolved; }
		}

		public bool IsRejected
		{
			get { return m_rejected; }
		}

		public bool IsFulfilled
		{
			get { return m_resolved || m_rejected; }
		}
		#endregion

		#region Settling
		public Promise<T> Resolve(T value)
		{
			return Settle(value, true);
		}

		public Promise<T> Reject(T value)
		{
			return Settle(value, false);
		}

		Promise<T> Settle(T value, bool resolved)
		{
			// Only the first Resolve or Reject counts; later calls keep the stored value and
			// outcome.
			if (IsFulfilled) return this;
			m_value = value;
			m_resolved = resolved;
			m_rejected = !resolved;
			// The flags are set before this loop, so a callback that registers another makes Add
			// run it at once instead of changing the list being enumerated.
			foreach (Callback callback in m_callbacks) Run(callback);
			m_callbacks.Clear();
			return this;
		}
		#endregion

		#region Callbacks
		public Promise Done(Action callback)
		{
			return Add(callback, Callback.Condition.Success, false);
		}

		public Promise Fail(Action callback)
		{
			return Add(callback, Callback.Condition.Fail, false);
		}

		public Promise Always(Action callback)
		{
			return Add(callback, Callback.Condition.Always, false);
		}

		public Promise<T> Done(Action<T> callback)
		{
			return Add(callback, Callback.Condition.Success, true);
		}

		public Promise<T> Done(IEnumerable<Action<T>> callbacks)
		{
			foreach (Action<T> callback in callbacks) Done(callback);
			return this;
		}

		public Promise<T> Fail(Action<T> callback)
		{
			return Add(callback, Callback.Condition.Fail, true);
		}

		public Promise<T> Fail(IEnumerable<Action<T>> callbacks)
		{
			foreach (Action<T> callback in callbacks) Fail(callback);
			return this;
		}

		public Promise<T> Always(Action<T> callback)
		{
			return Add(callback, Callback.Condition.Always, true);
		}

		public Promise<T> Always(IEnumerable<Action<T>> callbacks)
		{
			foreach (Action<T> callback in callbacks) Always(callback);
			return this;
		}

		Promise<T> Add(Delegate del, Callback.Condition cond, bool returnValue)
		{
			Callback callback = new Callback(del, cond, returnValue);
			if (IsFulfilled) Run(callback);
			else m_callbacks.Add(callback);
			return this;
		}

		void Run(Callback callback)
		{
			// Always passes both checks, so it runs on either outcome.
			if (callback.Cond == Callback.Condition.Success && !m_resolved) return;
			if (callback.Cond == Callback.Condition.Fail && !m_rejected) return;
			// The cast matches the delegate kind stored by Add: the Action<T> overloads pass true,
			// the Action overloads pass false.
			if (callback.IsReturnValue) ((Action<T>)callback.Del)(m_value);
			else ((Action)callback.Del)();
		}
		#endregion
	}
}
