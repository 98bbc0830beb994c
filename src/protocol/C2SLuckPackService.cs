/*
 * Declares the RPC service with service_index 43 and four methods numbered 0 to 3. A base class
 * casts the request by index in CallMethod and calls an empty virtual handler, and
 * GetRequestPrototype and GetResponsePrototype build empty messages for that index. A stub
 * overrides every handler to forward over an IRpcChannel. One index, 1, replies with Void instead
 * of a method-specific response, both in GetResponsePrototype and in the stub. Each index must
 * name the same method and message types in all four places.
 */
using System;
using ProtoBuf;

namespace protocol
	{ 
	public class C2SLuckPackService :IService
    {
		/// <summary>
		/// Stubs get index 43 too, through the implicit base constructor call.
		/// </summary>
		public C2SLuckPackService()
		{			
			service_index = 43;
		}

		public virtual void LuckPackInfo( IRpcController controller, C2SLuckPackInfoRequest request, Action<C2SLuckPackInfoResponse> done)
		{

		}

		/// <summary>
		/// Index 1 answers with Void, so done receives an object of that type and not a
		/// method-specific response. The base body is empty and never calls done.
		/// </summary>
		public virtual void LuckPackInfoNtf( IRpcController controller, C2SLuckPackInfoNtf request, Action<Void> done)
		{

		}

		public virtual void LuckPackFree( IRpcController controller, C2SLuckPackFreeRequest request, Action<C2SLuckPackFreeResponse> done)
		{

		}

		public virtual void LuckPackBuy( IRpcController controller, C2SLuckPackBuyRequest request, Action<C2SLuckPackBuyResponse> done)
		{

		}

		/// <summary>
		/// Valid indexes are 0 to 3. A request of the wrong type for its index throws
		/// InvalidCastException at the cast.
		/// </summary>
		public override void CallMethod(uint method_index, IRpcController controller, IExtensible request, Action<IExtensible> done)
		{
			switch (method_index)
			{
				case 0: 
				{
					this.LuckPackInfo(controller, (C2SLuckPackInfoRequest)(request), RpcUtil.SpecializeCallback<C2SLuckPackInfoResponse>(done));
					break;
				}
				case 1:
				{
					this.LuckPackInfoNtf(controller, (C2SLuckPackInfoNtf)(request), RpcUtil.SpecializeCallback<Void>(done));
					break;
				}
				case 2:
				{
					this.LuckPackFree(controller, (C2SLuckPackFreeRequest)(request), RpcUtil.SpecializeCallback<C2SLuckPackFreeResponse>(done));
					break;
				}
				case 3:
				{
					this.LuckPackBuy(controller, (C2SLuckPackBuyRequest)(request), RpcUtil.SpecializeCallback<C2SLuckPackBuyResponse>(done));
					break;
				}
				default:
					// Index 4 or above throws InvalidOperationException.
					throw new System.InvalidOperationException("Can't get here");
			}
		}

		public override IExtensible GetRequestPrototype(uint method_index)
		{
			switch (method_index)
			{
				case 0:
				{
					return new C2SLuckPackInfoRequest();
				}
				case 1:
				{
					return new C2SLuckPackInfoNtf();
				}
				case 2:
				{
					return new C2SLuckPackFreeRequest();
				}
				case 3:
				{
					return new C2SLuckPackBuyRequest();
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
					return new C2SLuckPackInfoResponse();
				}
				case 1:
				{
					// Void here keeps this method in step with the Void callback type of
					// LuckPackInfoNtf.
					return new Void();
				}
				case 2:
				{
					return new C2SLuckPackFreeResponse();
				}
				case 3:
				{
					return new C2SLuckPackBuyResponse();
				}
				default:
					throw new System.InvalidOperationException("Can't get here");
			}
		}
		/// <summary>
		/// Returns a stub bound to channel, for the sending side.
		/// </summary>
		public static C2SLuckPackService_Stub CreateStub(IRpcChannel channel)
		{
			return new C2SLuckPackService_Stub(channel);
		}
	}

	public class C2SLuckPackService_Stub : C2SLuckPackService
	{
		/// <summary>
		/// Not checked for null; a null channel fails on the first forwarded call.
		/// </summary>
		private readonly IRpcChannel channel;

		public C2SLuckPackService_Stub(IRpcChannel channel)
		{
			this.channel = channel;
		}

		public IRpcChannel Channel
		{
			get { return channel; }
		}

		public override void LuckPackInfo(IRpcController controller, C2SLuckPackInfoRequest request, Action<C2SLuckPackInfoResponse> done)
		{
			uint method_index = 0;
			C2SLuckPackInfoResponse response = new C2SLuckPackInfoResponse();

			channel.CallMethod<C2SLuckPackInfoRequest>(service_index, method_index,
			controller,request, response,RpcUtil.GeneralizeCallback<C2SLuckPackInfoResponse>(done, response));
		}

		public override void LuckPackInfoNtf(IRpcController controller, C2SLuckPackInfoNtf request, Action<Void> done)
		{
			uint method_index = 1;
			// Even for a Void reply, the stub allocates a response and passes it to the channel
			// and to the callback wrapper, like every other method.
			Void response = new Void();

			channel.CallMethod<C2SLuckPackInfoNtf>(service_index, method_index,
			controller,request, response,RpcUtil.GeneralizeCallback<Void>(done, response));
		}

		public override void LuckPackFree(IRpcController controller, C2SLuckPackFreeRequest request, Action<C2SLuckPackFreeResponse> done)
		{
			uint method_index = 2;
			C2SLuckPackFreeResponse response = new C2SLuckPackFreeResponse();

			channel.CallMethod<C2SLuckPackFreeRequest>(service_index, method_index,
			controller,request, response,RpcUtil.GeneralizeCallback<C2SLuckPackFreeResponse>(done, response));
		}

		public override void LuckPackBuy(IRpcController controller, C2SLuckPackBuyRequest request, Action<C2SLuckPackBuyResponse> done)
		{
			// Must stay 3 to match the LuckPackBuy case in each switch.
			uint method_index = 3;
			C2SLuckPackBuyResponse response = new C2SLuckPackBuyResponse();

			channel.CallMethod<C2SLuckPackBuyRequest>(service_index, method_index,
			controller,request, response,RpcUtil.GeneralizeCallback<C2SLuckPackBuyResponse>(done, response));
		}
	}
}
