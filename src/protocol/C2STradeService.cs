/*
 * Defines the trade RPC service, numbered 53, with ten methods and a client stub. Indexes 0 to 7
 * each pair a C2S request with its own response type. Indexes 8 and 9 are the two Ntf methods
 * whose reply type is Void. CallMethod casts an incoming request by index and invokes the matching
 * virtual method with an adapted callback, the two prototype methods supply empty messages for
 * each index, and C2STradeService_Stub turns each typed call into a channel call with
 * service_index and that index. All four places share one numbering, so a change to it must be
 * made in each.
 */
#pragma warning disable CS1591, CS0612, CS3021
using pb = global::protocol;

namespace protocol {
	public class C2STradeService : pb::IService {
	
		/// <summary>
		/// Silences CA1062, the rule about validating public method arguments, on the constructor
		/// as well as on the dispatch methods.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062", Justification="Service methods are public")]
		public C2STradeService() {
			// Sets the inherited service_index; the stub subclass picks this up through its
			// implicit base constructor call and sends it on every call.
			service_index = 53;
		}
	
		/// <summary>
		/// Like every virtual method in this class, it is empty and never calls done, so a handler
		/// subclass overrides the ones it serves.
		/// </summary>
		public virtual void GetSaleBriefInfo(pb::IRpcController controller, protocol.C2SGetSaleBriefInfoRequest request,
		    global::System.Action<protocol.C2SGetSaleBriefInfoResponse> done)
		{
		}
	
		public virtual void GetSaleInfo(pb::IRpcController controller, protocol.C2SGetSaleInfoRequest request,
		    global::System.Action<protocol.C2SGetSaleInfoResponse> done)
		{
		}
	
		public virtual void GetSelfSaleInfo(pb::IRpcController controller, protocol.C2SGetSelfSaleInfoRequest request,
		    global::System.Action<protocol.C2SGetSelfSaleInfoResponse> done)
		{
		}
	
		public virtual void ItemOnSale(pb::IRpcController controller, protocol.C2SItemOnSaleRequest request,
		    global::System.Action<protocol.C2SItemOnSaleResponse> done)
		{
		}
	
		public virtual void ItemOffSale(pb::IRpcController controller, protocol.C2SItemOffSaleRequest request,
		    global::System.Action<protocol.C2SItemOffSaleResponse> done)
		{
		}
	
		public virtual void RefreshItemOnSaleInfo(pb::IRpcController controller, protocol.C2SRefreshItemOnSaleInfoRequest request,
		    global::System.Action<protocol.C2SRefreshItemOnSaleInfoResponse> done)
		{
		}
	
		public virtual void WatchItem(pb::IRpcController controller, protocol.C2SWatchItemRequest request,
		    global::System.Action<protocol.C2SWatchItemResponse> done)
		{
		}
	
		public virtual void BuyItem(pb::IRpcController controller, protocol.C2STradeBuyItemRequest request,
		    global::System.Action<protocol.C2STradeBuyItemResponse> done)
		{
		}
	
		/// <summary>
		/// Index 8: its request is an S2C message and its reply is Void.
		/// </summary>
		public virtual void BriefOnSaleItemsChangeNtf(pb::IRpcController controller, protocol.S2CBriefOnSaleItemsChangeNtf request,
		    global::System.Action<protocol.Void> done)
		{
		}
	
		/// <summary>
		/// Its request type, S2CBagItemsChangesNtf, is the same message that
		/// C2SBagService.BagItemsChangeNtf takes, so one message class serves both services under
		/// different service and method indexes.
		/// </summary>
		public virtual void WatchItemsChangeNtf(pb::IRpcController controller, protocol.S2CBagItemsChangesNtf request,
		    global::System.Action<protocol.Void> done)
		{
		}

		/// <summary>
		/// No argument is validated here, so a null request passes through the cast and reaches the
		/// handler.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062", Justification="Service methods are public")]
		public override void CallMethod(uint method_index,
		    pb::IRpcController controller, global::ProtoBuf.IExtensible request,
		    global::System.Action<global::ProtoBuf.IExtensible> done)
		{
			// Example: method_index 7 casts to C2STradeBuyItemRequest and calls BuyItem with done
			// specialized to C2STradeBuyItemResponse.
			switch (method_index) {
				case 0:
					this.GetSaleBriefInfo(controller, (protocol.C2SGetSaleBriefInfoRequest) request,
					  pb::RpcUtil.SpecializeCallback<protocol.C2SGetSaleBriefInfoResponse>(done));
					break;
				case 1:
					this.GetSaleInfo(controller, (protocol.C2SGetSaleInfoRequest) request,
					  pb::RpcUtil.SpecializeCallback<protocol.C2SGetSaleInfoResponse>(done));
					break;
				case 2:
					this.GetSelfSaleInfo(controller, (protocol.C2SGetSelfSaleInfoRequest) request,
					  pb::RpcUtil.SpecializeCallback<protocol.C2SGetSelfSaleInfoResponse>(done));
					break;
				case 3:
					this.ItemOnSale(controller, (protocol.C2SItemOnSaleRequest) request,
					  pb::RpcUtil.SpecializeCallback<protocol.C2SItemOnSaleResponse>(done));
					break;
				case 4:
					this.ItemOffSale(controller, (protocol.C2SItemOffSaleRequest) request,
					  pb::RpcUtil.SpecializeCallback<protocol.C2SItemOffSaleResponse>(done));
					break;
				case 5:
					this.RefreshItemOnSaleInfo(controller, (protocol.C2SRefreshItemOnSaleInfoRequest) request,
					  pb::RpcUtil.SpecializeCallback<protocol.C2SRefreshItemOnSaleInfoResponse>(done));
					break;
				case 6:
					this.WatchItem(controller, (protocol.C2SWatchItemRequest) request,
					  pb::RpcUtil.SpecializeCallback<protocol.C2SWatchItemResponse>(done));
					break;
				case 7:
					this.BuyItem(controller, (protocol.C2STradeBuyItemRequest) request,
					  pb::RpcUtil.SpecializeCallback<protocol.C2STradeBuyItemResponse>(done));
					break;
				// Indexes 8 and 9 specialize done to Void, matching the Void entries in
				// GetResponsePrototype.
				case 8:
					this.BriefOnSaleItemsChangeNtf(controller, (protocol.S2CBriefOnSaleItemsChangeNtf) request,
					  pb::RpcUtil.SpecializeCallback<protocol.Void>(done));
					break;
				case 9:
					this.WatchItemsChangeNtf(controller, (protocol.S2CBagItemsChangesNtf) request,
					  pb::RpcUtil.SpecializeCallback<protocol.Void>(done));
					break;
				// Reached for any index above 9, and throws InvalidOperationException instead of
				// ignoring the call.
				default:
					throw new global::System.InvalidOperationException("Can't get here");
			}
		}
	
		/// <summary>
		/// Each call returns a new empty message of the type CallMethod casts to for the same
		/// index; for example, 9 gives S2CBagItemsChangesNtf.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062", Justification="Service methods are public")]
		public override global::ProtoBuf.IExtensible GetRequestPrototype(uint method_index)
		{
			switch (method_index) {
				case 0:
					return new protocol.C2SGetSaleBriefInfoRequest();
				case 1:
					return new protocol.C2SGetSaleInfoRequest();
				case 2:
					return new protocol.C2SGetSelfSaleInfoRequest();
				case 3:
					return new protocol.C2SItemOnSaleRequest();
				case 4:
					return new protocol.C2SItemOffSaleRequest();
				case 5:
					return new protocol.C2SRefreshItemOnSaleInfoRequest();
				case 6:
					return new protocol.C2SWatchItemRequest();
				case 7:
					return new protocol.C2STradeBuyItemRequest();
				case 8:
					return new protocol.S2CBriefOnSaleItemsChangeNtf();
				case 9:
					return new protocol.S2CBagItemsChangesNtf();
				default:
					throw new global::System.InvalidOperationException("Can't get here");
			}
		}
		/// <summary>
		/// Uses the same index order as GetRequestPrototype, here for reply types.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062", Justification="Service methods are public")]
		public override global::ProtoBuf.IExtensible GetResponsePrototype(uint method_index)
		{
			// Indexes 8 and 9 return Void, and 0 to 7 return the response type named after each
			// request.
			switch (method_index) {
				case 0:
					return new protocol.C2SGetSaleBriefInfoResponse();
				case 1:
					return new protocol.C2SGetSaleInfoResponse();
				case 2:
					return new protocol.C2SGetSelfSaleInfoResponse();
				case 3:
					return new protocol.C2SItemOnSaleResponse();
				case 4:
					return new protocol.C2SItemOffSaleResponse();
				case 5:
					return new protocol.C2SRefreshItemOnSaleInfoResponse();
				case 6:
					return new protocol.C2SWatchItemResponse();
				case 7:
					return new protocol.C2STradeBuyItemResponse();
				case 8:
					return new protocol.Void();
				case 9:
					return new protocol.Void();
				default:
					throw new global::System.InvalidOperationException("Can't get here");
			}
		}
	
		/// <summary>
		/// Builds a new stub around the channel argument each time it is called.
		/// </summary>
		public static C2STradeService_Stub CreateStub(pb::IRpcChannel channel)
		{
			return new C2STradeService_Stub(channel);
		}
	
	
	}

	/// <summary>
	/// Inherits the empty handlers and overrides all ten to send over the channel instead, so an
	/// instance acts as the caller's proxy rather than a handler.
	/// </summary>
	public class C2STradeService_Stub : C2STradeService
	{
		/// <summary>
		/// Readonly, set only in the constructor and never null-checked, so a null channel fails at
		/// the first call.
		/// </summary>
		private readonly pb::IRpcChannel channel;

		public C2STradeService_Stub(pb::IRpcChannel channel) {
			this.channel = channel;
		}

		/// <summary>
		/// Read-only view of the channel passed in at construction.
		/// </summary>
		public global::protocol.IRpcChannel Channel {
			get { return channel; }
		}

		public override void GetSaleBriefInfo(pb::IRpcController controller,
		    protocol.C2SGetSaleBriefInfoRequest request, global::System.Action<protocol.C2SGetSaleBriefInfoResponse> done)
		{
			// Each override hard-codes its own index, which must equal that method's case in
			// CallMethod and in both prototype switches, or the index no longer names this method
			// there.
			const uint method_index = 0;
			// A new response is made per call and handed to the channel and to GeneralizeCallback
			// together with done, so the callback is built around that same instance.
			var response = new protocol.C2SGetSaleBriefInfoResponse();
			channel.CallMethod(service_index, method_index, controller, request, response,
			    	pb::RpcUtil.GeneralizeCallback(done, response));
		}

		public override void GetSaleInfo(pb::IRpcController controller,
		    protocol.C2SGetSaleInfoRequest request, global::System.Action<protocol.C2SGetSaleInfoResponse> done)
		{
			const uint method_index = 1;
			var response = new protocol.C2SGetSaleInfoResponse();
			channel.CallMethod(service_index, method_index, controller, request, response,
			    	pb::RpcUtil.GeneralizeCallback(done, response));
		}

		public override void GetSelfSaleInfo(pb::IRpcController controller,
		    protocol.C2SGetSelfSaleInfoRequest request, global::System.Action<protocol.C2SGetSelfSaleInfoResponse> done)
		{
			const uint method_index = 2;
			var response = new protocol.C2SGetSelfSaleInfoResponse();
			channel.CallMethod(service_index, method_index, controller, request, response,
			    	pb::RpcUtil.GeneralizeCallback(done, response));
		}

		public override void ItemOnSale(pb::IRpcController controller,
		    protocol.C2SItemOnSaleRequest request, global::System.Action<protocol.C2SItemOnSaleResponse> done)
		{
			const uint method_index = 3;
			var response = new protocol.C2SItemOnSaleResponse();
			channel.CallMethod(service_index, method_index, controller, request, response,
			    	pb::RpcUtil.GeneralizeCallback(done, response));
		}

		public override void ItemOffSale(pb::IRpcController controller,
		    protocol.C2SItemOffSaleRequest request, global::System.Action<protocol.C2SItemOffSaleResponse> done)
		{
			const uint method_index = 4;
			var response = new protocol.C2SItemOffSaleResponse();
			channel.CallMethod(service_index, method_index, controller, request, response,
			    	pb::RpcUtil.GeneralizeCallback(done, response));
		}

		public override void RefreshItemOnSaleInfo(pb::IRpcController controller,
		    protocol.C2SRefreshItemOnSaleInfoRequest request, global::System.Action<protocol.C2SRefreshItemOnSaleInfoResponse> done)
		{
			const uint method_index = 5;
			var response = new protocol.C2SRefreshItemOnSaleInfoResponse();
			channel.CallMethod(service_index, method_index, controller, request, response,
			    	pb::RpcUtil.GeneralizeCallback(done, response));
		}

		public override void WatchItem(pb::IRpcController controller,
		    protocol.C2SWatchItemRequest request, global::System.Action<protocol.C2SWatchItemResponse> done)
		{
			const uint method_index = 6;
			var response = new protocol.C2SWatchItemResponse();
			channel.CallMethod(service_index, method_index, controller, request, response,
			    	pb::RpcUtil.GeneralizeCallback(done, response));
		}

		public override void BuyItem(pb::IRpcController controller,
		    protocol.C2STradeBuyItemRequest request, global::System.Action<protocol.C2STradeBuyItemResponse> done)
		{
			const uint method_index = 7;
			var response = new protocol.C2STradeBuyItemResponse();
			channel.CallMethod(service_index, method_index, controller, request, response,
			    	pb::RpcUtil.GeneralizeCallback(done, response));
		}

		public override void BriefOnSaleItemsChangeNtf(pb::IRpcController controller,
		    protocol.S2CBriefOnSaleItemsChangeNtf request, global::System.Action<protocol.Void> done)
		{
			// Ntf calls still create a response object, here a Void, as GetResponsePrototype does
			// for index 8.
			const uint method_index = 8;
			var response = new protocol.Void();
			channel.CallMethod(service_index, method_index, controller, request, response,
			    	pb::RpcUtil.GeneralizeCallback(done, response));
		}

		public override void WatchItemsChangeNtf(pb::IRpcController controller,
		    protocol.S2CBagItemsChangesNtf request, global::System.Action<protocol.Void> done)
		{
			// This is the last index in the service, so adding a method means extending all three
			// switches and the stub with index 10.
			const uint method_index = 9;
			var response = new protocol.Void();
			channel.CallMethod(service_index, method_index, controller, request, response,
			    	pb::RpcUtil.GeneralizeCallback(done, response));
		}

	
	}
}
#pragma warning restore CS1591, CS0612, CS3021
