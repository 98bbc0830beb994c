/*
 * Declares the copy RPC service, under service index 17, with eleven calls at indices 0 through
 * 10. CallMethod turns an index and an untyped protobuf request into a typed call on one of the
 * virtual handlers. It casts the request and adapts the callback through
 * RpcUtil.SpecializeCallback. GetRequestPrototype and GetResponsePrototype give a new empty
 * message for the same indices. CreateStub returns a C2SCopyService_Stub bound to a channel. Every
 * handler here has an empty body, so a subclass supplies both the behaviour and the calls to done.
 */
using global::System;
using global::System.Collections;
using global::System.Collections.Generic;
using global::System.ComponentModel;
using global::System.IO;
using global::System.Net;
using global::System.Text;
using ProtoBuf;

namespace protocol
{
    public class C2SCopyService : IService
    {
        public C2SCopyService()
        {
            // 17 is this service's service_index. Indices 14, 15 and 16 are used by the card,
            // card-draw and store services.
            service_index = 17;
        }

        /// <summary>
        /// Index 0. Like every handler in this class, its body is empty and it does not call done.
        /// </summary>
        public virtual void CopyInfo(IRpcController controller, C2SCopyInfoRequest request, Action<C2SCopyInfoResponse> done)
        {
        }
        public virtual void CopyAllInfo(IRpcController controller, C2SCopyAllInfoRequest request, Action<C2SCopyAllInfoResponse> done)
        {
        }
        /// <summary>
        /// Index 2. It is paired with C2SCopyBattleRequest and C2SCopyBattleResponse in all three
        /// switches below.
        /// </summary>
        public virtual void CopyBattle(IRpcController controller, C2SCopyBattleRequest request, Action<C2SCopyBattleResponse> done)
        {
        }
        public virtual void CopyScore(IRpcController controller, C2SCopyScoreRequest request, Action<C2SCopyScoreResponse> done)
        {
        }
        /// <summary>
        /// Index 4. The method name differs from its message type names (C2SCopyDrawGroupReward…),
        /// so search by the type when tracing it through the switches.
        /// </summary>
        public virtual void DrawGroupReward(IRpcController controller, C2SCopyDrawGroupRewardRequest request, Action<C2SCopyDrawGroupRewardResponse> done)
        {
        }
        /// <summary>
        /// Indices 5 and 6 are WipeOut and ResetWipeOut. Each has its own request and response
        /// types, spelled Wipeout in the type names.
        /// </summary>
        public virtual void WipeOut(IRpcController controller, C2SCopyWipeoutRequest request, Action<C2SCopyWipeoutResponse> done)
        {
        }
        public virtual void ResetWipeOut(IRpcController controller, C2SCopyResetWipeoutRequest request, Action<C2SCopyResetWipeoutResponse> done)
        {
        }
        public virtual void ThreeStarReward(IRpcController controller, C2SCopyThreeStarRewardRequest request, Action<C2SCopyThreeStarRewardResponse> done)
        {
        }
        public virtual void CopyClick(IRpcController controller, C2SCopyClickRequest request, Action<C2SCopyClickResponse> done)
        {
        }
        /// <summary>
        /// Indices 9 and 10 use message types without the Copy prefix: C2SGroupUnlockAnimation… and
        /// C2SGroupPos….
        /// </summary>
        public virtual void GroupUnlockAnimation(IRpcController controller, C2SGroupUnlockAnimationRequest request, Action<C2SGroupUnlockAnimationResponse> done)
        {
        }
        public virtual void GroupPos(IRpcController controller, C2SGroupPosRequest request, Action<C2SGroupPosResponse> done)
        {
        }

        public override void CallMethod(uint method_index, IRpcController controller, ProtoBuf.IExtensible request, Action<ProtoBuf.IExtensible> done)
        {
            // Example: method_index 7 with a C2SCopyThreeStarRewardRequest calls ThreeStarReward
            // with a callback typed for C2SCopyThreeStarRewardResponse. A request of any other
            // type throws InvalidCastException at the cast.
            switch (method_index)
            {
                case 0:
                    CopyInfo(controller, (C2SCopyInfoRequest)request, 
                        RpcUtil.SpecializeCallback<C2SCopyInfoResponse>(done));
                    break;
                case 1:
                    CopyAllInfo(controller, (C2SCopyAllInfoRequest)request, 
                        RpcUtil.SpecializeCallback<C2SCopyAllInfoResponse>(done));
                    break;
                case 2:
                    CopyBattle(controller, (C2SCopyBattleRequest)request, 
                        RpcUtil.SpecializeCallback<C2SCopyBattleResponse>(done));
                    break;
                case 3:
                    CopyScore(controller, (C2SCopyScoreRequest)request, 
                        RpcUtil.SpecializeCallback<C2SCopyScoreResponse>(done));
                    break;
                case 4:
                    DrawGroupReward(controller, (C2SCopyDrawGroupRewardRequest)request, 
                        RpcUtil.SpecializeCallback<C2SCopyDrawGroupRewardResponse>(done));
                    break;
                case 5:
                    WipeOut(controller, (C2SCopyWipeoutRequest)request, 
                        RpcUtil.SpecializeCallback<C2SCopyWipeoutResponse>(done));
                    break;
                case 6:
                    ResetWipeOut(controller, (C2SCopyResetWipeoutRequest)request, 
                        RpcUtil.SpecializeCallback<C2SCopyResetWipeoutResponse>(done));
                    break;
                case 7:
                    ThreeStarReward(controller, (C2SCopyThreeStarRewardRequest)request, 
                        RpcUtil.SpecializeCallback<C2SCopyThreeStarRewardResponse>(done));
                    break;
                case 8:
                    CopyClick(controller, (C2SCopyClickRequest)request, 
                        RpcUtil.SpecializeCallback<C2SCopyClickResponse>(done));
                    break;
                case 9:
                    GroupUnlockAnimation(controller, (C2SGroupUnlockAnimationRequest)request, 
                        RpcUtil.SpecializeCallback<C2SGroupUnlockAnimationResponse>(done));
                    break;
                case 10:
                    // Index 10 is the highest index handled. Adding a call means a new case here
                    // and in both prototype switches, all with the same number.
                    GroupPos(controller, (C2SGroupPosRequest)request, 
                        RpcUtil.SpecializeCallback<C2SGroupPosResponse>(done));
                    break;
                default:
                    // Reached for index 11 and above. The message calls this branch unreachable,
                    // but any out-of-range uint from a caller ends here.
                    throw new System.InvalidOperationException("Can't get here");
            }
        }
        /// <summary>
        /// Returns a new object on each call, so callers never share a prototype. The order of the
        /// cases must match CallMethod.
        /// </summary>
        public override ProtoBuf.IExtensible GetRequestPrototype(uint method_index)
        {
            switch (method_index)
            {
                case 0:
                    return new C2SCopyInfoRequest();
                case 1:
                    return new C2SCopyAllInfoRequest();
                case 2:
                    return new C2SCopyBattleRequest();
                case 3:
                    return new C2SCopyScoreRequest();
                case 4:
                    return new C2SCopyDrawGroupRewardRequest();
                case 5:
                    return new C2SCopyWipeoutRequest();
                case 6:
                    return new C2SCopyResetWipeoutRequest();
                case 7:
                    return new C2SCopyThreeStarRewardRequest();
                case 8:
                    return new C2SCopyClickRequest();
                case 9:
                    return new C2SGroupUnlockAnimationRequest();
                case 10:
                    return new C2SGroupPosRequest();
                default:
                    throw new System.InvalidOperationException("Can't get here");
            }
        }
        /// <summary>
        /// Each index has a distinct response type here. Unlike the card-draw and store services,
        /// none of these calls replies with Void.
        /// </summary>
        public override ProtoBuf.IExtensible GetResponsePrototype(uint method_index)
        {
            switch (method_index)
            {
                case 0:
                    return new C2SCopyInfoResponse();
                case 1:
                    return new C2SCopyAllInfoResponse();
                case 2:
                    return new C2SCopyBattleResponse();
                case 3:
                    return new C2SCopyScoreResponse();
                case 4:
                    return new C2SCopyDrawGroupRewardResponse();
                case 5:
                    return new C2SCopyWipeoutResponse();
                case 6:
                    return new C2SCopyResetWipeoutResponse();
                case 7:
                    return new C2SCopyThreeStarRewardResponse();
                case 8:
                    return new C2SCopyClickResponse();
                case 9:
                    return new C2SGroupUnlockAnimationResponse();
                case 10:
                    return new C2SGroupPosResponse();
                default:
                    throw new System.InvalidOperationException("Can't get here");
            }
        }

        public static C2SCopyService_Stub CreateStub(IRpcChannel channel)
        {
            // The stub's base constructor sets service_index to 17 before the stub stores the
            // channel, so every forwarded call uses that index.
            return new C2SCopyService_Stub(channel);
        }
    }
}
