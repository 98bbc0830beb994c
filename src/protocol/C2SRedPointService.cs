/*
 * Declares the RPC service with service_index 42 and two methods, 0 and 1. A base class casts the
 * request by index and calls an empty virtual handler, with matching empty request and response
 * prototypes. A stub overrides both handlers to send service_index, the method's index and a fresh
 * response through an IRpcChannel. Index 1 takes an S2CRedPointInfoNtf request and replies with
 * Void in the dispatcher, the prototypes and the stub alike.
 */
using System;
using ProtoBuf;

namespace protocol
	{ 
	public class C2SRedPointService :IService
    {
		public C2SRedPointService()
		{			
			service_index = 42;
		}

		public virtual void RedPointGet( IRpcController controller, C2SRedPointInfoRequest request, Action<C2SRedPointInfoResponse> done)
		{

		}

		/// <summary>
		/// The base body is empty; a Void reply only reaches done if a subclass overrides this
		/// method.
		/// </summary>
		public virtual void RedPointInfoNtf( IRpcController controller, S2CRedPointInfoNtf request, Action<Void> done)
		{

		}

		/// <summary>
		/// Only 0 and 1 are valid; any other index throws InvalidOperationException, and a
		/// mismatched request type throws InvalidCastException.
		/// </summary>
		public override void CallMethod(uint method_index, IRpcController controller, IExtensible request, Action<IExtensible> done)
		{
			switch (method_index)
			{
				case 0: 
				{
					this.RedPointGet(controller, (C2SRedPointInfoRequest)(request), RpcUtil.SpecializeCallback<C2SRedPointInfoResponse>(done));
					break;
				}
				case 1:
				{
					this.RedPointInfoNtf(controller, (S2CRedPointInfoNtf)(request), RpcUtil.SpecializeCallback<Void>(done));
					break;
				}
				default:
					throw new System.InvalidOperationException("Can't get here");
			}
		}

		public override IExtensible GetRequestPrototype(uint method_index)
		{
			switch (method_index)
			{
				case 0:
				{
					return new C2SRedPointInfoRequest();
				}
				case 1:
				{
					return new S2CRedPointInfoNtf();
				}
				default:
					throw new System.InvalidOperationException("Can't get here");
			}
		}

		public override IExtensible GetResponsePrototype(uint method_index)
		{
			switch (method_index)
			{
				case 0:
				{
					return new C2SRedPointInfoResponse();
				}
				case 1:
				{
					return new Void();
				}
				default:
					throw new System.InvalidOperationException("Can't get here");
			}
		}
		public static C2SRedPointService_Stub CreateStub(IRpcChannel channel)
		{
			return new C2SRedPointService_Stub(channel);
		}
	}

	public class C2SRedPointService_Stub : C2SRedPointService
	{
		/// <summary>
		/// Not checked for null; a null channel fails on the first forwarded call.
		/// </summary>
		private readonly IRpcChannel channel;

		public C2SRedPointService_Stub(IRpcChannel channel)
		{
			this.channel = channel;
		}

		public IRpcChannel Channel
		{
			get { return channel; }
		}

		public override void RedPointGet(IRpcController controller, C2SRedPointInfoRequest request, Action<C2SRedPointInfoResponse> done)
		{
			uint method_index = 0;
			C2SRedPointInfoResponse response = new C2SRedPointInfoResponse();

			channel.CallMethod<C2SRedPointInfoRequest>(service_index, method_index,
			controller,request, response,RpcUtil.GeneralizeCallback<C2SRedPointInfoResponse>(done, response));
		}

		public override void RedPointInfoNtf(IRpcController controller, S2CRedPointInfoNtf request, Action<Void> done)
		{
			// Index 1 forwards with a new Void response, matching case 1 of GetResponsePrototype.
			uint method_index = 1;
			Void response = new Void();

			channel.CallMethod<S2CRedPointInfoNtf>(service_index, method_index,
			controller,request, response,RpcUtil.GeneralizeCallback<Void>(done, response));
		}
	}
}
