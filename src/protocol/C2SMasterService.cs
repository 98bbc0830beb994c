/*
 * Exposes a server-side RPC service through three index-keyed switches. CallMethod receives a
 * method index, casts the untyped protobuf request to the concrete type expected at that index,
 * and hands it to the matching virtual handler with the completion callback retyped through
 * RpcUtil.SpecializeCallback. GetRequestPrototype and GetResponsePrototype return blank messages
 * of the request and response types for the same index. The handlers do nothing by default, so
 * real behaviour comes from a subclass that overrides them. All three switches, and the order of
 * the handlers, must agree on the same index numbering, 0 through 36.
 */
namespace protocol {

  #region Service
  /// <summary>
  /// Overrides CallMethod, GetRequestPrototype and GetResponsePrototype from protocol.IService. The
  /// 37 public virtual methods are the handler slots those overrides dispatch into, and the static
  /// CreateStub builds the client-side counterpart.
  /// </summary>
  public class C2SMasterService : protocol.IService {
    public C2SMasterService() {
      // service_index is not declared in this class, so it comes from the base type; each instance
      // of this class carries the value 25U there, and the base type sees that number for this
      // service.
      service_index = 25U;
    }
    /// <summary>
    /// Every handler body is empty, so the done callback is never invoked unless a subclass
    /// overrides the method. A caller waiting on a response for an unoverridden index gets nothing
    /// back. This handler sits at index 0 in all three switches.
    /// </summary>
    public virtual void GetAllItem(IRpcController controller, protocol.C2SMasterGetAllRequest request, System.Action<protocol.C2SMasterGetAllResponse> done) {}
    /// <summary>
    /// Each handler takes the controller unchanged from CallMethod, a request already cast to its
    /// concrete type, and a done callback typed to its own response. A subclass that overrides one
    /// should call done with a response of exactly that type.
    /// </summary>
    public virtual void IntensifyEquip(IRpcController controller, protocol.C2SMasterIntensifyEquipRequest request, System.Action<protocol.C2SMasterIntensifyEquipResponse> done) {}
    public virtual void OneKeyIntensifyEquip(IRpcController controller, protocol.C2SMasterOneKeyIntensifyEquipRequest request, System.Action<protocol.C2SMasterOneKeyIntensifyEquipResponse> done) {}
    public virtual void EquipElevation(IRpcController controller, protocol.C2SMasterEquipElevationRequest request, System.Action<protocol.C2SMasterEquipElevationResponse> done) {}
    public virtual void InlayStone(IRpcController controller, protocol.C2SMasterInlayStoneRequest request, System.Action<protocol.C2SMasterInlayStoneResponse> done) {}
    public virtual void UpgradeStone(IRpcController controller, protocol.C2SMasterUpgradeStoneRequest request, System.Action<protocol.C2SMasterUpgradeStoneResponse> done) {}
    public virtual void PutOnJewelry(IRpcController controller, protocol.C2SMasterPutOnJewelryRequest request, System.Action<protocol.C2SMasterPutOnJewelryResponse> done) {}
    public virtual void PutDownJewelry(IRpcController controller, protocol.C2SMasterPutDownJewelryRequest request, System.Action<protocol.C2SMasterPutDownJewelryResponse> done) {}
    /// <summary>
    /// The method name and its message types differ here: UpgradeExpert uses
    /// C2SUpgradeExpertInfoRequest and C2SUpgradeExpertInfoResponse. The switches match these
    /// types, not the method name, at index 8.
    /// </summary>
    public virtual void UpgradeExpert(IRpcController controller, protocol.C2SUpgradeExpertInfoRequest request, System.Action<protocol.C2SUpgradeExpertInfoResponse> done) {}
    public virtual void EquipStarUseItem(IRpcController controller, protocol.C2SMasterEquipStarUseItemRequest request, System.Action<protocol.C2SMasterEquipStarUseItemResponse> done) {}
    public virtual void TopstonePosInfo(IRpcController controller, protocol.C2SMasterTopstonePosInfoRequest request, System.Action<protocol.C2SMasterTopstonePosInfoResponse> done) {}
    public virtual void PutOnTopstone(IRpcController controller, protocol.C2SMasterPutOnTopstoneRequest request, System.Action<protocol.C2SMasterPutOnTopstoneResponse> done) {}
    public virtual void PutDownTopstone(IRpcController controller, protocol.C2SMasterPutDownTopstoneRequest request, System.Action<protocol.C2SMasterPutDownTopstoneResponse> done) {}
    public virtual void TopstoneActive(IRpcController controller, protocol.C2SMasterTopstoneActiveRequest request, System.Action<protocol.C2SMasterTopstoneActiveResponse> done) {}
    public virtual void PutOnAccessory(IRpcController controller, protocol.C2SMasterPutOnAccessoryRequest request, System.Action<protocol.C2SMasterPutOnAccessoryResponse> done) {}
    public virtual void PutDownAccessory(IRpcController controller, protocol.C2SMasterPutDownAccessoryRequest request, System.Action<protocol.C2SMasterPutDownAccessoryResponse> done) {}
    public virtual void PutOnRune(IRpcController controller, protocol.C2SPutOnRuneRequest request, System.Action<protocol.C2SPutOnRuneResponse> done) {}
    public virtual void Rouse(IRpcController controller, protocol.C2SRouseRequest request, System.Action<protocol.C2SRouseResponse> done) {}
    public virtual void DesignationInfo(IRpcController controller, protocol.C2SMasterDesignationInfoRequest request, System.Action<protocol.C2SMasterDesignationInfoResponse> done) {}
    public virtual void DesignationActive(IRpcController controller, protocol.C2SMasterDesignationActiveRequest request, System.Action<protocol.C2SMasterDesignationActiveResponse> done) {}
    public virtual void DesignationQuery(IRpcController controller, protocol.C2SMasterDesignationQueryRequest request, System.Action<protocol.C2SMasterDesignationQueryResponse> done) {}
    public virtual void DesignationUseItem(IRpcController controller, protocol.C2SMasterDesignationUseItemRequest request, System.Action<protocol.C2SMasterDesignationUseItemResponse> done) {}
    /// <summary>
    /// DesignationNtf breaks the request/response pattern of its neighbours: its request is an
    /// S2C-prefixed type and its callback carries protocol.Void instead of a dedicated response
    /// message. The prototype switches mirror this at index 22.
    /// </summary>
    public virtual void DesignationNtf(IRpcController controller, protocol.S2CMasterDesignationNtf request, System.Action<protocol.Void> done) {}
    public virtual void HalidomStarUp(IRpcController controller, protocol.C2SMasterHalidomStarUpRequest request, System.Action<protocol.C2SMasterHalidomStarUpResponse> done) {}
    public virtual void WuXingLuLevelUp(IRpcController controller, protocol.C2SMasterWuXingLuLevelUpRequest request, System.Action<protocol.C2SMasterWuXingLuLevelUpResponse> done) {}
    public virtual void WuXingLuStarUp(IRpcController controller, protocol.C2SMasterWuXingLuStarUpRequest request, System.Action<protocol.C2SMasterWuXingLuStarUpResponse> done) {}
    public virtual void WuXingLuStudyUp(IRpcController controller, protocol.C2SMasterWuXingLuStudyUpRequest request, System.Action<protocol.C2SMasterWuXingLuStudyUpResponse> done) {}
    public virtual void PutOnFightSoul(IRpcController controller, protocol.C2SMasterPutOnFightSoulRequest request, System.Action<protocol.C2SMasterPutOnFightSoulResponse> done) {}
    public virtual void OneKeyPutOnFightSoul(IRpcController controller, protocol.C2SMasterOneKeyPutOnFightSoulRequest request, System.Action<protocol.C2SMasterOneKeyPutOnFightSoulResponse> done) {}
    public virtual void PutDownFightSoul(IRpcController controller, protocol.C2SMasterPutDownFightSoulRequest request, System.Action<protocol.C2SMasterPutDownFightSoulResponse> done) {}
    /// <summary>
    /// Handlers from PutOnFightSoul through EnableFightSoulScheme occupy indices 27 to 30.
    /// Inserting a new handler between existing ones would shift nothing by itself, because the
    /// numbers live only in the switch cases below.
    /// </summary>
    public virtual void EnableFightSoulScheme(IRpcController controller, protocol.C2SMasterEnableFightSoulSchemeRequest request, System.Action<protocol.C2SMasterEnableFightSoulSchemeResponse> done) {}
    public virtual void TitleActive(IRpcController controller, protocol.C2STitleActiveRequest request, System.Action<protocol.C2STitleActiveResponse> done) {}
    public virtual void TitlePutOn(IRpcController controller, protocol.C2STitlePutOnRequest request, System.Action<protocol.C2STitlePutOnResponse> done) {}
    public virtual void TitlePutOff(IRpcController controller, protocol.C2STitlePutOffRequest request, System.Action<protocol.C2STitlePutOffResponse> done) {}
    public virtual void HeadFrameActive(IRpcController controller, protocol.C2SHeadFrameActiveRequest request, System.Action<protocol.C2SHeadFrameActiveResponse> done) {}
    public virtual void HeadFramePutOn(IRpcController controller, protocol.C2SHeadFramePutOnRequest request, System.Action<protocol.C2SHeadFramePutOnResponse> done) {}
    public virtual void HeadFramePutOff(IRpcController controller, protocol.C2SHeadFramePutOffRequest request, System.Action<protocol.C2SHeadFramePutOffResponse> done) {}
    /// <summary>
    /// The method index picks the handler. The explicit cast of request throws InvalidCastException
    /// if the object is not the concrete type expected for that index. GetRequestPrototype yields
    /// that type for the same index, so a request built from it passes the cast. The controller is
    /// forwarded untouched.
    /// </summary>
    public override void CallMethod(uint method_index, IRpcController controller, ProtoBuf.IExtensible request, System.Action<ProtoBuf.IExtensible> done) {
      // To add a method, give it the next free index, 37, in this switch and in both prototype
      // switches. A number that matches in one switch but not another pairs a handler with the
      // wrong message types.
      switch (method_index) {
        case 0:
        // Example: method_index 0 casts request to C2SMasterGetAllRequest, wraps done so it
        // accepts a C2SMasterGetAllResponse, and calls GetAllItem. GetRequestPrototype(0) and
        // GetResponsePrototype(0) return those same two types.
        GetAllItem(controller, (protocol.C2SMasterGetAllRequest) request, RpcUtil.SpecializeCallback<protocol.C2SMasterGetAllResponse>(done));
        // Each case breaks right after the handler call and returns nothing itself. Whatever reply
        // there is flows only through the wrapped done callback.
        break;
        case 1:
        IntensifyEquip(controller, (protocol.C2SMasterIntensifyEquipRequest) request, RpcUtil.SpecializeCallback<protocol.C2SMasterIntensifyEquipResponse>(done));
        break;
        case 2:
        OneKeyIntensifyEquip(controller, (protocol.C2SMasterOneKeyIntensifyEquipRequest) request, RpcUtil.SpecializeCallback<protocol.C2SMasterOneKeyIntensifyEquipResponse>(done));
        break;
        case 3:
        EquipElevation(controller, (protocol.C2SMasterEquipElevationRequest) request, RpcUtil.SpecializeCallback<protocol.C2SMasterEquipElevationResponse>(done));
        break;
        case 4:
        InlayStone(controller, (protocol.C2SMasterInlayStoneRequest) request, RpcUtil.SpecializeCallback<protocol.C2SMasterInlayStoneResponse>(done));
        break;
        case 5:
        UpgradeStone(controller, (protocol.C2SMasterUpgradeStoneRequest) request, RpcUtil.SpecializeCallback<protocol.C2SMasterUpgradeStoneResponse>(done));
        break;
        case 6:
        PutOnJewelry(controller, (protocol.C2SMasterPutOnJewelryRequest) request, RpcUtil.SpecializeCallback<protocol.C2SMasterPutOnJewelryResponse>(done));
        break;
        case 7:
        PutDownJewelry(controller, (protocol.C2SMasterPutDownJewelryRequest) request, RpcUtil.SpecializeCallback<protocol.C2SMasterPutDownJewelryResponse>(done));
        break;
        case 8:
        UpgradeExpert(controller, (protocol.C2SUpgradeExpertInfoRequest) request, RpcUtil.SpecializeCallback<protocol.C2SUpgradeExpertInfoResponse>(done));
        break;
        case 9:
        EquipStarUseItem(controller, (protocol.C2SMasterEquipStarUseItemRequest) request, RpcUtil.SpecializeCallback<protocol.C2SMasterEquipStarUseItemResponse>(done));
        break;
        case 10:
        TopstonePosInfo(controller, (protocol.C2SMasterTopstonePosInfoRequest) request, RpcUtil.SpecializeCallback<protocol.C2SMasterTopstonePosInfoResponse>(done));
        break;
        case 11:
        PutOnTopstone(controller, (protocol.C2SMasterPutOnTopstoneRequest) request, RpcUtil.SpecializeCallback<protocol.C2SMasterPutOnTopstoneResponse>(done));
        break;
        case 12:
        PutDownTopstone(controller, (protocol.C2SMasterPutDownTopstoneRequest) request, RpcUtil.SpecializeCallback<protocol.C2SMasterPutDownTopstoneResponse>(done));
        break;
        case 13:
        TopstoneActive(controller, (protocol.C2SMasterTopstoneActiveRequest) request, RpcUtil.SpecializeCallback<protocol.C2SMasterTopstoneActiveResponse>(done));
        break;
        case 14:
        PutOnAccessory(controller, (protocol.C2SMasterPutOnAccessoryRequest) request, RpcUtil.SpecializeCallback<protocol.C2SMasterPutOnAccessoryResponse>(done));
        break;
        case 15:
        PutDownAccessory(controller, (protocol.C2SMasterPutDownAccessoryRequest) request, RpcUtil.SpecializeCallback<protocol.C2SMasterPutDownAccessoryResponse>(done));
        break;
        case 16:
        PutOnRune(controller, (protocol.C2SPutOnRuneRequest) request, RpcUtil.SpecializeCallback<protocol.C2SPutOnRuneResponse>(done));
        break;
        case 17:
        Rouse(controller, (protocol.C2SRouseRequest) request, RpcUtil.SpecializeCallback<protocol.C2SRouseResponse>(done));
        break;
        case 18:
        DesignationInfo(controller, (protocol.C2SMasterDesignationInfoRequest) request, RpcUtil.SpecializeCallback<protocol.C2SMasterDesignationInfoResponse>(done));
        break;
        case 19:
        DesignationActive(controller, (protocol.C2SMasterDesignationActiveRequest) request, RpcUtil.SpecializeCallback<protocol.C2SMasterDesignationActiveResponse>(done));
        break;
        case 20:
        DesignationQuery(controller, (protocol.C2SMasterDesignationQueryRequest) request, RpcUtil.SpecializeCallback<protocol.C2SMasterDesignationQueryResponse>(done));
        break;
        case 21:
        DesignationUseItem(controller, (protocol.C2SMasterDesignationUseItemRequest) request, RpcUtil.SpecializeCallback<protocol.C2SMasterDesignationUseItemResponse>(done));
        break;
        case 22:
        // Index 22 is the one case whose callback is specialized to protocol.Void, which matches
        // the Void that GetResponsePrototype returns for it.
        DesignationNtf(controller, (protocol.S2CMasterDesignationNtf) request, RpcUtil.SpecializeCallback<protocol.Void>(done));
        break;
        case 23:
        HalidomStarUp(controller, (protocol.C2SMasterHalidomStarUpRequest) request, RpcUtil.SpecializeCallback<protocol.C2SMasterHalidomStarUpResponse>(done));
        break;
        case 24:
        WuXingLuLevelUp(controller, (protocol.C2SMasterWuXingLuLevelUpRequest) request, RpcUtil.SpecializeCallback<protocol.C2SMasterWuXingLuLevelUpResponse>(done));
        break;
        case 25:
        WuXingLuStarUp(controller, (protocol.C2SMasterWuXingLuStarUpRequest) request, RpcUtil.SpecializeCallback<protocol.C2SMasterWuXingLuStarUpResponse>(done));
        break;
        case 26:
        WuXingLuStudyUp(controller, (protocol.C2SMasterWuXingLuStudyUpRequest) request, RpcUtil.SpecializeCallback<protocol.C2SMasterWuXingLuStudyUpResponse>(done));
        break;
        case 27:
        PutOnFightSoul(controller, (protocol.C2SMasterPutOnFightSoulRequest) request, RpcUtil.SpecializeCallback<protocol.C2SMasterPutOnFightSoulResponse>(done));
        break;
        case 28:
        OneKeyPutOnFightSoul(controller, (protocol.C2SMasterOneKeyPutOnFightSoulRequest) request, RpcUtil.SpecializeCallback<protocol.C2SMasterOneKeyPutOnFightSoulResponse>(done));
        break;
        case 29:
        PutDownFightSoul(controller, (protocol.C2SMasterPutDownFightSoulRequest) request, RpcUtil.SpecializeCallback<protocol.C2SMasterPutDownFightSoulResponse>(done));
        break;
        case 30:
        EnableFightSoulScheme(controller, (protocol.C2SMasterEnableFightSoulSchemeRequest) request, RpcUtil.SpecializeCallback<protocol.C2SMasterEnableFightSoulSchemeResponse>(done));
        break;
        case 31:
        TitleActive(controller, (protocol.C2STitleActiveRequest) request, RpcUtil.SpecializeCallback<protocol.C2STitleActiveResponse>(done));
        break;
        case 32:
        TitlePutOn(controller, (protocol.C2STitlePutOnRequest) request, RpcUtil.SpecializeCallback<protocol.C2STitlePutOnResponse>(done));
        break;
        case 33:
        TitlePutOff(controller, (protocol.C2STitlePutOffRequest) request, RpcUtil.SpecializeCallback<protocol.C2STitlePutOffResponse>(done));
        break;
        case 34:
        HeadFrameActive(controller, (protocol.C2SHeadFrameActiveRequest) request, RpcUtil.SpecializeCallback<protocol.C2SHeadFrameActiveResponse>(done));
        break;
        case 35:
        HeadFramePutOn(controller, (protocol.C2SHeadFramePutOnRequest) request, RpcUtil.SpecializeCallback<protocol.C2SHeadFramePutOnResponse>(done));
        break;
        case 36:
        HeadFramePutOff(controller, (protocol.C2SHeadFramePutOffRequest) request, RpcUtil.SpecializeCallback<protocol.C2SHeadFramePutOffResponse>(done));
        break;
        // Any index above 36 lands here. Because method_index is a uint, there is no negative case
        // to handle.
        default:
          // The exception fires for any unmapped index. A dispatcher that passes an index this
          // service does not define gets an InvalidOperationException instead of a silent no-op.
          throw new System.InvalidOperationException("Can't get here");
      }
    }
    
    /// <summary>
    /// Each call allocates a new, empty message of the request type for the index and does not
    /// cache it, so callers may fill or keep the returned object freely. Example: index 8 returns
    /// C2SUpgradeExpertInfoRequest, the type CallMethod casts to before calling UpgradeExpert.
    /// </summary>
    public override ProtoBuf.IExtensible GetRequestPrototype(uint method_index) {
      switch (method_index) {
        case 0:
        return new protocol.C2SMasterGetAllRequest();
        case 1:
        return new protocol.C2SMasterIntensifyEquipRequest();
        case 2:
        return new protocol.C2SMasterOneKeyIntensifyEquipRequest();
        case 3:
        return new protocol.C2SMasterEquipElevationRequest();
        case 4:
        return new protocol.C2SMasterInlayStoneRequest();
        case 5:
        return new protocol.C2SMasterUpgradeStoneRequest();
        case 6:
        return new protocol.C2SMasterPutOnJewelryRequest();
        case 7:
        return new protocol.C2SMasterPutDownJewelryRequest();
        case 8:
        // Index 8 keeps the C2SUpgradeExpertInfo naming that the UpgradeExpert handler uses, not a
        // C2SMaster-prefixed name.
        return new protocol.C2SUpgradeExpertInfoRequest();
        case 9:
        return new protocol.C2SMasterEquipStarUseItemRequest();
        case 10:
        return new protocol.C2SMasterTopstonePosInfoRequest();
        case 11:
        return new protocol.C2SMasterPutOnTopstoneRequest();
        case 12:
        return new protocol.C2SMasterPutDownTopstoneRequest();
        case 13:
        return new protocol.C2SMasterTopstoneActiveRequest();
        case 14:
        return new protocol.C2SMasterPutOnAccessoryRequest();
        case 15:
        return new protocol.C2SMasterPutDownAccessoryRequest();
        case 16:
        return new protocol.C2SPutOnRuneRequest();
        case 17:
        return new protocol.C2SRouseRequest();
        case 18:
        return new protocol.C2SMasterDesignationInfoRequest();
        case 19:
        return new protocol.C2SMasterDesignationActiveRequest();
        case 20:
        return new protocol.C2SMasterDesignationQueryRequest();
        case 21:
        return new protocol.C2SMasterDesignationUseItemRequest();
        case 22:
        // At index 22 the request prototype is the S2C-prefixed notification type, which is
        // exactly what CallMethod casts to for DesignationNtf.
        return new protocol.S2CMasterDesignationNtf();
        case 23:
        return new protocol.C2SMasterHalidomStarUpRequest();
        case 24:
        return new protocol.C2SMasterWuXingLuLevelUpRequest();
        case 25:
        return new protocol.C2SMasterWuXingLuStarUpRequest();
        case 26:
        return new protocol.C2SMasterWuXingLuStudyUpRequest();
        case 27:
        return new protocol.C2SMasterPutOnFightSoulRequest();
        case 28:
        return new protocol.C2SMasterOneKeyPutOnFightSoulRequest();
        case 29:
        return new protocol.C2SMasterPutDownFightSoulRequest();
        case 30:
        return new protocol.C2SMasterEnableFightSoulSchemeRequest();
        case 31:
        return new protocol.C2STitleActiveRequest();
        case 32:
        return new protocol.C2STitlePutOnRequest();
        case 33:
        return new protocol.C2STitlePutOffRequest();
        case 34:
        return new protocol.C2SHeadFrameActiveRequest();
        case 35:
        return new protocol.C2SHeadFramePutOnRequest();
        case 36:
        return new protocol.C2SHeadFramePutOffRequest();
        // An out-of-range index throws the same exception as in CallMethod, so an index not found
        // here would also fail at dispatch.
        default:
          throw new System.InvalidOperationException("Can't get here");
      }
    }
    
    /// <summary>
    /// This switch parallels GetRequestPrototype case for case. Each call returns a fresh empty
    /// instance of the response type that the matching handler's done callback expects. Example:
    /// index 36 returns C2SHeadFramePutOffResponse for HeadFramePutOff.
    /// </summary>
    public override ProtoBuf.IExtensible GetResponsePrototype(uint method_index) {
      switch (method_index) {
        case 0:
        return new protocol.C2SMasterGetAllResponse();
        case 1:
        return new protocol.C2SMasterIntensifyEquipResponse();
        case 2:
        return new protocol.C2SMasterOneKeyIntensifyEquipResponse();
        case 3:
        return new protocol.C2SMasterEquipElevationResponse();
        case 4:
        return new protocol.C2SMasterInlayStoneResponse();
        case 5:
        return new protocol.C2SMasterUpgradeStoneResponse();
        case 6:
        return new protocol.C2SMasterPutOnJewelryResponse();
        case 7:
        return new protocol.C2SMasterPutDownJewelryResponse();
        case 8:
        return new protocol.C2SUpgradeExpertInfoResponse();
        case 9:
        return new protocol.C2SMasterEquipStarUseItemResponse();
        case 10:
        return new protocol.C2SMasterTopstonePosInfoResponse();
        case 11:
        return new protocol.C2SMasterPutOnTopstoneResponse();
        case 12:
        return new protocol.C2SMasterPutDownTopstoneResponse();
        case 13:
        return new protocol.C2SMasterTopstoneActiveResponse();
        case 14:
        return new protocol.C2SMasterPutOnAccessoryResponse();
        case 15:
        return new protocol.C2SMasterPutDownAccessoryResponse();
        case 16:
        return new protocol.C2SPutOnRuneResponse();
        case 17:
        return new protocol.C2SRouseResponse();
        case 18:
        return new protocol.C2SMasterDesignationInfoResponse();
        case 19:
        return new protocol.C2SMasterDesignationActiveResponse();
        case 20:
        return new protocol.C2SMasterDesignationQueryResponse();
        case 21:
        return new protocol.C2SMasterDesignationUseItemResponse();
        case 22:
        // Index 22 answers with protocol.Void rather than a named response type, matching the Void
        // callback given to DesignationNtf.
        return new protocol.Void();
        case 23:
        return new protocol.C2SMasterHalidomStarUpResponse();
        case 24:
        return new protocol.C2SMasterWuXingLuLevelUpResponse();
        case 25:
        return new protocol.C2SMasterWuXingLuStarUpResponse();
        case 26:
        return new protocol.C2SMasterWuXingLuStudyUpResponse();
        case 27:
        return new protocol.C2SMasterPutOnFightSoulResponse();
        case 28:
        return new protocol.C2SMasterOneKeyPutOnFightSoulResponse();
        case 29:
        return new protocol.C2SMasterPutDownFightSoulResponse();
        case 30:
        return new protocol.C2SMasterEnableFightSoulSchemeResponse();
        case 31:
        return new protocol.C2STitleActiveResponse();
        case 32:
        return new protocol.C2STitlePutOnResponse();
        case 33:
        return new protocol.C2STitlePutOffResponse();
        case 34:
        return new protocol.C2SHeadFrameActiveResponse();
        case 35:
        return new protocol.C2SHeadFramePutOnResponse();
        case 36:
        return new protocol.C2SHeadFramePutOffResponse();
        // Keep this default in step with the other two switches, so an unknown index fails the
        // same way whichever lookup meets it first.
        default:
          throw new System.InvalidOperationException("Can't get here");
      }
    }
    
    /// <summary>
    /// Static, so no service instance is needed to obtain a client. Each call wraps the given
    /// channel in a new C2SMasterService_Stub, and nothing is shared between stubs created here.
    /// </summary>
    public static C2SMasterService_Stub CreateStub(IRpcChannel channel) {
      return new C2SMasterService_Stub(channel);
    }
  }
  #endregion
  
}
