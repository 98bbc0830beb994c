/*
 * Links a Connection to message handlers. The constructor registers this proxy as the context for
 * the connection's request, response and error callbacks, and those callbacks forward to the
 * virtual handle* methods. The send methods wrap raw bytes in Request or Response messages. A
 * proxy built later on the same connection replaces these registrations.
 */
using protocol;

namespace net
{
	public class RpcProxy
	{
		public Controller m_Controller { get; set; }

		public RpcProxy(Connection conn)
		{
			this.m_Conn = conn;
			this.m_Conn.setRequestCallback(new Connection.ActionRequestDelegate(this.rpcHandleRequestCB), this);
			this.m_Conn.setResponseCallback(new Connection.ActionResponseDelegate(this.rpcHandleResponseCB), this);
			this.m_Conn.setErrorCallback(new Connection.ActionErrorDelegate(this.rpcHandleErrorCB), this);
		}

		public void ResetSerialNumber()
		{
			this.m_Conn.ResetSerialNumber();
		}

		public uint sendRequest(uint service_index, uint method_index, byte[] content)
		{
			Request request = new Request();
			request.request = content;
			request.service = service_index;
			request.method = method_index;
			// Returns the new identity, which is the key a matching response or error carries
			// back.
			return this.m_Conn.sendRequest(request);
		}

		public void sendResponse(uint identity, byte[] content)
		{
			Response response = new Response();
			response.response = content;
			this.m_Conn.sendResponse(identity, response);
		}

		public void sendError(uint identity, Error error)
		{
			this.m_Conn.sendError(identity, error);
		}

		public void rpcHandleRequestCB(uint identity, Request request, RpcProxy contextProxy)
		{
			// contextProxy is the proxy that registered, so a subclass's override of handleRequest
			// runs.
			contextProxy.handleRequest(identity, request);
		}

		public void rpcHandleResponseCB(uint identity, Response response, RpcProxy contextProxy)
		{
			contextProxy.handleResponse(identity, response);
		}

		public void rpcHandleErrorCB(uint identity, Error error, RpcProxy contextProxy)
		{
			contextProxy.handleError(identity, error);
		}

		public virtual void handleRequest(uint identity, Request request)
		{
		}

		public virtual void handleResponse(uint identity, Response response)
		{
		}

		public virtual void handleError(uint identity, Error error)
		{
		}

		protected Connection m_Conn;
	}
}
