/*
 * Ranking RPC service with a single method, GetRank2, at method index 0, identified by service
 * index 21, plus a client stub for it. The base class casts an incoming request to
 * C2SGetRank2Request and dispatches it to the virtual handler. It also builds empty request and
 * response messages for index 0 and throws for any other index. The stub overrides the handler so
 * that it forwards the call over an IRpcChannel.
 */
namespace protocol
{
    public class C2SRankService : global::protocol.IService
    {
        public C2SRankService()
        {
            // The stub's constructor implicitly calls this one, so stub calls also send 21.
            service_index = 21;
        }
        
        public virtual void GetRank2 (
            global::protocol.IRpcController controller,
            global::protocol.C2SGetRank2Request request, 
            global::System.Action<global::protocol.C2SGetRank2Response> done)
        {
        }
        
        /// <summary>
        /// On a stub instance, GetRank2 resolves to the override, so dispatching through here
        /// forwards the request over the channel.
        /// </summary>
        public override void CallMethod(
            uint method_index, 
            global::protocol.IRpcController controller, 
            global::ProtoBuf.IExtensible request,
            global::System.Action<global::ProtoBuf.IExtensible> done)
        {
            switch(method_index) {
                case 0:
                    this.GetRank2(controller, (global::protocol.C2SGetRank2Request) request,
                        global::protocol.RpcUtil.SpecializeCallback<global::protocol.C2SGetRank2Response>(
                            done));
                    break;
                // Every index other than 0 throws, in all three switches of this class.
                default:
                    throw new global::System.InvalidOperationException("Can't get here");
            }
        }
        
        public override global::ProtoBuf.IExtensible GetRequestPrototype(uint method_index)
        {
            switch(method_index) {
                case 0:
                    return new global::protocol.C2SGetRank2Request();
                default:
                    throw new global::System.InvalidOperationException("Can't get here");
            }
        }
        
        public override global::ProtoBuf.IExtensible GetResponsePrototype(uint method_index)
        {
            switch(method_index) {
                case 0:
                    return new global::protocol.C2SGetRank2Response();
                default:
                    throw new global::System.InvalidOperationException("Can't get here");
            }
        }
        
        /// <summary>
        /// Returns the stub typed as C2SRankService_Stub, which is also usable as a C2SRankService.
        /// </summary>
        public static C2SRankService_Stub CreateStub(global::protocol.IRpcChannel channel)
        {
            return new C2SRankService_Stub(channel);
        }
    }
    
    public class C2SRankService_Stub : global::protocol.C2SRankService
    {
        /// <summary>
        /// Set only in the constructor; a null value fails at the first GetRank2 call.
        /// </summary>
        private readonly global::protocol.IRpcChannel channel;
        
        public C2SRankService_Stub(global::protocol.IRpcChannel channel)
        {
            this.channel = channel;
        }
        
        public global::protocol.IRpcChannel Channel
        {
            get {
                return this.channel;
            }
        }
        
        public override void GetRank2(
            global::protocol.IRpcController controller, 
            global::protocol.C2SGetRank2Request request, 
            global::System.Action<global::protocol.C2SGetRank2Response> done)
        {
            // Index 0 matches the only case in the base switches.
            uint method_index = 0;
            // A fresh response per call, passed both to the channel and into GeneralizeCallback.
            global::protocol.C2SGetRank2Response response = new global::protocol.C2SGetRank2Response();
            channel.CallMethod<global::protocol.C2SGetRank2Request>(service_index, method_index, controller, request, response, 
                global::protocol.RpcUtil.GeneralizeCallback<global::protocol.C2SGetRank2Response>(
                    done, response));
        }
    }
}
