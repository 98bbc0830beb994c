/*
 * Declares the RPC contract for the service numbered 22, which has twenty calls addressed by
 * method indexes 0 to 19. CallMethod receives an index with an untyped protobuf request and looks
 * up the index in a switch. It then casts the request to that index's message type, turns the
 * untyped callback into a typed one and calls the virtual handler. GetRequestPrototype and
 * GetResponsePrototype map the same indexes to fresh empty messages. C2SSignService_Stub overrides
 * every handler to send the call through an IRpcChannel under its own fixed method index. All four
 * mappings must stay aligned: changing one index without the others sends requests to the wrong
 * handler or fails the cast.
 */
using System;

namespace protocol
{
	/// <summary>
	/// Receiving-side base for this service. Subclasses override the handlers they support, and
	/// CallMethod is the single entry point that routes an index to them.
	/// </summary>
	public class C2SSignService: IService
	{
		public C2SSignService()
		{
			// Inherited field, read by the stub on every forwarded call as the first argument to
			// channel.CallMethod.
			service_index = 22;
		}

		#region virtual methods
		/// <summary>
		/// None of the twenty handlers does anything here, and none invokes done. A call whose
		/// handler is not overridden therefore completes without a response callback.
		/// </summary>
		public virtual void SignInfo(
			IRpcController controller,
			C2SSignInfoRequest request,
			Action<C2SSignInfoResponse> done
		)
		{}

		public virtual void Sign(
			IRpcController controller,
			C2SSignRequest request,
			Action<C2SSignResponse> done
		)
		{}

		public virtual void Resign(
			IRpcController controller,
			C2SResignRequest request,
			Action<C2SResignResponse> done
		)
		{}

		public virtual void SignReward(
			IRpcController controller,
			C2SSignRewardRequest request,
			Action<C2SSignRewardResponse> done
		)
		{}

		public virtual void DaysInfo(
			IRpcController controller,
			C2SDaysInfoRequest request,
			Action<C2SDaysInfoResponse> done
		)
		{}

		public virtual void DaysReward(
			IRpcController controller,
			C2SDaysRewardRequest request,
			Action<C2SDaysRewardResponse> done
		)
		{}

		public virtual void StartTime(
			IRpcController controller,
			C2SStartTimeRequest request,
			Action<C2SStartTimeResponse> done
		)
		{}

		public virtual void TimeInfo(
			IRpcController controller,
			C2STimeInfoRequest request,
			Action<C2STimeInfoResponse> done
		)
		{}

		public virtual void TimeReward(
			IRpcController controller,
			C2STimeRewardRequest request,
			Action<C2STimeRewardResponse> done
		)
		{}

		public virtual void EvalutionInfo(
			IRpcController controller,
			C2SEvalutionInfoRequest request,
			Action<C2SEvalutionInfoResponse> done
		)
		{}

		public virtual void EvalutionReward(
			IRpcController controller,
			C2SEvalutionRewardRequest request,
			Action<C2SEvalutionRewardResponse> done
		)
		{}

		public virtual void PhoneInfo(
			IRpcController controller,
			C2SPhoneInfoRequest request,
			Action<C2SPhoneInfoResponse> done
		)
		{}

		public virtual void PhoneReward(
			IRpcController controller,
			C2SPhoneRewardRequest request,
			Action<C2SPhoneRewardResponse> done
		)
		{}

		public virtual void ThewRewardInfo(
			IRpcController controller,
			C2SThewRewardInfoRequest request,
			Action<C2SThewRewardInfoResponse> done
		)
		{}

		public virtual void ThewReward(
			IRpcController controller,
			C2SThewRewardRequest request,
			Action<C2SThewRewardResponse> done
		)
		{}

		/// <summary>
		/// Index 15 differs from its neighbours: it takes an S2CThewRewardNtf and answers with
		/// Void. The prototype switches return those same two types at index 15.
		/// </summary>
		public virtual void ThewRewardNtf(
			IRpcController controller,
			S2CThewRewardNtf request,
			Action<Void> done
		)
		{}

		public virtual void LoopLoginInfo(
			IRpcController controller,
			C2SLoopLoginInfoRequest request,
			Action<C2SLoopLoginInfoResponse> done
		)
		{}

		public virtual void LoopLoginReward(
			IRpcController controller,
			C2SLoopLoginRewardRequest request,
			Action<C2SLoopLoginRewardResponse> done
		)
		{}

		public virtual void ContinueLoginInfo(
			IRpcController controller,
			C2SContinueLoginInfoRequest request,
			Action<C2SContinueLoginInfoResponse> done
		)
		{}

		public virtual void ContinueLoginReward(
			IRpcController controller,
			C2SContinueLoginRewardRequest request,
			Action<C2SContinueLoginRewardResponse> done
		)
		{}

		#endregion

		public override void CallMethod(
			uint method_index,
			IRpcController controller,
			global::ProtoBuf.IExtensible request,
			Action<global::ProtoBuf.IExtensible> done
		)
		{
			// Example: method_index 2 casts request to C2SResignRequest, adapts done into an
			// Action<C2SResignResponse> and calls Resign. A request of another type throws
			// InvalidCastException before Resign runs.
			switch (method_index)
			{
				case 0:
					this.SignInfo(controller, (C2SSignInfoRequest)request, RpcUtil.SpecializeCallback<C2SSignInfoResponse>(done));
					break;
				case 1:
					this.Sign(controller, (C2SSignRequest)request, RpcUtil.SpecializeCallback<C2SSignResponse>(done));
					break;
				case 2:
					this.Resign(controller, (C2SResignRequest)request, RpcUtil.SpecializeCallback<C2SResignResponse>(done));
					break;
				case 3:
					this.SignReward(controller, (C2SSignRewardRequest)request, RpcUtil.SpecializeCallback<C2SSignRewardResponse>(done));
					break;
				case 4:
					this.DaysInfo(controller, (C2SDaysInfoRequest)request, RpcUtil.SpecializeCallback<C2SDaysInfoResponse>(done));
					break;
				case 5:
					this.DaysReward(controller, (C2SDaysRewardRequest)request, RpcUtil.SpecializeCallback<C2SDaysRewardResponse>(done));
					break;
				case 6:
					this.StartTime(controller, (C2SStartTimeRequest)request, RpcUtil.SpecializeCallback<C2SStartTimeResponse>(done));
					break;
				case 7:
					this.TimeInfo(controller, (C2STimeInfoRequest)request, RpcUtil.SpecializeCallback<C2STimeInfoResponse>(done));
					break;
				case 8:
					this.TimeReward(controller, (C2STimeRewardRequest)request, RpcUtil.SpecializeCallback<C2STimeRewardResponse>(done));
					break;
				case 9:
					this.EvalutionInfo(controller, (C2SEvalutionInfoRequest)request, RpcUtil.SpecializeCallback<C2SEvalutionInfoResponse>(done));
					break;
				case 10:
					this.EvalutionReward(controller, (C2SEvalutionRewardRequest)request, RpcUtil.SpecializeCallback<C2SEvalutionRewardResponse>(done));
					break;
				case 11:
					this.PhoneInfo(controller, (C2SPhoneInfoRequest)request, RpcUtil.SpecializeCallback<C2SPhoneInfoResponse>(done));
					break;
				case 12:
					this.PhoneReward(controller, (C2SPhoneRewardRequest)request, RpcUtil.SpecializeCallback<C2SPhoneRewardResponse>(done));
					break;
				case 13:
					this.ThewRewardInfo(controller, (C2SThewRewardInfoRequest)request, RpcUtil.SpecializeCallback<C2SThewRewardInfoResponse>(done));
					break;
				case 14:
					this.ThewReward(controller, (C2SThewRewardRequest)request, RpcUtil.SpecializeCallback<C2SThewRewardResponse>(done));
					break;
				case 15:
					// The callback here is typed on Void rather than on a response message,
					// matching the handler's signature.
					this.ThewRewardNtf(controller, (S2CThewRewardNtf)request, RpcUtil.SpecializeCallback<Void>(done));
					break;
				case 16:
					this.LoopLoginInfo(controller, (C2SLoopLoginInfoRequest)request, RpcUtil.SpecializeCallback<C2SLoopLoginInfoResponse>(done));
					break;
				case 17:
					this.LoopLoginReward(controller, (C2SLoopLoginRewardRequest)request, RpcUtil.SpecializeCallback<C2SLoopLoginRewardResponse>(done));
					break;
				case 18:
					this.ContinueLoginInfo(controller, (C2SContinueLoginInfoRequest)request, RpcUtil.SpecializeCallback<C2SContinueLoginInfoResponse>(done));
					break;
				case 19:
					this.ContinueLoginReward(controller, (C2SContinueLoginRewardRequest)request, RpcUtil.SpecializeCallback<C2SContinueLoginRewardResponse>(done));
					break;
				default:
					// Reached for any index of 20 or more. New calls need a case here, in both
					// prototype switches and in a stub override, all using the same number.
					throw new InvalidOperationException("Can't get here");
			}
		}

		/// <summary>
		/// Gives callers an empty request of the right type for an index, so an incoming message
		/// can be read into it before CallMethod casts it. Each call creates a new object.
		/// </summary>
		public override global::ProtoBuf.IExtensible GetRequestPrototype(uint method_index)
		{
			switch (method_index)
			{
				case 0:
					return new C2SSignInfoRequest();
				case 1:
					return new C2SSignRequest();
				case 2:
					return new C2SResignRequest();
				case 3:
					return new C2SSignRewardRequest();
				case 4:
					return new C2SDaysInfoRequest();
				case 5:
					return new C2SDaysRewardRequest();
				case 6:
					return new C2SStartTimeRequest();
				case 7:
					return new C2STimeInfoRequest();
				case 8:
					return new C2STimeRewardRequest();
				case 9:
					return new C2SEvalutionInfoRequest();
				case 10:
					return new C2SEvalutionRewardRequest();
				case 11:
					return new C2SPhoneInfoRequest();
				case 12:
					return new C2SPhoneRewardRequest();
				case 13:
					return new C2SThewRewardInfoRequest();
				case 14:
					return new C2SThewRewardRequest();
				case 15:
					// The request slot for index 15 holds the S2C-prefixed notification type,
					// which keeps it consistent with the cast in CallMethod.
					return new S2CThewRewardNtf();
				case 16:
					return new C2SLoopLoginInfoRequest();
				case 17:
					return new C2SLoopLoginRewardRequest();
				case 18:
					return new C2SContinueLoginInfoRequest();
				case 19:
					return new C2SContinueLoginRewardRequest();
				default:
					throw new InvalidOperationException("Can't get here");
			}
		}

		/// <summary>
		/// Mirrors GetRequestPrototype index for index; an unknown index throws the same
		/// InvalidOperationException.
		/// </summary>
		public override global::ProtoBuf.IExtensible GetResponsePrototype(uint method_index)
		{
			switch (method_index)
			{
				case 0:
					return new C2SSignInfoResponse();
				case 1:
					return new C2SSignResponse();
				case 2:
					return new C2SResignResponse();
				case 3:
					return new C2SSignRewardResponse();
				case 4:
					return new C2SDaysInfoResponse();
				case 5:
					return new C2SDaysRewardResponse();
				case 6:
					return new C2SStartTimeResponse();
				case 7:
					return new C2STimeInfoResponse();
				case 8:
					return new C2STimeRewardResponse();
				case 9:
					return new C2SEvalutionInfoResponse();
				case 10:
					return new C2SEvalutionRewardResponse();
				case 11:
					return new C2SPhoneInfoResponse();
				case 12:
					return new C2SPhoneRewardResponse();
				case 13:
					return new C2SThewRewardInfoResponse();
				case 14:
					return new C2SThewRewardResponse();
				case 15:
					// Index 15 has no dedicated response type, so an empty Void is returned.
					return new Void();
				case 16:
					return new C2SLoopLoginInfoResponse();
				case 17:
					return new C2SLoopLoginRewardResponse();
				case 18:
					return new C2SContinueLoginInfoResponse();
				case 19:
					return new C2SContinueLoginRewardResponse();
				default:
					throw new InvalidOperationException("Can't get here");
			}
		}

		/// <summary>
		/// Wraps the given channel in a stub; the stub keeps that channel for its whole lifetime.
		/// </summary>
		public static C2SSignService_Stub CreateStub(IRpcChannel channel)
		{
			return new C2SSignService_Stub(channel);
		}
	}

	/// <summary>
	/// Sending-side proxy. Because it inherits CallMethod, calling CallMethod on a stub reaches
	/// these overrides through virtual dispatch and so also forwards over the channel.
	/// </summary>
	public class C2SSignService_Stub : C2SSignService
	{
		/// <summary>
		/// Assigned once in the constructor and never replaced, so every call from this stub uses
		/// the same channel.
		/// </summary>
		private readonly IRpcChannel channel;

		public C2SSignService_Stub(IRpcChannel channel)
		{
			this.channel = channel;
		}

		/// <summary>
		/// Exposes the channel the stub was built with; no setter exists.
		/// </summary>
		public IRpcChannel Channel
		{
			get
			{
				return channel;
			}
		}

		public override void SignInfo(
			IRpcController controller,
			C2SSignInfoRequest request,
			Action<C2SSignInfoResponse> done
		)
		{
			// This literal must equal SignInfo's case number in CallMethod and in both prototype
			// switches.
			uint method_index = 0;
			C2SSignInfoResponse resp = new C2SSignInfoResponse();
			// The same resp object is passed to the channel and bound to done by
			// GeneralizeCallback, so both refer to one response instance.
			channel.CallMethod(service_index, method_index, controller, request, resp, RpcUtil.GeneralizeCallback(done, resp));
		}

		public override void Sign(
			IRpcController controller,
			C2SSignRequest request,
			Action<C2SSignResponse> done
		)
		{
			uint method_index = 1;
			C2SSignResponse resp = new C2SSignResponse();
			// Same shape as the other overrides. Only the index, 1, and the response type change,
			// and controller and request pass through untouched.
			channel.CallMethod(service_index, method_index, controller, request, resp, RpcUtil.GeneralizeCallback(done, resp));
		}

		public override void Resign(
			IRpcController controller,
			C2SResignRequest request,
			Action<C2SResignResponse> done
		)
		{
			uint method_index = 2;
			C2SResignResponse resp = new C2SResignResponse();
			channel.CallMethod(service_index, method_index, controller, request, resp, RpcUtil.GeneralizeCallback(done, resp));
		}

		public override void SignReward(
			IRpcController controller,
			C2SSignRewardRequest request,
			Action<C2SSignRewardResponse> done
		)
		{
			uint method_index = 3;
			C2SSignRewardResponse resp = new C2SSignRewardResponse();
			// Index 3 here matches case 3 in CallMethod, where the cast is to
			// C2SSignRewardRequest.
			channel.CallMethod(service_index, method_index, controller, request, resp, RpcUtil.GeneralizeCallback(done, resp));
		}

		public override void DaysInfo(
			IRpcController controller,
			C2SDaysInfoRequest request,
			Action<C2SDaysInfoResponse> done
		)
		{
			uint method_index = 4;
			C2SDaysInfoResponse resp = new C2SDaysInfoResponse();
			channel.CallMethod(service_index, method_index, controller, request, resp, RpcUtil.GeneralizeCallback(done, resp));
		}

		public override void DaysReward(
			IRpcController controller,
			C2SDaysRewardRequest request,
			Action<C2SDaysRewardResponse> done
		)
		{
			uint method_index = 5;
			C2SDaysRewardResponse resp = new C2SDaysRewardResponse();
			channel.CallMethod(service_index, method_index, controller, request, resp, RpcUtil.GeneralizeCallback(done, resp));
		}

		public override void StartTime(
			IRpcController controller,
			C2SStartTimeRequest request,
			Action<C2SStartTimeResponse> done
		)
		{
			uint method_index = 6;
			C2SStartTimeResponse resp = new C2SStartTimeResponse();
			// Index 6 pairs with the C2SStartTimeResponse prototype at case 6 of
			// GetResponsePrototype.
			channel.CallMethod(service_index, method_index, controller, request, resp, RpcUtil.GeneralizeCallback(done, resp));
		}

		public override void TimeInfo(
			IRpcController controller,
			C2STimeInfoRequest request,
			Action<C2STimeInfoResponse> done
		)
		{
			uint method_index = 7;
			C2STimeInfoResponse resp = new C2STimeInfoResponse();
			channel.CallMethod(service_index, method_index, controller, request, resp, RpcUtil.GeneralizeCallback(done, resp));
		}

		public override void TimeReward(
			IRpcController controller,
			C2STimeRewardRequest request,
			Action<C2STimeRewardResponse> done
		)
		{
			uint method_index = 8;
			C2STimeRewardResponse resp = new C2STimeRewardResponse();
			channel.CallMethod(service_index, method_index, controller, request, resp, RpcUtil.GeneralizeCallback(done, resp));
		}

		public override void EvalutionInfo(
			IRpcController controller,
			C2SEvalutionInfoRequest request,
			Action<C2SEvalutionInfoResponse> done
		)
		{
			uint method_index = 9;
			C2SEvalutionInfoResponse resp = new C2SEvalutionInfoResponse();
			channel.CallMethod(service_index, method_index, controller, request, resp, RpcUtil.GeneralizeCallback(done, resp));
		}

		public override void EvalutionReward(
			IRpcController controller,
			C2SEvalutionRewardRequest request,
			Action<C2SEvalutionRewardResponse> done
		)
		{
			uint method_index = 10;
			C2SEvalutionRewardResponse resp = new C2SEvalutionRewardResponse();
			// Index 10 is the reward call that follows EvalutionInfo at 9.
			channel.CallMethod(service_index, method_index, controller, request, resp, RpcUtil.GeneralizeCallback(done, resp));
		}

		public override void PhoneInfo(
			IRpcController controller,
			C2SPhoneInfoRequest request,
			Action<C2SPhoneInfoResponse> done
		)
		{
			uint method_index = 11;
			C2SPhoneInfoResponse resp = new C2SPhoneInfoResponse();
			channel.CallMethod(service_index, method_index, controller, request, resp, RpcUtil.GeneralizeCallback(done, resp));
		}

		public override void PhoneReward(
			IRpcController controller,
			C2SPhoneRewardRequest request,
			Action<C2SPhoneRewardResponse> done
		)
		{
			uint method_index = 12;
			C2SPhoneRewardResponse resp = new C2SPhoneRewardResponse();
			channel.CallMethod(service_index, method_index, controller, request, resp, RpcUtil.GeneralizeCallback(done, resp));
		}

		public override void ThewRewardInfo(
			IRpcController controller,
			C2SThewRewardInfoRequest request,
			Action<C2SThewRewardInfoResponse> done
		)
		{
			uint method_index = 13;
			C2SThewRewardInfoResponse resp = new C2SThewRewardInfoResponse();
			channel.CallMethod(service_index, method_index, controller, request, resp, RpcUtil.GeneralizeCallback(done, resp));
		}

		public override void ThewReward(
			IRpcController controller,
			C2SThewRewardRequest request,
			Action<C2SThewRewardResponse> done
		)
		{
			uint method_index = 14;
			C2SThewRewardResponse resp = new C2SThewRewardResponse();
			// Index 14 is the last call before the notification at 15.
			channel.CallMethod(service_index, method_index, controller, request, resp, RpcUtil.GeneralizeCallback(done, resp));
		}

		public override void ThewRewardNtf(
			IRpcController controller,
			S2CThewRewardNtf request,
			Action<Void> done
		)
		{
			// The index for the notification call; it is forwarded like any other call, with an
			// empty Void as its response object.
			uint method_index = 15;
			Void resp = new Void();
			// Same channel call as the others, so done still receives a callback wrapper built
			// around the Void instance.
			channel.CallMethod(service_index, method_index, controller, request, resp, RpcUtil.GeneralizeCallback(done, resp));
		}

		public override void LoopLoginInfo(
			IRpcController controller,
			C2SLoopLoginInfoRequest request,
			Action<C2SLoopLoginInfoResponse> done
		)
		{
			uint method_index = 16;
			C2SLoopLoginInfoResponse resp = new C2SLoopLoginInfoResponse();
			// Indexes 16 to 19 follow after the notification slot, so removing or reordering index
			// 15 would shift these against the switches.
			channel.CallMethod(service_index, method_index, controller, request, resp, RpcUtil.GeneralizeCallback(done, resp));
		}

		public override void LoopLoginReward(
			IRpcController controller,
			C2SLoopLoginRewardRequest request,
			Action<C2SLoopLoginRewardResponse> done
		)
		{
			uint method_index = 17;
			C2SLoopLoginRewardResponse resp = new C2SLoopLoginRewardResponse();
			channel.CallMethod(service_index, method_index, controller, request, resp, RpcUtil.GeneralizeCallback(done, resp));
		}

		public override void ContinueLoginInfo(
			IRpcController controller,
			C2SContinueLoginInfoRequest request,
			Action<C2SContinueLoginInfoResponse> done
		)
		{
			uint method_index = 18;
			C2SContinueLoginInfoResponse resp = new C2SContinueLoginInfoResponse();
			channel.CallMethod(service_index, method_index, controller, request, resp, RpcUtil.GeneralizeCallback(done, resp));
		}

		public override void ContinueLoginReward(
			IRpcController controller,
			C2SContinueLoginRewardRequest request,
			Action<C2SContinueLoginRewardResponse> done
		)
		{
			// Highest index in use; it matches case 19 in all three switches of the base class.
			uint method_index = 19;
			C2SContinueLoginRewardResponse resp = new C2SContinueLoginRewardResponse();
			channel.CallMethod(service_index, method_index, controller, request, resp, RpcUtil.GeneralizeCallback(done, resp));
		}
	}
}
