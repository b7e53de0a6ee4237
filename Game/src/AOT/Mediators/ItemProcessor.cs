using System;
using System.Collections.Generic;

namespace AOT.Mediators
{
	/// <summary>
	/// Hands items to one handler, one after another. An item scheduled while the handler is still
	/// busy (from inside the handler, through a notification it sends) waits in a queue and is
	/// handled right after the current one, so the handler is never re-entered.
	/// </summary>
	public class ItemProcessor<T>
	{
		private readonly Action<T> mHandler;
		private readonly Queue<T> mPending = new Queue<T>();
		private bool mProcessing;

		public ItemProcessor(Action<T> handler)
		{
			mHandler = handler;
		}

		public void schedule(T item)
		{
			mPending.Enqueue(item);
			if (mProcessing)
			{
				return;
			}

			mProcessing = true;
			try
			{
				while (mPending.Count > 0)
				{
					mHandler(mPending.Dequeue());
				}
			}
			finally
			{
				// A throwing handler drops what is still queued, so the next schedule starts clean.
				mPending.Clear();
				mProcessing = false;
			}
		}
	}
}
