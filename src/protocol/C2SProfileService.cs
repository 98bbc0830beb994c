/*
 * Dispatch table for service number 50, which has three operations. In CallMethod an incoming
 * method index picks a typed handler, and in GetRequestPrototype and GetResponsePrototype the same
 * index picks a new empty request or response object. The handlers are virtual and have empty
 * bodies, so a subclass overrides them to do work and call done. CreateStub wraps an IRpcChannel
 * in a C2SProfileService_Stub for the calling side.
 */
using ProtoBuf;
using System;

#region protocol schema

namespace protocol
{
    public class C2SProfileService : IService
    {
        public C2SProfileService()
        {
            // The field is inherited from IService. The other services in this namespace use 44 to
            // 49, so here each service has its own number.
            this.service_index = 50;
        }

        public virtual void GetProfiles(IRpcController controller, C2SGetProfilesRequest request, global::System.Action<C2SGetProfilesResponse> done)
        {
        }

        public virtual void GetMasterInfo(IRpcController controller, C2SGetMasterInfoRequest request, global::System.Action<C2SGetMasterInfoResponse> done)
        {
        }

        public virtual void GetMasterIconInfo(IRpcController controller, C2SGetMasterIconInfoRequest request, global::System.Action<C2SGetMasterIconInfoResponse> done)
        {
        }

        /// <summary>
        /// Indexes 0, 1 and 2 must stay in the same order as in the two prototype methods. The
        /// request is converted with a plain cast, so a message of the wrong class raises
        /// InvalidCastException before the handler runs.
        /// </summary>
        public override void CallMethod(uint method_index, IRpcController controller, global::ProtoBuf.IExtensible request, global::System.Action<global::ProtoBuf.IExtensible> done)
        {
            switch(method_index)
            {
            case 0:
                this.GetProfiles(controller, (C2SGetProfilesRequest)request, RpcUtil.SpecializeCallback<C2SGetProfilesResponse>(done));
                break;
            case 1:
                this.GetMasterInfo(controller, (C2SGetMasterInfoRequest)request, RpcUtil.SpecializeCallback<C2SGetMasterInfoResponse>(done));
                break;
            case 2:
                this.GetMasterIconInfo(controller, (C2SGetMasterIconInfoRequest)request, RpcUtil.SpecializeCallback<C2SGetMasterIconInfoResponse>(done));
                break;
            default:
                // Any index outside 0 to 2, for example 3, ends here with
                // InvalidOperationException.
                throw new global::System.InvalidOperationException("Can't get here");
            }
        }

        public override global::ProtoBuf.IExtensible GetRequestPrototype(uint method_index)
        {
            switch(method_index)
            {
            case 0:
                return new C2SGetProfilesRequest();
            case 1:
                return new C2SGetMasterInfoRequest();
            case 2:
                return new C2SGetMasterIconInfoRequest();
            default:
                throw new global::System.InvalidOperationException("Can't get here");
            }
        }

        public override global::ProtoBuf.IExtensible GetResponsePrototype(uint method_index)
        {
            switch(method_index)
            {
            case 0:
                return new C2SGetProfilesResponse();
            case 1:
                return new C2SGetMasterInfoResponse();
            case 2:
                return new C2SGetMasterIconInfoResponse();
            default:
                throw new global::System.InvalidOperationException("Can't get here");
            }
        }

        public static C2SProfileService_Stub CreateStub(IRpcChannel channel)
        {
            return new C2SProfileService_Stub(channel);
        }
    }
}

#endregion
