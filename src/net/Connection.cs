/*
 * Frames outgoing RPC messages and decodes incoming ones for the proxy layer. sendRequest,
 * sendResponse, sendError and heartBeatTimeout all go through sendMessage, which wraps the message
 * in a Packet, serializes it and passes the framed bytes to Send. recieiveMessage parses a Packet
 * and dispatches it by type to the error, response or request handler. That handler deserializes
 * the body and calls the delegate set by the matching set*Callback, so those delegates must be set
 * before packets arrive; RpcProxy's constructor sets them.
 */
using System;
using System.IO;
using System.Net;
using ProtoBuf;
using protocol;

namespace net
{
	public class Connection
	{
		/// <summary>
		/// Sets the serial that is echoed in each outgoing frame back to 0. ServiceRpcProxy does
		/// this before a new-session request.
		/// </summary>
		public void ResetSerialNumber()
		{
			this.serialNumber = 0U;
		}

		public uint GetSerialNumber()
		{
			return this.serialNumber;
		}

		/// <summary>
		/// Empty here. sendMessage passes every framed packet to this method, so bytes reach a
		/// transport only through an override.
		/// </summary>
		public virtual void Send(byte[] payload, int payload_length)
		{
		}

		public virtual void ConnectTCP(string addr, int port)
		{
		}

		private uint sendMessage<T>(PacketType type, uint identity, T message) where T : IExtensible
		{
			Packet packet = new Packet();
			packet.identity = identity;
			packet.type = type;
			packet.version = 1U;
			packet.serial = 0U;
			// A failure while serializing the message is only logged; the packet is still framed
			// and sent.
			try
			{
				using (MemoryStream memoryStream = new MemoryStream())
				{
					this.Serialize<T>(memoryStream, message);
					packet.serialized = memoryStream.ToArray();
				}
			}
			catch (Exception ex)
			{
				LSLog.LogError("sendMessage 1 error:" + ((ex != null) ? ex.ToString() : null));
			}
			try
			{
				byte[] body;
				using (MemoryStream memoryStream = new MemoryStream())
				{
					this.Serialize<Packet>(memoryStream, packet);
					body = memoryStream.ToArray();
				}
				// The frame is a 4-byte big-endian body length, then a 4-byte big-endian serial,
				// then the Packet bytes. The length counts only the body, so a 20-byte body gives
				// a 28-byte frame that starts 00 00 00 14.
				int length = IPAddress.HostToNetworkOrder(body.Length);
				byte[] lengthBytes = BitConverter.GetBytes(length);
				uint serial = (uint)IPAddress.HostToNetworkOrder((int)this.serialNumber);
				byte[] serialBytes = BitConverter.GetBytes(serial);
				byte[] frame = new byte[lengthBytes.Length + serialBytes.Length + body.Length];
				Array.Copy(lengthBytes, 0, frame, 0, lengthBytes.Length);
				Array.Copy(serialBytes, 0, frame, lengthBytes.Length, serialBytes.Length);
				Array.Copy(body, 0, frame, lengthBytes.Length + serialBytes.Length, body.Length);
				this.Send(frame, frame.Length);
			}
			catch (Exception ex)
			{
				LSLog.LogError("sendMessage2 error:" + ((ex != null) ? ex.ToString() : null));
			}
			return identity;
		}

		public void setRequestCallback(Connection.ActionRequestDelegate ActionRequest, RpcProxy RequestContext)
		{
			this.mActionRequest = ActionRequest;
			this.mRequestContext = RequestContext;
		}

		public void setResponseCallback(Connection.ActionResponseDelegate ActionResponse, RpcProxy ResponseContext)
		{
			this.mActionResponse = ActionResponse;
			this.mResponseContext = ResponseContext;
		}

		public void setErrorCallback(Connection.ActionErrorDelegate ActionError, RpcProxy ErrorContext)
		{
			this.mActionError = ActionError;
			this.mErrorContext = ErrorContext;
		}

		public uint sendRequest(Request request)
		{
			// The counter is static, so all connections share it. When it wraps to 0 it skips to
			// 1, so a request never gets identity 0, which heartbeats use.
			uint identity = Connection.mIdentityCounter += 1U;
			if (identity == 0U)
			{
				identity += 1U;
			}
			return this.sendMessage<Request>(PacketType.Request, identity, request);
		}

		public uint sendResponse(uint identity, Response resp)
		{
			return this.sendMessage<Response>(PacketType.Response, identity, resp);
		}

		public uint sendError(uint identity, Error error)
		{
			return this.sendMessage<Error>(PacketType.Error, identity, error);
		}

		/// <summary>
		/// Heartbeats are no-ops. Error and Shutdown both go to errorReceived, and every other
		/// non-response type is treated as a request. Any exception is logged and the packet is
		/// dropped.
		/// </summary>
		public void recieiveMessage(byte[] payload, uint payload_length)
		{
			try
			{
				using (MemoryStream memoryStream = new MemoryStream(payload))
				{
					Packet packet = new Packet();
					this.Deserialize<Packet>(memoryStream, ref packet);
					if (packet.type == PacketType.Heartbeat)
					{
						this.heartbeatReceived();
					}
					else if (packet.type == PacketType.Error || packet.type == PacketType.Shutdown)
					{
						this.errorReceived(packet);
					}
					else if (packet.type == PacketType.Response)
					{
						this.responseReceived(packet);
					}
					else
					{
						this.requestReceived(packet);
					}
				}
			}
			catch (Exception ex)
			{
				LSLog.LogError("recieiveMessage error:" + ((ex != null) ? ex.ToString() : null));
			}
		}

		public void recieiveMessage(byte[] payload, uint serial, uint payload_length)
		{
			try
			{
				using (MemoryStream memoryStream = new MemoryStream(payload))
				{
					Packet packet = new Packet();
					this.Deserialize<Packet>(memoryStream, ref packet);
					// Keeps the highest serial received. Older or repeated serials leave it
					// unchanged, and it is echoed in later sends.
					if (serial > this.serialNumber)
					{
						this.serialNumber = serial;
					}
					if (packet.type == PacketType.Heartbeat)
					{
						this.heartbeatReceived();
					}
					else if (packet.type == PacketType.Error || packet.type == PacketType.Shutdown)
					{
						this.errorReceived(packet);
					}
					else if (packet.type == PacketType.Response)
					{
						this.responseReceived(packet);
					}
					else
					{
						this.requestReceived(packet);
					}
				}
			}
			catch (Exception ex)
			{
				LSLog.LogError("recieiveMessage error:" + ((ex != null) ? ex.ToString() : null));
			}
		}

		public void errorReceived(Packet packet)
		{
			try
			{
				uint identity = packet.identity;
				using (MemoryStream memoryStream = new MemoryStream(packet.serialized))
				{
					Error error = new Error();
					this.Deserialize<Error>(memoryStream, ref error);
					this.mActionError(identity, error, this.mErrorContext);
				}
			}
			catch (Exception ex)
			{
				LSLog.LogError("errorReceived error:" + ((ex != null) ? ex.ToString() : null));
			}
		}

		public void requestReceived(Packet packet)
		{
			try
			{
				uint identity = packet.identity;
				using (MemoryStream memoryStream = new MemoryStream(packet.serialized))
				{
					Request request = new Request();
					this.Deserialize<Request>(memoryStream, ref request);
					this.mActionRequest(identity, request, this.mRequestContext);
				}
			}
			catch (Exception ex)
			{
				LSLog.LogError("requestReceived error:" + ((ex != null) ? ex.ToString() : null));
			}
		}

		public void responseReceived(Packet packet)
		{
			try
			{
				uint identity = packet.identity;
				using (MemoryStream memoryStream = new MemoryStream(packet.serialized))
				{
					Response response = new Response();
					this.Deserialize<Response>(memoryStream, ref response);
					// Without a response callback, the response is decoded and then discarded.
					if (this.mActionResponse != null)
					{
						this.mActionResponse(identity, response, this.mResponseContext);
					}
				}
			}
			catch (Exception ex)
			{
				LSLog.LogError("responseReceived error:" + ((ex != null) ? ex.ToString() : null));
			}
		}

		public void handleVersionMismatch(uint version)
		{
		}

		public void heartbeatReceived()
		{
		}

		public void heartBeatTimeout()
		{
			// Sends a heartbeat packet with identity 0 and a null message.
			this.sendMessage<IExtensible>(PacketType.Heartbeat, 0U, null);
		}

		private void Serialize<T>(MemoryStream ms, T t)
		{
			new SocketSerializer().Serialize(ms, t);
		}

		private void Deserialize<T>(MemoryStream ms, ref T t)
		{
			// t is never reassigned, so callers read the result from the object they passed in.
			// Its runtime type selects the message type.
			new SocketSerializer().Deserialize(ms, t, t.GetType());
		}

		protected Channel mChannel;

		protected int mConnID = 0;

		protected ServiceRpcProxy mServiceRpcProxy;

		protected ServiceRepository mServiceRepository;

		private uint serialNumber = 0U;

		protected static uint mIdentityCounter;

		private Connection.ActionRequestDelegate mActionRequest;

		private RpcProxy mRequestContext;

		private Connection.ActionResponseDelegate mActionResponse;

		private RpcProxy mResponseContext;

		private Connection.ActionErrorDelegate mActionError;

		private RpcProxy mErrorContext;

		public delegate void ActionErrorDelegate(uint identity, Error error, RpcProxy contextProxy);

		public delegate void ActionRequestDelegate(uint identity, Request request, RpcProxy contextProxy);

		public delegate void ActionResponseDelegate(uint identity, Response response, RpcProxy contextProxy);
	}
}
