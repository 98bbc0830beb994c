#pragma warning disable CS1591, CS0612, CS3021
using pb = global::protocol;

namespace protocol {
	public class C2SBagService : pb::IService {
	
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062", Justification="Service methods are public")]
		public C2SBagService() {
			// service_index is inherited from pb::IService, and the stub class below reads it on
			// every send, so this value is what its calls pass to the channel.
			service_index = 52;
		}
	
		/// <summary>
		/// The body is empty and never calls done, so a handler has to override it before the
		/// caller's callback can run.
		/// </summary>
		public virtual void GetAllBagInfo(pb::IRpcController controller, protocol.C2SAllBagInfoRequest request,
		    global::System.Action<protocol.C2SAllBagInfoResponse> done)
		{
		}
		public virtual void BagItemsChangeNtf(pb::IRpcController controller, protocol.S2CBagItemsChangesNtf request,
		    global::System.Action<protocol.Void> done)
		{
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062", Justification="Service methods are public")]
		public override void CallMethod(uint method_index,
		    pb::IRpcController controller, global::ProtoBuf.IExtensible request,
		    global::System.Action<global::ProtoBuf.IExtensible> done)
		{
			// An index other than 0 or 1 reaches default and throws, and a non-null request of
			// another message type throws at the cast.
			switch (method_index) {
				case 0:
					this.GetAllBagInfo(controller, (protocol.C2SAllBagInfoRequest) request,
					  pb::RpcUtil.SpecializeCallback<protocol.C2SAllBagInfoResponse>(done));
					break;
				case 1:
					this.BagItemsChangeNtf(controller, (protocol.S2CBagItemsChangesNtf) request,
					  pb::RpcUtil.SpecializeCallback<protocol.Void>(done));
					break;
				default:
					throw new global::System.InvalidOperationException("Can't get here");
			}
		}
	
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062", Justification="Service methods are public")]
		public override global::ProtoBuf.IExtensible GetRequestPrototype(uint method_index)
		{
			switch (method_index) {
				case 0:
					return new protocol.C2SAllBagInfoRequest();
				case 1:
					return new protocol.S2CBagItemsChangesNtf();
				default:
					throw new global::System.InvalidOperationException("Can't get here");
			}
		}
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062", Justification="Service methods are public")]
		public override global::ProtoBuf.IExtensible GetResponsePrototype(uint method_index)
		{
			switch (method_index) {
				case 0:
					return new protocol.C2SAllBagInfoResponse();
				case 1:
					return new protocol.Void();
				default:
					throw new global::System.InvalidOperationException("Can't get here");
			}
		}
	
		public static C2SBagService_Stub CreateStub(pb::IRpcChannel channel)
		{
			return new C2SBagService_Stub(channel);
		}
	
	
	}

	public class C2SBagService_Stub : C2SBagService
	{
		private readonly pb::IRpcChannel channel;

		public C2SBagService_Stub(pb::IRpcChannel channel) {
			this.channel = channel;
		}

		public global::protocol.IRpcChannel Channel {
			get { return channel; }
		}

		public override void GetAllBagInfo(pb::IRpcController controller,
		    protocol.C2SAllBagInfoRequest request, global::System.Action<protocol.C2SAllBagInfoResponse> done)
		{
			const uint method_index = 0;
			var response = new protocol.C2SAllBagInfoResponse();
			channel.CallMethod(service_index, method_index, controller, request, response,
			    	pb::RpcUtil.GeneralizeCallback(done, response));
		}
		public override void BagItemsChangeNtf(pb::IRpcController controller,
		    protocol.S2CBagItemsChangesNtf request, global::System.Action<protocol.Void> done)
		{
			const uint method_index = 1;
			var response = new protocol.Void();
			channel.CallMethod(service_index, method_index, controller, request, response,
			    	pb::RpcUtil.GeneralizeCallback(done, response));
		}

	
	}
}
#pragma warning restore CS1591, CS0612, CS3021
