/*
 * Declares per-call RPC control: failure state with error text, reset, and cancellation with
 * callback registration.
 */
using System;

namespace protocol
{
	public interface IRpcController
	{
		bool Failed
		{
			get;
		}
		string ErrorText
		{
			get;
		}
		void Reset();
		void StartCancel();
		void SetFailed(string reason);
		bool IsCanceled();
		void NotifyOnCancel(Action<object> callback);
	}
}
