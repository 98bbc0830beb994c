/*
 * Defines RPC service classes whose numbered operations can be dispatched by index and forwarded
 * over an IRpcChannel. When a call arrives, CallMethod takes a numeric method index, casts the
 * generic ProtoBuf.IExtensible request to that operation's request type and invokes the matching
 * virtual method. GetRequestPrototype and GetResponsePrototype hand out fresh empty messages for
 * the same index. When a call is sent, each stub override builds an empty response and passes
 * service_index, its constant method index, the request, that response and a wrapped callback to
 * the channel. The numbering is the shared contract: within a service, index n must name the same
 * method and message types in all three switches and in the stub constant, and service_index, set
 * in each base constructor, picks the service.
 */
namespace protocol {

    ///<summary>
    /// Service interface C2TService.
    ///</summary>
    public class C2TService : IService {
        /// <summary>
        /// Every instance, stub or not, gets its service number here; a C2TService_Stub built by
        /// CreateStub runs this constructor implicitly before its own body, so it sends with
        /// service_index 3.
        /// </summary>
        public C2TService(){
            // The four service classes in this namespace use 3, 4, 5 and 6, so a channel given a
            // service index can tell them apart; a new service needs its own value.
            service_index = 3;
        }
        // @@protoc_insertion_point(service_methods)

        // Methods.

        public virtual void EnterLine(
            IRpcController controller,
            C2TEnterLineRequest request,
            global::System.Action<C2TEnterLineResponse> done
        ) {
        }

        /// <summary>
        /// Like every virtual operation in these base classes, the body is empty and never invokes
        /// done, so a call dispatched through CallMethod does nothing unless a subclass overrides
        /// the method.
        /// </summary>
        public virtual void LeaveTown(
            IRpcController controller,
            C2TLeaveTownRequest request,
            global::System.Action<C2TLeaveTownResponse> done
        ) {
        }

        /// <summary>
        /// The response type is Void, so the stub override and both prototype switches use Void at
        /// index 2 rather than a dedicated response message.
        /// </summary>
        public virtual void MovingReq(
            IRpcController controller,
            C2TMovingRequest request,
            global::System.Action<Void> done
        ) {
        }

        public virtual void GetShowInfo(
            IRpcController controller,
            C2TGetShowInfoRequest request,
            global::System.Action<C2TGetShowInfoResponse> done
        ) {
        }

        public virtual void GetTownPlayerList(
            IRpcController controller,
            C2TGetTownPlayerListRequest request,
            global::System.Action<C2TGetTownPlayerListResponse> done
        ) {
        }

        /// <summary>
        /// The request type is T2CEnterTownPlayerListNtf rather than a C2T request type; the
        /// dispatch tables treat it like any other entry, at index 5.
        /// </summary>
        public virtual void EnterTownPlayerListNtf(
            IRpcController controller,
            T2CEnterTownPlayerListNtf request,
            global::System.Action<Void> done
        ) {
        }

        public virtual void EnterTownPlayerNtf(
            IRpcController controller,
            T2CEnterTownPlayerNtf request,
            global::System.Action<Void> done
        ) {
        }

        public virtual void LeaveTownPlayerNtf(
            IRpcController controller,
            T2CLeaveTownPlayerNtf request,
            global::System.Action<Void> done
        ) {
        }

        public virtual void MoveTownPlayerNtf(
            IRpcController controller,
            T2CMoveTownPlayerNtf request,
            global::System.Action<Void> done
        ) {
        }

        // Client APIs

        public override void CallMethod(
            uint method_index,
            IRpcController controller,
            ProtoBuf.IExtensible request,
            global::System.Action<ProtoBuf.IExtensible> done
        ) {
            // The switch maps each index to one operation. For example, index 4 casts request to
            // C2TGetTownPlayerListRequest, converts done with
            // SpecializeCallback<C2TGetTownPlayerListResponse> and calls GetTownPlayerList, which
            // is the same pairing GetRequestPrototype(4) and GetResponsePrototype(4) produce.
            switch (method_index) {
            // Case numbers must match the const method_index in the corresponding stub override;
            // if two tables disagree, a request is routed to the wrong method or fails its cast.
            case 0:
                // The explicit cast throws InvalidCastException when request is an object of some
                // other message type; a null request passes the cast and reaches EnterLine as
                // null.
                this.EnterLine(
                    controller,
                    (C2TEnterLineRequest)request,
                    RpcUtil.SpecializeCallback<C2TEnterLineResponse>(done)
                );
                break;
            case 1:
                this.LeaveTown(
                    controller,
                    (C2TLeaveTownRequest)request,
                    RpcUtil.SpecializeCallback<C2TLeaveTownResponse>(done)
                );
                break;
            case 2:
                // The callback is specialized to Void, which matches the Void that
                // GetResponsePrototype returns for index 2.
                this.MovingReq(
                    controller,
                    (C2TMovingRequest)request,
                    RpcUtil.SpecializeCallback<Void>(done)
                );
                break;
            case 3:
                this.GetShowInfo(
                    controller,
                    (C2TGetShowInfoRequest)request,
                    RpcUtil.SpecializeCallback<C2TGetShowInfoResponse>(done)
                );
                break;
            case 4:
                this.GetTownPlayerList(
                    controller,
                    (C2TGetTownPlayerListRequest)request,
                    RpcUtil.SpecializeCallback<C2TGetTownPlayerListResponse>(done)
                );
                break;
            case 5:
                // Indices 5 through 8 all take a T2C message and answer with Void, so their
                // callbacks are specialized the same way and differ only in the request cast.
                this.EnterTownPlayerListNtf(
                    controller,
                    (T2CEnterTownPlayerListNtf)request,
                    RpcUtil.SpecializeCallback<Void>(done)
                );
                break;
            case 6:
                this.EnterTownPlayerNtf(
                    controller,
                    (T2CEnterTownPlayerNtf)request,
                    RpcUtil.SpecializeCallback<Void>(done)
                );
                break;
            case 7:
                this.LeaveTownPlayerNtf(
                    controller,
                    (T2CLeaveTownPlayerNtf)request,
                    RpcUtil.SpecializeCallback<Void>(done)
                );
                break;
            case 8:
                this.MoveTownPlayerNtf(
                    controller,
                    (T2CMoveTownPlayerNtf)request,
                    RpcUtil.SpecializeCallback<Void>(done)
                );
                break;
            default:
                // Any index outside 0 to 8, for example 9, ends here and throws, so nothing is
                // dispatched and done is not called.
                throw new global::System.InvalidOperationException("Can't get here");
            }
        }

        /// <summary>
        /// Each call builds a new, empty message, so callers never share an instance between
        /// requests. For any index n from 0 to 8, the type returned matches the cast CallMethod
        /// applies at n, so an object from here passes that cast.
        /// </summary>
        public override ProtoBuf.IExtensible GetRequestPrototype(
            uint method_index
        ) {
            // The order of these cases mirrors the switch in CallMethod; adding an operation means
            // adding the same index to all three switches and to a stub override.
            switch (method_index) {
            case 0:
                return new C2TEnterLineRequest();
            case 1:
                return new C2TLeaveTownRequest();
            case 2:
                return new C2TMovingRequest();
            case 3:
                return new C2TGetShowInfoRequest();
            case 4:
                return new C2TGetTownPlayerListRequest();
            case 5:
                return new T2CEnterTownPlayerListNtf();
            case 6:
                return new T2CEnterTownPlayerNtf();
            case 7:
                return new T2CLeaveTownPlayerNtf();
            case 8:
                return new T2CMoveTownPlayerNtf();
            default:
                // Indices above 8 throw here too, so an unknown index fails before any message is
                // built.
                throw new global::System.InvalidOperationException("Can't get here");
            }
        }

        /// <summary>
        /// Returns a new empty response of the type each operation completes with; indices 2, 5, 6,
        /// 7 and 8 yield Void, matching the Void response objects their stub overrides create.
        /// </summary>
        public override ProtoBuf.IExtensible GetResponsePrototype(
            uint method_index
        ) {
            // Entries here must match both the type parameter of SpecializeCallback in CallMethod
            // and the response object built in the stub, case by case.
            switch (method_index) {
            case 0:
                return new C2TEnterLineResponse();
            case 1:
                return new C2TLeaveTownResponse();
            case 2:
                return new Void();
            case 3:
                return new C2TGetShowInfoResponse();
            case 4:
                return new C2TGetTownPlayerListResponse();
            case 5:
                return new Void();
            case 6:
                return new Void();
            case 7:
                return new Void();
            case 8:
                return new Void();
            default:
                throw new global::System.InvalidOperationException("Can't get here");
            }
        }

        /// <summary>
        /// Each call returns a new stub bound to the given channel; service_index is set to 3 by
        /// the base constructor, so the stub needs nothing else to address this service.
        /// </summary>
        public static C2TService_Stub CreateStub(
            IRpcChannel channel
        ) {
            // The channel is stored as given; whatever the caller passes, including null, is what
            // every stub method later calls CallMethod on.
            return new C2TService_Stub(channel);
        }
    }  // class C2TService
    ///<summary>
    /// Stub for service interface C2TService.
    ///</summary>
    public class C2TService_Stub : C2TService {
        /// <summary>
        /// Set once in the constructor and read by every override below; being readonly, a stub
        /// cannot be moved to another channel after construction.
        /// </summary>
        private readonly IRpcChannel channel;

        /// <summary>
        /// The implicit base() call runs C2TService's constructor first, so service_index is
        /// already 3 when this body stores the channel.
        /// </summary>
        public C2TService_Stub(IRpcChannel channel) {
            this.channel = channel;
        }
        /// <summary>
        /// Exposes the same channel instance the stub sends through, without a setter, so callers
        /// can inspect it but not replace it.
        /// </summary>
        public IRpcChannel Channel { get { return channel; } }
        // Client API calls

         public override void EnterLine(
            IRpcController controller,
            C2TEnterLineRequest request,
            global::System.Action<C2TEnterLineResponse> done
        ) {
            // Must equal the case number for EnterLine in CallMethod and both prototype switches;
            // the receiving side uses this value to choose the method and message types.
            const uint method_index = 0;
            // A fresh response is made for each call and passed both to the channel and to
            // GeneralizeCallback, so the callback is tied to this same instance rather than to a
            // shared one.
            C2TEnterLineResponse response = new C2TEnterLineResponse();
            // Arguments go in this order: service number from the base class, the operation's
            // constant index, the caller's controller and request, the new response, then done
            // adapted to a callback on the generic message type.
            channel.CallMethod(
                service_index,
                method_index,
                controller,
                request,
                response,
                RpcUtil.GeneralizeCallback<C2TEnterLineResponse>(
                    done, response));
        }

        public override void LeaveTown(
            IRpcController controller,
            C2TLeaveTownRequest request,
            global::System.Action<C2TLeaveTownResponse> done
        ) {
            // Index 1 lines up with case 1 in all three switches of C2TService.
            const uint method_index = 1;
            C2TLeaveTownResponse response = new C2TLeaveTownResponse();
            channel.CallMethod(
                service_index,
                method_index,
                controller,
                request,
                response,
                RpcUtil.GeneralizeCallback<C2TLeaveTownResponse>(
                    done, response));
        }

        /// <summary>
        /// Overrides MovingReq, whose response type is Void; the pattern is the same as the other
        /// overrides, only with a Void response object.
        /// </summary>
        public override void MovingReq(
            IRpcController controller,
            C2TMovingRequest request,
            global::System.Action<Void> done
        ) {
            // Index 2 is where GetResponsePrototype returns Void, matching the object created
            // next.
            const uint method_index = 2;
            Void response = new Void();
            channel.CallMethod(
                service_index,
                method_index,
                controller,
                request,
                response,
                RpcUtil.GeneralizeCallback<Void>(
                    done, response));
        }

        public override void GetShowInfo(
            IRpcController controller,
            C2TGetShowInfoRequest request,
            global::System.Action<C2TGetShowInfoResponse> done
        ) {
            // Index 3 pairs C2TGetShowInfoRequest with C2TGetShowInfoResponse, the same pairing as
            // case 3 in the base switches.
            const uint method_index = 3;
            C2TGetShowInfoResponse response = new C2TGetShowInfoResponse();
            channel.CallMethod(
                service_index,
                method_index,
                controller,
                request,
                response,
                RpcUtil.GeneralizeCallback<C2TGetShowInfoResponse>(
                    done, response));
        }

        public override void GetTownPlayerList(
            IRpcController controller,
            C2TGetTownPlayerListRequest request,
            global::System.Action<C2TGetTownPlayerListResponse> done
        ) {
            // Index 4 must stay in step with case 4 in CallMethod, which casts to
            // C2TGetTownPlayerListRequest.
            const uint method_index = 4;
            C2TGetTownPlayerListResponse response = new C2TGetTownPlayerListResponse();
            channel.CallMethod(
                service_index,
                method_index,
                controller,
                request,
                response,
                RpcUtil.GeneralizeCallback<C2TGetTownPlayerListResponse>(
                    done, response));
        }

        /// <summary>
        /// Overrides 5 through 8 use T2C request types and Void responses; each differs from the
        /// others only in its index and request type.
        /// </summary>
        public override void EnterTownPlayerListNtf(
            IRpcController controller,
            T2CEnterTownPlayerListNtf request,
            global::System.Action<Void> done
        ) {
            // Index 5 matches the T2CEnterTownPlayerListNtf case in the base switches.
            const uint method_index = 5;
            Void response = new Void();
            channel.CallMethod(
                service_index,
                method_index,
                controller,
                request,
                response,
                RpcUtil.GeneralizeCallback<Void>(
                    done, response));
        }

        public override void EnterTownPlayerNtf(
            IRpcController controller,
            T2CEnterTownPlayerNtf request,
            global::System.Action<Void> done
        ) {
            // Index 6 matches the T2CEnterTownPlayerNtf case.
            const uint method_index = 6;
            Void response = new Void();
            channel.CallMethod(
                service_index,
                method_index,
                controller,
                request,
                response,
                RpcUtil.GeneralizeCallback<Void>(
                    done, response));
        }

        public override void LeaveTownPlayerNtf(
            IRpcController controller,
            T2CLeaveTownPlayerNtf request,
            global::System.Action<Void> done
        ) {
            // Index 7 matches the T2CLeaveTownPlayerNtf case.
            const uint method_index = 7;
            Void response = new Void();
            channel.CallMethod(
                service_index,
                method_index,
                controller,
                request,
                response,
                RpcUtil.GeneralizeCallback<Void>(
                    done, response));
        }

        public override void MoveTownPlayerNtf(
            IRpcController controller,
            T2CMoveTownPlayerNtf request,
            global::System.Action<Void> done
        ) {
            // Index 8 is the highest C2TService index; any higher value would reach the throwing
            // default branches on the receiving side.
            const uint method_index = 8;
            Void response = new Void();
            channel.CallMethod(
                service_index,
                method_index,
                controller,
                request,
                response,
                RpcUtil.GeneralizeCallback<Void>(
                    done, response));
        }
    }  // class C2TService_Stub

    ///<summary>
    /// Service interface C2ChtService.
    ///</summary>
    public class C2ChtService : IService {
        /// <summary>
        /// Sets service_index to 4 for this service and for C2ChtService_Stub, whose constructor
        /// runs this one implicitly.
        /// </summary>
        public C2ChtService(){
            service_index = 4;
        }
        // @@protoc_insertion_point(service_methods)

        // Methods.

        public virtual void Auth(
            IRpcController controller,
            C2ChtAuthRequest request,
            global::System.Action<C2ChtAuthResponse> done
        ) {
        }

        /// <summary>
        /// Empty base body, like Auth above it: done is never invoked unless a subclass overrides
        /// the method.
        /// </summary>
        public virtual void EnterRoom(
            IRpcController controller,
            C2ChtEnterRoomRequest request,
            global::System.Action<C2ChtEnterRoomResponse> done
        ) {
        }

        public virtual void LeaveRoom(
            IRpcController controller,
            C2ChtLeaveRoomRequest request,
            global::System.Action<C2ChtLeaveRoomResponse> done
        ) {
        }

        /// <summary>
        /// The request type is Cht2CChatMessageNtf and the response is Void, at index 3 in every
        /// table of this service.
        /// </summary>
        public virtual void ChatMessageNtf(
            IRpcController controller,
            Cht2CChatMessageNtf request,
            global::System.Action<Void> done
        ) {
        }

        // Client APIs

        public override void CallMethod(
            uint method_index,
            IRpcController controller,
            ProtoBuf.IExtensible request,
            global::System.Action<ProtoBuf.IExtensible> done
        ) {
            // Four operations, indices 0 to 3. For example, index 2 casts to C2ChtLeaveRoomRequest
            // and specializes done for C2ChtLeaveRoomResponse before calling LeaveRoom.
            switch (method_index) {
            case 0:
                // A request of the wrong type makes this cast throw InvalidCastException before
                // Auth is entered.
                this.Auth(
                    controller,
                    (C2ChtAuthRequest)request,
                    RpcUtil.SpecializeCallback<C2ChtAuthResponse>(done)
                );
                break;
            case 1:
                this.EnterRoom(
                    controller,
                    (C2ChtEnterRoomRequest)request,
                    RpcUtil.SpecializeCallback<C2ChtEnterRoomResponse>(done)
                );
                break;
            case 2:
                this.LeaveRoom(
                    controller,
                    (C2ChtLeaveRoomRequest)request,
                    RpcUtil.SpecializeCallback<C2ChtLeaveRoomResponse>(done)
                );
                break;
            case 3:
                this.ChatMessageNtf(
                    controller,
                    (Cht2CChatMessageNtf)request,
                    RpcUtil.SpecializeCallback<Void>(done)
                );
                break;
            default:
                // Index 4 or higher lands here and throws InvalidOperationException.
                throw new global::System.InvalidOperationException("Can't get here");
            }
        }

        /// <summary>
        /// Returns a new empty request per call; the type at each index is the one CallMethod casts
        /// to at that index.
        /// </summary>
        public override ProtoBuf.IExtensible GetRequestPrototype(
            uint method_index
        ) {
            switch (method_index) {
            case 0:
                return new C2ChtAuthRequest();
            case 1:
                return new C2ChtEnterRoomRequest();
            case 2:
                return new C2ChtLeaveRoomRequest();
            case 3:
                return new Cht2CChatMessageNtf();
            default:
                throw new global::System.InvalidOperationException("Can't get here");
            }
        }

        /// <summary>
        /// Only index 3 yields Void; the other three operations have their own response types, the
        /// same ones the stub overrides construct.
        /// </summary>
        public override ProtoBuf.IExtensible GetResponsePrototype(
            uint method_index
        ) {
            switch (method_index) {
            case 0:
                return new C2ChtAuthResponse();
            case 1:
                return new C2ChtEnterRoomResponse();
            case 2:
                return new C2ChtLeaveRoomResponse();
            case 3:
                return new Void();
            default:
                throw new global::System.InvalidOperationException("Can't get here");
            }
        }

        /// <summary>
        /// Builds a stub around the given channel; its service_index is 4 because the base
        /// constructor runs first.
        /// </summary>
        public static C2ChtService_Stub CreateStub(
            IRpcChannel channel
        ) {
            return new C2ChtService_Stub(channel);
        }
    }  // class C2ChtService
    ///<summary>
    /// Stub for service interface C2ChtService.
    ///</summary>
    public class C2ChtService_Stub : C2ChtService {
        /// <summary>
        /// Holds the channel for the stub's lifetime; it is assigned only in the constructor.
        /// </summary>
        private readonly IRpcChannel channel;

        /// <summary>
        /// Runs after C2ChtService's constructor has set service_index to 4.
        /// </summary>
        public C2ChtService_Stub(IRpcChannel channel) {
            this.channel = channel;
        }
        /// <summary>
        /// Read-only access to the channel passed at construction.
        /// </summary>
        public IRpcChannel Channel { get { return channel; } }
        // Client API calls

         public override void Auth(
            IRpcController controller,
            C2ChtAuthRequest request,
            global::System.Action<C2ChtAuthResponse> done
        ) {
            // Must equal case 0 for Auth in CallMethod and in both prototype switches.
            const uint method_index = 0;
            // A new response per call, also captured by the wrapped callback handed to the
            // channel.
            C2ChtAuthResponse response = new C2ChtAuthResponse();
            // Same argument order as in the C2TService stub: service number, operation index,
            // controller, request, response object, then the adapted callback.
            channel.CallMethod(
                service_index,
                method_index,
                controller,
                request,
                response,
                RpcUtil.GeneralizeCallback<C2ChtAuthResponse>(
                    done, response));
        }

        public override void EnterRoom(
            IRpcController controller,
            C2ChtEnterRoomRequest request,
            global::System.Action<C2ChtEnterRoomResponse> done
        ) {
            // Index 1 lines up with EnterRoom's case in the base switches.
            const uint method_index = 1;
            C2ChtEnterRoomResponse response = new C2ChtEnterRoomResponse();
            channel.CallMethod(
                service_index,
                method_index,
                controller,
                request,
                response,
                RpcUtil.GeneralizeCallback<C2ChtEnterRoomResponse>(
                    done, response));
        }

        public override void LeaveRoom(
            IRpcController controller,
            C2ChtLeaveRoomRequest request,
            global::System.Action<C2ChtLeaveRoomResponse> done
        ) {
            // Index 2 lines up with LeaveRoom's case.
            const uint method_index = 2;
            C2ChtLeaveRoomResponse response = new C2ChtLeaveRoomResponse();
            channel.CallMethod(
                service_index,
                method_index,
                controller,
                request,
                response,
                RpcUtil.GeneralizeCallback<C2ChtLeaveRoomResponse>(
                    done, response));
        }

        public override void ChatMessageNtf(
            IRpcController controller,
            Cht2CChatMessageNtf request,
            global::System.Action<Void> done
        ) {
            // Index 3 uses a Void response, matching GetResponsePrototype(3).
            const uint method_index = 3;
            Void response = new Void();
            channel.CallMethod(
                service_index,
                method_index,
                controller,
                request,
                response,
                RpcUtil.GeneralizeCallback<Void>(
                    done, response));
        }
    }  // class C2ChtService_Stub

    ///<summary>
    /// Service interface C2SService.
    ///</summary>
    public class C2SService : IService {
        /// <summary>
        /// Sets service_index to 5 here and, through the implicit base call, in C2SService_Stub.
        /// </summary>
        public C2SService(){
            service_index = 5;
        }
        // @@protoc_insertion_point(service_methods)

        // Methods.

        public virtual void CheckLogin(
            IRpcController controller,
            C2SCheckLoginRequest request,
            global::System.Action<C2SCheckLoginResponse> done
        ) {
        }

        public virtual void Login(
            IRpcController controller,
            C2SLoginRequest request,
            global::System.Action<C2SLoginResponse> done
        ) {
        }

        /// <summary>
        /// Request type S2CKickNtf with a Void response at index 2; the base body is empty and
        /// never invokes done.
        /// </summary>
        public virtual void KickNtf(
            IRpcController controller,
            S2CKickNtf request,
            global::System.Action<Void> done
        ) {
        }

        public virtual void PingServer(
            IRpcController controller,
            C2SPingServerRequest request,
            global::System.Action<C2SPingServerResponse> done
        ) {
        }

        public virtual void NotifyInfo(
            IRpcController controller,
            C2SNotifyInfoRequest request,
            global::System.Action<C2SNotifyInfoResponse> done
        ) {
        }

        /// <summary>
        /// Its request type is written S2CSystemOpeIdsnNtf, and the same spelling is used in the
        /// CallMethod cast and in GetRequestPrototype at index 5.
        /// </summary>
        public virtual void SystemOpenIdsNtf(
            IRpcController controller,
            S2CSystemOpeIdsnNtf request,
            global::System.Action<Void> done
        ) {
        }

        public virtual void SystemOpenIds(
            IRpcController controller,
            C2SSystemOpenIdsRequest request,
            global::System.Action<C2SSystemOpenIdsResponse> done
        ) {
        }

        public virtual void GuestValid(
            IRpcController controller,
            C2SGuestValidRequest request,
            global::System.Action<C2SGuestValidResponse> done
        ) {
        }

        /// <summary>
        /// The method name NetDalayLogNtf and request type S2CNetDelayLogNtf are spelled
        /// differently, but dispatch goes by index 8, not by name.
        /// </summary>
        public virtual void NetDalayLogNtf(
            IRpcController controller,
            S2CNetDelayLogNtf request,
            global::System.Action<Void> done
        ) {
        }

        public virtual void AdvertisementInfo(
            IRpcController controller,
            C2SAdvertisementInfoRequest request,
            global::System.Action<C2SAdvertisementInfoResponse> done
        ) {
        }

        // Client APIs

        public override void CallMethod(
            uint method_index,
            IRpcController controller,
            ProtoBuf.IExtensible request,
            global::System.Action<ProtoBuf.IExtensible> done
        ) {
            // Ten operations, indices 0 to 9. Indices 2, 5 and 8 take S2C message types and answer
            // with Void; the rest take C2S request types with their own responses.
            switch (method_index) {
            case 0:
                // If request is not a C2SCheckLoginRequest, the cast throws InvalidCastException
                // and CheckLogin is not called.
                this.CheckLogin(
                    controller,
                    (C2SCheckLoginRequest)request,
                    RpcUtil.SpecializeCallback<C2SCheckLoginResponse>(done)
                );
                break;
            case 1:
                this.Login(
                    controller,
                    (C2SLoginRequest)request,
                    RpcUtil.SpecializeCallback<C2SLoginResponse>(done)
                );
                break;
            case 2:
                this.KickNtf(
                    controller,
                    (S2CKickNtf)request,
                    RpcUtil.SpecializeCallback<Void>(done)
                );
                break;
            case 3:
                this.PingServer(
                    controller,
                    (C2SPingServerRequest)request,
                    RpcUtil.SpecializeCallback<C2SPingServerResponse>(done)
                );
                break;
            case 4:
                this.NotifyInfo(
                    controller,
                    (C2SNotifyInfoRequest)request,
                    RpcUtil.SpecializeCallback<C2SNotifyInfoResponse>(done)
                );
                break;
            case 5:
                this.SystemOpenIdsNtf(
                    controller,
                    (S2CSystemOpeIdsnNtf)request,
                    RpcUtil.SpecializeCallback<Void>(done)
                );
                break;
            case 6:
                this.SystemOpenIds(
                    controller,
                    (C2SSystemOpenIdsRequest)request,
                    RpcUtil.SpecializeCallback<C2SSystemOpenIdsResponse>(done)
                );
                break;
            case 7:
                this.GuestValid(
                    controller,
                    (C2SGuestValidRequest)request,
                    RpcUtil.SpecializeCallback<C2SGuestValidResponse>(done)
                );
                break;
            case 8:
                this.NetDalayLogNtf(
                    controller,
                    (S2CNetDelayLogNtf)request,
                    RpcUtil.SpecializeCallback<Void>(done)
                );
                break;
            case 9:
                this.AdvertisementInfo(
                    controller,
                    (C2SAdvertisementInfoRequest)request,
                    RpcUtil.SpecializeCallback<C2SAdvertisementInfoResponse>(done)
                );
                break;
            default:
                // Index 10 or higher throws here.
                throw new global::System.InvalidOperationException("Can't get here");
            }
        }

        /// <summary>
        /// Each case creates a new message of the type CallMethod casts to at the same index, so a
        /// request built from here for index n passes that cast.
        /// </summary>
        public override ProtoBuf.IExtensible GetRequestPrototype(
            uint method_index
        ) {
            switch (method_index) {
            case 0:
                return new C2SCheckLoginRequest();
            case 1:
                return new C2SLoginRequest();
            case 2:
                return new S2CKickNtf();
            case 3:
                return new C2SPingServerRequest();
            case 4:
                return new C2SNotifyInfoRequest();
            case 5:
                return new S2CSystemOpeIdsnNtf();
            case 6:
                return new C2SSystemOpenIdsRequest();
            case 7:
                return new C2SGuestValidRequest();
            case 8:
                return new S2CNetDelayLogNtf();
            case 9:
                return new C2SAdvertisementInfoRequest();
            default:
                throw new global::System.InvalidOperationException("Can't get here");
            }
        }

        /// <summary>
        /// Returns Void for indices 2, 5 and 8 and a dedicated response type for the other seven,
        /// in step with the stub overrides.
        /// </summary>
        public override ProtoBuf.IExtensible GetResponsePrototype(
            uint method_index
        ) {
            switch (method_index) {
            case 0:
                return new C2SCheckLoginResponse();
            case 1:
                return new C2SLoginResponse();
            case 2:
                return new Void();
            case 3:
                return new C2SPingServerResponse();
            case 4:
                return new C2SNotifyInfoResponse();
            case 5:
                return new Void();
            case 6:
                return new C2SSystemOpenIdsResponse();
            case 7:
                return new C2SGuestValidResponse();
            case 8:
                return new Void();
            case 9:
                return new C2SAdvertisementInfoResponse();
            default:
                throw new global::System.InvalidOperationException("Can't get here");
            }
        }

        /// <summary>
        /// Returns a new stub on the given channel, addressing service 5.
        /// </summary>
        public static C2SService_Stub CreateStub(
            IRpcChannel channel
        ) {
            return new C2SService_Stub(channel);
        }
    }  // class C2SService
    ///<summary>
    /// Stub for service interface C2SService.
    ///</summary>
    public class C2SService_Stub : C2SService {
        /// <summary>
        /// Assigned once in the constructor and used by every override in the stub.
        /// </summary>
        private readonly IRpcChannel channel;

        /// <summary>
        /// C2SService's constructor runs first, so service_index is 5 when the channel is stored.
        /// </summary>
        public C2SService_Stub(IRpcChannel channel) {
            this.channel = channel;
        }
        /// <summary>
        /// Exposes the stored channel without allowing it to be replaced.
        /// </summary>
        public IRpcChannel Channel { get { return channel; } }
        // Client API calls

         public override void CheckLogin(
            IRpcController controller,
            C2SCheckLoginRequest request,
            global::System.Action<C2SCheckLoginResponse> done
        ) {
            // Must equal case 0 for CheckLogin in CallMethod and both prototype switches.
            const uint method_index = 0;
            // New per call and shared with the wrapped callback passed to the channel.
            C2SCheckLoginResponse response = new C2SCheckLoginResponse();
            // The argument order is identical to the other stubs; only service_index differs,
            // taking the value 5 from the base constructor.
            channel.CallMethod(
                service_index,
                method_index,
                controller,
                request,
                response,
                RpcUtil.GeneralizeCallback<C2SCheckLoginResponse>(
                    done, response));
        }

        public override void Login(
            IRpcController controller,
            C2SLoginRequest request,
            global::System.Action<C2SLoginResponse> done
        ) {
            // Index 1 lines up with Login's case in every table.
            const uint method_index = 1;
            C2SLoginResponse response = new C2SLoginResponse();
            channel.CallMethod(
                service_index,
                method_index,
                controller,
                request,
                response,
                RpcUtil.GeneralizeCallback<C2SLoginResponse>(
                    done, response));
        }

        public override void KickNtf(
            IRpcController controller,
            S2CKickNtf request,
            global::System.Action<Void> done
        ) {
            // Index 2 pairs S2CKickNtf with a Void response object.
            const uint method_index = 2;
            Void response = new Void();
            channel.CallMethod(
                service_index,
                method_index,
                controller,
                request,
                response,
                RpcUtil.GeneralizeCallback<Void>(
                    done, response));
        }

        public override void PingServer(
            IRpcController controller,
            C2SPingServerRequest request,
            global::System.Action<C2SPingServerResponse> done
        ) {
            // Index 3 lines up with PingServer's case.
            const uint method_index = 3;
            C2SPingServerResponse response = new C2SPingServerResponse();
            channel.CallMethod(
                service_index,
                method_index,
                controller,
                request,
                response,
                RpcUtil.GeneralizeCallback<C2SPingServerResponse>(
                    done, response));
        }

        public override void NotifyInfo(
            IRpcController controller,
            C2SNotifyInfoRequest request,
            global::System.Action<C2SNotifyInfoResponse> done
        ) {
            // Index 4 lines up with NotifyInfo's case.
            const uint method_index = 4;
            C2SNotifyInfoResponse response = new C2SNotifyInfoResponse();
            channel.CallMethod(
                service_index,
                method_index,
                controller,
                request,
                response,
                RpcUtil.GeneralizeCallback<C2SNotifyInfoResponse>(
                    done, response));
        }

        public override void SystemOpenIdsNtf(
            IRpcController controller,
            S2CSystemOpeIdsnNtf request,
            global::System.Action<Void> done
        ) {
            // Index 5 uses Void, as GetResponsePrototype does for that index.
            const uint method_index = 5;
            Void response = new Void();
            channel.CallMethod(
                service_index,
                method_index,
                controller,
                request,
                response,
                RpcUtil.GeneralizeCallback<Void>(
                    done, response));
        }

        public override void SystemOpenIds(
            IRpcController controller,
            C2SSystemOpenIdsRequest request,
            global::System.Action<C2SSystemOpenIdsResponse> done
        ) {
            // Index 6 pairs C2SSystemOpenIdsRequest with C2SSystemOpenIdsResponse.
            const uint method_index = 6;
            C2SSystemOpenIdsResponse response = new C2SSystemOpenIdsResponse();
            channel.CallMethod(
                service_index,
                method_index,
                controller,
                request,
                response,
                RpcUtil.GeneralizeCallback<C2SSystemOpenIdsResponse>(
                    done, response));
        }

        public override void GuestValid(
            IRpcController controller,
            C2SGuestValidRequest request,
            global::System.Action<C2SGuestValidResponse> done
        ) {
            // Index 7 lines up with GuestValid's case.
            const uint method_index = 7;
            C2SGuestValidResponse response = new C2SGuestValidResponse();
            channel.CallMethod(
                service_index,
                method_index,
                controller,
                request,
                response,
                RpcUtil.GeneralizeCallback<C2SGuestValidResponse>(
                    done, response));
        }

        public override void NetDalayLogNtf(
            IRpcController controller,
            S2CNetDelayLogNtf request,
            global::System.Action<Void> done
        ) {
            // Index 8 uses Void, matching the base tables.
            const uint method_index = 8;
            Void response = new Void();
            channel.CallMethod(
                service_index,
                method_index,
                controller,
                request,
                response,
                RpcUtil.GeneralizeCallback<Void>(
                    done, response));
        }

        public override void AdvertisementInfo(
            IRpcController controller,
            C2SAdvertisementInfoRequest request,
            global::System.Action<C2SAdvertisementInfoResponse> done
        ) {
            // Index 9 is the highest in this service; the base switches throw for anything above
            // it.
            const uint method_index = 9;
            C2SAdvertisementInfoResponse response = new C2SAdvertisementInfoResponse();
            channel.CallMethod(
                service_index,
                method_index,
                controller,
                request,
                response,
                RpcUtil.GeneralizeCallback<C2SAdvertisementInfoResponse>(
                    done, response));
        }
    }  // class C2SService_Stub

    ///<summary>
    /// Service interface C2SGmService.
    ///</summary>
    public class C2SGmService : IService {
        /// <summary>
        /// Sets service_index to 6 for this service; CreateStub's result has this value because its
        /// base constructor is this one.
        /// </summary>
        public C2SGmService(){
            service_index = 6;
        }
        // @@protoc_insertion_point(service_methods)

        // Methods.

        public virtual void AddExp(
            IRpcController controller,
            C2SGmAddExpRequest request,
            global::System.Action<C2SGmAddExpResponse> done
        ) {
        }

        public virtual void AddItem(
            IRpcController controller,
            C2SGmAddItemRequest request,
            global::System.Action<C2SGmAddItemResponse> done
        ) {
        }

        public virtual void AddGrade(
            IRpcController controller,
            C2SGmAddGradeRequest request,
            global::System.Action<C2SGmAddGradeResponse> done
        ) {
        }

        public virtual void SendMail(
            IRpcController controller,
            C2SGmSendMailRequest request,
            global::System.Action<C2SGmSendMailResponse> done
        ) {
        }

        public virtual void SendCommonMail(
            IRpcController controller,
            C2SGmSendCommonMailRequest request,
            global::System.Action<C2SGmSendCommonMailResponse> done
        ) {
        }

        public virtual void SendNotice(
            IRpcController controller,
            C2SGmSendNoticeRequest request,
            global::System.Action<C2SGmSendNoticeResponse> done
        ) {
        }

        public virtual void GoMap(
            IRpcController controller,
            C2SGmGoMapRequest request,
            global::System.Action<C2SGmGoMapResponse> done
        ) {
        }

        public virtual void FinishCopy(
            IRpcController controller,
            C2SGmFinishCopyRequest request,
            global::System.Action<C2SGmFinishCopyResponse> done
        ) {
        }

        public virtual void BuddyLevelUp(
            IRpcController controller,
            C2SGmBuddyLevelUpRequest request,
            global::System.Action<C2SGmBuddyLevelUpResponse> done
        ) {
        }

        /// <summary>
        /// The method is named ClearParkour, while its messages are C2SGmClearParkourCoolingRequest
        /// and C2SGmClearParkourCoolingResponse; index 9 ties them together in every table.
        /// </summary>
        public virtual void ClearParkour(
            IRpcController controller,
            C2SGmClearParkourCoolingRequest request,
            global::System.Action<C2SGmClearParkourCoolingResponse> done
        ) {
        }

        /// <summary>
        /// The method DressEquip uses C2SGmDressSuperEquipRequest and C2SGmDressSuperEquipResponse,
        /// bound together at index 10.
        /// </summary>
        public virtual void DressEquip(
            IRpcController controller,
            C2SGmDressSuperEquipRequest request,
            global::System.Action<C2SGmDressSuperEquipResponse> done
        ) {
        }

        public virtual void GuildPreRank(
            IRpcController controller,
            C2SGmGuildPreRankRequest request,
            global::System.Action<C2SGmGuildPreRankResponse> done
        ) {
        }

        public virtual void GuildTopEightMemberOnBoard(
            IRpcController controller,
            C2SGmGuildTopEightMemberOnBoardRequest request,
            global::System.Action<C2SGmGuildTopEightMemberOnBoardResponse> done
        ) {
        }

        public virtual void GuildTopEightMemberOffBoard(
            IRpcController controller,
            C2SGmGuildTopEightMemberOffBoardRequest request,
            global::System.Action<C2SGmGuildTopEightMemberOffBoardResponse> done
        ) {
        }

        public virtual void OnekeyDevelop(
            IRpcController controller,
            C2SGmOnekeyDevelopRequest request,
            global::System.Action<C2SGmOnekeyDevelopResponse> done
        ) {
        }

        public virtual void GmChange(
            IRpcController controller,
            C2SGmChangeRequest request,
            global::System.Action<C2SGmChangeResponse> done
        ) {
        }

        public virtual void GmCmd(
            IRpcController controller,
            C2SGmCmdRequest request,
            global::System.Action<C2SGmCmdResponse> done
        ) {
        }

        // Client APIs

        public override void CallMethod(
            uint method_index,
            IRpcController controller,
            ProtoBuf.IExtensible request,
            global::System.Action<ProtoBuf.IExtensible> done
        ) {
            // Seventeen operations, indices 0 to 16, each with its own request and response type
            // and none with Void. For example, index 16 casts to C2SGmCmdRequest and calls GmCmd
            // with done specialized for C2SGmCmdResponse.
            switch (method_index) {
            case 0:
                // A request of another type makes the cast throw InvalidCastException before
                // AddExp runs.
                this.AddExp(
                    controller,
                    (C2SGmAddExpRequest)request,
                    RpcUtil.SpecializeCallback<C2SGmAddExpResponse>(done)
                );
                break;
            case 1:
                this.AddItem(
                    controller,
                    (C2SGmAddItemRequest)request,
                    RpcUtil.SpecializeCallback<C2SGmAddItemResponse>(done)
                );
                break;
            case 2:
                this.AddGrade(
                    controller,
                    (C2SGmAddGradeRequest)request,
                    RpcUtil.SpecializeCallback<C2SGmAddGradeResponse>(done)
                );
                break;
            case 3:
                this.SendMail(
                    controller,
                    (C2SGmSendMailRequest)request,
                    RpcUtil.SpecializeCallback<C2SGmSendMailResponse>(done)
                );
                break;
            case 4:
                this.SendCommonMail(
                    controller,
                    (C2SGmSendCommonMailRequest)request,
                    RpcUtil.SpecializeCallback<C2SGmSendCommonMailResponse>(done)
                );
                break;
            case 5:
                this.SendNotice(
                    controller,
                    (C2SGmSendNoticeRequest)request,
                    RpcUtil.SpecializeCallback<C2SGmSendNoticeResponse>(done)
                );
                break;
            case 6:
                this.GoMap(
                    controller,
                    (C2SGmGoMapRequest)request,
                    RpcUtil.SpecializeCallback<C2SGmGoMapResponse>(done)
                );
                break;
            case 7:
                this.FinishCopy(
                    controller,
                    (C2SGmFinishCopyRequest)request,
                    RpcUtil.SpecializeCallback<C2SGmFinishCopyResponse>(done)
                );
                break;
            case 8:
                this.BuddyLevelUp(
                    controller,
                    (C2SGmBuddyLevelUpRequest)request,
                    RpcUtil.SpecializeCallback<C2SGmBuddyLevelUpResponse>(done)
                );
                break;
            case 9:
                this.ClearParkour(
                    controller,
                    (C2SGmClearParkourCoolingRequest)request,
                    RpcUtil.SpecializeCallback<C2SGmClearParkourCoolingResponse>(done)
                );
                break;
            case 10:
                this.DressEquip(
                    controller,
                    (C2SGmDressSuperEquipRequest)request,
                    RpcUtil.SpecializeCallback<C2SGmDressSuperEquipResponse>(done)
                );
                break;
            case 11:
                this.GuildPreRank(
                    controller,
                    (C2SGmGuildPreRankRequest)request,
                    RpcUtil.SpecializeCallback<C2SGmGuildPreRankResponse>(done)
                );
                break;
            case 12:
                this.GuildTopEightMemberOnBoard(
                    controller,
                    (C2SGmGuildTopEightMemberOnBoardRequest)request,
                    RpcUtil.SpecializeCallback<C2SGmGuildTopEightMemberOnBoardResponse>(done)
                );
                break;
            case 13:
                this.GuildTopEightMemberOffBoard(
                    controller,
                    (C2SGmGuildTopEightMemberOffBoardRequest)request,
                    RpcUtil.SpecializeCallback<C2SGmGuildTopEightMemberOffBoardResponse>(done)
                );
                break;
            case 14:
                this.OnekeyDevelop(
                    controller,
                    (C2SGmOnekeyDevelopRequest)request,
                    RpcUtil.SpecializeCallback<C2SGmOnekeyDevelopResponse>(done)
                );
                break;
            case 15:
                this.GmChange(
                    controller,
                    (C2SGmChangeRequest)request,
                    RpcUtil.SpecializeCallback<C2SGmChangeResponse>(done)
                );
                break;
            case 16:
                this.GmCmd(
                    controller,
                    (C2SGmCmdRequest)request,
                    RpcUtil.SpecializeCallback<C2SGmCmdResponse>(done)
                );
                break;
            default:
                // Index 17 or higher reaches this branch and throws.
                throw new global::System.InvalidOperationException("Can't get here");
            }
        }

        /// <summary>
        /// New empty request per call; the type at each index matches the CallMethod cast at that
        /// index.
        /// </summary>
        public override ProtoBuf.IExtensible GetRequestPrototype(
            uint method_index
        ) {
            switch (method_index) {
            case 0:
                return new C2SGmAddExpRequest();
            case 1:
                return new C2SGmAddItemRequest();
            case 2:
                return new C2SGmAddGradeRequest();
            case 3:
                return new C2SGmSendMailRequest();
            case 4:
                return new C2SGmSendCommonMailRequest();
            case 5:
                return new C2SGmSendNoticeRequest();
            case 6:
                return new C2SGmGoMapRequest();
            case 7:
                return new C2SGmFinishCopyRequest();
            case 8:
                return new C2SGmBuddyLevelUpRequest();
            case 9:
                return new C2SGmClearParkourCoolingRequest();
            case 10:
                return new C2SGmDressSuperEquipRequest();
            case 11:
                return new C2SGmGuildPreRankRequest();
            case 12:
                return new C2SGmGuildTopEightMemberOnBoardRequest();
            case 13:
                return new C2SGmGuildTopEightMemberOffBoardRequest();
            case 14:
                return new C2SGmOnekeyDevelopRequest();
            case 15:
                return new C2SGmChangeRequest();
            case 16:
                return new C2SGmCmdRequest();
            default:
                throw new global::System.InvalidOperationException("Can't get here");
            }
        }

        /// <summary>
        /// Every one of the 17 indices has a dedicated response type here, unlike the other
        /// services, which return Void for some indices.
        /// </summary>
        public override ProtoBuf.IExtensible GetResponsePrototype(
            uint method_index
        ) {
            switch (method_index) {
            case 0:
                return new C2SGmAddExpResponse();
            case 1:
                return new C2SGmAddItemResponse();
            case 2:
                return new C2SGmAddGradeResponse();
            case 3:
                return new C2SGmSendMailResponse();
            case 4:
                return new C2SGmSendCommonMailResponse();
            case 5:
                return new C2SGmSendNoticeResponse();
            case 6:
                return new C2SGmGoMapResponse();
            case 7:
                return new C2SGmFinishCopyResponse();
            case 8:
                return new C2SGmBuddyLevelUpResponse();
            case 9:
                return new C2SGmClearParkourCoolingResponse();
            case 10:
                return new C2SGmDressSuperEquipResponse();
            case 11:
                return new C2SGmGuildPreRankResponse();
            case 12:
                return new C2SGmGuildTopEightMemberOnBoardResponse();
            case 13:
                return new C2SGmGuildTopEightMemberOffBoardResponse();
            case 14:
                return new C2SGmOnekeyDevelopResponse();
            case 15:
                return new C2SGmChangeResponse();
            case 16:
                return new C2SGmCmdResponse();
            default:
                throw new global::System.InvalidOperationException("Can't get here");
            }
        }

        /// <summary>
        /// Returns a new C2SGmService_Stub on the given channel; construction runs C2SGmService's
        /// constructor, setting service_index to 6.
        /// </summary>
        public static C2SGmService_Stub CreateStub(
            IRpcChannel channel
        ) {
            return new C2SGmService_Stub(channel);
        }
    }  // class C2SGmService
}  // namespace protocol
