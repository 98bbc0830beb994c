/*
 * Declares the top-sports final RPC service, number 60, in two layers. C2STopSportsFinalService is
 * the receiving side. Its virtual handlers do nothing until a subclass overrides them. CallMethod
 * maps a method index to its handler, casting the untyped request and adapting done with
 * RpcUtil.SpecializeCallback. GetRequestPrototype and GetResponsePrototype return empty messages
 * of each index's types. C2STopSportsFinalService_Stub is the sending side, overriding every
 * handler to forward through a channel under the same index. The three switches and the stub must
 * agree on the types for each index from 0 to 12.
 */
#pragma warning disable 1591, 0612, 3021

namespace protocol
{
	#region Service

	public class C2STopSportsFinalService : IService
	{
		public C2STopSportsFinalService()
		{
			// The stub inherits this constructor, so both layers use 60. service_index plus a
			// method index identifies one call.
			service_index = 60;
		}

		/// <summary>
		/// Empty by default. An index whose handler is not overridden is accepted by CallMethod,
		/// but done is never called.
		/// </summary>
		public virtual void TopSportsFinalPlayerList(global::protocol.IRpcController controller, global::protocol.C2STopSportsFinalPlayersRequest request, global::System.Action<global::protocol.C2STopSportsFinalPlayersResponse> done)
		{
		}
		
		public virtual void TopSportsFinalInvite(global::protocol.IRpcController controller, global::protocol.C2STopSportsFinalInviteRequest request, global::System.Action<global::protocol.C2STopSportsFinalInviteResponse> done)
		{
		}
		
		/// <summary>
		/// Notification handler. It takes a server-to-client message and answers with Void; the
		/// same holds for indices 5, 7 and 11.
		/// </summary>
		public virtual void TopSportsFinalInviteNtf(global::protocol.IRpcController controller, global::protocol.S2CTopSportsFinalInviteNtf request, global::System.Action<global::protocol.Void> done)
		{
		}
		
		public virtual void TopSportsFinalEnter(global::protocol.IRpcController controller, global::protocol.C2STopSportsFinalEnterRequest request, global::System.Action<global::protocol.C2STopSportsFinalEnterResponse> done)
		{
		}
		
		public virtual void TopSportsFinalLeave(global::protocol.IRpcController controller, global::protocol.C2STopSportsFinalLeaveRequest request, global::System.Action<global::protocol.C2STopSportsFinalLeaveResponse> done)
		{
		}
		
		public virtual void TopSportsInfoNtf(global::protocol.IRpcController controller, global::protocol.S2CTopSportsFinalInfoNtf request, global::System.Action<global::protocol.Void> done)
		{
		}
		
		public virtual void TopSportsFinalKick(global::protocol.IRpcController controller, global::protocol.C2STopSportsFinalKickRequest request, global::System.Action<global::protocol.C2STopSportsFinalKickResponse> done)
		{
		}
		
		public virtual void TopSportsFinalKickNtf(global::protocol.IRpcController controller, global::protocol.S2CTopSportsFinalKickNtf request, global::System.Action<global::protocol.Void> done)
		{
		}
		
		public virtual void TopSportsFinalReady(global::protocol.IRpcController controller, global::protocol.C2STopSportsFinalReadyRequest request, global::System.Action<global::protocol.C2STopSportsFinalReadyResponse> done)
		{
		}
		
		/// <summary>
		/// The request type is spelled C2STopSportsExchangeCampReqeust; it must be written exactly
		/// so, matching every switch that names it.
		/// </summary>
		public virtual void TopSportsExchangeCamp(global::protocol.IRpcController controller, global::protocol.C2STopSportsExchangeCampReqeust request, global::System.Action<global::protocol.C2STopSportsExchangeCampResponse> done)
		{
		}
		
		public virtual void TopSportsFinalStart(global::protocol.IRpcController controller, global::protocol.C2STopSportsFinalStartRequest request, global::System.Action<global::protocol.C2STopSportsFinalStartResponse> done)
		{
		}
		
		public virtual void TopSportsFinalStartNtf(global::protocol.IRpcController controller, global::protocol.S2CTopSportsFinalStartNtf request, global::System.Action<global::protocol.Void> done)
		{
		}
		
		public virtual void TopSportsFinalModifyScore(global::protocol.IRpcController controller, global::protocol.C2STopSportsFinalModifyScoreRequest request, global::System.Action<global::protocol.C2STopSportsFinalModifyScoreResponse> done)
		{
		}
		

		#region Overrides Abstract IService

		/// <summary>
		/// Turns an untyped incoming call into a typed handler call. SpecializeCallback adapts the
		/// typed callback the handler will call into the untyped done.
		/// </summary>
		public override void CallMethod(uint method_index, global::protocol.IRpcController controller, global::ProtoBuf.IExtensible request, global::System.Action<global::ProtoBuf.IExtensible> done)
		{
			switch (method_index)
			{
				case 0:
					// The cast throws InvalidCastException if the request is not of this index's
					// type, before any handler code runs.
					TopSportsFinalPlayerList(controller, (global::protocol.C2STopSportsFinalPlayersRequest)request, RpcUtil.SpecializeCallback<global::protocol.C2STopSportsFinalPlayersResponse>(done));
					break;
				case 1:
					TopSportsFinalInvite(controller, (global::protocol.C2STopSportsFinalInviteRequest)request, RpcUtil.SpecializeCallback<global::protocol.C2STopSportsFinalInviteResponse>(done));
					break;
				case 2:
					// Notification indices route to handlers whose callback is specialized to
					// Void, so their replies carry no data.
					TopSportsFinalInviteNtf(controller, (global::protocol.S2CTopSportsFinalInviteNtf)request, RpcUtil.SpecializeCallback<global::protocol.Void>(done));
					break;
				case 3:
					TopSportsFinalEnter(controller, (global::protocol.C2STopSportsFinalEnterRequest)request, RpcUtil.SpecializeCallback<global::protocol.C2STopSportsFinalEnterResponse>(done));
					break;
				case 4:
					TopSportsFinalLeave(controller, (global::protocol.C2STopSportsFinalLeaveRequest)request, RpcUtil.SpecializeCallback<global::protocol.C2STopSportsFinalLeaveResponse>(done));
					break;
				case 5:
					TopSportsInfoNtf(controller, (global::protocol.S2CTopSportsFinalInfoNtf)request, RpcUtil.SpecializeCallback<global::protocol.Void>(done));
					break;
				case 6:
					TopSportsFinalKick(controller, (global::protocol.C2STopSportsFinalKickRequest)request, RpcUtil.SpecializeCallback<global::protocol.C2STopSportsFinalKickResponse>(done));
					break;
				case 7:
					TopSportsFinalKickNtf(controller, (global::protocol.S2CTopSportsFinalKickNtf)request, RpcUtil.SpecializeCallback<global::protocol.Void>(done));
					break;
				case 8:
					// Index 8. The ready request goes to the handler that a subclass overrides; in
					// the base class it is a no-op.
					TopSportsFinalReady(controller, (global::protocol.C2STopSportsFinalReadyRequest)request, RpcUtil.SpecializeCallback<global::protocol.C2STopSportsFinalReadyResponse>(done));
					break;
				case 9:
					TopSportsExchangeCamp(controller, (global::protocol.C2STopSportsExchangeCampReqeust)request, RpcUtil.SpecializeCallback<global::protocol.C2STopSportsExchangeCampResponse>(done));
					break;
				case 10:
					TopSportsFinalStart(controller, (global::protocol.C2STopSportsFinalStartRequest)request, RpcUtil.SpecializeCallback<global::protocol.C2STopSportsFinalStartResponse>(done));
					break;
				case 11:
					TopSportsFinalStartNtf(controller, (global::protocol.S2CTopSportsFinalStartNtf)request, RpcUtil.SpecializeCallback<global::protocol.Void>(done));
					break;
				case 12:
					TopSportsFinalModifyScore(controller, (global::protocol.C2STopSportsFinalModifyScoreRequest)request, RpcUtil.SpecializeCallback<global::protocol.C2STopSportsFinalModifyScoreResponse>(done));
					break;
				default:
					// Any index above 12 throws. The index is a uint, so no negative value can
					// reach here.
					throw new global::System.InvalidOperationException("Can't get here");
			}
		}

		/// <summary>
		/// Returns a new, empty request message for the index. Each call makes a fresh object, so
		/// callers can fill it without affecting others.
		/// </summary>
		public override global::ProtoBuf.IExtensible GetRequestPrototype(uint method_index)
		{
			switch (method_index)
			{
				case 0:
					return new global::protocol.C2STopSportsFinalPlayersRequest();
				case 1:
					return new global::protocol.C2STopSportsFinalInviteRequest();
				case 2:
					// A notification index still has a request type: the S2C message itself.
					return new global::protocol.S2CTopSportsFinalInviteNtf();
				case 3:
					return new global::protocol.C2STopSportsFinalEnterRequest();
				case 4:
					return new global::protocol.C2STopSportsFinalLeaveRequest();
				case 5:
					return new global::protocol.S2CTopSportsFinalInfoNtf();
				case 6:
					return new global::protocol.C2STopSportsFinalKickRequest();
				case 7:
					return new global::protocol.S2CTopSportsFinalKickNtf();
				case 8:
					return new global::protocol.C2STopSportsFinalReadyRequest();
				case 9:
					return new global::protocol.C2STopSportsExchangeCampReqeust();
				case 10:
					return new global::protocol.C2STopSportsFinalStartRequest();
				case 11:
					return new global::protocol.S2CTopSportsFinalStartNtf();
				case 12:
					return new global::protocol.C2STopSportsFinalModifyScoreRequest();
				default:
					// Same bound as CallMethod: index 13 or more throws.
					throw new global::System.InvalidOperationException("Can't get here");
			}
		}

		/// <summary>
		/// Gives the empty response message type for each index, in the same order as the other two
		/// switches.
		/// </summary>
		public override global::ProtoBuf.IExtensible GetResponsePrototype(uint method_index)
		{
			switch (method_index)
			{
				case 0:
					return new global::protocol.C2STopSportsFinalPlayersResponse();
				case 1:
					return new global::protocol.C2STopSportsFinalInviteResponse();
				case 2:
					// Indices 2, 5, 7 and 11 all answer with Void, matching their Void callbacks
					// in CallMethod.
					return new global::protocol.Void();
				case 3:
					return new global::protocol.C2STopSportsFinalEnterResponse();
				case 4:
					return new global::protocol.C2STopSportsFinalLeaveResponse();
				case 5:
					return new global::protocol.Void();
				case 6:
					return new global::protocol.C2STopSportsFinalKickResponse();
				case 7:
					return new global::protocol.Void();
				case 8:
					return new global::protocol.C2STopSportsFinalReadyResponse();
				case 9:
					return new global::protocol.C2STopSportsExchangeCampResponse();
				case 10:
					return new global::protocol.C2STopSportsFinalStartResponse();
				case 11:
					return new global::protocol.Void();
				case 12:
					return new global::protocol.C2STopSportsFinalModifyScoreResponse();
				default:
					// Keeps the three switches in step: an index valid in one is valid in all.
					throw new global::System.InvalidOperationException("Can't get here");
			}
		}

		#endregion

		/// <summary>
		/// Factory for the sending side. The channel given here carries every call the returned
		/// stub makes.
		/// </summary>
		public static C2STopSportsFinalService_Stub CreateStub(IRpcChannel channel)
		{
			return new C2STopSportsFinalService_Stub(channel);
		}
	}

	#endregion

	#region Stub

	/// <summary>
	/// Sending side. Its overrides replace the base no-ops with forwarding, and the base
	/// constructor has already set service_index to 60.
	/// </summary>
	public class C2STopSportsFinalService_Stub : C2STopSportsFinalService
	{
		/// <summary>
		/// Every forwarded call uses this channel. It is set only in the constructor.
		/// </summary>
		private readonly IRpcChannel channel;
		
		public C2STopSportsFinalService_Stub(IRpcChannel channel)
		{
			this.channel = channel;
		}
		
		public IRpcChannel Channel { get { return channel; } }
		
		public override void TopSportsFinalPlayerList(global::protocol.IRpcController controller, global::protocol.C2STopSportsFinalPlayersRequest request, global::System.Action<global::protocol.C2STopSportsFinalPlayersResponse> done)
		{
			// Index 0 is the number CallMethod dispatches to TopSportsFinalPlayerList, so both
			// sides agree on this call.
			uint _method_index = 0;
			var _response = new global::protocol.C2STopSportsFinalPlayersResponse();
			// The new response and done are bound together and passed to the channel as one
			// untyped callback, so the caller's only result is through done.
			channel.CallMethod(service_index, _method_index, controller, request, _response, RpcUtil.GeneralizeCallback<global::protocol.C2STopSportsFinalPlayersResponse>(done, _response));
		}
		
		public override void TopSportsFinalInvite(global::protocol.IRpcController controller, global::protocol.C2STopSportsFinalInviteRequest request, global::System.Action<global::protocol.C2STopSportsFinalInviteResponse> done)
		{
			// Index 1 matches case 1 in CallMethod and both prototype switches.
			uint _method_index = 1;
			var _response = new global::protocol.C2STopSportsFinalInviteResponse();
			channel.CallMethod(service_index, _method_index, controller, request, _response, RpcUtil.GeneralizeCallback<global::protocol.C2STopSportsFinalInviteResponse>(done, _response));
		}
		
		public override void TopSportsFinalInviteNtf(global::protocol.IRpcController controller, global::protocol.S2CTopSportsFinalInviteNtf request, global::System.Action<global::protocol.Void> done)
		{
			// Index 2 is a notification. Its reply is an empty Void, as GetResponsePrototype also
			// gives.
			uint _method_index = 2;
			var _response = new global::protocol.Void();
			channel.CallMethod(service_index, _method_index, controller, request, _response, RpcUtil.GeneralizeCallback<global::protocol.Void>(done, _response));
		}
		
		public override void TopSportsFinalEnter(global::protocol.IRpcController controller, global::protocol.C2STopSportsFinalEnterRequest request, global::System.Action<global::protocol.C2STopSportsFinalEnterResponse> done)
		{
			// Index 3. C2STopSportsFinalEnterResponse matches the response prototype for this
			// index.
			uint _method_index = 3;
			var _response = new global::protocol.C2STopSportsFinalEnterResponse();
			channel.CallMethod(service_index, _method_index, controller, request, _response, RpcUtil.GeneralizeCallback<global::protocol.C2STopSportsFinalEnterResponse>(done, _response));
		}
		
		public override void TopSportsFinalLeave(global::protocol.IRpcController controller, global::protocol.C2STopSportsFinalLeaveRequest request, global::System.Action<global::protocol.C2STopSportsFinalLeaveResponse> done)
		{
			// Index 4. Same forwarding, with C2STopSportsFinalLeaveResponse as the reply type.
			uint _method_index = 4;
			var _response = new global::protocol.C2STopSportsFinalLeaveResponse();
			channel.CallMethod(service_index, _method_index, controller, request, _response, RpcUtil.GeneralizeCallback<global::protocol.C2STopSportsFinalLeaveResponse>(done, _response));
		}
		
		public override void TopSportsInfoNtf(global::protocol.IRpcController controller, global::protocol.S2CTopSportsFinalInfoNtf request, global::System.Action<global::protocol.Void> done)
		{
			// Index 5 is the info notification. The method name lacks Final, but the message is
			// S2CTopSportsFinalInfoNtf.
			uint _method_index = 5;
			var _response = new global::protocol.Void();
			channel.CallMethod(service_index, _method_index, controller, request, _response, RpcUtil.GeneralizeCallback<global::protocol.Void>(done, _response));
		}
		
		public override void TopSportsFinalKick(global::protocol.IRpcController controller, global::protocol.C2STopSportsFinalKickRequest request, global::System.Action<global::protocol.C2STopSportsFinalKickResponse> done)
		{
			// Index 6 is the kick request. Its notification counterpart is index 7.
			uint _method_index = 6;
			var _response = new global::protocol.C2STopSportsFinalKickResponse();
			channel.CallMethod(service_index, _method_index, controller, request, _response, RpcUtil.GeneralizeCallback<global::protocol.C2STopSportsFinalKickResponse>(done, _response));
		}
		
		public override void TopSportsFinalKickNtf(global::protocol.IRpcController controller, global::protocol.S2CTopSportsFinalKickNtf request, global::System.Action<global::protocol.Void> done)
		{
			// Index 7 is the kick notification, answered with Void.
			uint _method_index = 7;
			var _response = new global::protocol.Void();
			channel.CallMethod(service_index, _method_index, controller, request, _response, RpcUtil.GeneralizeCallback<global::protocol.Void>(done, _response));
		}
		
		public override void TopSportsFinalReady(global::protocol.IRpcController controller, global::protocol.C2STopSportsFinalReadyRequest request, global::System.Action<global::protocol.C2STopSportsFinalReadyResponse> done)
		{
			// Index 8. C2STopSportsFinalReadyResponse is what done is typed to receive.
			uint _method_index = 8;
			var _response = new global::protocol.C2STopSportsFinalReadyResponse();
			channel.CallMethod(service_index, _method_index, controller, request, _response, RpcUtil.GeneralizeCallback<global::protocol.C2STopSportsFinalReadyResponse>(done, _response));
		}
		
		public override void TopSportsExchangeCamp(global::protocol.IRpcController controller, global::protocol.C2STopSportsExchangeCampReqeust request, global::System.Action<global::protocol.C2STopSportsExchangeCampResponse> done)
		{
			// Index 9 uses the request type spelled Reqeust, the same type CallMethod casts to for
			// this index.
			uint _method_index = 9;
			var _response = new global::protocol.C2STopSportsExchangeCampResponse();
			channel.CallMethod(service_index, _method_index, controller, request, _response, RpcUtil.GeneralizeCallback<global::protocol.C2STopSportsExchangeCampResponse>(done, _response));
		}
		
		public override void TopSportsFinalStart(global::protocol.IRpcController controller, global::protocol.C2STopSportsFinalStartRequest request, global::System.Action<global::protocol.C2STopSportsFinalStartResponse> done)
		{
			// Index 10 is the start request. Its notification counterpart is index 11.
			uint _method_index = 10;
			var _response = new global::protocol.C2STopSportsFinalStartResponse();
			channel.CallMethod(service_index, _method_index, controller, request, _response, RpcUtil.GeneralizeCallback<global::protocol.C2STopSportsFinalStartResponse>(done, _response));
		}
		
		public override void TopSportsFinalStartNtf(global::protocol.IRpcController controller, global::protocol.S2CTopSportsFinalStartNtf request, global::System.Action<global::protocol.Void> done)
		{
			// Index 11 is the start notification, answered with Void.
			uint _method_index = 11;
			var _response = new global::protocol.Void();
			channel.CallMethod(service_index, _method_index, controller, request, _response, RpcUtil.GeneralizeCallback<global::protocol.Void>(done, _response));
		}
		
		public override void TopSportsFinalModifyScore(global::protocol.IRpcController controller, global::protocol.C2STopSportsFinalModifyScoreRequest request, global::System.Action<global::protocol.C2STopSportsFinalModifyScoreResponse> done)
		{
			// Index 12 is the highest index. Adding a call means adding index 13 to this stub and
			// to all three switches in the service.
			uint _method_index = 12;
			var _response = new global::protocol.C2STopSportsFinalModifyScoreResponse();
			channel.CallMethod(service_index, _method_index, controller, request, _response, RpcUtil.GeneralizeCallback<global::protocol.C2STopSportsFinalModifyScoreResponse>(done, _response));
		}
		
	}

	#endregion

}

#pragma warning restore 1591, 0612, 3021
