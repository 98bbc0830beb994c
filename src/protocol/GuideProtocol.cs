/*
 * Declares the RPC contract for the service numbered 23, whose four calls are addressed by method
 * indexes 0 to 3. On the receiving side, CallMethod takes an index and an untyped protobuf
 * request, casts the request to that index's request type and invokes the matching virtual
 * handler. GetRequestPrototype and GetResponsePrototype return empty messages of the same types
 * for the same index. On the sending side, the stub overrides every handler to forward the call
 * through an IRpcChannel. The three switches and the stub's method_index values must therefore
 * keep the same index-to-call mapping.
 */
using System;

namespace protocol
{
	/// <summary>
	/// Base class that receives calls for this service; a subclass overrides the four handlers to
	/// do the work, and CallMethod routes indexed calls to them.
	/// </summary>
	public class C2SGuideService: IService
	{
		public C2SGuideService()
		{
			// The only field this class sets; every stub call passes it to channel.CallMethod
			// together with that call's method index.
			service_index = 23;
		}

		#region virtual methods
		/// <summary>
		/// In this class the handlers have empty bodies and never invoke done, so a call that
		/// reaches an unoverridden handler gets no callback.
		/// </summary>
		public virtual void GuideInfo(
			IRpcController controller,
			C2SGuideInfoRequest request,
			Action<C2SGuideInfoResponse> done
		)
		{}

		public virtual void FinishGuide(
			IRpcController controller,
			C2SFinishGuideRequest request,
			Action<C2SFinishGuideResponse> done
		)
		{}

		public virtual void SettingsInfo(
			IRpcController controller,
			C2SGuideSettingsInfoRequest request,
			Action<C2SGuideSettingsInfoResponse> done
		)
		{}

		public virtual void ChangeSettings(
			IRpcController controller,
			C2SGuideChangeSettingsRequest request,
			Action<C2SGuideChangeSettingsResponse> done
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
			// Example: index 1 casts request to C2SFinishGuideRequest and calls FinishGuide. A
			// request of any other type throws InvalidCastException at the cast, before the
			// handler runs.
			switch (method_index)
			{
				case 0:
					this.GuideInfo(controller, (C2SGuideInfoRequest)request, RpcUtil.SpecializeCallback<C2SGuideInfoResponse>(done));
					break;
				case 1:
					this.FinishGuide(controller, (C2SFinishGuideRequest)request, RpcUtil.SpecializeCallback<C2SFinishGuideResponse>(done));
					break;
				case 2:
					this.SettingsInfo(controller, (C2SGuideSettingsInfoRequest)request, RpcUtil.SpecializeCallback<C2SGuideSettingsInfoResponse>(done));
					break;
				case 3:
					this.ChangeSettings(controller, (C2SGuideChangeSettingsRequest)request, RpcUtil.SpecializeCallback<C2SGuideChangeSettingsResponse>(done));
					break;
				default:
					// Any index above 3 lands here. Adding a call means adding a case to this
					// switch, to both prototype switches, and to a stub override.
					throw new InvalidOperationException("Can't get here");
			}
		}

		/// <summary>
		/// Returns a new, empty message on each call, so callers can fill one without touching
		/// another.
		/// </summary>
		public override global::ProtoBuf.IExtensible GetRequestPrototype(uint method_index)
		{
			switch (method_index)
			{
				case 0:
					return new C2SGuideInfoRequest();
				case 1:
					return new C2SFinishGuideRequest();
				case 2:
					return new C2SGuideSettingsInfoRequest();
				case 3:
					return new C2SGuideChangeSettingsRequest();
				default:
					throw new InvalidOperationException("Can't get here");
			}
		}

		public override global::ProtoBuf.IExtensible GetResponsePrototype(uint method_index)
		{
			switch (method_index)
			{
				case 0:
					return new C2SGuideInfoResponse();
				case 1:
					return new C2SFinishGuideResponse();
				case 2:
					return new C2SGuideSettingsInfoResponse();
				case 3:
					return new C2SGuideChangeSettingsResponse();
				default:
					throw new InvalidOperationException("Can't get here");
			}
		}

		/// <summary>
		/// The returned stub is also a C2SGuideService, so code can hold it as the base type and
		/// still have every call forwarded over the channel.
		/// </summary>
		public static C2SGuideService_Stub CreateStub(IRpcChannel channel)
		{
			return new C2SGuideService_Stub(channel);
		}
	}

	public class C2SGuideService_Stub : C2SGuideService
	{
		private readonly IRpcChannel channel;

		public C2SGuideService_Stub(IRpcChannel channel)
		{
			this.channel = channel;
		}

		public IRpcChannel Channel
		{
			get
			{
				return channel;
			}
		}

		public override void GuideInfo(
			IRpcController controller,
			C2SGuideInfoRequest request,
			Action<C2SGuideInfoResponse> done
		)
		{
			uint method_index = 0;
			C2SGuideInfoResponse resp = new C2SGuideInfoResponse();
			// resp is created before the call, and the same object goes both to the channel and,
			// wrapped with done, to GeneralizeCallback.
			channel.CallMethod(service_index, method_index, controller, request, resp, RpcUtil.GeneralizeCallback(done, resp));
		}

		public override void FinishGuide(
			IRpcController controller,
			C2SFinishGuideRequest request,
			Action<C2SFinishGuideResponse> done
		)
		{
			uint method_index = 1;
			C2SFinishGuideResponse resp = new C2SFinishGuideResponse();
			channel.CallMethod(service_index, method_index, controller, request, resp, RpcUtil.GeneralizeCallback(done, resp));
		}

		public override void SettingsInfo(
			IRpcController controller,
			C2SGuideSettingsInfoRequest request,
			Action<C2SGuideSettingsInfoResponse> done
		)
		{
			uint method_index = 2;
			C2SGuideSettingsInfoResponse resp = new C2SGuideSettingsInfoResponse();
			channel.CallMethod(service_index, method_index, controller, request, resp, RpcUtil.GeneralizeCallback(done, resp));
		}

		public override void ChangeSettings(
			IRpcController controller,
			C2SGuideChangeSettingsRequest request,
			Action<C2SGuideChangeSettingsResponse> done
		)
		{
			uint method_index = 3;
			C2SGuideChangeSettingsResponse resp = new C2SGuideChangeSettingsResponse();
			channel.CallMethod(service_index, method_index, controller, request, resp, RpcUtil.GeneralizeCallback(done, resp));
		}
	}
}
