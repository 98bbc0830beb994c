/*
 * Declares the RPC service with service_index 41 and nine methods numbered 0 to 8, in the same two
 * layers as the other services. A base class dispatches an index to an empty virtual handler and
 * creates empty request and response messages per index. A stub overrides every handler to forward
 * the typed call over an IRpcChannel. Indexes 0, 1, 2 and 7 have their own response types; the
 * other five (3 to 6 and 8) reply with Void. An index must name the same method and message types
 * in CallMethod, both prototype methods and the stub.
 */
using System;
using ProtoBuf;

namespace protocol
	{ 
	public class C2SSceneService :IService
    {
		public C2SSceneService()
		{			
			// Stubs carry 41 as well, because their constructor implicitly runs this one.
			service_index = 41;
		}

		public virtual void EnterScene( IRpcController controller, C2SSceneEnterSceneRequest request, Action<C2SSceneEnterSceneResponse> done)
		{

		}

		public virtual void LeaveScene( IRpcController controller, C2SSceneLeaveSceneRequest request, Action<C2SSceneLeaveSceneResponse> done)
		{

		}

		public virtual void SyncPlayerInfo( IRpcController controller, C2SSceneSyncPlayerInfoRequest request, Action<C2SSceneSyncPlayerInfoResponse> done)
		{

		}

		/// <summary>
		/// Indexes 3, 4 and 5 take S2C-prefixed notification messages and answer with Void. Their
		/// base bodies are empty and never call done.
		/// </summary>
		public virtual void SyncPlayerInfoNtf( IRpcController controller, S2CSyncPlayerInfoNtf request, Action<Void> done)
		{

		}

		public virtual void SyncPlayerAppearNtf( IRpcController controller, S2CSyncPlayerAppearNtf request, Action<Void> done)
		{

		}

		public virtual void SyncPlayerDisappearNtf( IRpcController controller, S2CSyncPlayerDisappearNtf request, Action<Void> done)
		{

		}

		/// <summary>
		/// Index 6. Unlike 3 to 5, its request type is C2SPlayerInfoDatasNtf, but its response is
		/// still Void.
		/// </summary>
		public virtual void PlayerInfosNtf( IRpcController controller, C2SPlayerInfoDatasNtf request, Action<Void> done)
		{

		}

		/// <summary>
		/// Index 7 is the only method after index 2 with its own response type. SyncMoveNtf at 8
		/// carries C2SMoveNtf and replies with Void.
		/// </summary>
		public virtual void SyncMove( IRpcController controller, C2SMoveRequest request, Action<C2SMoveResponse> done)
		{

		}

		public virtual void SyncMoveNtf( IRpcController controller, C2SMoveNtf request, Action<Void> done)
		{

		}

		/// <summary>
		/// Example: index 7 casts the request to C2SMoveRequest and calls SyncMove, with done
		/// adapted by RpcUtil.SpecializeCallback&lt;C2SMoveResponse&gt;. Passing a C2SMoveNtf with
		/// index 7 throws InvalidCastException.
		/// </summary>
		public override void CallMethod(uint method_index, IRpcController controller, IExtensible request, Action<IExtensible> done)
		{
			switch (method_index)
			{
				case 0: 
				{
					this.EnterScene(controller, (C2SSceneEnterSceneRequest)(request), RpcUtil.SpecializeCallback<C2SSceneEnterSceneResponse>(done));
					break;
				}
				case 1:
				{
					this.LeaveScene(controller, (C2SSceneLeaveSceneRequest)(request), RpcUtil.SpecializeCallback<C2SSceneLeaveSceneResponse>(done));
					break;
				}
				case 2:
				{
					this.SyncPlayerInfo(controller, (C2SSceneSyncPlayerInfoRequest)(request), RpcUtil.SpecializeCallback<C2SSceneSyncPlayerInfoResponse>(done));
					break;
				}
				case 3:
				{
					this.SyncPlayerInfoNtf(controller, (S2CSyncPlayerInfoNtf)(request), RpcUtil.SpecializeCallback<Void>(done));
					break;
				}
				case 4:
				{
					this.SyncPlayerAppearNtf(controller, (S2CSyncPlayerAppearNtf)(request), RpcUtil.SpecializeCallback<Void>(done));
					break;
				}
				case 5:
				{
					this.SyncPlayerDisappearNtf(controller, (S2CSyncPlayerDisappearNtf)(request), RpcUtil.SpecializeCallback<Void>(done));
					break;
				}
				case 6:
				{
					this.PlayerInfosNtf(controller, (C2SPlayerInfoDatasNtf)(request), RpcUtil.SpecializeCallback<Void>(done));
					break;
				}
				case 7:
				{
					this.SyncMove(controller, (C2SMoveRequest)(request), RpcUtil.SpecializeCallback<C2SMoveResponse>(done));
					break;
				}
				case 8:
				{
					this.SyncMoveNtf(controller, (C2SMoveNtf)(request), RpcUtil.SpecializeCallback<Void>(done));
					break;
				}
				default:
					// Index 9 or higher throws InvalidOperationException.
					throw new System.InvalidOperationException("Can't get here");
			}
		}

		/// <summary>
		/// Each call returns a new object, so two calls for the same index yield distinct
		/// instances.
		/// </summary>
		public override IExtensible GetRequestPrototype(uint method_index)
		{
			switch (method_index)
			{
				case 0:
				{
					return new C2SSceneEnterSceneRequest();
				}
				case 1:
				{
					return new C2SSceneLeaveSceneRequest();
				}
				case 2:
				{
					return new C2SSceneSyncPlayerInfoRequest();
				}
				case 3:
				{
					return new S2CSyncPlayerInfoNtf();
				}
				case 4:
				{
					return new S2CSyncPlayerAppearNtf();
				}
				case 5:
				{
					return new S2CSyncPlayerDisappearNtf();
				}
				case 6:
				{
					return new C2SPlayerInfoDatasNtf();
				}
				case 7:
				{
					return new C2SMoveRequest();
				}
				case 8:
				{
					return new C2SMoveNtf();
				}
				default:
					throw new System.InvalidOperationException("Can't get here");
			}
		}

		/// <summary>
		/// Five cases return Void. The type returned for an index must match the callback type of
		/// the handler at that index.
		/// </summary>
		public override IExtensible GetResponsePrototype(uint method_index)
		{
			switch (method_index)
			{
				case 0:
				{
					return new C2SSceneEnterSceneResponse();
				}
				case 1:
				{
					return new C2SSceneLeaveSceneResponse();
				}
				case 2:
				{
					return new C2SSceneSyncPlayerInfoResponse();
				}
				case 3:
				{
					return new Void();
				}
				case 4:
				{
					return new Void();
				}
				case 5:
				{
					return new Void();
				}
				case 6:
				{
					return new Void();
				}
				case 7:
				{
					return new C2SMoveResponse();
				}
				case 8:
				{
					return new Void();
				}
				default:
					throw new System.InvalidOperationException("Can't get here");
			}
		}
		/// <summary>
		/// Factory that returns a stub bound to channel. The stub's service_index is 41, set by
		/// this class's constructor.
		/// </summary>
		public static C2SSceneService_Stub CreateStub(IRpcChannel channel)
		{
			return new C2SSceneService_Stub(channel);
		}
	}

	public class C2SSceneService_Stub : C2SSceneService
	{
		/// <summary>
		/// Assigned once. A null value is not rejected and fails at the first forwarded call.
		/// </summary>
		private readonly IRpcChannel channel;

		public C2SSceneService_Stub(IRpcChannel channel)
		{
			this.channel = channel;
		}

		public IRpcChannel Channel
		{
			get { return channel; }
		}

		/// <summary>
		/// Each forward creates a new response object per call and passes it to channel.CallMethod,
		/// together with the callback built from done and that same object.
		/// </summary>
		public override void EnterScene(IRpcController controller, C2SSceneEnterSceneRequest request, Action<C2SSceneEnterSceneResponse> done)
		{
			uint method_index = 0;
			C2SSceneEnterSceneResponse response = new C2SSceneEnterSceneResponse();

			channel.CallMethod<C2SSceneEnterSceneRequest>(service_index, method_index,
			controller,request, response,RpcUtil.GeneralizeCallback<C2SSceneEnterSceneResponse>(done, response));
		}

		public override void LeaveScene(IRpcController controller, C2SSceneLeaveSceneRequest request, Action<C2SSceneLeaveSceneResponse> done)
		{
			uint method_index = 1;
			C2SSceneLeaveSceneResponse response = new C2SSceneLeaveSceneResponse();

			channel.CallMethod<C2SSceneLeaveSceneRequest>(service_index, method_index,
			controller,request, response,RpcUtil.GeneralizeCallback<C2SSceneLeaveSceneResponse>(done, response));
		}

		public override void SyncPlayerInfo(IRpcController controller, C2SSceneSyncPlayerInfoRequest request, Action<C2SSceneSyncPlayerInfoResponse> done)
		{
			uint method_index = 2;
			C2SSceneSyncPlayerInfoResponse response = new C2SSceneSyncPlayerInfoResponse();

			channel.CallMethod<C2SSceneSyncPlayerInfoRequest>(service_index, method_index,
			controller,request, response,RpcUtil.GeneralizeCallback<C2SSceneSyncPlayerInfoResponse>(done, response));
		}

		public override void SyncPlayerInfoNtf(IRpcController controller, S2CSyncPlayerInfoNtf request, Action<Void> done)
		{
			uint method_index = 3;
			Void response = new Void();

			channel.CallMethod<S2CSyncPlayerInfoNtf>(service_index, method_index,
			controller,request, response,RpcUtil.GeneralizeCallback<Void>(done, response));
		}

		public override void SyncPlayerAppearNtf(IRpcController controller, S2CSyncPlayerAppearNtf request, Action<Void> done)
		{
			uint method_index = 4;
			Void response = new Void();

			channel.CallMethod<S2CSyncPlayerAppearNtf>(service_index, method_index,
			controller,request, response,RpcUtil.GeneralizeCallback<Void>(done, response));
		}

		public override void SyncPlayerDisappearNtf(IRpcController controller, S2CSyncPlayerDisappearNtf request, Action<Void> done)
		{
			uint method_index = 5;
			Void response = new Void();

			channel.CallMethod<S2CSyncPlayerDisappearNtf>(service_index, method_index,
			controller,request, response,RpcUtil.GeneralizeCallback<Void>(done, response));
		}

		public override void PlayerInfosNtf(IRpcController controller, C2SPlayerInfoDatasNtf request, Action<Void> done)
		{
			// Index 6 must agree with the case that casts to C2SPlayerInfoDatasNtf and returns
			// Void.
			uint method_index = 6;
			Void response = new Void();

			channel.CallMethod<C2SPlayerInfoDatasNtf>(service_index, method_index,
			controller,request, response,RpcUtil.GeneralizeCallback<Void>(done, response));
		}

		public override void SyncMove(IRpcController controller, C2SMoveRequest request, Action<C2SMoveResponse> done)
		{
			uint method_index = 7;
			C2SMoveResponse response = new C2SMoveResponse();

			channel.CallMethod<C2SMoveRequest>(service_index, method_index,
			controller,request, response,RpcUtil.GeneralizeCallback<C2SMoveResponse>(done, response));
		}

		public override void SyncMoveNtf(IRpcController controller, C2SMoveNtf request, Action<Void> done)
		{
			// The last index, 8, matches the final case of each switch; any higher index makes the
			// dispatcher throw.
			uint method_index = 8;
			Void response = new Void();

			channel.CallMethod<C2SMoveNtf>(service_index, method_index,
			controller,request, response,RpcUtil.GeneralizeCallback<Void>(done, response));
		}
	}
}
