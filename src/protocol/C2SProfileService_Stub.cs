/*
 * Client stub for C2SProfileService that sends GetProfiles, GetMasterInfo and GetMasterIconInfo
 * through an IRpcChannel as method indexes 0, 1 and 2, using the service_index set by its base
 * class.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace protocol
{
	public class C2SProfileService_Stub : protocol.C2SProfileService
	{
		/// <summary>
		/// Assigned once by the constructor. Each override passes the channel the inherited
		/// service_index, its own method index, the request and a new response.
		/// </summary>
		private readonly global::protocol.IRpcChannel channel;

		public C2SProfileService_Stub(global::protocol.IRpcChannel channel) {
			this.channel = channel;
		}

		/// <summary>
		/// Returns the channel passed to the constructor, unchanged.
		/// </summary>
		public global::protocol.IRpcChannel Channel {
			get { return channel; }
		}

		public override void GetProfiles(global::protocol.IRpcController controller,
		    protocol.C2SGetProfilesRequest request, global::System.Action<protocol.C2SGetProfilesResponse> done)
		{
			const uint method_index = 0;
			var response = new protocol.C2SGetProfilesResponse();
			channel.CallMethod(service_index, method_index, controller, request, response,
			    	global::protocol.RpcUtil.GeneralizeCallback(done, response));
		}

		public override void GetMasterInfo(global::protocol.IRpcController controller,
		    protocol.C2SGetMasterInfoRequest request, global::System.Action<protocol.C2SGetMasterInfoResponse> done)
		{
			const uint method_index = 1;
			var response = new protocol.C2SGetMasterInfoResponse();
			// GeneralizeCallback gets the same response object that is handed to the channel,
			// alongside done.
			channel.CallMethod(service_index, method_index, controller, request, response,
			    	global::protocol.RpcUtil.GeneralizeCallback(done, response));
		}
		public override void GetMasterIconInfo(global::protocol.IRpcController controller,
		    protocol.C2SGetMasterIconInfoRequest request, global::System.Action<protocol.C2SGetMasterIconInfoResponse> done)
		{
			const uint method_index = 2;
			var response = new protocol.C2SGetMasterIconInfoResponse();
			channel.CallMethod(service_index, method_index, controller, request, response,
			    	global::protocol.RpcUtil.GeneralizeCallback(done, response));
		}

	
	}
}
#pragma warning restore CS1591, CS0612, CS3021
