/*
 * Carries the state of one RPC call: the identity of the request being served, the reply callback
 * used by Channel, a failure text and a cancel flag.
 */
using System;
using ProtoBuf;
using protocol;

namespace net
{
	public class Controller : IRpcController
	{
		public uint identity { get; set; }

		public Controller.MessageCBDelegate MessageCB { get; set; }

		public delegate void MessageCBDelegate(IExtensible request, IExtensible response, IExtensible error);

		public bool Failed { get { return this.ErrorText != null; } }

		public string ErrorText { get; private set; }

		public void Reset() { this.ErrorText = null; this.canceled = false; }

		/// <summary>
		/// Only one cancel callback is kept, since NotifyOnCancel replaces any earlier one. It is
		/// invoked with null.
		/// </summary>
		public void StartCancel() { this.canceled = true; if (this.cancelCallback != null) this.cancelCallback(null); }

		public void SetFailed(string reason) { this.ErrorText = reason; }

		public bool IsCanceled() { return this.canceled; }

		public void NotifyOnCancel(Action<object> callback) { this.cancelCallback = callback; }

		private bool canceled;

		private Action<object> cancelCallback;
	}
}
