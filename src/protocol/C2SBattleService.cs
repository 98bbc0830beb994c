/*
 * Defines the battle RPC service, numbered 54, with three methods and a client stub. Index 0 is
 * GetScore, 1 is GetScoreNtf and 2 is GiveUp. That numbering is repeated in CallMethod, in both
 * prototype switches and in the stub's method_index constants. The stub turns each typed call into
 * a channel call carrying service_index, the method index, the request and a new response object.
 */
#pragma warning disable CS1591, CS0612, CS3021
using pb = global::protocol;

namespace protocol {
	public class C2SBattleService : pb::IService {
	
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062", Justification="Service methods are public")]
		public C2SBattleService() {
			// The stub below gets this value through its implicit base constructor call, so its
			// sends carry 54 without setting it again.
			service_index = 54;
		}
	
		public virtual void GetScore(pb::IRpcController controller, protocol.C2SBattleGetScoreRequest request,
		    global::System.Action<protocol.C2SBattleGetScoreResponse> done)
		{
		}
	
		/// <summary>
		/// Takes the same message type that GetScore answers with, so GetRequestPrototype returns a
		/// C2SBattleGetScoreResponse for index 1 and GetResponsePrototype returns one for index 0.
		/// </summary>
		public virtual void GetScoreNtf(pb::IRpcController controller, protocol.C2SBattleGetScoreResponse request,
		    global::System.Action<protocol.Void> done)
		{
		}
	
		public virtual void GiveUp(pb::IRpcController controller, protocol.C2SBattleGiveUpRequest request,
		    global::System.Action<protocol.C2SBattleGiveUpResponse> done)
		{
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062", Justification="Service methods are public")]
		public override void CallMethod(uint method_index,
		    pb::IRpcController controller, global::ProtoBuf.IExtensible request,
		    global::System.Action<global::ProtoBuf.IExtensible> done)
		{
			// An index outside 0 to 2 goes to default and throws, and the casts throw for a
			// non-null request of another message type.
			switch (method_index) {
				case 0:
					this.GetScore(controller, (protocol.C2SBattleGetScoreRequest) request,
					  pb::RpcUtil.SpecializeCallback<protocol.C2SBattleGetScoreResponse>(done));
					break;
				case 1:
					this.GetScoreNtf(controller, (protocol.C2SBattleGetScoreResponse) request,
					  pb::RpcUtil.SpecializeCallback<protocol.Void>(done));
					break;
				case 2:
					this.GiveUp(controller, (protocol.C2SBattleGiveUpRequest) request,
					  pb::RpcUtil.SpecializeCallback<protocol.C2SBattleGiveUpResponse>(done));
					break;
				default:
					throw new global::System.InvalidOperationException("Can't get here");
			}
		}
	
		/// <summary>
		/// Returns a new message per call, and its index-to-type mapping must agree with the casts
		/// in CallMethod.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062", Justification="Service methods are public")]
		public override global::ProtoBuf.IExtensible GetRequestPrototype(uint method_index)
		{
			switch (method_index) {
				case 0:
					return new protocol.C2SBattleGetScoreRequest();
				case 1:
					return new protocol.C2SBattleGetScoreResponse();
				case 2:
					return new protocol.C2SBattleGiveUpRequest();
				default:
					throw new global::System.InvalidOperationException("Can't get here");
			}
		}
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062", Justification="Service methods are public")]
		public override global::ProtoBuf.IExtensible GetResponsePrototype(uint method_index)
		{
			switch (method_index) {
				case 0:
					return new protocol.C2SBattleGetScoreResponse();
				case 1:
					return new protocol.Void();
				case 2:
					return new protocol.C2SBattleGiveUpResponse();
				default:
					throw new global::System.InvalidOperationException("Can't get here");
			}
		}
	
		public static C2SBattleService_Stub CreateStub(pb::IRpcChannel channel)
		{
			return new C2SBattleService_Stub(channel);
		}
	
	
	}

	public class C2SBattleService_Stub : C2SBattleService
	{
		/// <summary>
		/// Set once in the constructor and never replaced; every overridden method sends through
		/// it.
		/// </summary>
		private readonly pb::IRpcChannel channel;

		public C2SBattleService_Stub(pb::IRpcChannel channel) {
			this.channel = channel;
		}

		public global::protocol.IRpcChannel Channel {
			get { return channel; }
		}

		public override void GetScore(pb::IRpcController controller,
		    protocol.C2SBattleGetScoreRequest request, global::System.Action<protocol.C2SBattleGetScoreResponse> done)
		{
			const uint method_index = 0;
			// A fresh response is made for each call and given both to the channel and to
			// GeneralizeCallback, which wraps done around that same instance.
			var response = new protocol.C2SBattleGetScoreResponse();
			channel.CallMethod(service_index, method_index, controller, request, response,
			    	pb::RpcUtil.GeneralizeCallback(done, response));
		}

		public override void GetScoreNtf(pb::IRpcController controller,
		    protocol.C2SBattleGetScoreResponse request, global::System.Action<protocol.Void> done)
		{
			// This Void-typed call still creates a response object, matching case 1 of
			// GetResponsePrototype.
			const uint method_index = 1;
			var response = new protocol.Void();
			channel.CallMethod(service_index, method_index, controller, request, response,
			    	pb::RpcUtil.GeneralizeCallback(done, response));
		}

		public override void GiveUp(pb::IRpcController controller,
		    protocol.C2SBattleGiveUpRequest request, global::System.Action<protocol.C2SBattleGiveUpResponse> done)
		{
			const uint method_index = 2;
			var response = new protocol.C2SBattleGiveUpResponse();
			channel.CallMethod(service_index, method_index, controller, request, response,
			    	pb::RpcUtil.GeneralizeCallback(done, response));
		}

	
	}
}
#pragma warning restore CS1591, CS0612, CS3021
