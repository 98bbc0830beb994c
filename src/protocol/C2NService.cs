/*
 * Declares the RPC service with service_index 40 in two layers: a base class for the handling side
 * and a stub for the sending side. On the handling side, CallMethod turns a numeric method_index
 * into a call on one of fifteen virtual handlers. GetRequestPrototype and GetResponsePrototype
 * give empty message objects for the same index. On the sending side, C2NService_Stub overrides
 * every handler to pass service_index, its fixed method_index, the request and a fresh response
 * object to an IRpcChannel. Both layers share one numbering, 0 through 14, so an index must name
 * the same method and message types in all four places.
 */
using System;
using ProtoBuf;

namespace protocol
	{ 
	/// <summary>
	/// Base for the handling side: a subclass overrides the handlers it serves, and the inherited
	/// CallMethod routes each index to them by virtual dispatch.
	/// </summary>
	public class C2NService :IService
    {
		/// <summary>
		/// Every instance carries index 40, stubs included, because a stub's constructor implicitly
		/// calls this one. The stub sends this value on each call; the other services shown use 41,
		/// 42 and 43.
		/// </summary>
		public C2NService()
		{			
			// service_index is inherited from IService and not declared in this class.
			service_index = 40;
		}

		/// <summary>
		/// The base body does nothing and never invokes done. A caller waiting on done gets no
		/// reply unless a subclass overrides this method; the stub overrides it to forward index 0.
		/// </summary>
		public virtual void NewSession( IRpcController controller, C2NNewSessionRequest request, Action<C2NNewSessionResponse> done)
		{

		}

		/// <summary>
		/// Index 1 in CallMethod, in both prototype methods and in the stub. Like every handler
		/// here, the base version is empty.
		/// </summary>
		public virtual void ReconnectSession( IRpcController controller, C2NReconnectSessionRequest request, Action<C2NReconnectSessionResponse> done)
		{

		}

		/// <summary>
		/// Index 2; a handling subclass that does not override this leaves done uncalled.
		/// </summary>
		public virtual void CloseSession( IRpcController controller, C2NCloseSessionRequest request, Action<C2NCloseSessionResponse> done)
		{

		}

		/// <summary>
		/// LoginGate and its Battle, Chat, RelayCenterAgent, Town and WatchCenter variants take
		/// indexes 3 to 8 in declaration order. The matching Logout methods take 9 to 14 in the
		/// same order.
		/// </summary>
		public virtual void LoginGate( IRpcController controller, C2NLoginGateRequest request, Action<C2NLoginGateResponse> done)
		{

		}

		public virtual void LoginGateBattle( IRpcController controller, C2NLoginGateBattleRequest request, Action<C2NLoginGateBattleResponse> done)
		{

		}

		public virtual void LoginGateChat( IRpcController controller, C2NLoginGateChatRequest request, Action<C2NLoginGateChatResponse> done)
		{

		}

		public virtual void LoginGateRelayCenterAgent( IRpcController controller, C2NLoginGateRelayCenterAgentRequest request, Action<C2NLoginGateRelayCenterAgentResponse> done)
		{

		}

		public virtual void LoginGateTown( IRpcController controller, C2NLoginGateTownRequest request, Action<C2NLoginGateTownResponse> done)
		{

		}

		public virtual void LoginGateWatchCenter( IRpcController controller, C2NLoginGateWatchCenterRequest request, Action<C2NLoginGateWatchCenterResponse> done)
		{

		}

		/// <summary>
		/// Logout counterpart of LoginGate, at index 9. The base body is empty, so overriding it is
		/// the only way to produce a response.
		/// </summary>
		public virtual void LogoutGate( IRpcController controller, C2NLogoutGateRequest request, Action<C2NLogoutGateResponse> done)
		{

		}

		public virtual void LogoutGateBattle( IRpcController controller, C2NLogoutGateBattleRequest request, Action<C2NLogoutGateBattleResponse> done)
		{

		}

		public virtual void LogoutGateChat( IRpcController controller, C2NLogoutGateChatRequest request, Action<C2NLogoutGateChatResponse> done)
		{

		}

		public virtual void LogoutGateRelayCenterAgent( IRpcController controller, C2NLogoutGateRelayCenterAgentRequest request, Action<C2NLogoutGateRelayCenterAgentResponse> done)
		{

		}

		public virtual void LogoutGateTown( IRpcController controller, C2NLogoutGateTownRequest request, Action<C2NLogoutGateTownResponse> done)
		{

		}

		public virtual void LogoutGateWatchCenter( IRpcController controller, C2NLogoutGateWatchCenterRequest request, Action<C2NLogoutGateWatchCenterResponse> done)
		{

		}

		/// <summary>
		/// Dispatches by index. The untyped request is cast to that method's request type, and done
		/// is passed through RpcUtil.SpecializeCallback to fit the handler's typed callback. A
		/// request of the wrong type for the index throws InvalidCastException at the cast, before
		/// any handler runs. On a stub instance, the virtual call reaches the stub's override, so
		/// the call goes out over the channel.
		/// </summary>
		public override void CallMethod(uint method_index, IRpcController controller, IExtensible request, Action<IExtensible> done)
		{
			switch (method_index)
			{
				case 0: 
				{
					// Example: index 0 with a C2NNewSessionRequest calls NewSession. The same
					// index 0 selects C2NNewSessionRequest and C2NNewSessionResponse in the two
					// prototype methods.
					this.NewSession(controller, (C2NNewSessionRequest)(request), RpcUtil.SpecializeCallback<C2NNewSessionResponse>(done));
					break;
				}
				case 1:
				{
					this.ReconnectSession(controller, (C2NReconnectSessionRequest)(request), RpcUtil.SpecializeCallback<C2NReconnectSessionResponse>(done));
					break;
				}
				case 2:
				{
					this.CloseSession(controller, (C2NCloseSessionRequest)(request), RpcUtil.SpecializeCallback<C2NCloseSessionResponse>(done));
					break;
				}
				case 3:
				{
					this.LoginGate(controller, (C2NLoginGateRequest)(request), RpcUtil.SpecializeCallback<C2NLoginGateResponse>(done));
					break;
				}
				case 4:
				{
					this.LoginGateBattle(controller, (C2NLoginGateBattleRequest)(request), RpcUtil.SpecializeCallback<C2NLoginGateBattleResponse>(done));
					break;
				}
				case 5:
				{
					this.LoginGateChat(controller, (C2NLoginGateChatRequest)(request), RpcUtil.SpecializeCallback<C2NLoginGateChatResponse>(done));
					break;
				}
				case 6:
				{
					this.LoginGateRelayCenterAgent(controller, (C2NLoginGateRelayCenterAgentRequest)(request), RpcUtil.SpecializeCallback<C2NLoginGateRelayCenterAgentResponse>(done));
					break;
				}
				case 7:
				{
					// Index 7 pairs LoginGateTown with C2NLoginGateTownRequest here, in both
					// prototype methods and as the stub's method_index. Renumbering one place
					// without the others pairs a method with the wrong message types.
					this.LoginGateTown(controller, (C2NLoginGateTownRequest)(request), RpcUtil.SpecializeCallback<C2NLoginGateTownResponse>(done));
					break;
				}
				case 8:
				{
					this.LoginGateWatchCenter(controller, (C2NLoginGateWatchCenterRequest)(request), RpcUtil.SpecializeCallback<C2NLoginGateWatchCenterResponse>(done));
					break;
				}
				case 9:
				{
					this.LogoutGate(controller, (C2NLogoutGateRequest)(request), RpcUtil.SpecializeCallback<C2NLogoutGateResponse>(done));
					break;
				}
				case 10:
				{
					this.LogoutGateBattle(controller, (C2NLogoutGateBattleRequest)(request), RpcUtil.SpecializeCallback<C2NLogoutGateBattleResponse>(done));
					break;
				}
				case 11:
				{
					this.LogoutGateChat(controller, (C2NLogoutGateChatRequest)(request), RpcUtil.SpecializeCallback<C2NLogoutGateChatResponse>(done));
					break;
				}
				case 12:
				{
					this.LogoutGateRelayCenterAgent(controller, (C2NLogoutGateRelayCenterAgentRequest)(request), RpcUtil.SpecializeCallback<C2NLogoutGateRelayCenterAgentResponse>(done));
					break;
				}
				case 13:
				{
					this.LogoutGateTown(controller, (C2NLogoutGateTownRequest)(request), RpcUtil.SpecializeCallback<C2NLogoutGateTownResponse>(done));
					break;
				}
				case 14:
				{
					// Index 14 is the highest case, so 15 or above falls to the default.
					this.LogoutGateWatchCenter(controller, (C2NLogoutGateWatchCenterRequest)(request), RpcUtil.SpecializeCallback<C2NLogoutGateWatchCenterResponse>(done));
					break;
				}
				default:
					// Any index outside 0 to 14 throws InvalidOperationException; an unknown index
					// is never dropped without notice.
					throw new System.InvalidOperationException("Can't get here");
			}
		}

		/// <summary>
		/// Returns a new, empty request object of the type that CallMethod casts to for the same
		/// index, so code holding only an index can get an instance of the right type. Each call
		/// allocates a fresh object, so nothing is shared between calls.
		/// </summary>
		public override IExtensible GetRequestPrototype(uint method_index)
		{
			switch (method_index)
			{
				case 0:
				{
					return new C2NNewSessionRequest();
				}
				case 1:
				{
					return new C2NReconnectSessionRequest();
				}
				case 2:
				{
					return new C2NCloseSessionRequest();
				}
				case 3:
				{
					return new C2NLoginGateRequest();
				}
				case 4:
				{
					return new C2NLoginGateBattleRequest();
				}
				case 5:
				{
					return new C2NLoginGateChatRequest();
				}
				case 6:
				{
					return new C2NLoginGateRelayCenterAgentRequest();
				}
				case 7:
				{
					return new C2NLoginGateTownRequest();
				}
				case 8:
				{
					return new C2NLoginGateWatchCenterRequest();
				}
				case 9:
				{
					return new C2NLogoutGateRequest();
				}
				case 10:
				{
					return new C2NLogoutGateBattleRequest();
				}
				case 11:
				{
					return new C2NLogoutGateChatRequest();
				}
				case 12:
				{
					return new C2NLogoutGateRelayCenterAgentRequest();
				}
				case 13:
				{
					return new C2NLogoutGateTownRequest();
				}
				case 14:
				{
					return new C2NLogoutGateWatchCenterRequest();
				}
				default:
					// Same range rule as CallMethod: only 0 to 14 are valid.
					throw new System.InvalidOperationException("Can't get here");
			}
		}

		/// <summary>
		/// Mirrors GetRequestPrototype for responses: index n returns a new response of the type
		/// that the done of handler n accepts. Example: 3 gives a C2NLoginGateResponse.
		/// </summary>
		public override IExtensible GetResponsePrototype(uint method_index)
		{
			switch (method_index)
			{
				case 0:
				{
					return new C2NNewSessionResponse();
				}
				case 1:
				{
					return new C2NReconnectSessionResponse();
				}
				case 2:
				{
					return new C2NCloseSessionResponse();
				}
				case 3:
				{
					return new C2NLoginGateResponse();
				}
				case 4:
				{
					return new C2NLoginGateBattleResponse();
				}
				case 5:
				{
					return new C2NLoginGateChatResponse();
				}
				case 6:
				{
					return new C2NLoginGateRelayCenterAgentResponse();
				}
				case 7:
				{
					return new C2NLoginGateTownResponse();
				}
				case 8:
				{
					return new C2NLoginGateWatchCenterResponse();
				}
				case 9:
				{
					return new C2NLogoutGateResponse();
				}
				case 10:
				{
					return new C2NLogoutGateBattleResponse();
				}
				case 11:
				{
					return new C2NLogoutGateChatResponse();
				}
				case 12:
				{
					return new C2NLogoutGateRelayCenterAgentResponse();
				}
				case 13:
				{
					return new C2NLogoutGateTownResponse();
				}
				case 14:
				{
					return new C2NLogoutGateWatchCenterResponse();
				}
				default:
					throw new System.InvalidOperationException("Can't get here");
			}
		}
		/// <summary>
		/// Factory for the sending side. The returned stub keeps the given channel and uses it for
		/// all fifteen methods.
		/// </summary>
		public static C2NService_Stub CreateStub(IRpcChannel channel)
		{
			return new C2NService_Stub(channel);
		}
	}

	/// <summary>
	/// Sending side: each override replaces an empty base handler with a forward over the channel.
	/// Code calls the typed methods, and the channel receives the service index, the method index
	/// and the messages.
	/// </summary>
	public class C2NService_Stub : C2NService
	{
		/// <summary>
		/// Set once in the constructor and not checked for null, so a null channel shows up as a
		/// NullReferenceException on the first forwarded call.
		/// </summary>
		private readonly IRpcChannel channel;

		public C2NService_Stub(IRpcChannel channel)
		{
			this.channel = channel;
		}

		/// <summary>
		/// Exposes the same channel the stub forwards through.
		/// </summary>
		public IRpcChannel Channel
		{
			get { return channel; }
		}

		/// <summary>
		/// Allocates the response object before the call. It hands that object both to the channel
		/// and, with done, to RpcUtil.GeneralizeCallback, so the channel and the callback built
		/// from done refer to the same instance.
		/// </summary>
		public override void NewSession(IRpcController controller, C2NNewSessionRequest request, Action<C2NNewSessionResponse> done)
		{
			// Must equal the case number that selects NewSession in CallMethod and in both
			// prototype methods.
			uint method_index = 0;
			C2NNewSessionResponse response = new C2NNewSessionResponse();

			// service_index comes from the base constructor, 40 here. The generic argument fixes
			// the request type passed to the channel.
			channel.CallMethod<C2NNewSessionRequest>(service_index, method_index,
			controller,request, response,RpcUtil.GeneralizeCallback<C2NNewSessionResponse>(done, response));
		}

		public override void ReconnectSession(IRpcController controller, C2NReconnectSessionRequest request, Action<C2NReconnectSessionResponse> done)
		{
			uint method_index = 1;
			C2NReconnectSessionResponse response = new C2NReconnectSessionResponse();

			channel.CallMethod<C2NReconnectSessionRequest>(service_index, method_index,
			controller,request, response,RpcUtil.GeneralizeCallback<C2NReconnectSessionResponse>(done, response));
		}

		public override void CloseSession(IRpcController controller, C2NCloseSessionRequest request, Action<C2NCloseSessionResponse> done)
		{
			uint method_index = 2;
			C2NCloseSessionResponse response = new C2NCloseSessionResponse();

			channel.CallMethod<C2NCloseSessionRequest>(service_index, method_index,
			controller,request, response,RpcUtil.GeneralizeCallback<C2NCloseSessionResponse>(done, response));
		}

		/// <summary>
		/// Index 3, with the same forwarding pattern as NewSession. A new C2NLoginGateResponse is
		/// created on every call, so separate calls never share a response object.
		/// </summary>
		public override void LoginGate(IRpcController controller, C2NLoginGateRequest request, Action<C2NLoginGateResponse> done)
		{
			uint method_index = 3;
			C2NLoginGateResponse response = new C2NLoginGateResponse();

			channel.CallMethod<C2NLoginGateRequest>(service_index, method_index,
			controller,request, response,RpcUtil.GeneralizeCallback<C2NLoginGateResponse>(done, response));
		}

		public override void LoginGateBattle(IRpcController controller, C2NLoginGateBattleRequest request, Action<C2NLoginGateBattleResponse> done)
		{
			uint method_index = 4;
			C2NLoginGateBattleResponse response = new C2NLoginGateBattleResponse();

			channel.CallMethod<C2NLoginGateBattleRequest>(service_index, method_index,
			controller,request, response,RpcUtil.GeneralizeCallback<C2NLoginGateBattleResponse>(done, response));
		}

		public override void LoginGateChat(IRpcController controller, C2NLoginGateChatRequest request, Action<C2NLoginGateChatResponse> done)
		{
			uint method_index = 5;
			C2NLoginGateChatResponse response = new C2NLoginGateChatResponse();

			channel.CallMethod<C2NLoginGateChatRequest>(service_index, method_index,
			controller,request, response,RpcUtil.GeneralizeCallback<C2NLoginGateChatResponse>(done, response));
		}

		public override void LoginGateRelayCenterAgent(IRpcController controller, C2NLoginGateRelayCenterAgentRequest request, Action<C2NLoginGateRelayCenterAgentResponse> done)
		{
			uint method_index = 6;
			C2NLoginGateRelayCenterAgentResponse response = new C2NLoginGateRelayCenterAgentResponse();

			channel.CallMethod<C2NLoginGateRelayCenterAgentRequest>(service_index, method_index,
			controller,request, response,RpcUtil.GeneralizeCallback<C2NLoginGateRelayCenterAgentResponse>(done, response));
		}

		/// <summary>
		/// Index 7 must match the LoginGateTown case in CallMethod and the C2NLoginGateTown
		/// prototypes.
		/// </summary>
		public override void LoginGateTown(IRpcController controller, C2NLoginGateTownRequest request, Action<C2NLoginGateTownResponse> done)
		{
			uint method_index = 7;
			C2NLoginGateTownResponse response = new C2NLoginGateTownResponse();

			channel.CallMethod<C2NLoginGateTownRequest>(service_index, method_index,
			controller,request, response,RpcUtil.GeneralizeCallback<C2NLoginGateTownResponse>(done, response));
		}

		public override void LoginGateWatchCenter(IRpcController controller, C2NLoginGateWatchCenterRequest request, Action<C2NLoginGateWatchCenterResponse> done)
		{
			uint method_index = 8;
			C2NLoginGateWatchCenterResponse response = new C2NLoginGateWatchCenterResponse();

			channel.CallMethod<C2NLoginGateWatchCenterRequest>(service_index, method_index,
			controller,request, response,RpcUtil.GeneralizeCallback<C2NLoginGateWatchCenterResponse>(done, response));
		}

		/// <summary>
		/// LogoutGate forwards with index 9, six above LoginGate's 3. Every Logout stub uses its
		/// Login counterpart's index plus 6, e.g. LogoutGateChat is 5 + 6 = 11.
		/// </summary>
		public override void LogoutGate(IRpcController controller, C2NLogoutGateRequest request, Action<C2NLogoutGateResponse> done)
		{
			uint method_index = 9;
			C2NLogoutGateResponse response = new C2NLogoutGateResponse();

			channel.CallMethod<C2NLogoutGateRequest>(service_index, method_index,
			controller,request, response,RpcUtil.GeneralizeCallback<C2NLogoutGateResponse>(done, response));
		}

		public override void LogoutGateBattle(IRpcController controller, C2NLogoutGateBattleRequest request, Action<C2NLogoutGateBattleResponse> done)
		{
			uint method_index = 10;
			C2NLogoutGateBattleResponse response = new C2NLogoutGateBattleResponse();

			channel.CallMethod<C2NLogoutGateBattleRequest>(service_index, method_index,
			controller,request, response,RpcUtil.GeneralizeCallback<C2NLogoutGateBattleResponse>(done, response));
		}

		public override void LogoutGateChat(IRpcController controller, C2NLogoutGateChatRequest request, Action<C2NLogoutGateChatResponse> done)
		{
			uint method_index = 11;
			C2NLogoutGateChatResponse response = new C2NLogoutGateChatResponse();

			channel.CallMethod<C2NLogoutGateChatRequest>(service_index, method_index,
			controller,request, response,RpcUtil.GeneralizeCallback<C2NLogoutGateChatResponse>(done, response));
		}

		public override void LogoutGateRelayCenterAgent(IRpcController controller, C2NLogoutGateRelayCenterAgentRequest request, Action<C2NLogoutGateRelayCenterAgentResponse> done)
		{
			uint method_index = 12;
			C2NLogoutGateRelayCenterAgentResponse response = new C2NLogoutGateRelayCenterAgentResponse();

			channel.CallMethod<C2NLogoutGateRelayCenterAgentRequest>(service_index, method_index,
			controller,request, response,RpcUtil.GeneralizeCallback<C2NLogoutGateRelayCenterAgentResponse>(done, response));
		}

		public override void LogoutGateTown(IRpcController controller, C2NLogoutGateTownRequest request, Action<C2NLogoutGateTownResponse> done)
		{
			uint method_index = 13;
			C2NLogoutGateTownResponse response = new C2NLogoutGateTownResponse();

			channel.CallMethod<C2NLogoutGateTownRequest>(service_index, method_index,
			controller,request, response,RpcUtil.GeneralizeCallback<C2NLogoutGateTownResponse>(done, response));
		}

		public override void LogoutGateWatchCenter(IRpcController controller, C2NLogoutGateWatchCenterRequest request, Action<C2NLogoutGateWatchCenterResponse> done)
		{
			// Index 14 is the last one, matching the final case of each switch above. Adding a
			// method means adding index 15 to all three switches and to a new stub override.
			uint method_index = 14;
			C2NLogoutGateWatchCenterResponse response = new C2NLogoutGateWatchCenterResponse();

			channel.CallMethod<C2NLogoutGateWatchCenterRequest>(service_index, method_index,
			controller,request, response,RpcUtil.GeneralizeCallback<C2NLogoutGateWatchCenterResponse>(done, response));
		}
	}
}
