/*
 * Defines the NPC RPC service, numbered 51, and its client stub. Four methods are addressed by
 * index: 0 GetNpcList, 1 OpenNpc, 2 GetScenarioPerformInfo and 3 ReportScenarioPerform. On the
 * handling side, CallMethod casts the request and adapts done before calling the typed method, and
 * the prototype methods return empty messages for the same index. On the calling side, the stub
 * sends each call through its channel under service_index with the matching index. Every index
 * maps to its own request and response type, and this service has no Void reply.
 */
#pragma warning disable CS1591, CS0612, CS3021
using pb = global::protocol;

namespace protocol {
	public class C2SNpcService : pb::IService {
	
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062", Justification="Service methods are public")]
		public C2SNpcService() {
			// This inherited value is set before any call, and the stub overrides below send it as
			// the service number.
			service_index = 51;
		}
	
		/// <summary>
		/// The base bodies are empty and leave done uncalled, so only an overriding class produces
		/// a reply.
		/// </summary>
		public virtual void GetNpcList(pb::IRpcController controller, protocol.C2SGetNpcListRequest request,
		    global::System.Action<protocol.C2SGetNpcListResponse> done)
		{
		}
	
		public virtual void OpenNpc(pb::IRpcController controller, protocol.C2SOpenNpcRequest request,
		    global::System.Action<protocol.C2SOpenNpcResponse> done)
		{
		}
		public virtual void GetScenarioPerformInfo(pb::IRpcController controller, protocol.C2SGetScenarioPerformRequest request,
		    global::System.Action<protocol.C2SGetScenarioPerformResponse> done)
		{
		}
		public virtual void ReportScenarioPerform(pb::IRpcController controller, protocol.C2SReportScenarioPerformRequest request,
		    global::System.Action<protocol.C2SReportScenarioPerformResponse> done)
		{
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062", Justification="Service methods are public")]
		public override void CallMethod(uint method_index,
		    pb::IRpcController controller, global::ProtoBuf.IExtensible request,
		    global::System.Action<global::ProtoBuf.IExtensible> done)
		{
			// Example: index 2 casts to C2SGetScenarioPerformRequest and calls
			// GetScenarioPerformInfo. The method name differs from its message names, so this
			// switch, not the naming, fixes the pairing.
			switch (method_index) {
				case 0:
					this.GetNpcList(controller, (protocol.C2SGetNpcListRequest) request,
					  pb::RpcUtil.SpecializeCallback<protocol.C2SGetNpcListResponse>(done));
					break;
				case 1:
					this.OpenNpc(controller, (protocol.C2SOpenNpcRequest) request,
					  pb::RpcUtil.SpecializeCallback<protocol.C2SOpenNpcResponse>(done));
					break;
				case 2:
					this.GetScenarioPerformInfo(controller, (protocol.C2SGetScenarioPerformRequest) request,
					  pb::RpcUtil.SpecializeCallback<protocol.C2SGetScenarioPerformResponse>(done));
					break;
				case 3:
					this.ReportScenarioPerform(controller, (protocol.C2SReportScenarioPerformRequest) request,
					  pb::RpcUtil.SpecializeCallback<protocol.C2SReportScenarioPerformResponse>(done));
					break;
				default:
					// Raised for any index above 3.
					throw new global::System.InvalidOperationException("Can't get here");
			}
		}
	
		/// <summary>
		/// Returns a new empty request message per call, typed to match the cast CallMethod uses
		/// for the same index.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062", Justification="Service methods are public")]
		public override global::ProtoBuf.IExtensible GetRequestPrototype(uint method_index)
		{
			switch (method_index) {
				case 0:
					return new protocol.C2SGetNpcListRequest();
				case 1:
					return new protocol.C2SOpenNpcRequest();
				case 2:
					return new protocol.C2SGetScenarioPerformRequest();
				case 3:
					return new protocol.C2SReportScenarioPerformRequest();
				default:
					throw new global::System.InvalidOperationException("Can't get here");
			}
		}
		/// <summary>
		/// Response types follow the same index order as GetRequestPrototype.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062", Justification="Service methods are public")]
		public override global::ProtoBuf.IExtensible GetResponsePrototype(uint method_index)
		{
			switch (method_index) {
				case 0:
					return new protocol.C2SGetNpcListResponse();
				case 1:
					return new protocol.C2SOpenNpcResponse();
				case 2:
					return new protocol.C2SGetScenarioPerformResponse();
				case 3:
					return new protocol.C2SReportScenarioPerformResponse();
				default:
					throw new global::System.InvalidOperationException("Can't get here");
			}
		}
	
		/// <summary>
		/// Gives a new C2SNpcService_Stub over channel on every call, and the channel is stored as
		/// given.
		/// </summary>
		public static C2SNpcService_Stub CreateStub(pb::IRpcChannel channel)
		{
			return new C2SNpcService_Stub(channel);
		}
	
	
	}

	public class C2SNpcService_Stub : C2SNpcService
	{
		/// <summary>
		/// Readonly and assigned only by the constructor with no null check, so a null channel
		/// first shows up when a call is made.
		/// </summary>
		private readonly pb::IRpcChannel channel;

		public C2SNpcService_Stub(pb::IRpcChannel channel) {
			this.channel = channel;
		}

		public global::protocol.IRpcChannel Channel {
			get { return channel; }
		}

		public override void GetNpcList(pb::IRpcController controller,
		    protocol.C2SGetNpcListRequest request, global::System.Action<protocol.C2SGetNpcListResponse> done)
		{
			const uint method_index = 0;
			// A new response instance is made per call, so repeated calls never share one; it goes
			// to the channel and into the callback built by GeneralizeCallback.
			var response = new protocol.C2SGetNpcListResponse();
			channel.CallMethod(service_index, method_index, controller, request, response,
			    	pb::RpcUtil.GeneralizeCallback(done, response));
		}

		public override void OpenNpc(pb::IRpcController controller,
		    protocol.C2SOpenNpcRequest request, global::System.Action<protocol.C2SOpenNpcResponse> done)
		{
			const uint method_index = 1;
			var response = new protocol.C2SOpenNpcResponse();
			channel.CallMethod(service_index, method_index, controller, request, response,
			    	pb::RpcUtil.GeneralizeCallback(done, response));
		}
		public override void GetScenarioPerformInfo(pb::IRpcController controller,
		    protocol.C2SGetScenarioPerformRequest request, global::System.Action<protocol.C2SGetScenarioPerformResponse> done)
		{
			const uint method_index = 2;
			var response = new protocol.C2SGetScenarioPerformResponse();
			channel.CallMethod(service_index, method_index, controller, request, response,
			    	pb::RpcUtil.GeneralizeCallback(done, response));
		}
		public override void ReportScenarioPerform(pb::IRpcController controller,
		    protocol.C2SReportScenarioPerformRequest request, global::System.Action<protocol.C2SReportScenarioPerformResponse> done)
		{
			// Index 3 must stay equal to the ReportScenarioPerform case in CallMethod and in both
			// prototype switches.
			const uint method_index = 3;
			var response = new protocol.C2SReportScenarioPerformResponse();
			channel.CallMethod(service_index, method_index, controller, request, response,
			    	pb::RpcUtil.GeneralizeCallback(done, response));
		}

	
	}
}
#pragma warning restore CS1591, CS0612, CS3021
