/*
 * Adapts the generic RPC channel call to ServiceRpcProxy: it sends the request and routes the
 * reply to the controller's MessageCB.
 */
using System;
using ProtoBuf;
using protocol;

namespace net
{
	public class Channel : IRpcChannel
	{
		public Channel(ServiceRpcProxy proxy)
		{
			this.mRpcProxy = proxy;
		}

		public void CallMethod<T>(uint service_index, uint method_index, IRpcController controller, T request, IExtensible responsePrototype, Action<IExtensible> done) where T : IExtensible
		{
			if (controller == null)
			{
				LSLog.Log(LSLogTag.Default, "已断网，无法发送协议");
				return;
			}
			// Throws InvalidCastException if the controller is not a Controller.
			Controller netController = (Controller)controller;
			// The done argument is ignored. Replies go only to netController.MessageCB.
			this.mRpcProxy.rpcRequest<T>(service_index, method_index, request, responsePrototype, netController.MessageCB);
		}

		private ServiceRpcProxy mRpcProxy;
	}
}
