/*
 * Client stubs and receiving-side dispatchers for RPC services built on IService and IRpcChannel.
 * On the calling side, each stub method tags a request with the service index and a fixed method
 * index, creates an empty response of the matching type, and passes both to the channel together
 * with the caller's callback. On the receiving side, each service class maps a method index to a
 * typed virtual handler in CallMethod, and to new request and response objects in
 * GetRequestPrototype and GetResponsePrototype. Those three switches and the stub's method numbers
 * form one table that has to stay in step: a given index must name the same handler, request type
 * and response type everywhere. The mail and dynamic services set their index in their
 * constructor, and their stubs inherit it by deriving from the service class.
 */
namespace protocol 
{
    /// <summary>
    /// Client-side proxy for C2SCopyService. Every override forwards to the channel instead of
    /// handling the call locally, using method indices 0 through 10 in declaration order.
    /// service_index is not assigned in this class, so the value sent is whatever the
    /// C2SCopyService base assigns.
    /// </summary>
    public class C2SCopyService_Stub : global::protocol.C2SCopyService 
    {


        /// <summary>
        /// Transport for every call this stub makes. It is set once in the constructor and is
        /// readonly, so a stub stays bound to one channel for its whole life.
        /// </summary>
        private readonly global::protocol.IRpcChannel channel;

        /// <summary>
        /// No null check is made here; a null channel shows up only as a NullReferenceException on
        /// the first forwarded call.
        /// </summary>
        public C2SCopyService_Stub(global::protocol.IRpcChannel channel) 
        {
            this.channel = channel;
        }

        /// <summary>
        /// Read-only access to the channel this stub was built with, so other code can reach the
        /// same transport.
        /// </summary>
        public global::protocol.IRpcChannel Channel 
        {
            get 
			{
				return channel;
			} 
        }

        /// <summary>
        /// Method 0 of the copy service. The response object is created empty and given to the
        /// channel as the response target, and the same instance is bound to done through
        /// GeneralizeCallback.
        /// </summary>
        public override void CopyInfo(global::protocol.IRpcController controller, global::protocol.C2SCopyInfoRequest request, global::System.Action<global::protocol.C2SCopyInfoResponse> done) 
        {
            // Must equal the case number the receiving side dispatches CopyInfo on; changing it
            // here alone would send the request to a different handler.
            uint method_index = 0;
            global::protocol.C2SCopyInfoResponse created_response = new global::protocol.C2SCopyInfoResponse();
            // This method does not wait for done. Nothing here decides whether done runs before or
            // after the method returns; that is up to the channel.
            this.channel.CallMethod(service_index, method_index, controller, request, created_response, protocol.RpcUtil.GeneralizeCallback(done, created_response));
        }

        /// <summary>
        /// Index 1. Same pattern as CopyInfo, with the all-info request and response types.
        /// </summary>
        public override void CopyAllInfo(global::protocol.IRpcController controller, global::protocol.C2SCopyAllInfoRequest request, global::System.Action<global::protocol.C2SCopyAllInfoResponse> done) 
        {
            uint method_index = 1;
            global::protocol.C2SCopyAllInfoResponse created_response = new global::protocol.C2SCopyAllInfoResponse();
            this.channel.CallMethod(service_index, method_index, controller, request, created_response, protocol.RpcUtil.GeneralizeCallback(done, created_response));
        }

        /// <summary>
        /// Index 2. The response class created here must be the one the other side produces for
        /// index 2, because this instance is the one bound to done.
        /// </summary>
        public override void CopyBattle(global::protocol.IRpcController controller, global::protocol.C2SCopyBattleRequest request, global::System.Action<global::protocol.C2SCopyBattleResponse> done) 
        {
            uint method_index = 2;
            global::protocol.C2SCopyBattleResponse created_response = new global::protocol.C2SCopyBattleResponse();
            this.channel.CallMethod(service_index, method_index, controller, request, created_response, protocol.RpcUtil.GeneralizeCallback(done, created_response));
        }

        /// <summary>
        /// Index 3, the score request and response pair.
        /// </summary>
        public override void CopyScore(global::protocol.IRpcController controller, global::protocol.C2SCopyScoreRequest request, global::System.Action<global::protocol.C2SCopyScoreResponse> done) 
        {
            uint method_index = 3;
            global::protocol.C2SCopyScoreResponse created_response = new global::protocol.C2SCopyScoreResponse();
            this.channel.CallMethod(service_index, method_index, controller, request, created_response, protocol.RpcUtil.GeneralizeCallback(done, created_response));
        }

        /// <summary>
        /// Index 4. The method name drops the Copy prefix, but the message types keep it
        /// (C2SCopyDrawGroupRewardRequest), so search by type name when matching this call to its
        /// server handler.
        /// </summary>
        public override void DrawGroupReward(global::protocol.IRpcController controller, global::protocol.C2SCopyDrawGroupRewardRequest request, global::System.Action<global::protocol.C2SCopyDrawGroupRewardResponse> done) 
        {
            uint method_index = 4;
            global::protocol.C2SCopyDrawGroupRewardResponse created_response = new global::protocol.C2SCopyDrawGroupRewardResponse();
            this.channel.CallMethod(service_index, method_index, controller, request, created_response, protocol.RpcUtil.GeneralizeCallback(done, created_response));
        }

        /// <summary>
        /// Index 5. The wipe-out request and response types are spelled Wipeout, while the method
        /// itself is spelled WipeOut.
        /// </summary>
        public override void WipeOut(global::protocol.IRpcController controller, global::protocol.C2SCopyWipeoutRequest request, global::System.Action<global::protocol.C2SCopyWipeoutResponse> done) 
        {
            uint method_index = 5;
            global::protocol.C2SCopyWipeoutResponse created_response = new global::protocol.C2SCopyWipeoutResponse();
            this.channel.CallMethod(service_index, method_index, controller, request, created_response, protocol.RpcUtil.GeneralizeCallback(done, created_response));
        }

        /// <summary>
        /// Index 6. This is a separate method from WipeOut, with its own reset request and response
        /// types.
        /// </summary>
        public override void ResetWipeOut(global::protocol.IRpcController controller, global::protocol.C2SCopyResetWipeoutRequest request, global::System.Action<global::protocol.C2SCopyResetWipeoutResponse> done) 
        {
            uint method_index = 6;
            global::protocol.C2SCopyResetWipeoutResponse created_response = new global::protocol.C2SCopyResetWipeoutResponse();
            this.channel.CallMethod(service_index, method_index, controller, request, created_response, protocol.RpcUtil.GeneralizeCallback(done, created_response));
        }

        /// <summary>
        /// Index 7, the three-star reward request.
        /// </summary>
        public override void ThreeStarReward(global::protocol.IRpcController controller, global::protocol.C2SCopyThreeStarRewardRequest request, global::System.Action<global::protocol.C2SCopyThreeStarRewardResponse> done) 
        {
            uint method_index = 7;
            global::protocol.C2SCopyThreeStarRewardResponse created_response = new global::protocol.C2SCopyThreeStarRewardResponse();
            this.channel.CallMethod(service_index, method_index, controller, request, created_response, protocol.RpcUtil.GeneralizeCallback(done, created_response));
        }

		/// <summary>
		/// Index 8. The pattern is the same as the calls above; only the index and the message
		/// types change.
		/// </summary>
		public override void CopyClick(global::protocol.IRpcController controller, global::protocol.C2SCopyClickRequest request, global::System.Action<global::protocol.C2SCopyClickResponse> done) 
        {
            uint method_index = 8;
            global::protocol.C2SCopyClickResponse created_response = new global::protocol.C2SCopyClickResponse();
            this.channel.CallMethod(service_index, method_index, controller, request, created_response, protocol.RpcUtil.GeneralizeCallback(done, created_response));
        }

		/// <summary>
		/// Index 9. The message types are named C2SGroupUnlockAnimation..., without the Copy
		/// prefix, even though they travel on this copy service.
		/// </summary>
		public override void GroupUnlockAnimation(global::protocol.IRpcController controller, global::protocol.C2SGroupUnlockAnimationRequest request, global::System.Action<global::protocol.C2SGroupUnlockAnimationResponse> done) 
        {
            uint method_index = 9;
            global::protocol.C2SGroupUnlockAnimationResponse created_response = new global::protocol.C2SGroupUnlockAnimationResponse();
            this.channel.CallMethod(service_index, method_index, controller, request, created_response, protocol.RpcUtil.GeneralizeCallback(done, created_response));
        }

		/// <summary>
		/// Index 10, the highest in this stub. A new method would take 11 and would need the same
		/// number on the receiving side.
		/// </summary>
		public override void GroupPos(global::protocol.IRpcController controller, global::protocol.C2SGroupPosRequest request, global::System.Action<global::protocol.C2SGroupPosResponse> done) 
        {
            uint method_index = 10;
            global::protocol.C2SGroupPosResponse created_response = new global::protocol.C2SGroupPosResponse();
            this.channel.CallMethod(service_index, method_index, controller, request, created_response, protocol.RpcUtil.GeneralizeCallback(done, created_response));
        }

    }

    /// <summary>
    /// Receiving-side base for the mail service. CallMethod turns an index into a call on one of
    /// four virtual handlers, and the two prototype methods return blank messages for that index.
    /// The handlers do nothing by default, so real behaviour comes from a subclass that overrides
    /// them; C2SMailService_Stub is one such subclass, and it forwards each call to a channel.
    /// </summary>
    public class C2SMailService : global::protocol.IService 
    {
        /// <summary>
        /// Dispatch works in three steps: the index picks the handler, the untyped request is cast
        /// to that handler's request type, and done is narrowed with SpecializeCallback to an
        /// Action of the handler's response type. Example: index 2 casts the request to
        /// C2SGetMailRewardRequest and calls GetMailReward. A request of the wrong class for its
        /// index throws InvalidCastException at the cast, before any handler runs.
        /// </summary>
        public override void CallMethod(uint method_index, global::protocol.IRpcController controller, global::ProtoBuf.IExtensible request, global::System.Action<global::ProtoBuf.IExtensible> done) 
		{
			switch(method_index) 
            {
				// Case numbers here must match the stub's method_index values and the two
				// prototype switches below.
				case 0:
					this.MailList(controller, (global::protocol.C2SMailListRequest)request, protocol.RpcUtil.SpecializeCallback<global::protocol.C2SMailListResponse>(done));
					break;
				case 1:
					this.ReadMail(controller, (global::protocol.C2SReadMailRequest)request, protocol.RpcUtil.SpecializeCallback<global::protocol.C2SReadMailResponse>(done));
					break;
				case 2:
					this.GetMailReward(controller, (global::protocol.C2SGetMailRewardRequest)request, protocol.RpcUtil.SpecializeCallback<global::protocol.C2SGetMailRewardResponse>(done));
					break;
				case 3:
					this.DeleteMail(controller, (global::protocol.C2SDeleteMailRequest)request, protocol.RpcUtil.SpecializeCallback<global::protocol.C2SDeleteMailResponse>(done));
					break;
				// Any index outside 0 to 3 throws instead of being ignored, so an unknown method
				// cannot pass without an error.
				default:
					throw new global::System.InvalidOperationException("Can't get here");
			}
		}

		/// <summary>
		/// Returns a new, empty request object of the class the given index expects. Each case must
		/// name the same type that CallMethod casts to for that index, or a message built from this
		/// prototype would fail the cast there.
		/// </summary>
		public override ProtoBuf.IExtensible GetRequestPrototype(uint method_index) 
        {
			switch(method_index) 
            {
			case 0:
				return new global::protocol.C2SMailListRequest();
			case 1:
				return new global::protocol.C2SReadMailRequest();
			case 2:
				return new global::protocol.C2SGetMailRewardRequest();
			case 3:
				return new global::protocol.C2SDeleteMailRequest();
				default:
				throw new global::System.InvalidOperationException("Can't get here");
			}
		}
		/// <summary>
		/// Counterpart for responses. Each case returns the type that SpecializeCallback is given
		/// for the same index in CallMethod; for example, index 0 returns C2SMailListResponse.
		/// </summary>
		public override ProtoBuf.IExtensible GetResponsePrototype(uint method_index) 
        {
			switch(method_index) 
            {
				case 0:
					return new global::protocol.C2SMailListResponse();
				case 1:
					return new global::protocol.C2SReadMailResponse();
				case 2:
					return new global::protocol.C2SGetMailRewardResponse();
				case 3:
					return new global::protocol.C2SDeleteMailResponse();
				default:
					throw new global::System.InvalidOperationException("Can't get here");
			}
		}

		/// <summary>
		/// Factory for the calling side. It wraps a channel in a stub whose forwarded calls carry
		/// this service's index.
		/// </summary>
		public static C2SMailService_Stub CreateStub(global::protocol.IRpcChannel channel) 
        {
			return new global::protocol.C2SMailService_Stub(channel);
		}

        
        /// <summary>
        /// Sets the number that identifies this service in every channel call. C2SMailService_Stub
        /// derives from this class and runs this constructor first, so its calls go out with 18.
        /// </summary>
        public C2SMailService()
        {
            this.service_index = 18; 
        }
        
        /// <summary>
        /// Handler for index 0. The empty body never calls done, so when this class is used without
        /// an override, the caller gets no reply.
        /// </summary>
        public virtual void MailList(global::protocol.IRpcController controller, global::protocol.C2SMailListRequest request, global::System.Action<global::protocol.C2SMailListResponse> done)
        {
        }
        
        /// <summary>
        /// Handler for index 1, with the same empty default as MailList.
        /// </summary>
        public virtual void ReadMail(global::protocol.IRpcController controller, global::protocol.C2SReadMailRequest request, global::System.Action<global::protocol.C2SReadMailResponse> done)
        {
        }
        
        /// <summary>
        /// Handler for index 2. Override it to produce a C2SGetMailRewardResponse and pass it to
        /// done.
        /// </summary>
        public virtual void GetMailReward(global::protocol.IRpcController controller, global::protocol.C2SGetMailRewardRequest request, global::System.Action<global::protocol.C2SGetMailRewardResponse> done)
        {
        }
        
        /// <summary>
        /// Handler for index 3, the highest mail index. Adding a method means adding case 4 to all
        /// three switches and to the stub.
        /// </summary>
        public virtual void DeleteMail(global::protocol.IRpcController controller, global::protocol.C2SDeleteMailRequest request, global::System.Action<global::protocol.C2SDeleteMailResponse> done)
        {
        }
        
    }
        

    /// <summary>
    /// Client proxy for the mail service. It overrides the four handlers so that each one sends its
    /// request through the channel under service 18, instead of acting locally. Because it inherits
    /// CallMethod, dispatching an index on a stub also ends up forwarding over the channel.
    /// </summary>
    public class C2SMailService_Stub : global::protocol.C2SMailService 
    {


        /// <summary>
        /// The only state the stub adds; it is set once by the constructor.
        /// </summary>
        private readonly global::protocol.IRpcChannel channel;

        /// <summary>
        /// The base C2SMailService constructor runs before this body, so service_index is already
        /// 18 when the channel is stored.
        /// </summary>
        public C2SMailService_Stub(global::protocol.IRpcChannel channel) 
        {
            this.channel = channel;
        }

        public global::protocol.IRpcChannel Channel 
        {
            get 
			{
				return channel;
			} 
        }

        /// <summary>
        /// Worked trace: a call to MailList becomes channel.CallMethod(18, 0, controller, request,
        /// a new C2SMailListResponse, done wrapped with that response).
        /// </summary>
        public override void MailList(global::protocol.IRpcController controller, global::protocol.C2SMailListRequest request, global::System.Action<global::protocol.C2SMailListResponse> done) 
        {
            uint method_index = 0;
            global::protocol.C2SMailListResponse created_response = new global::protocol.C2SMailListResponse();
            this.channel.CallMethod(service_index, method_index, controller, request, created_response, protocol.RpcUtil.GeneralizeCallback(done, created_response));
        }

        /// <summary>
        /// Index 1 matches case 1 in the dispatch switch, which routes to ReadMail.
        /// </summary>
        public override void ReadMail(global::protocol.IRpcController controller, global::protocol.C2SReadMailRequest request, global::System.Action<global::protocol.C2SReadMailResponse> done) 
        {
            uint method_index = 1;
            global::protocol.C2SReadMailResponse created_response = new global::protocol.C2SReadMailResponse();
            this.channel.CallMethod(service_index, method_index, controller, request, created_response, protocol.RpcUtil.GeneralizeCallback(done, created_response));
        }

        /// <summary>
        /// Index 2 matches both GetMailReward in the dispatch and C2SGetMailRewardResponse in
        /// GetResponsePrototype.
        /// </summary>
        public override void GetMailReward(global::protocol.IRpcController controller, global::protocol.C2SGetMailRewardRequest request, global::System.Action<global::protocol.C2SGetMailRewardResponse> done) 
        {
            uint method_index = 2;
            global::protocol.C2SGetMailRewardResponse created_response = new global::protocol.C2SGetMailRewardResponse();
            this.channel.CallMethod(service_index, method_index, controller, request, created_response, protocol.RpcUtil.GeneralizeCallback(done, created_response));
        }

        /// <summary>
        /// Index 3 is the last mail method. Each call creates a new response, so stub calls do not
        /// share response objects.
        /// </summary>
        public override void DeleteMail(global::protocol.IRpcController controller, global::protocol.C2SDeleteMailRequest request, global::System.Action<global::protocol.C2SDeleteMailResponse> done) 
        {
            uint method_index = 3;
            global::protocol.C2SDeleteMailResponse created_response = new global::protocol.C2SDeleteMailResponse();
            this.channel.CallMethod(service_index, method_index, controller, request, created_response, protocol.RpcUtil.GeneralizeCallback(done, created_response));
        }

    }

    /// <summary>
    /// Receiving-side base for service 19, with 37 methods indexed 0 to 36. Most indices pair a
    /// request type with its own response type. Indices 9, 16, 23, 29 and 32 reply with Void. For
    /// 9, 16 and 29, the message taken in is a response-named or S2C-named type rather than a
    /// request type.
    /// </summary>
    public class C2SDynamicService : global::protocol.IService 
    {
        /// <summary>
        /// Same dispatch scheme as the mail service, only larger. Example: index 26 casts the
        /// request to C2SMythicTeamNoteOffRequest and narrows done to an Action of
        /// S2CMythicTeamNoteOffResponse before calling MythicNoteOff.
        /// </summary>
        public override void CallMethod(uint method_index, global::protocol.IRpcController controller, global::ProtoBuf.IExtensible request, global::System.Action<global::ProtoBuf.IExtensible> done) 
		{
			switch(method_index) 
            {
				case 0:
					this.PKAllInfo(controller, (global::protocol.C2SPKAllInfoRequest)request, protocol.RpcUtil.SpecializeCallback<global::protocol.C2SPKAllInfoResponse>(done));
					break;
				case 1:
					this.TeamAllInfo(controller, (global::protocol.C2STeamAllInfoRequest)request, protocol.RpcUtil.SpecializeCallback<global::protocol.C2STeamAllInfoResponse>(done));
					break;
				case 2:
					this.DynamicGetScore(controller, (global::protocol.C2SGetDynamicScoreRequest)request, protocol.RpcUtil.SpecializeCallback<global::protocol.C2SGetDynamicScoreResponse>(done));
					break;
				case 3:
					this.ResetTeam(controller, (global::protocol.C2SResetTeamRequest)request, protocol.RpcUtil.SpecializeCallback<global::protocol.C2SResetTeamResponse>(done));
					break;
				case 4:
					this.LevelTeamAllInfo(controller, (global::protocol.C2SLevelTeamAllInfoRequest)request, protocol.RpcUtil.SpecializeCallback<global::protocol.C2SLevelTeamAllInfoResponse>(done));
					break;
				case 5:
					this.WipeoutLevelTeam(controller, (global::protocol.C2SWipeoutLevelTeamRequest)request, protocol.RpcUtil.SpecializeCallback<global::protocol.C2SWipeoutLevelTeamResponse>(done));
					break;
				case 6:
					this.LevelTeamFriendList(controller, (global::protocol.C2SLevelTeamFriendListRequest)request, protocol.RpcUtil.SpecializeCallback<global::protocol.C2SLevelTeamFriendListResponse>(done));
					break;
				case 7:
					this.SectionReward(controller, (global::protocol.C2SSectionRewardRequest)request, protocol.RpcUtil.SpecializeCallback<global::protocol.C2SSectionRewardResponse>(done));
					break;
				case 8:
					this.BuyTimes(controller, (global::protocol.C2SLevelTeamBuyTimesRequest)request, protocol.RpcUtil.SpecializeCallback<global::protocol.C2SLevelTeamBuyTimesResponse>(done));
					break;
				// Index 9 takes a C2SGetDynamicScoreResponse as its input message, the same class
				// that index 2 answers with, and replies with Void.
				case 9:
					this.DynamicGetScoreNtf(controller, (global::protocol.C2SGetDynamicScoreResponse)request, protocol.RpcUtil.SpecializeCallback<global::protocol.Void>(done));
					break;
				case 10:
					this.NightmareTeamInfo(controller, (global::protocol.C2SNightmareTeamInfoRequest)request, protocol.RpcUtil.SpecializeCallback<global::protocol.C2SNightmareTeamInfoResponse>(done));
					break;
				case 11:
					this.WipeoutNightmareTeam(controller, (global::protocol.C2SWipeoutNightmareTeamRequest)request, protocol.RpcUtil.SpecializeCallback<global::protocol.C2SWipeoutNightmareTeamResponse>(done));
					break;
				case 12:
					this.ResetNightmare(controller, (global::protocol.C2SResetNightmareRequest)request, protocol.RpcUtil.SpecializeCallback<global::protocol.C2SResetNightmareResponse>(done));
					break;
				case 13:
					this.NightmareThreeStarReward(controller, (global::protocol.C2SNightmareThreeStarRewardRequest)request, protocol.RpcUtil.SpecializeCallback<global::protocol.C2SNightmareThreeStarRewardResponse>(done));
					break;
				case 14:
					this.MythicInfo(controller, (global::protocol.C2SMythicInfoRequest)request, protocol.RpcUtil.SpecializeCallback<global::protocol.C2SMythicInfoResponse>(done));
					break;
				case 15:
					this.MythicWords(controller, (global::protocol.C2SMythicWordRequest)request, protocol.RpcUtil.SpecializeCallback<global::protocol.C2SMythicWordResponse>(done));
					break;
				// Index 16 takes an S2CMythicWordNtf as input and replies with Void.
				case 16:
					this.MythicWordsNtf(controller, (global::protocol.S2CMythicWordNtf)request, protocol.RpcUtil.SpecializeCallback<global::protocol.Void>(done));
					break;
				case 17:
					this.MythicChangeCopy(controller, (global::protocol.C2SMythicChangeCopyRequest)request, protocol.RpcUtil.SpecializeCallback<global::protocol.C2SMythicChangeCopyResponse>(done));
					break;
				case 18:
					this.MythicDrawReward(controller, (global::protocol.C2SMythicDrawRewardRequest)request, protocol.RpcUtil.SpecializeCallback<global::protocol.C2SMythicDrawRewardResponse>(done));
					break;
				case 19:
					this.EliteTeamInfo(controller, (global::protocol.C2SEliteTeamInfoRequest)request, protocol.RpcUtil.SpecializeCallback<global::protocol.C2SEliteTeamInfoResponse>(done));
					break;
				case 20:
					this.WipeoutEliteTeam(controller, (global::protocol.C2SWipeoutEliteTeamRequest)request, protocol.RpcUtil.SpecializeCallback<global::protocol.C2SWipeoutEliteTeamResponse>(done));
					break;
				case 21:
					this.ResetElite(controller, (global::protocol.C2SResetEliteTeamRequest)request, protocol.RpcUtil.SpecializeCallback<global::protocol.C2SResetEliteTeamResponse>(done));
					break;
				case 22:
					this.EliteThreeStarReward(controller, (global::protocol.C2SEliteThreeStarRewardRequest)request, protocol.RpcUtil.SpecializeCallback<global::protocol.C2SEliteThreeStarRewardResponse>(done));
					break;
				// Index 23 takes an ordinary request type but replies with Void instead of a
				// dedicated response.
				case 23:
					this.SectionInheritFinish(controller, (global::protocol.C2SSectionInheritFinishRequest)request, protocol.RpcUtil.SpecializeCallback<global::protocol.Void>(done));
					break;
				case 24:
					this.Moba3v3Info(controller, (global::protocol.C2SMoba3v3AllInfoRequest)request, protocol.RpcUtil.SpecializeCallback<global::protocol.C2SMoba3v3AllInfoResponse>(done));
					break;
				case 25:
					this.Moba3v3BuyTime(controller, (global::protocol.C2SMoba3v3BuyTimeRequest)request, protocol.RpcUtil.SpecializeCallback<global::protocol.C2SMoba3v3BuyTimeResponse>(done));
					break;
				case 26:
					this.MythicNoteOff(controller, (global::protocol.C2SMythicTeamNoteOffRequest)request, protocol.RpcUtil.SpecializeCallback<global::protocol.S2CMythicTeamNoteOffResponse>(done));
					break;
				case 27:
					this.TopSportsInfo(controller, (global::protocol.C2STopSportsAllInfoRequest)request, protocol.RpcUtil.SpecializeCallback<global::protocol.C2STopSportsAllInfoResponse>(done));
					break;
				case 28:
					this.TopSportsRankRewards(controller, (global::protocol.C2STopSportsRankRewardsRequest)request, protocol.RpcUtil.SpecializeCallback<global::protocol.C2STopSportsRankRewardsResponse>(done));
					break;
				// Index 29 takes an S2CTeamCopyCountNtf as input and replies with Void.
				case 29:
					this.TeamCopyCountNtf(controller, (global::protocol.S2CTeamCopyCountNtf)request, protocol.RpcUtil.SpecializeCallback<global::protocol.Void>(done));
					break;
				case 30:
					this.DrawSectionReward(controller, (global::protocol.C2SDrawSectionRewardRequest)request, protocol.RpcUtil.SpecializeCallback<global::protocol.C2SDrawSectionRewardResponse>(done));
					break;
				case 31:
					this.LogPlayBattleRecord(controller, (global::protocol.C2SLogPlayBattleRecordRequest)request, protocol.RpcUtil.SpecializeCallback<global::protocol.C2SLogPlayBattleRecordResponse>(done));
					break;
				// Index 32 also replies with Void, so the caller's done receives an empty Void
				// message.
				case 32:
					this.SubmitClientLog(controller, (global::protocol.C2SSubmitClientLogRequest)request, protocol.RpcUtil.SpecializeCallback<global::protocol.Void>(done));
					break;
				case 33:
					this.NewMythicInfo(controller, (global::protocol.C2SNewMythicInfoRequest)request, protocol.RpcUtil.SpecializeCallback<global::protocol.C2SNewMythicInfoResponse>(done));
					break;
				case 34:
					this.NewMythicWords(controller, (global::protocol.C2SNewMythicWordRequest)request, protocol.RpcUtil.SpecializeCallback<global::protocol.C2SNewMythicWordResponse>(done));
					break;
				case 35:
					this.NewMythicDrawReward(controller, (global::protocol.C2SNewMythicDrawRewardRequest)request, protocol.RpcUtil.SpecializeCallback<global::protocol.C2SNewMythicDrawRewardResponse>(done));
					break;
				case 36:
					this.FrameLog(controller, (global::protocol.C2SFrameLogRequest)request, protocol.RpcUtil.SpecializeCallback<global::protocol.C2SFrameLogResponse>(done));
					break;
				// Indices above 36 throw here, as they do in both prototype switches.
				default:
					throw new global::System.InvalidOperationException("Can't get here");
			}
		}

		/// <summary>
		/// Returns the blank input message for each index. These must be the exact types that
		/// CallMethod casts to, including the response-named and S2C-named types used at 9, 16 and
		/// 29.
		/// </summary>
		public override ProtoBuf.IExtensible GetRequestPrototype(uint method_index) 
        {
			switch(method_index) 
            {
			case 0:
				return new global::protocol.C2SPKAllInfoRequest();
			case 1:
				return new global::protocol.C2STeamAllInfoRequest();
			case 2:
				return new global::protocol.C2SGetDynamicScoreRequest();
			case 3:
				return new global::protocol.C2SResetTeamRequest();
			case 4:
				return new global::protocol.C2SLevelTeamAllInfoRequest();
			case 5:
				return new global::protocol.C2SWipeoutLevelTeamRequest();
			case 6:
				return new global::protocol.C2SLevelTeamFriendListRequest();
			case 7:
				return new global::protocol.C2SSectionRewardRequest();
			case 8:
				return new global::protocol.C2SLevelTeamBuyTimesRequest();
			// Index 9 returns a response class as the request prototype, which matches the cast in
			// CallMethod for the same index.
			case 9:
				return new global::protocol.C2SGetDynamicScoreResponse();
			case 10:
				return new global::protocol.C2SNightmareTeamInfoRequest();
			case 11:
				return new global::protocol.C2SWipeoutNightmareTeamRequest();
			case 12:
				return new global::protocol.C2SResetNightmareRequest();
			case 13:
				return new global::protocol.C2SNightmareThreeStarRewardRequest();
			case 14:
				return new global::protocol.C2SMythicInfoRequest();
			case 15:
				return new global::protocol.C2SMythicWordRequest();
			case 16:
				return new global::protocol.S2CMythicWordNtf();
			case 17:
				return new global::protocol.C2SMythicChangeCopyRequest();
			case 18:
				return new global::protocol.C2SMythicDrawRewardRequest();
			case 19:
				return new global::protocol.C2SEliteTeamInfoRequest();
			case 20:
				return new global::protocol.C2SWipeoutEliteTeamRequest();
			case 21:
				return new global::protocol.C2SResetEliteTeamRequest();
			case 22:
				return new global::protocol.C2SEliteThreeStarRewardRequest();
			case 23:
				return new global::protocol.C2SSectionInheritFinishRequest();
			case 24:
				return new global::protocol.C2SMoba3v3AllInfoRequest();
			case 25:
				return new global::protocol.C2SMoba3v3BuyTimeRequest();
			case 26:
				return new global::protocol.C2SMythicTeamNoteOffRequest();
			case 27:
				return new global::protocol.C2STopSportsAllInfoRequest();
			case 28:
				return new global::protocol.C2STopSportsRankRewardsRequest();
			case 29:
				return new global::protocol.S2CTeamCopyCountNtf();
			case 30:
				return new global::protocol.C2SDrawSectionRewardRequest();
			case 31:
				return new global::protocol.C2SLogPlayBattleRecordRequest();
			case 32:
				return new global::protocol.C2SSubmitClientLogRequest();
			case 33:
				return new global::protocol.C2SNewMythicInfoRequest();
			case 34:
				return new global::protocol.C2SNewMythicWordRequest();
			case 35:
				return new global::protocol.C2SNewMythicDrawRewardRequest();
			case 36:
				return new global::protocol.C2SFrameLogRequest();
			default:
				throw new global::System.InvalidOperationException("Can't get here");
			}
		}

		/// <summary>
		/// Returns the blank reply for each index. The Void cases at 9, 16, 23, 29 and 32 line up
		/// with the handlers whose done is an Action of Void.
		/// </summary>
		public override ProtoBuf.IExtensible GetResponsePrototype(uint method_index) 
        {
			switch(method_index) 
            {
				case 0:
					return new global::protocol.C2SPKAllInfoResponse();
				case 1:
					return new global::protocol.C2STeamAllInfoResponse();
				case 2:
					return new global::protocol.C2SGetDynamicScoreResponse();
				case 3:
					return new global::protocol.C2SResetTeamResponse();
				case 4:
					return new global::protocol.C2SLevelTeamAllInfoResponse();
				case 5:
					return new global::protocol.C2SWipeoutLevelTeamResponse();
				case 6:
					return new global::protocol.C2SLevelTeamFriendListResponse();
				case 7:
					return new global::protocol.C2SSectionRewardResponse();
				case 8:
					return new global::protocol.C2SLevelTeamBuyTimesResponse();
				case 9:
					return new global::protocol.Void();
				case 10:
					return new global::protocol.C2SNightmareTeamInfoResponse();
				case 11:
					return new global::protocol.C2SWipeoutNightmareTeamResponse();
				case 12:
					return new global::protocol.C2SResetNightmareResponse();
				case 13:
					return new global::protocol.C2SNightmareThreeStarRewardResponse();
				case 14:
					return new global::protocol.C2SMythicInfoResponse();
				case 15:
					return new global::protocol.C2SMythicWordResponse();
				case 16:
					return new global::protocol.Void();
				case 17:
					return new global::protocol.C2SMythicChangeCopyResponse();
				case 18:
					return new global::protocol.C2SMythicDrawRewardResponse();
				case 19:
					return new global::protocol.C2SEliteTeamInfoResponse();
				case 20:
					return new global::protocol.C2SWipeoutEliteTeamResponse();
				case 21:
					return new global::protocol.C2SResetEliteTeamResponse();
				case 22:
					return new global::protocol.C2SEliteThreeStarRewardResponse();
				case 23:
					return new global::protocol.Void();
				case 24:
					return new global::protocol.C2SMoba3v3AllInfoResponse();
				case 25:
					return new global::protocol.C2SMoba3v3BuyTimeResponse();
				// Index 26 is the one reply here named S2C rather than C2S, matching
				// MythicNoteOff's callback type.
				case 26:
					return new global::protocol.S2CMythicTeamNoteOffResponse();
				case 27:
					return new global::protocol.C2STopSportsAllInfoResponse();
				case 28:
					return new global::protocol.C2STopSportsRankRewardsResponse();
				case 29:
					return new global::protocol.Void();
				case 30:
					return new global::protocol.C2SDrawSectionRewardResponse();
				case 31:
					return new global::protocol.C2SLogPlayBattleRecordResponse();
				case 32:
					return new global::protocol.Void();
				case 33:
					return new global::protocol.C2SNewMythicInfoResponse();
				case 34:
					return new global::protocol.C2SNewMythicWordResponse();
				case 35:
					return new global::protocol.C2SNewMythicDrawRewardResponse();
				case 36:
					return new global::protocol.C2SFrameLogResponse();
				default:
					throw new global::System.InvalidOperationException("Can't get here");
			}
		}

		/// <summary>
		/// Factory for the calling side of this service. The stub receives the channel unchanged.
		/// </summary>
		public static C2SDynamicService_Stub CreateStub(global::protocol.IRpcChannel channel) 
        {
			return new global::protocol.C2SDynamicService_Stub(channel);
		}

        
        /// <summary>
        /// Every call tagged with this service uses 19 as its service number.
        /// </summary>
        public C2SDynamicService()
        {
            this.service_index = 19; 
        }
        
        /// <summary>
        /// Handler for index 0. Like every handler in this class, the default body is empty and
        /// never calls done.
        /// </summary>
        public virtual void PKAllInfo(global::protocol.IRpcController controller, global::protocol.C2SPKAllInfoRequest request, global::System.Action<global::protocol.C2SPKAllInfoResponse> done)
        {
        }
        
        public virtual void TeamAllInfo(global::protocol.IRpcController controller, global::protocol.C2STeamAllInfoRequest request, global::System.Action<global::protocol.C2STeamAllInfoResponse> done)
        {
        }
        
        /// <summary>
        /// Handler for index 2. Its reply type, C2SGetDynamicScoreResponse, is also the input type
        /// of DynamicGetScoreNtf at index 9.
        /// </summary>
        public virtual void DynamicGetScore(global::protocol.IRpcController controller, global::protocol.C2SGetDynamicScoreRequest request, global::System.Action<global::protocol.C2SGetDynamicScoreResponse> done)
        {
        }
        
        public virtual void ResetTeam(global::protocol.IRpcController controller, global::protocol.C2SResetTeamRequest request, global::System.Action<global::protocol.C2SResetTeamResponse> done)
        {
        }
        
        public virtual void LevelTeamAllInfo(global::protocol.IRpcController controller, global::protocol.C2SLevelTeamAllInfoRequest request, global::System.Action<global::protocol.C2SLevelTeamAllInfoResponse> done)
        {
        }
        
        public virtual void WipeoutLevelTeam(global::protocol.IRpcController controller, global::protocol.C2SWipeoutLevelTeamRequest request, global::System.Action<global::protocol.C2SWipeoutLevelTeamResponse> done)
        {
        }
        
        public virtual void LevelTeamFriendList(global::protocol.IRpcController controller, global::protocol.C2SLevelTeamFriendListRequest request, global::System.Action<global::protocol.C2SLevelTeamFriendListResponse> done)
        {
        }
        
        public virtual void SectionReward(global::protocol.IRpcController controller, global::protocol.C2SSectionRewardRequest request, global::System.Action<global::protocol.C2SSectionRewardResponse> done)
        {
        }
        
        public virtual void BuyTimes(global::protocol.IRpcController controller, global::protocol.C2SLevelTeamBuyTimesRequest request, global::System.Action<global::protocol.C2SLevelTeamBuyTimesResponse> done)
        {
        }
        
        /// <summary>
        /// Handler for index 9. It receives the score response type as its input and answers with
        /// Void.
        /// </summary>
        public virtual void DynamicGetScoreNtf(global::protocol.IRpcController controller, global::protocol.C2SGetDynamicScoreResponse request, global::System.Action<global::protocol.Void> done)
        {
        }
        
        public virtual void NightmareTeamInfo(global::protocol.IRpcController controller, global::protocol.C2SNightmareTeamInfoRequest request, global::System.Action<global::protocol.C2SNightmareTeamInfoResponse> done)
        {
        }
        
        public virtual void WipeoutNightmareTeam(global::protocol.IRpcController controller, global::protocol.C2SWipeoutNightmareTeamRequest request, global::System.Action<global::protocol.C2SWipeoutNightmareTeamResponse> done)
        {
        }
        
        public virtual void ResetNightmare(global::protocol.IRpcController controller, global::protocol.C2SResetNightmareRequest request, global::System.Action<global::protocol.C2SResetNightmareResponse> done)
        {
        }
        
        public virtual void NightmareThreeStarReward(global::protocol.IRpcController controller, global::protocol.C2SNightmareThreeStarRewardRequest request, global::System.Action<global::protocol.C2SNightmareThreeStarRewardResponse> done)
        {
        }
        
        public virtual void MythicInfo(global::protocol.IRpcController controller, global::protocol.C2SMythicInfoRequest request, global::System.Action<global::protocol.C2SMythicInfoResponse> done)
        {
        }
        
        public virtual void MythicWords(global::protocol.IRpcController controller, global::protocol.C2SMythicWordRequest request, global::System.Action<global::protocol.C2SMythicWordResponse> done)
        {
        }
        
        /// <summary>
        /// Handler for index 16. It receives an S2CMythicWordNtf and answers with Void.
        /// </summary>
        public virtual void MythicWordsNtf(global::protocol.IRpcController controller, global::protocol.S2CMythicWordNtf request, global::System.Action<global::protocol.Void> done)
        {
        }
        
        public virtual void MythicChangeCopy(global::protocol.IRpcController controller, global::protocol.C2SMythicChangeCopyRequest request, global::System.Action<global::protocol.C2SMythicChangeCopyResponse> done)
        {
        }
        
        public virtual void MythicDrawReward(global::protocol.IRpcController controller, global::protocol.C2SMythicDrawRewardRequest request, global::System.Action<global::protocol.C2SMythicDrawRewardResponse> done)
        {
        }
        
        public virtual void EliteTeamInfo(global::protocol.IRpcController controller, global::protocol.C2SEliteTeamInfoRequest request, global::System.Action<global::protocol.C2SEliteTeamInfoResponse> done)
        {
        }
        
        public virtual void WipeoutEliteTeam(global::protocol.IRpcController controller, global::protocol.C2SWipeoutEliteTeamRequest request, global::System.Action<global::protocol.C2SWipeoutEliteTeamResponse> done)
        {
        }
        
        public virtual void ResetElite(global::protocol.IRpcController controller, global::protocol.C2SResetEliteTeamRequest request, global::System.Action<global::protocol.C2SResetEliteTeamResponse> done)
        {
        }
        
        public virtual void EliteThreeStarReward(global::protocol.IRpcController controller, global::protocol.C2SEliteThreeStarRewardRequest request, global::System.Action<global::protocol.C2SEliteThreeStarRewardResponse> done)
        {
        }
        
        /// <summary>
        /// Handler for index 23. An override that replies passes a Void to done.
        /// </summary>
        public virtual void SectionInheritFinish(global::protocol.IRpcController controller, global::protocol.C2SSectionInheritFinishRequest request, global::System.Action<global::protocol.Void> done)
        {
        }
        
        public virtual void Moba3v3Info(global::protocol.IRpcController controller, global::protocol.C2SMoba3v3AllInfoRequest request, global::System.Action<global::protocol.C2SMoba3v3AllInfoResponse> done)
        {
        }
        
        public virtual void Moba3v3BuyTime(global::protocol.IRpcController controller, global::protocol.C2SMoba3v3BuyTimeRequest request, global::System.Action<global::protocol.C2SMoba3v3BuyTimeResponse> done)
        {
        }
        
        /// <summary>
        /// Handler for index 26. Its callback type must stay S2CMythicTeamNoteOffResponse to match
        /// both CallMethod and GetResponsePrototype.
        /// </summary>
        public virtual void MythicNoteOff(global::protocol.IRpcController controller, global::protocol.C2SMythicTeamNoteOffRequest request, global::System.Action<global::protocol.S2CMythicTeamNoteOffResponse> done)
        {
        }
        
        public virtual void TopSportsInfo(global::protocol.IRpcController controller, global::protocol.C2STopSportsAllInfoRequest request, global::System.Action<global::protocol.C2STopSportsAllInfoResponse> done)
        {
        }
        
        public virtual void TopSportsRankRewards(global::protocol.IRpcController controller, global::protocol.C2STopSportsRankRewardsRequest request, global::System.Action<global::protocol.C2STopSportsRankRewardsResponse> done)
        {
        }
        
        /// <summary>
        /// Handler for index 29. It receives an S2CTeamCopyCountNtf and answers with Void.
        /// </summary>
        public virtual void TeamCopyCountNtf(global::protocol.IRpcController controller, global::protocol.S2CTeamCopyCountNtf request, global::System.Action<global::protocol.Void> done)
        {
        }
        
        public virtual void DrawSectionReward(global::protocol.IRpcController controller, global::protocol.C2SDrawSectionRewardRequest request, global::System.Action<global::protocol.C2SDrawSectionRewardResponse> done)
        {
        }
        
        public virtual void LogPlayBattleRecord(global::protocol.IRpcController controller, global::protocol.C2SLogPlayBattleRecordRequest request, global::System.Action<global::protocol.C2SLogPlayBattleRecordResponse> done)
        {
        }
        
        /// <summary>
        /// Handler for index 32. It answers with Void, like the other Void-reply handlers.
        /// </summary>
        public virtual void SubmitClientLog(global::protocol.IRpcController controller, global::protocol.C2SSubmitClientLogRequest request, global::System.Action<global::protocol.Void> done)
        {
        }
        
        public virtual void NewMythicInfo(global::protocol.IRpcController controller, global::protocol.C2SNewMythicInfoRequest request, global::System.Action<global::protocol.C2SNewMythicInfoResponse> done)
        {
        }
        
        public virtual void NewMythicWords(global::protocol.IRpcController controller, global::protocol.C2SNewMythicWordRequest request, global::System.Action<global::protocol.C2SNewMythicWordResponse> done)
        {
        }
        
        public virtual void NewMythicDrawReward(global::protocol.IRpcController controller, global::protocol.C2SNewMythicDrawRewardRequest request, global::System.Action<global::protocol.C2SNewMythicDrawRewardResponse> done)
        {
        }
        
        /// <summary>
        /// Handler for index 36, the highest. A new method would take index 37 and would need a
        /// case in CallMethod, GetRequestPrototype and GetResponsePrototype.
        /// </summary>
        public virtual void FrameLog(global::protocol.IRpcController controller, global::protocol.C2SFrameLogRequest request, global::System.Action<global::protocol.C2SFrameLogResponse> done)
        {
        }
        
    }

}
