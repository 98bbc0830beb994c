/*
 * Defines an echo RPC service whose only method, index 0, takes and returns a Content message.
 * EchoService routes an index-based call from CallMethod to the virtual echo method, turning the
 * general callback into a typed one, and supplies fresh Content prototypes for requests and
 * responses. EchoService_Stub overrides echo to send the call through an IRpcChannel with a new
 * Content response and a callback adapted back to the general type.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace protocol {

    public class EchoServiceImpCB
    {
        /// <summary>
        /// Each cast is a direct cast, so a stub of any other type throws InvalidCastException
        /// rather than yielding null.
        /// </summary>
        public static void EchoCB(ProtoBuf.IExtensible requestStub, ProtoBuf.IExtensible responseStub, ProtoBuf.IExtensible errorStub)
        {
            var message = (Content)requestStub;
            var response_message = (Content)responseStub;
            var error = (Error)errorStub;
        }
    }

    public static class RpcUtil 
    {
        public static System.Action<T> SpecializeCallback<T>(System.Action<ProtoBuf.IExtensible> action)
            where T : ProtoBuf.IExtensible
        {
            return delegate (T message) { action(message); };
        }
        public static System.Action<ProtoBuf.IExtensible> GeneralizeCallback<T>(System.Action<T> action,
             T defaultInstance)
            where T : class, ProtoBuf.IExtensible
        {
            // Uses as, so a message that is not a T reaches the action as null instead of
            // throwing.
            return delegate (ProtoBuf.IExtensible message) { action(message as T); };
        }
    }

    public class EchoService : IService
    {
        public EchoService()
        {
            service_index = 0;
        }
        public virtual void echo(IRpcController controller,
            Content request, System.Action<Content> done)
        {
        }
        public override void CallMethod(
          uint method_index,
          IRpcController controller,
          ProtoBuf.IExtensible request,
          System.Action<ProtoBuf.IExtensible> done)
        {
            // Index 0 is the only method; any other index throws, as in the two prototype methods
            // below.
            switch (method_index) {
          case 0:
            // A request that is not Content is passed to echo as null.
            echo(controller, request as Content,
              RpcUtil.SpecializeCallback<Content>(done));
            break;
          default:
            throw new System.InvalidOperationException("Can't get here");
      }
    }

        public override ProtoBuf.IExtensible GetRequestPrototype(
          uint method_index)
        {
            switch (method_index) {
          case 0:
            return new Content();
          default:
            throw new System.InvalidOperationException("Can't get here");
      }
    }

        public override ProtoBuf.IExtensible GetResponsePrototype(
          uint method_index)
        {
            switch (method_index) {
          case 0:
            return new Content();
          default:
            throw new System.InvalidOperationException("Can't get here");
        }
        }
        public static EchoService_Stub CreateStub(IRpcChannel channel)
        {
            return new EchoService_Stub(channel);
        }
    }

    public class EchoService_Stub :EchoService 
    {
        private readonly IRpcChannel channel;
        public EchoService_Stub(IRpcChannel channel)
        {
            this.channel = channel;
        }
        public IRpcChannel Channel { get { return this.channel; } }
        public override void echo(IRpcController controller,
            Content request, System.Action<Content> done)
        {
            // Must equal the case index that CallMethod and the prototype methods use for echo.
            uint methodIndex = 0;
            Content response = new Content();
            channel.CallMethod<Content>(service_index, methodIndex, controller, request,
              response, RpcUtil.GeneralizeCallback(done, response));
        }
    }
}
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
