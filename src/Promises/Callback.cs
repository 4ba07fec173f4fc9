/*
 * Holds one registered promise callback: its delegate, the outcome it waits for, and whether it
 * takes the settled value (an Action<T>) or nothing (an Action). All three are set once, in the
 * constructor.
 */
using System;

namespace Promises
{
	internal class Callback
	{
		#region Fields
		bool m_return;
		Delegate m_del;
		Condition m_cond;
		#endregion

		#region Ctor
		public Callback(Delegate del, Condition cond, bool returnValue)
		{
			Del = del;
			Cond = cond;
			IsReturnValue = returnValue;
		}
		#endregion

		#region Enums
		public enum Condition { Always, Success, Fail }
		#endregion

		#region Properties
		public bool IsReturnValue
		{
			get { return m_return; }
			private set { m_return = value; }
		}

		public Delegate Del
		{
			get { return m_del; }
			private set { m_del = value; }
		}

		public Callback.Condition Cond
		{
			get { return m_cond; }
			private set { m_cond = value; }
		}
		#endregion
	}
}
