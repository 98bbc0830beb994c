/*
 * Runs RPC calls on top of RpcProxy in both directions. rpcRequest serializes an outgoing request,
 * sends it, and records the response prototype and callback under the returned identity in
 * mActiveIdentityDic. When the reply arrives, handleResponse or handleError looks up and removes
 * that entry, then calls the callback with either the response or the error. handleRequest serves
 * incoming calls: it finds the service in the repository, decodes the body into the service's
 * request prototype and calls the service with the shared m_Controller, which must be set before
 * requests arrive.
 */
using System;
using System.IO;
using ProtoBuf;
using protocol;

namespace net
{
	public class ServiceRpcProxy : RpcProxy
	{
		public ServiceRpcProxy(Connection conn) : base(conn)
		{
		}

		public ServiceRpcProxy(Connection conn, ServiceRepository serviceReository) : base(conn)
		{
			this.mServiceRepository = serviceReository;
		}

		public void rpcRequest<T>(uint service_index, uint method_index, T request, IExtensible response, Controller.MessageCBDelegate done) where T : IExtensible
		{
			try
			{
				using (MemoryStream memoryStream = new MemoryStream())
				{
					this.Serialize<T>(memoryStream, request);
					// A new-session request resets the connection serial before it is sent, so its
					// frame carries serial 0.
					if (request is C2NNewSessionRequest)
					{
						this.ResetSerialNumber();
					}
					uint identity = base.sendRequest(service_index, method_index, memoryStream.ToArray());
					// A call whose response prototype is protocol.Void registers nothing, so its
					// callback is never called.
					if (!(response.GetType() == new protocol.Void().GetType()))
					{
						this.mActiveIdentityDic.pushRequestResponseAction(identity, request, response, done);
					}
				}
			}
			catch (Exception ex)
			{
				LSLog.LogError("rpcRequest error:" + ((ex != null) ? ex.ToString() : null));
			}
		}

		public override void handleRequest(uint identity, Request rpc_request)
		{
			try
			{
				if (rpc_request != null)
				{
					IService service = this.mServiceRepository.getServiceByIndex((int)rpc_request.service);
					if (service == null)
					{
						// A request for an unknown service index is dropped without a log.
						return;
					}
					IExtensible requestPrototype = service.GetRequestPrototype(rpc_request.method);
					using (MemoryStream memoryStream = new MemoryStream(rpc_request.request))
					{
						this.Deserialize<IExtensible>(memoryStream, ref requestPrototype);
						// The identity is stored on the shared controller, so the service sees the
						// identity of the call it is handling.
						this.m_Controller.identity = identity;
						service.CallMethod(rpc_request.method, this.m_Controller, requestPrototype, null);
					}
				}
				else
				{
					LSLog.LogErrorFormat("handleRequest rpc_request == null:{0}:", new object[]
					{
						identity
					});
				}
			}
			catch (Exception ex)
			{
				LSLog.LogError("handleRequest error:" + ((ex != null) ? ex.ToString() : null));
				LSLog.LogError("handleRequest error:" + ((ex != null) ? ex.StackTrace : null));
			}
		}

		public override void handleResponse(uint identity, Response rpc_response)
		{
			try
			{
				if (rpc_response != null)
				{
					IExtensible request = null;
					IExtensible response = null;
					Controller.MessageCBDelegate done = null;
					this.mActiveIdentityDic.getRequestResponseAction(identity, out request, out response, out done);
					// The entry is popped before decoding, so a second response with the same
					// identity finds nothing and logs.
					this.mActiveIdentityDic.popRequestResponseAction(identity);
					using (MemoryStream memoryStream = new MemoryStream(rpc_response.response))
					{
						// With no prototype the body is not decoded, and a registered done still
						// runs with a null response.
						if (response == null)
						{
							if (request == null)
							{
								LSLog.Log(LSLogTag.Default, "handleResponse response type response == null, request == null!  identity " + identity.ToString() + " " + DateTime.Now.ToString());
							}
							else
							{
								LSLog.Log(LSLogTag.Default, string.Concat(new string[]
								{
									"handleResponse response type response == null, request  type  ",
									request.GetType().ToString(),
									"  identity ",
									identity.ToString(),
									" ",
									DateTime.Now.ToString()
								}));
							}
						}
						else
						{
							this.Deserialize<IExtensible>(memoryStream, ref response);
						}
					}
					if (done == null)
					{
						if (request == null)
						{
							LSLog.Log(LSLogTag.Default, "handleResponse response type response == null, request == null!  identity " + identity.ToString() + " " + DateTime.Now.ToString());
						}
						else
						{
							LSLog.Log(LSLogTag.Default, string.Concat(new string[]
							{
								"handleResponse response type response == null, request  type  ",
								request.GetType().ToString(),
								"  identity ",
								identity.ToString(),
								" ",
								DateTime.Now.ToString()
							}));
						}
						return;
					}
					done(request, response, null);
				}
				else
				{
					LSLog.LogErrorFormat("handleResponse rpc_response == null:{0}:", new object[]
					{
						identity
					});
				}
			}
			catch (Exception ex)
			{
				LSLog.LogError("handleResponse error:" + ((ex != null) ? ex.ToString() : null));
				LSLog.LogError("handleResponse error:" + ((ex != null) ? ex.StackTrace : null));
			}
		}

		public override void handleError(uint identity, Error rpc_error)
		{
			IExtensible request = null;
			IExtensible response = null;
			Controller.MessageCBDelegate done = null;
			if (this.mActiveIdentityDic == null)
			{
				LSLog.LogError("mActiveIdentityDic is null!");
			}
			this.mActiveIdentityDic.getRequestResponseAction(identity, out request, out response, out done);
			this.mActiveIdentityDic.popRequestResponseAction(identity);
			if (done != null && rpc_error != null)
			{
				// The error reaches the callback as the third argument, with a null response.
				done(request, null, rpc_error);
				return;
			}
			LSLog.Log(LSLogTag.Default, "Error Code " + rpc_error.code.ToString());
			LSLog.LogError(string.Format("identity:{0},request:{1}", identity, request));
		}

		private void Serialize<T>(MemoryStream ms, T t)
		{
			new SocketSerializer().Serialize(ms, t);
		}

		private void Deserialize<T>(MemoryStream ms, ref T t) where T : class
		{
			new SocketSerializer().Deserialize(ms, t, t.GetType());
		}

		private ServiceRepository mServiceRepository;

		private IdentityDic mActiveIdentityDic = new IdentityDic();

		private IdentityDic mPassiveIdentityDic = new IdentityDic();
	}
}
