/*
 * Tracks requests awaiting a reply, keyed by identity, each with its request, response prototype
 * and callback. ServiceRpcProxy pushes an entry when it sends, and gets and then pops that entry
 * when a response or error arrives.
 */
using System.Collections.Generic;
using ProtoBuf;
using protocol;

namespace net
{
	public class IdentityDic
	{
		public uint getCount()
		{
			return (uint)this.m_dictIdentity.Count;
		}

		public bool hasIdentity(uint identity)
		{
			return this.m_dictIdentity.ContainsKey(identity);
		}

		/// <summary>
		/// An unknown identity is logged, and all three outputs come back null.
		/// </summary>
		public void getRequestResponseAction(uint identity, out IExtensible request, out IExtensible response, out Controller.MessageCBDelegate done)
		{
			if (this.m_dictIdentity.ContainsKey(identity))
			{
				IdentityDic.RequestResponseAction requestResponseAction;
				this.m_dictIdentity.TryGetValue(identity, out requestResponseAction);
				request = requestResponseAction.request;
				done = requestResponseAction.done;
				response = requestResponseAction.response;
				return;
			}
			LSLog.LogError("getRequestResponseAction m_dictIdentity Has no identity " + identity.ToString());
			request = null;
			done = null;
			response = null;
		}

		public void pushRequestResponseAction(uint identity, IExtensible request, IExtensible response, Controller.MessageCBDelegate done)
		{
			IdentityDic.RequestResponseAction requestResponseAction = new IdentityDic.RequestResponseAction();
			requestResponseAction.request = request;
			requestResponseAction.done = done;
			requestResponseAction.response = response;
			// Dictionary.Add throws ArgumentException if the identity is already pending.
			this.m_dictIdentity.Add(identity, requestResponseAction);
		}

		/// <summary>
		/// Removing an unknown identity does nothing.
		/// </summary>
		public void popRequestResponseAction(uint identity)
		{
			if (this.m_dictIdentity.ContainsKey(identity))
			{
				this.m_dictIdentity.Remove(identity);
			}
		}

		/// <summary>
		/// Drops every pending call without invoking its callback.
		/// </summary>
		public void freeIdentities()
		{
			foreach (KeyValuePair<uint, IdentityDic.RequestResponseAction> entry in this.m_dictIdentity)
			{
				entry.Value.request = null;
				entry.Value.done = null;
				entry.Value.response = null;
			}
			this.m_dictIdentity.Clear();
		}

		private Dictionary<uint, IdentityDic.RequestResponseAction> m_dictIdentity = new Dictionary<uint, IdentityDic.RequestResponseAction>();

		private class RequestResponseAction
		{
			public IExtensible request { get; set; }

			public IExtensible response { get; set; }

			public Controller.MessageCBDelegate done { get; set; }
		}
	}
}
