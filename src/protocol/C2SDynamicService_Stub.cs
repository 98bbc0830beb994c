/*
 * Client stub for the dynamic-level service. Each override sends its request over the IRpcChannel
 * given at construction rather than handling it locally. Every method takes the same three steps:
 * it fixes a method index, creates a fresh response message, and calls channel.CallMethod. That
 * call receives the inherited service_index, the index, the controller, the request and the
 * response, with done wrapped by GeneralizeCallback. The indices run from 0 to 36, one per method,
 * with no gaps and no repeats.
 */
namespace protocol
{
    /// <summary>
    /// 四个动态关卡的服务
    /// </summary>
    public class C2SDynamicService_Stub : global::protocol.C2SDynamicService
    {
        /// <summary>
        /// Assigned only by the constructor and read by each method. A null channel is kept as is
        /// and throws NullReferenceException on the first call.
        /// </summary>
        private readonly global::protocol.IRpcChannel channel;
        
        /// <summary>
        /// Binds the stub to one channel for its lifetime. service_index comes from the
        /// C2SDynamicService base and is not set here.
        /// </summary>
        public C2SDynamicService_Stub(global::protocol.IRpcChannel channel)
        {
            this.channel = channel;
        }
        
        /// <summary>
        /// Exposes the bound channel read-only. The field is readonly and there is no setter, so
        /// the stub never changes channel.
        /// </summary>
        public global::protocol.IRpcChannel Channel
        {
            get {
                return this.channel;
            }
        }
        
        /// <summary>
        /// 请求 PK 信息
        /// </summary>
        public override void PKAllInfo(
            global::protocol.IRpcController controller, 
            global::protocol.C2SPKAllInfoRequest request, 
            global::System.Action<global::protocol.C2SPKAllInfoResponse> done)
        {
            // Index 0 is sent with service_index on each PKAllInfo call. Editing it changes what
            // every such call sends to the channel.
            uint method_index = 0;
            // A new response per call, so concurrent calls never share one. The same instance is
            // passed to the channel and into the wrapped callback.
            global::protocol.C2SPKAllInfoResponse response = new global::protocol.C2SPKAllInfoResponse();
            // The generic argument is the request type. GeneralizeCallback is typed to the
            // response, which must equal the T of done's Action<T> for this to compile.
            channel.CallMethod<global::protocol.C2SPKAllInfoRequest>(service_index, method_index, controller, request, response, 
                global::protocol.RpcUtil.GeneralizeCallback<global::protocol.C2SPKAllInfoResponse>(
                    done, response));
        }
        
        /// <summary>
        /// 请求英杰联合信息
        /// </summary>
        public override void TeamAllInfo(
            global::protocol.IRpcController controller, 
            global::protocol.C2STeamAllInfoRequest request, 
            global::System.Action<global::protocol.C2STeamAllInfoResponse> done)
        {
            // Index 1. The method returns void, so a result reaches the caller only through done.
            uint method_index = 1;
            global::protocol.C2STeamAllInfoResponse response = new global::protocol.C2STeamAllInfoResponse();
            channel.CallMethod<global::protocol.C2STeamAllInfoRequest>(service_index, method_index, controller, request, response, 
                global::protocol.RpcUtil.GeneralizeCallback<global::protocol.C2STeamAllInfoResponse>(
                    done, response));
        }
        
        /// <summary>
        /// 进行动态关卡评分
        /// </summary>
        public override void DynamicGetScore(
            global::protocol.IRpcController controller, 
            global::protocol.C2SGetDynamicScoreRequest request, 
            global::System.Action<global::protocol.C2SGetDynamicScoreResponse> done)
        {
            // Index 2. Its response type, C2SGetDynamicScoreResponse, is also the request type of
            // DynamicGetScoreNtf at index 9.
            uint method_index = 2;
            global::protocol.C2SGetDynamicScoreResponse response = new global::protocol.C2SGetDynamicScoreResponse();
            channel.CallMethod<global::protocol.C2SGetDynamicScoreRequest>(service_index, method_index, controller, request, response, 
                global::protocol.RpcUtil.GeneralizeCallback<global::protocol.C2SGetDynamicScoreResponse>(
                    done, response));
        }
        
        /// <summary>
        /// 重置英杰联合
        /// </summary>
        public override void ResetTeam(
            global::protocol.IRpcController controller, 
            global::protocol.C2SResetTeamRequest request, 
            global::System.Action<global::protocol.C2SResetTeamResponse> done)
        {
            // Index 3. The parameter types are fixed per method, so a request of the wrong type is
            // rejected at compile time, not by the channel.
            uint method_index = 3;
            global::protocol.C2SResetTeamResponse response = new global::protocol.C2SResetTeamResponse();
            channel.CallMethod<global::protocol.C2SResetTeamRequest>(service_index, method_index, controller, request, response, 
                global::protocol.RpcUtil.GeneralizeCallback<global::protocol.C2SResetTeamResponse>(
                    done, response));
        }
        
        /// <summary>
        /// 英杰等级联合信息
        /// </summary>
        public override void LevelTeamAllInfo(
            global::protocol.IRpcController controller, 
            global::protocol.C2SLevelTeamAllInfoRequest request, 
            global::System.Action<global::protocol.C2SLevelTeamAllInfoResponse> done)
        {
            // Index 4. The indices follow declaration order with no gaps, so no two methods here
            // share one, and the next free value is 37.
            uint method_index = 4;
            global::protocol.C2SLevelTeamAllInfoResponse response = new global::protocol.C2SLevelTeamAllInfoResponse();
            channel.CallMethod<global::protocol.C2SLevelTeamAllInfoRequest>(service_index, method_index, controller, request, response, 
                global::protocol.RpcUtil.GeneralizeCallback<global::protocol.C2SLevelTeamAllInfoResponse>(
                    done, response));
        }
        
        /// <summary>
        /// 英杰等级联合扫荡
        /// </summary>
        public override void WipeoutLevelTeam(
            global::protocol.IRpcController controller, 
            global::protocol.C2SWipeoutLevelTeamRequest request, 
            global::System.Action<global::protocol.C2SWipeoutLevelTeamResponse> done)
        {
            // Index 5. The controller is handed to the channel unchanged; this stub neither reads
            // it nor sets it.
            uint method_index = 5;
            global::protocol.C2SWipeoutLevelTeamResponse response = new global::protocol.C2SWipeoutLevelTeamResponse();
            channel.CallMethod<global::protocol.C2SWipeoutLevelTeamRequest>(service_index, method_index, controller, request, response, 
                global::protocol.RpcUtil.GeneralizeCallback<global::protocol.C2SWipeoutLevelTeamResponse>(
                    done, response));
        }
        
        /// <summary>
        /// 英杰等级联合友军名单
        /// </summary>
        public override void LevelTeamFriendList(
            global::protocol.IRpcController controller, 
            global::protocol.C2SLevelTeamFriendListRequest request, 
            global::System.Action<global::protocol.C2SLevelTeamFriendListResponse> done)
        {
            // Index 6. The request is forwarded as given, with no check here for null or empty
            // fields.
            uint method_index = 6;
            global::protocol.C2SLevelTeamFriendListResponse response = new global::protocol.C2SLevelTeamFriendListResponse();
            channel.CallMethod<global::protocol.C2SLevelTeamFriendListRequest>(service_index, method_index, controller, request, response, 
                global::protocol.RpcUtil.GeneralizeCallback<global::protocol.C2SLevelTeamFriendListResponse>(
                    done, response));
        }
        
        /// <summary>
        /// 等级联合领取章节奖励
        /// </summary>
        public override void SectionReward(
            global::protocol.IRpcController controller, 
            global::protocol.C2SSectionRewardRequest request, 
            global::System.Action<global::protocol.C2SSectionRewardResponse> done)
        {
            // Index 7. SectionReward and DrawSectionReward at index 30 are separate methods with
            // their own message types, despite the similar names.
            uint method_index = 7;
            global::protocol.C2SSectionRewardResponse response = new global::protocol.C2SSectionRewardResponse();
            channel.CallMethod<global::protocol.C2SSectionRewardRequest>(service_index, method_index, controller, request, response, 
                global::protocol.RpcUtil.GeneralizeCallback<global::protocol.C2SSectionRewardResponse>(
                    done, response));
        }
        
        /// <summary>
        /// 英杰购买次数
        /// </summary>
        public override void BuyTimes(
            global::protocol.IRpcController controller, 
            global::protocol.C2SLevelTeamBuyTimesRequest request, 
            global::System.Action<global::protocol.C2SLevelTeamBuyTimesResponse> done)
        {
            // Index 8. The override name BuyTimes must match the base virtual method; the messages
            // are the C2SLevelTeamBuyTimes pair.
            uint method_index = 8;
            global::protocol.C2SLevelTeamBuyTimesResponse response = new global::protocol.C2SLevelTeamBuyTimesResponse();
            channel.CallMethod<global::protocol.C2SLevelTeamBuyTimesRequest>(service_index, method_index, controller, request, response, 
                global::protocol.RpcUtil.GeneralizeCallback<global::protocol.C2SLevelTeamBuyTimesResponse>(
                    done, response));
        }
        
        /// <summary>
        /// 动态关卡评分通知
        /// </summary>
        public override void DynamicGetScoreNtf(
            global::protocol.IRpcController controller, 
            global::protocol.C2SGetDynamicScoreResponse request, 
            global::System.Action<global::protocol.Void> done)
        {
            // Index 9 sends a C2SGetDynamicScoreResponse as its request, the same type index 2
            // receives as its reply, and expects only Void back.
            uint method_index = 9;
            // Void is the response type of five methods here: indices 9, 16, 23, 29 and 32.
            global::protocol.Void response = new global::protocol.Void();
            channel.CallMethod<global::protocol.C2SGetDynamicScoreResponse>(service_index, method_index, controller, request, response, 
                global::protocol.RpcUtil.GeneralizeCallback<global::protocol.Void>(
                    done, response));
        }
        
        /// <summary>
        /// 噩梦联合信息
        /// </summary>
        public override void NightmareTeamInfo(
            global::protocol.IRpcController controller, 
            global::protocol.C2SNightmareTeamInfoRequest request, 
            global::System.Action<global::protocol.C2SNightmareTeamInfoResponse> done)
        {
            // Index 10 opens the nightmare group of info, wipeout, reset and three-star reward, at
            // indices 10 to 13.
            uint method_index = 10;
            global::protocol.C2SNightmareTeamInfoResponse response = new global::protocol.C2SNightmareTeamInfoResponse();
            channel.CallMethod<global::protocol.C2SNightmareTeamInfoRequest>(service_index, method_index, controller, request, response, 
                global::protocol.RpcUtil.GeneralizeCallback<global::protocol.C2SNightmareTeamInfoResponse>(
                    done, response));
        }
        
        /// <summary>
        /// 噩梦联合扫荡
        /// </summary>
        public override void WipeoutNightmareTeam(
            global::protocol.IRpcController controller, 
            global::protocol.C2SWipeoutNightmareTeamRequest request, 
            global::System.Action<global::protocol.C2SWipeoutNightmareTeamResponse> done)
        {
            // Index 11. It has the same shape as the wipeouts at 5 and 20, but each uses its own
            // request and response pair.
            uint method_index = 11;
            global::protocol.C2SWipeoutNightmareTeamResponse response = new global::protocol.C2SWipeoutNightmareTeamResponse();
            channel.CallMethod<global::protocol.C2SWipeoutNightmareTeamRequest>(service_index, method_index, controller, request, response, 
                global::protocol.RpcUtil.GeneralizeCallback<global::protocol.C2SWipeoutNightmareTeamResponse>(
                    done, response));
        }
        
        /// <summary>
        /// 重置噩梦联合
        /// </summary>
        public override void ResetNightmare(
            global::protocol.IRpcController controller, 
            global::protocol.C2SResetNightmareRequest request, 
            global::System.Action<global::protocol.C2SResetNightmareResponse> done)
        {
            // Index 12, the reset for the nightmare group. It is apart from ResetTeam at 3 and
            // ResetElite at 21.
            uint method_index = 12;
            global::protocol.C2SResetNightmareResponse response = new global::protocol.C2SResetNightmareResponse();
            channel.CallMethod<global::protocol.C2SResetNightmareRequest>(service_index, method_index, controller, request, response, 
                global::protocol.RpcUtil.GeneralizeCallback<global::protocol.C2SResetNightmareResponse>(
                    done, response));
        }
        
        /// <summary>
        /// 噩梦联合领取三星奖励
        /// </summary>
        public override void NightmareThreeStarReward(
            global::protocol.IRpcController controller, 
            global::protocol.C2SNightmareThreeStarRewardRequest request, 
            global::System.Action<global::protocol.C2SNightmareThreeStarRewardResponse> done)
        {
            // Index 13. The elite counterpart, EliteThreeStarReward, uses index 22 with different
            // message types.
            uint method_index = 13;
            global::protocol.C2SNightmareThreeStarRewardResponse response = new global::protocol.C2SNightmareThreeStarRewardResponse();
            channel.CallMethod<global::protocol.C2SNightmareThreeStarRewardRequest>(service_index, method_index, controller, request, response, 
                global::protocol.RpcUtil.GeneralizeCallback<global::protocol.C2SNightmareThreeStarRewardResponse>(
                    done, response));
        }
        
        /// <summary>
        /// 神话玩法信息
        /// </summary>
        public override void MythicInfo(
            global::protocol.IRpcController controller, 
            global::protocol.C2SMythicInfoRequest request, 
            global::System.Action<global::protocol.C2SMythicInfoResponse> done)
        {
            // Index 14. The Mythic methods at 14 to 18 are apart from the NewMythic methods at 33
            // to 35, which use message types of their own.
            uint method_index = 14;
            global::protocol.C2SMythicInfoResponse response = new global::protocol.C2SMythicInfoResponse();
            channel.CallMethod<global::protocol.C2SMythicInfoRequest>(service_index, method_index, controller, request, response, 
                global::protocol.RpcUtil.GeneralizeCallback<global::protocol.C2SMythicInfoResponse>(
                    done, response));
        }
        
        /// <summary>
        /// 神话玩法随词条
        /// </summary>
        public override void MythicWords(
            global::protocol.IRpcController controller, 
            global::protocol.C2SMythicWordRequest request, 
            global::System.Action<global::protocol.C2SMythicWordResponse> done)
        {
            // Index 15 requests words. The result arrives through done as a C2SMythicWordResponse,
            // separate from the notification at 16.
            uint method_index = 15;
            global::protocol.C2SMythicWordResponse response = new global::protocol.C2SMythicWordResponse();
            channel.CallMethod<global::protocol.C2SMythicWordRequest>(service_index, method_index, controller, request, response, 
                global::protocol.RpcUtil.GeneralizeCallback<global::protocol.C2SMythicWordResponse>(
                    done, response));
        }
        
        /// <summary>
        /// 神话词条随机完毕通知
        /// </summary>
        public override void MythicWordsNtf(
            global::protocol.IRpcController controller, 
            global::protocol.S2CMythicWordNtf request, 
            global::System.Action<global::protocol.Void> done)
        {
            // Index 16 pairs an S2C-named message with a Void response. The stub sends it over the
            // channel the same way as the C2S requests.
            uint method_index = 16;
            global::protocol.Void response = new global::protocol.Void();
            channel.CallMethod<global::protocol.S2CMythicWordNtf>(service_index, method_index, controller, request, response, 
                global::protocol.RpcUtil.GeneralizeCallback<global::protocol.Void>(
                    done, response));
        }
        
        /// <summary>
        /// 神话玩法随机副本
        /// </summary>
        public override void MythicChangeCopy(
            global::protocol.IRpcController controller, 
            global::protocol.C2SMythicChangeCopyRequest request, 
            global::System.Action<global::protocol.C2SMythicChangeCopyResponse> done)
        {
            // Index 17, between the words request at 15 and the reward claim at 18.
            uint method_index = 17;
            global::protocol.C2SMythicChangeCopyResponse response = new global::protocol.C2SMythicChangeCopyResponse();
            channel.CallMethod<global::protocol.C2SMythicChangeCopyRequest>(service_index, method_index, controller, request, response, 
                global::protocol.RpcUtil.GeneralizeCallback<global::protocol.C2SMythicChangeCopyResponse>(
                    done, response));
        }
        
        /// <summary>
        /// 神话玩法领取奖励
        /// </summary>
        public override void MythicDrawReward(
            global::protocol.IRpcController controller, 
            global::protocol.C2SMythicDrawRewardRequest request, 
            global::System.Action<global::protocol.C2SMythicDrawRewardResponse> done)
        {
            // Index 18. The callback is typed to C2SMythicDrawRewardResponse, so done receives
            // that type, not the untyped message.
            uint method_index = 18;
            global::protocol.C2SMythicDrawRewardResponse response = new global::protocol.C2SMythicDrawRewardResponse();
            channel.CallMethod<global::protocol.C2SMythicDrawRewardRequest>(service_index, method_index, controller, request, response, 
                global::protocol.RpcUtil.GeneralizeCallback<global::protocol.C2SMythicDrawRewardResponse>(
                    done, response));
        }
        
        /// <summary>
        /// 精英联合信息
        /// </summary>
        public override void EliteTeamInfo(
            global::protocol.IRpcController controller, 
            global::protocol.C2SEliteTeamInfoRequest request, 
            global::System.Action<global::protocol.C2SEliteTeamInfoResponse> done)
        {
            // Index 19 opens the elite group running through index 22, laid out like the nightmare
            // group at 10 to 13.
            uint method_index = 19;
            global::protocol.C2SEliteTeamInfoResponse response = new global::protocol.C2SEliteTeamInfoResponse();
            channel.CallMethod<global::protocol.C2SEliteTeamInfoRequest>(service_index, method_index, controller, request, response, 
                global::protocol.RpcUtil.GeneralizeCallback<global::protocol.C2SEliteTeamInfoResponse>(
                    done, response));
        }
        
        /// <summary>
        /// 精英联合扫荡
        /// </summary>
        public override void WipeoutEliteTeam(
            global::protocol.IRpcController controller, 
            global::protocol.C2SWipeoutEliteTeamRequest request, 
            global::System.Action<global::protocol.C2SWipeoutEliteTeamResponse> done)
        {
            // Index 20, the elite wipeout, with its own request and response types.
            uint method_index = 20;
            global::protocol.C2SWipeoutEliteTeamResponse response = new global::protocol.C2SWipeoutEliteTeamResponse();
            channel.CallMethod<global::protocol.C2SWipeoutEliteTeamRequest>(service_index, method_index, controller, request, response, 
                global::protocol.RpcUtil.GeneralizeCallback<global::protocol.C2SWipeoutEliteTeamResponse>(
                    done, response));
        }
        
        /// <summary>
        /// 重置精英联合
        /// </summary>
        public override void ResetElite(
            global::protocol.IRpcController controller, 
            global::protocol.C2SResetEliteTeamRequest request, 
            global::System.Action<global::protocol.C2SResetEliteTeamResponse> done)
        {
            // Index 21. The override is named ResetElite, while its messages are the
            // C2SResetEliteTeam pair.
            uint method_index = 21;
            global::protocol.C2SResetEliteTeamResponse response = new global::protocol.C2SResetEliteTeamResponse();
            channel.CallMethod<global::protocol.C2SResetEliteTeamRequest>(service_index, method_index, controller, request, response, 
                global::protocol.RpcUtil.GeneralizeCallback<global::protocol.C2SResetEliteTeamResponse>(
                    done, response));
        }
        
        /// <summary>
        /// 精英联合领取三星奖励
        /// </summary>
        public override void EliteThreeStarReward(
            global::protocol.IRpcController controller, 
            global::protocol.C2SEliteThreeStarRewardRequest request, 
            global::System.Action<global::protocol.C2SEliteThreeStarRewardResponse> done)
        {
            // Index 22, the last of the elite group.
            uint method_index = 22;
            global::protocol.C2SEliteThreeStarRewardResponse response = new global::protocol.C2SEliteThreeStarRewardResponse();
            channel.CallMethod<global::protocol.C2SEliteThreeStarRewardRequest>(service_index, method_index, controller, request, response, 
                global::protocol.RpcUtil.GeneralizeCallback<global::protocol.C2SEliteThreeStarRewardResponse>(
                    done, response));
        }
        
        /// <summary>
        /// 完成战斗继承
        /// </summary>
        public override void SectionInheritFinish(
            global::protocol.IRpcController controller, 
            global::protocol.C2SSectionInheritFinishRequest request, 
            global::System.Action<global::protocol.Void> done)
        {
            // Index 23 sends a C2S request but, like the notifications, expects Void, so done is
            // typed to Void.
            uint method_index = 23;
            global::protocol.Void response = new global::protocol.Void();
            channel.CallMethod<global::protocol.C2SSectionInheritFinishRequest>(service_index, method_index, controller, request, response, 
                global::protocol.RpcUtil.GeneralizeCallback<global::protocol.Void>(
                    done, response));
        }
        
        /// <summary>
        /// 3v3信息
        /// </summary>
        public override void Moba3v3Info(
            global::protocol.IRpcController controller, 
            global::protocol.C2SMoba3v3AllInfoRequest request, 
            global::System.Action<global::protocol.C2SMoba3v3AllInfoResponse> done)
        {
            // Index 24. The override name Moba3v3Info differs from the C2SMoba3v3AllInfo message
            // names it carries.
            uint method_index = 24;
            global::protocol.C2SMoba3v3AllInfoResponse response = new global::protocol.C2SMoba3v3AllInfoResponse();
            channel.CallMethod<global::protocol.C2SMoba3v3AllInfoRequest>(service_index, method_index, controller, request, response, 
                global::protocol.RpcUtil.GeneralizeCallback<global::protocol.C2SMoba3v3AllInfoResponse>(
                    done, response));
        }
        
        /// <summary>
        /// 购买3v3副本挑战次数
        /// </summary>
        public override void Moba3v3BuyTime(
            global::protocol.IRpcController controller, 
            global::protocol.C2SMoba3v3BuyTimeRequest request, 
            global::System.Action<global::protocol.C2SMoba3v3BuyTimeResponse> done)
        {
            // Index 25. Moba3v3BuyTime and BuyTimes at 8 are separate methods with their own
            // request types.
            uint method_index = 25;
            global::protocol.C2SMoba3v3BuyTimeResponse response = new global::protocol.C2SMoba3v3BuyTimeResponse();
            channel.CallMethod<global::protocol.C2SMoba3v3BuyTimeRequest>(service_index, method_index, controller, request, response, 
                global::protocol.RpcUtil.GeneralizeCallback<global::protocol.C2SMoba3v3BuyTimeResponse>(
                    done, response));
        }
        
        /// <summary>
        /// 神话组队下线托管
        /// </summary>
        public override void MythicNoteOff(
            global::protocol.IRpcController controller, 
            global::protocol.C2SMythicTeamNoteOffRequest request, 
            global::System.Action<global::protocol.S2CMythicTeamNoteOffResponse> done)
        {
            // Index 26 expects an S2CMythicTeamNoteOffResponse, an S2C-named response to a C2S
            // request. GeneralizeCallback is typed the same way, so done receives that type.
            uint method_index = 26;
            global::protocol.S2CMythicTeamNoteOffResponse response = new global::protocol.S2CMythicTeamNoteOffResponse();
            channel.CallMethod<global::protocol.C2SMythicTeamNoteOffRequest>(service_index, method_index, controller, request, response, 
                global::protocol.RpcUtil.GeneralizeCallback<global::protocol.S2CMythicTeamNoteOffResponse>(
                    done, response));
        }
        
        /// <summary>
        /// 巅峰竞技信息
        /// </summary>
        public override void TopSportsInfo(
            global::protocol.IRpcController controller, 
            global::protocol.C2STopSportsAllInfoRequest request, 
            global::System.Action<global::protocol.C2STopSportsAllInfoResponse> done)
        {
            // Index 27, the info call; the next index claims the rank rewards.
            uint method_index = 27;
            global::protocol.C2STopSportsAllInfoResponse response = new global::protocol.C2STopSportsAllInfoResponse();
            channel.CallMethod<global::protocol.C2STopSportsAllInfoRequest>(service_index, method_index, controller, request, response, 
                global::protocol.RpcUtil.GeneralizeCallback<global::protocol.C2STopSportsAllInfoResponse>(
                    done, response));
        }
        
        /// <summary>
        /// 巅峰竞技领取排名奖励
        /// </summary>
        public override void TopSportsRankRewards(
            global::protocol.IRpcController controller, 
            global::protocol.C2STopSportsRankRewardsRequest request, 
            global::System.Action<global::protocol.C2STopSportsRankRewardsResponse> done)
        {
            // Index 28. The response is built empty here and handed to the channel along with the
            // callback wrapped around it.
            uint method_index = 28;
            global::protocol.C2STopSportsRankRewardsResponse response = new global::protocol.C2STopSportsRankRewardsResponse();
            channel.CallMethod<global::protocol.C2STopSportsRankRewardsRequest>(service_index, method_index, controller, request, response, 
                global::protocol.RpcUtil.GeneralizeCallback<global::protocol.C2STopSportsRankRewardsResponse>(
                    done, response));
        }
        
        /// <summary>
        /// 组队副本次数变化通知
        /// </summary>
        public override void TeamCopyCountNtf(
            global::protocol.IRpcController controller, 
            global::protocol.S2CTeamCopyCountNtf request, 
            global::System.Action<global::protocol.Void> done)
        {
            // Index 29 sends an S2C-named count notification and expects only Void back.
            uint method_index = 29;
            global::protocol.Void response = new global::protocol.Void();
            channel.CallMethod<global::protocol.S2CTeamCopyCountNtf>(service_index, method_index, controller, request, response, 
                global::protocol.RpcUtil.GeneralizeCallback<global::protocol.Void>(
                    done, response));
        }
        
        /// <summary>
        /// 花刀续玩领取奖励
        /// </summary>
        public override void DrawSectionReward(
            global::protocol.IRpcController controller, 
            global::protocol.C2SDrawSectionRewardRequest request, 
            global::System.Action<global::protocol.C2SDrawSectionRewardResponse> done)
        {
            // Index 30. Its message pair, C2SDrawSectionReward, differs from the C2SSectionReward
            // pair at index 7.
            uint method_index = 30;
            global::protocol.C2SDrawSectionRewardResponse response = new global::protocol.C2SDrawSectionRewardResponse();
            channel.CallMethod<global::protocol.C2SDrawSectionRewardRequest>(service_index, method_index, controller, request, response, 
                global::protocol.RpcUtil.GeneralizeCallback<global::protocol.C2SDrawSectionRewardResponse>(
                    done, response));
        }

        /// <summary>
        /// 日志记录战斗开始情况
        /// </summary>
        public override void LogPlayBattleRecord(
            global::protocol.IRpcController controller,
            global::protocol.C2SLogPlayBattleRecordRequest request,
            global::System.Action<global::protocol.C2SLogPlayBattleRecordResponse> done)
        {
            // From here on the index is declared with var and a uint cast. The cast makes var
            // infer uint, the type the explicit declarations above use.
            var method_index = (uint)31;
            global::protocol.C2SLogPlayBattleRecordResponse response = new global::protocol.C2SLogPlayBattleRecordResponse();
            channel.CallMethod<global::protocol.C2SLogPlayBattleRecordRequest>(service_index, method_index, controller, request, response,
                global::protocol.RpcUtil.GeneralizeCallback<global::protocol.C2SLogPlayBattleRecordResponse>(
                    done, response));
        }

            /// <summary>
            /// 提交客户端日志
            /// </summary>
        public override void SubmitClientLog(
            global::protocol.IRpcController controller,
            global::protocol.C2SSubmitClientLogRequest request,
            global::System.Action<global::protocol.Void> done)
        {
            // Index 32 sends the client log request and expects Void, so done carries no typed
            // reply.
            var method_index = (uint)32;
            global::protocol.Void response = new global::protocol.Void();
            channel.CallMethod<global::protocol.C2SSubmitClientLogRequest>(service_index, method_index, controller, request, response,
                global::protocol.RpcUtil.GeneralizeCallback<global::protocol.Void>(
                    done, response));
        }

        /// <summary>
        /// 新神话信息
        /// </summary>
        public override void NewMythicInfo(
            global::protocol.IRpcController controller,
            global::protocol.C2SNewMythicInfoRequest request,
            global::System.Action<global::protocol.C2SNewMythicInfoResponse> done)
        {
            // Index 33 opens the NewMythic group, through index 35, which is apart from the Mythic
            // methods at 14 to 18.
            var method_index = (uint)33;
            global::protocol.C2SNewMythicInfoResponse response = new global::protocol.C2SNewMythicInfoResponse();
            channel.CallMethod<global::protocol.C2SNewMythicInfoRequest>(service_index, method_index, controller, request, response,
                global::protocol.RpcUtil.GeneralizeCallback<global::protocol.C2SNewMythicInfoResponse>(
                    done, response));
        }

        /// <summary>
        /// 点击刷词条
        /// </summary>
        public override void  NewMythicWords(
            global::protocol.IRpcController controller,
            global::protocol.C2SNewMythicWordRequest request,
            global::System.Action<global::protocol.C2SNewMythicWordResponse> done)
        {
            // Index 34. The request and response types are the NewMythicWord pair, not the
            // MythicWord pair used at index 15.
            var method_index = (uint)34;
            global::protocol.C2SNewMythicWordResponse response = new global::protocol.C2SNewMythicWordResponse();
            channel.CallMethod<global::protocol.C2SNewMythicWordRequest>(service_index, method_index, controller, request, response,
                global::protocol.RpcUtil.GeneralizeCallback<global::protocol.C2SNewMythicWordResponse>(
                    done, response));
        }
        
        /// <summary>
        /// 领取奖励
        /// </summary>
        public override void NewMythicDrawReward(
            global::protocol.IRpcController controller,
            global::protocol.C2SNewMythicDrawRewardRequest request,
            global::System.Action<global::protocol.C2SNewMythicDrawRewardResponse> done)
        {
            // Index 35 claims NewMythic rewards and is distinct from MythicDrawReward at 18.
            var method_index = (uint)35;
            global::protocol.C2SNewMythicDrawRewardResponse response = new global::protocol.C2SNewMythicDrawRewardResponse();
            channel.CallMethod<global::protocol.C2SNewMythicDrawRewardRequest>(service_index, method_index, controller, request, response,
                global::protocol.RpcUtil.GeneralizeCallback<global::protocol.C2SNewMythicDrawRewardResponse>(
                    done, response));
        }

        /// <summary>
        /// 帧日志
        /// </summary>
        public override void FrameLog(
            global::protocol.IRpcController controller,
            global::protocol.C2SFrameLogRequest request,
            global::System.Action<global::protocol.C2SFrameLogResponse> done)
        {
            // Index 36, the highest index in this stub; a new method here would take 37.
            var method_index = (uint)36;
            global::protocol.C2SFrameLogResponse response = new global::protocol.C2SFrameLogResponse();
            // As in each method above, the request type is the generic argument and the response
            // type is the type argument of GeneralizeCallback.
            channel.CallMethod<global::protocol.C2SFrameLogRequest>(service_index, method_index, controller, request, response,
                global::protocol.RpcUtil.GeneralizeCallback<global::protocol.C2SFrameLogResponse>(
                    done, response));
        }

    }
}
