/*
 * Forwards every call of the C2SMasterService contract over an IRpcChannel instead of running it
 * locally. Each override hard-codes a method index, 0 through 36 in declaration order, and creates
 * a new response object of that method's type. It hands the channel the inherited service_index,
 * that index, the caller's controller and request, the response, and done wrapped by
 * RpcUtil.GeneralizeCallback. The channel is the only state the stub holds, so calls share nothing
 * else and the stub imposes no order between them. Moving or renumbering an override changes the
 * index that call sends.
 */
namespace protocol {
  /// <summary>
  /// service_index is not assigned in this class; it is inherited from C2SMasterService. The base
  /// class's parameterless constructor runs implicitly before this class's constructor.
  /// </summary>
  public class C2SMasterService_Stub : global::protocol.C2SMasterService {

    /// <summary>
    /// Fixed at construction and not checked for null. A null channel surfaces as a
    /// NullReferenceException on the first forwarded call, not when the stub is built.
    /// </summary>
    private readonly IRpcChannel channel;

    public C2SMasterService_Stub(IRpcChannel channel) {
      this.channel = channel;
    }

    /// <summary>
    /// Read-only view of the channel the stub sends through. There is no setter, so sending calls
    /// elsewhere requires a new stub.
    /// </summary>
    public IRpcChannel Channel { get { return channel; } }

    /// <summary>
    /// Index 0. The new response is passed both to the channel and to GeneralizeCallback, so each
    /// call's done is bound to its own instance.
    /// </summary>
    public override void GetAllItem(IRpcController controller, global::protocol.C2SMasterGetAllRequest request, global::System.Action<global::protocol.C2SMasterGetAllResponse> done) {
      uint method_index = 0;
      global::protocol.C2SMasterGetAllResponse response = new global::protocol.C2SMasterGetAllResponse();
      channel.CallMethod(service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<global::protocol.C2SMasterGetAllResponse>(done, response));
    }
    
    /// <summary>
    /// Index 1. Nothing in the request is read or checked here; it goes to the channel exactly as
    /// the caller built it, including when it is null.
    /// </summary>
    public override void IntensifyEquip(IRpcController controller, global::protocol.C2SMasterIntensifyEquipRequest request, global::System.Action<global::protocol.C2SMasterIntensifyEquipResponse> done) {
      uint method_index = 1;
      global::protocol.C2SMasterIntensifyEquipResponse response = new global::protocol.C2SMasterIntensifyEquipResponse();
      channel.CallMethod(service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<global::protocol.C2SMasterIntensifyEquipResponse>(done, response));
    }
    
    /// <summary>
    /// Index 2 is sent as one request of its own type. The stub makes exactly one channel call per
    /// method and never expands a call into several.
    /// </summary>
    public override void OneKeyIntensifyEquip(IRpcController controller, global::protocol.C2SMasterOneKeyIntensifyEquipRequest request, global::System.Action<global::protocol.C2SMasterOneKeyIntensifyEquipResponse> done) {
      uint method_index = 2;
      global::protocol.C2SMasterOneKeyIntensifyEquipResponse response = new global::protocol.C2SMasterOneKeyIntensifyEquipResponse();
      channel.CallMethod(service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<global::protocol.C2SMasterOneKeyIntensifyEquipResponse>(done, response));
    }
    
    /// <summary>
    /// Index 3. Like every method here it returns void, so any code that depends on the outcome has
    /// to run from done.
    /// </summary>
    public override void EquipElevation(IRpcController controller, global::protocol.C2SMasterEquipElevationRequest request, global::System.Action<global::protocol.C2SMasterEquipElevationResponse> done) {
      uint method_index = 3;
      global::protocol.C2SMasterEquipElevationResponse response = new global::protocol.C2SMasterEquipElevationResponse();
      channel.CallMethod(service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<global::protocol.C2SMasterEquipElevationResponse>(done, response));
    }
    
    /// <summary>
    /// InlayStone and UpgradeStone take indices 4 and 5. Each call is independent, and the stub
    /// keeps no record of earlier calls.
    /// </summary>
    public override void InlayStone(IRpcController controller, global::protocol.C2SMasterInlayStoneRequest request, global::System.Action<global::protocol.C2SMasterInlayStoneResponse> done) {
      uint method_index = 4;
      global::protocol.C2SMasterInlayStoneResponse response = new global::protocol.C2SMasterInlayStoneResponse();
      channel.CallMethod(service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<global::protocol.C2SMasterInlayStoneResponse>(done, response));
    }
    
    public override void UpgradeStone(IRpcController controller, global::protocol.C2SMasterUpgradeStoneRequest request, global::System.Action<global::protocol.C2SMasterUpgradeStoneResponse> done) {
      uint method_index = 5;
      global::protocol.C2SMasterUpgradeStoneResponse response = new global::protocol.C2SMasterUpgradeStoneResponse();
      channel.CallMethod(service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<global::protocol.C2SMasterUpgradeStoneResponse>(done, response));
    }
    
    /// <summary>
    /// PutOnJewelry is index 6 and PutDownJewelry is 7. The stub tracks nothing, so sending 7
    /// without a prior 6 is not blocked here.
    /// </summary>
    public override void PutOnJewelry(IRpcController controller, global::protocol.C2SMasterPutOnJewelryRequest request, global::System.Action<global::protocol.C2SMasterPutOnJewelryResponse> done) {
      uint method_index = 6;
      global::protocol.C2SMasterPutOnJewelryResponse response = new global::protocol.C2SMasterPutOnJewelryResponse();
      channel.CallMethod(service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<global::protocol.C2SMasterPutOnJewelryResponse>(done, response));
    }

    public override void PutDownJewelry(IRpcController controller, global::protocol.C2SMasterPutDownJewelryRequest request, global::System.Action<global::protocol.C2SMasterPutDownJewelryResponse> done) {
      uint method_index = 7;
      global::protocol.C2SMasterPutDownJewelryResponse response = new global::protocol.C2SMasterPutDownJewelryResponse();
      channel.CallMethod(service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<global::protocol.C2SMasterPutDownJewelryResponse>(done, response));
    }

    /// <summary>
    /// Index 8 pairs C2SUpgradeExpertInfoRequest with C2SUpgradeExpertInfoResponse. The method name
    /// differs from its message names, so trace this call by those types and the index, not by the
    /// method name.
    /// </summary>
    public override void UpgradeExpert(IRpcController controller, global::protocol.C2SUpgradeExpertInfoRequest request, global::System.Action<global::protocol.C2SUpgradeExpertInfoResponse> done) {
      uint method_index = 8;
      global::protocol.C2SUpgradeExpertInfoResponse response = new global::protocol.C2SUpgradeExpertInfoResponse();
      channel.CallMethod(service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<global::protocol.C2SUpgradeExpertInfoResponse>(done, response));
    }

    /// <summary>
    /// Index 9. The request object is forwarded as is; the stub neither copies nor alters it before
    /// the channel call.
    /// </summary>
    public override void EquipStarUseItem(IRpcController controller, global::protocol.C2SMasterEquipStarUseItemRequest request, global::System.Action<global::protocol.C2SMasterEquipStarUseItemResponse> done) {
      uint method_index = 9;
      global::protocol.C2SMasterEquipStarUseItemResponse response = new global::protocol.C2SMasterEquipStarUseItemResponse();
      channel.CallMethod(service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<global::protocol.C2SMasterEquipStarUseItemResponse>(done, response));
    }

    /// <summary>
    /// The Topstone group spans indices 10 to 13: TopstonePosInfo at 10, PutOnTopstone at 11,
    /// PutDownTopstone at 12 and TopstoneActive at 13.
    /// </summary>
    public override void TopstonePosInfo(IRpcController controller, global::protocol.C2SMasterTopstonePosInfoRequest request, global::System.Action<global::protocol.C2SMasterTopstonePosInfoResponse> done) {
      uint method_index = 10;
      global::protocol.C2SMasterTopstonePosInfoResponse response = new global::protocol.C2SMasterTopstonePosInfoResponse();
      channel.CallMethod(service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<global::protocol.C2SMasterTopstonePosInfoResponse>(done, response));
    }
    
    /// <summary>
    /// Index 11. PutOnTopstone and PutDownTopstone are separate calls; the stub does not enforce
    /// any order between them.
    /// </summary>
    public override void PutOnTopstone(IRpcController controller, global::protocol.C2SMasterPutOnTopstoneRequest request, global::System.Action<global::protocol.C2SMasterPutOnTopstoneResponse> done) {
      uint method_index = 11;
      global::protocol.C2SMasterPutOnTopstoneResponse response = new global::protocol.C2SMasterPutOnTopstoneResponse();
      channel.CallMethod(service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<global::protocol.C2SMasterPutOnTopstoneResponse>(done, response));
    }

    public override void PutDownTopstone(IRpcController controller, global::protocol.C2SMasterPutDownTopstoneRequest request, global::System.Action<global::protocol.C2SMasterPutDownTopstoneResponse> done) {
      uint method_index = 12;
      global::protocol.C2SMasterPutDownTopstoneResponse response = new global::protocol.C2SMasterPutDownTopstoneResponse();
      channel.CallMethod(service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<global::protocol.C2SMasterPutDownTopstoneResponse>(done, response));
    }

    /// <summary>
    /// Index 13 ends the Topstone group, so the next method, PutOnAccessory, takes 14.
    /// </summary>
    public override void TopstoneActive(IRpcController controller, global::protocol.C2SMasterTopstoneActiveRequest request, global::System.Action<global::protocol.C2SMasterTopstoneActiveResponse> done) {
      uint method_index = 13;
      global::protocol.C2SMasterTopstoneActiveResponse response = new global::protocol.C2SMasterTopstoneActiveResponse();
      channel.CallMethod(service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<global::protocol.C2SMasterTopstoneActiveResponse>(done, response));
    }

    /// <summary>
    /// The Accessory pair takes 14 for PutOnAccessory and 15 for PutDownAccessory. Swapping their
    /// declaration order would not change these numbers, because each index is written literally.
    /// </summary>
    public override void PutOnAccessory(IRpcController controller, global::protocol.C2SMasterPutOnAccessoryRequest request, global::System.Action<global::protocol.C2SMasterPutOnAccessoryResponse> done) {
      uint method_index = 14;
      global::protocol.C2SMasterPutOnAccessoryResponse response = new global::protocol.C2SMasterPutOnAccessoryResponse();
      channel.CallMethod(service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<global::protocol.C2SMasterPutOnAccessoryResponse>(done, response));
    }

    public override void PutDownAccessory(IRpcController controller, global::protocol.C2SMasterPutDownAccessoryRequest request, global::System.Action<global::protocol.C2SMasterPutDownAccessoryResponse> done) {
      uint method_index = 15;
      global::protocol.C2SMasterPutDownAccessoryResponse response = new global::protocol.C2SMasterPutDownAccessoryResponse();
      channel.CallMethod(service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<global::protocol.C2SMasterPutDownAccessoryResponse>(done, response));
    }

    /// <summary>
    /// Indices 16 and 17 use C2SPutOnRune and C2SRouse message types, which lack the Master prefix
    /// of their neighbours. The literal index, not the type name, identifies the method sent.
    /// </summary>
    public override void PutOnRune(IRpcController controller, global::protocol.C2SPutOnRuneRequest request, global::System.Action<global::protocol.C2SPutOnRuneResponse> done) {
      uint method_index = 16;
      global::protocol.C2SPutOnRuneResponse response = new global::protocol.C2SPutOnRuneResponse();
      channel.CallMethod(service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<global::protocol.C2SPutOnRuneResponse>(done, response));
    }

    public override void Rouse(IRpcController controller, global::protocol.C2SRouseRequest request, global::System.Action<global::protocol.C2SRouseResponse> done) {
      uint method_index = 17;
      global::protocol.C2SRouseResponse response = new global::protocol.C2SRouseResponse();
      channel.CallMethod(service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<global::protocol.C2SRouseResponse>(done, response));
    }

    /// <summary>
    /// The Designation group spans 18 to 22: DesignationInfo at 18, DesignationActive at 19,
    /// DesignationQuery at 20, DesignationUseItem at 21 and DesignationNtf at 22.
    /// </summary>
    public override void DesignationInfo(IRpcController controller, global::protocol.C2SMasterDesignationInfoRequest request, global::System.Action<global::protocol.C2SMasterDesignationInfoResponse> done) {
      uint method_index = 18;
      global::protocol.C2SMasterDesignationInfoResponse response = new global::protocol.C2SMasterDesignationInfoResponse();
      channel.CallMethod(service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<global::protocol.C2SMasterDesignationInfoResponse>(done, response));
    }

    public override void DesignationActive(IRpcController controller, global::protocol.C2SMasterDesignationActiveRequest request, global::System.Action<global::protocol.C2SMasterDesignationActiveResponse> done) {
      uint method_index = 19;
      global::protocol.C2SMasterDesignationActiveResponse response = new global::protocol.C2SMasterDesignationActiveResponse();
      channel.CallMethod(service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<global::protocol.C2SMasterDesignationActiveResponse>(done, response));
    }

    public override void DesignationQuery(IRpcController controller, global::protocol.C2SMasterDesignationQueryRequest request, global::System.Action<global::protocol.C2SMasterDesignationQueryResponse> done) {
      uint method_index = 20;
      global::protocol.C2SMasterDesignationQueryResponse response = new global::protocol.C2SMasterDesignationQueryResponse();
      channel.CallMethod(service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<global::protocol.C2SMasterDesignationQueryResponse>(done, response));
    }

    /// <summary>
    /// Index 21. Each call gets a new C2SMasterDesignationUseItemResponse, so a response held from
    /// an earlier call keeps its own contents.
    /// </summary>
    public override void DesignationUseItem(IRpcController controller, global::protocol.C2SMasterDesignationUseItemRequest request, global::System.Action<global::protocol.C2SMasterDesignationUseItemResponse> done) {
      uint method_index = 21;
      global::protocol.C2SMasterDesignationUseItemResponse response = new global::protocol.C2SMasterDesignationUseItemResponse();
      channel.CallMethod(service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<global::protocol.C2SMasterDesignationUseItemResponse>(done, response));
    }

    /// <summary>
    /// At index 22 the request type is S2CMasterDesignationNtf and the reply type is Void, unlike
    /// the request and response pairs of the other methods. A new Void is still created per call
    /// and wrapped with done, so done receives a Void object.
    /// </summary>
    public override void DesignationNtf(IRpcController controller, global::protocol.S2CMasterDesignationNtf request, global::System.Action<global::protocol.Void> done) {
      uint method_index = 22;
      global::protocol.Void response = new global::protocol.Void();
      channel.CallMethod(service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<global::protocol.Void>(done, response));
    }

    /// <summary>
    /// Index 23 sits between the Designation group and the WuXingLu calls.
    /// </summary>
    public override void HalidomStarUp(IRpcController controller, global::protocol.C2SMasterHalidomStarUpRequest request, global::System.Action<global::protocol.C2SMasterHalidomStarUpResponse> done) {
      uint method_index = 23;
      global::protocol.C2SMasterHalidomStarUpResponse response = new global::protocol.C2SMasterHalidomStarUpResponse();
      channel.CallMethod(service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<global::protocol.C2SMasterHalidomStarUpResponse>(done, response));
    }

    /// <summary>
    /// The WuXingLu calls take 24, 25 and 26 in declaration order: LevelUp, StarUp and StudyUp.
    /// </summary>
    public override void WuXingLuLevelUp(IRpcController controller, global::protocol.C2SMasterWuXingLuLevelUpRequest request, global::System.Action<global::protocol.C2SMasterWuXingLuLevelUpResponse> done) {
      uint method_index = 24;
      global::protocol.C2SMasterWuXingLuLevelUpResponse response = new global::protocol.C2SMasterWuXingLuLevelUpResponse();
      channel.CallMethod(service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<global::protocol.C2SMasterWuXingLuLevelUpResponse>(done, response));
    }

    public override void WuXingLuStarUp(IRpcController controller, global::protocol.C2SMasterWuXingLuStarUpRequest request, global::System.Action<global::protocol.C2SMasterWuXingLuStarUpResponse> done) {
      uint method_index = 25;
      global::protocol.C2SMasterWuXingLuStarUpResponse response = new global::protocol.C2SMasterWuXingLuStarUpResponse();
      channel.CallMethod(service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<global::protocol.C2SMasterWuXingLuStarUpResponse>(done, response));
    }

    public override void WuXingLuStudyUp(IRpcController controller, global::protocol.C2SMasterWuXingLuStudyUpRequest request, global::System.Action<global::protocol.C2SMasterWuXingLuStudyUpResponse> done) {
      uint method_index = 26;
      global::protocol.C2SMasterWuXingLuStudyUpResponse response = new global::protocol.C2SMasterWuXingLuStudyUpResponse();
      channel.CallMethod(service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<global::protocol.C2SMasterWuXingLuStudyUpResponse>(done, response));
    }

    /// <summary>
    /// The FightSoul group spans 27 to 30: PutOnFightSoul at 27, OneKeyPutOnFightSoul at 28,
    /// PutDownFightSoul at 29 and EnableFightSoulScheme at 30.
    /// </summary>
    public override void PutOnFightSoul(IRpcController controller, global::protocol.C2SMasterPutOnFightSoulRequest request, global::System.Action<global::protocol.C2SMasterPutOnFightSoulResponse> done) {
      uint method_index = 27;
      global::protocol.C2SMasterPutOnFightSoulResponse response = new global::protocol.C2SMasterPutOnFightSoulResponse();
      channel.CallMethod(service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<global::protocol.C2SMasterPutOnFightSoulResponse>(done, response));
    }

    /// <summary>
    /// Index 28 is a single channel call with its own request type. It is not assembled from
    /// repeated index-27 calls.
    /// </summary>
    public override void OneKeyPutOnFightSoul(IRpcController controller, global::protocol.C2SMasterOneKeyPutOnFightSoulRequest request, global::System.Action<global::protocol.C2SMasterOneKeyPutOnFightSoulResponse> done) {
      uint method_index = 28;
      global::protocol.C2SMasterOneKeyPutOnFightSoulResponse response = new global::protocol.C2SMasterOneKeyPutOnFightSoulResponse();
      channel.CallMethod(service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<global::protocol.C2SMasterOneKeyPutOnFightSoulResponse>(done, response));
    }

    public override void PutDownFightSoul(IRpcController controller, global::protocol.C2SMasterPutDownFightSoulRequest request, global::System.Action<global::protocol.C2SMasterPutDownFightSoulResponse> done) {
      uint method_index = 29;
      global::protocol.C2SMasterPutDownFightSoulResponse response = new global::protocol.C2SMasterPutDownFightSoulResponse();
      channel.CallMethod(service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<global::protocol.C2SMasterPutDownFightSoulResponse>(done, response));
    }

    /// <summary>
    /// Index 30. Like the others, it sends immediately when called; nothing here checks the state
    /// left by 27 to 29.
    /// </summary>
    public override void EnableFightSoulScheme(IRpcController controller, global::protocol.C2SMasterEnableFightSoulSchemeRequest request, global::System.Action<global::protocol.C2SMasterEnableFightSoulSchemeResponse> done) {
      uint method_index = 30;
      global::protocol.C2SMasterEnableFightSoulSchemeResponse response = new global::protocol.C2SMasterEnableFightSoulSchemeResponse();
      channel.CallMethod(service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<global::protocol.C2SMasterEnableFightSoulSchemeResponse>(done, response));
    }

    /// <summary>
    /// The Title calls take 31 to 33: TitleActive, TitlePutOn and TitlePutOff.
    /// </summary>
    public override void TitleActive(IRpcController controller, global::protocol.C2STitleActiveRequest request, global::System.Action<global::protocol.C2STitleActiveResponse> done) {
      uint method_index = 31;
      global::protocol.C2STitleActiveResponse response = new global::protocol.C2STitleActiveResponse();
      channel.CallMethod(service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<global::protocol.C2STitleActiveResponse>(done, response));
    }

    public override void TitlePutOn(IRpcController controller, global::protocol.C2STitlePutOnRequest request, global::System.Action<global::protocol.C2STitlePutOnResponse> done) {
      uint method_index = 32;
      global::protocol.C2STitlePutOnResponse response = new global::protocol.C2STitlePutOnResponse();
      channel.CallMethod(service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<global::protocol.C2STitlePutOnResponse>(done, response));
    }

    public override void TitlePutOff(IRpcController controller, global::protocol.C2STitlePutOffRequest request, global::System.Action<global::protocol.C2STitlePutOffResponse> done) {
      uint method_index = 33;
      global::protocol.C2STitlePutOffResponse response = new global::protocol.C2STitlePutOffResponse();
      channel.CallMethod(service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<global::protocol.C2STitlePutOffResponse>(done, response));
    }

    /// <summary>
    /// The HeadFrame calls take 34 to 36: HeadFrameActive, HeadFramePutOn and HeadFramePutOff.
    /// </summary>
    public override void HeadFrameActive(IRpcController controller, global::protocol.C2SHeadFrameActiveRequest request, global::System.Action<global::protocol.C2SHeadFrameActiveResponse> done) {
      uint method_index = 34;
      global::protocol.C2SHeadFrameActiveResponse response = new global::protocol.C2SHeadFrameActiveResponse();
      channel.CallMethod(service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<global::protocol.C2SHeadFrameActiveResponse>(done, response));
    }

    public override void HeadFramePutOn(IRpcController controller, global::protocol.C2SHeadFramePutOnRequest request, global::System.Action<global::protocol.C2SHeadFramePutOnResponse> done) {
      uint method_index = 35;
      global::protocol.C2SHeadFramePutOnResponse response = new global::protocol.C2SHeadFramePutOnResponse();
      channel.CallMethod(service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<global::protocol.C2SHeadFramePutOnResponse>(done, response));
    }

    /// <summary>
    /// 36 is the highest index in this stub. A method appended after this one would take 37.
    /// </summary>
    public override void HeadFramePutOff(IRpcController controller, global::protocol.C2SHeadFramePutOffRequest request, global::System.Action<global::protocol.C2SHeadFramePutOffResponse> done) {
      uint method_index = 36;
      global::protocol.C2SHeadFramePutOffResponse response = new global::protocol.C2SHeadFramePutOffResponse();
      channel.CallMethod(service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<global::protocol.C2SHeadFramePutOffResponse>(done, response));
    }
  }
}
