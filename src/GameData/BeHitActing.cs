/*
 * Holds the settings for one hit reaction and moves them to and from a binary stream. An instance
 * is filled either by Deserialize or by the constructor that converts an XplCommon.BeHitData
 * record. Serialize and Deserialize must visit the fields in exactly the same order. Each
 * FrameCast and the BeHit_ThrowSlow is preceded by a bool presence flag, so a null reference can
 * be written without breaking the layout that follows. Enums travel as Int32, and reading finishes
 * with Deserialize_End.
 */
using System.Collections.Generic;
using System.IO;

namespace GameData
{
	public class BeHitActing : DataStructure
	{
		[PartialSection("Serialize")]
		public string strActingName = null;

		[PartialSection("Serialize")]
		public LSEntityStateType state = LSEntityStateType.EST_BeAttack_Normal;

		[PartialSection("Serialize")]
		public FrameCast nSlowFrame = FrameCast.Empty;

		[PartialSection("Serialize")]
		public int nAnimScale = 1;

		[PartialSection("Serialize")]
		public FrameCast nSpeedX = FrameCast.Empty;

		[PartialSection("Serialize")]
		public FrameCast nSpeedY = FrameCast.Empty;

		[PartialSection("Serialize")]
		public FrameCast nGroundDrag = FrameCast.Empty;

		[PartialSection("Serialize")]
		public FrameCast fAirStayTime = FrameCast.Empty;

		[PartialSection("Serialize")]
		public FrameCast nInAirDrag = FrameCast.Empty;

		[PartialSection("Serialize")]
		public int nGravityScaleDown = LSDefine.GravityDef;

		[PartialSection("Serialize")]
		public int nGravityScaleUp = LSDefine.GravityDef;

		[PartialSection("Serialize")]
		public FrameCast nBounceProtectTime = FrameCast.Empty;

		[PartialSection("Serialize")]
		public int nBounceSlowDownRatio = 0;

		[PartialSection("Serialize")]
		public int nBounce = 0;

		[PartialSection("Serialize")]
		public string strBounceName = null;

		[PartialSection("Serialize")]
		public string strHitBackBounceName = null;

		[PartialSection("Serialize")]
		public int fFirstHigh = 0;

		[PartialSection("Serialize")]
		public bool bAutoSlide = true;

		[PartialSection("Serialize")]
		public eBeHitType BeHitType;

		[PartialSection("Serialize")]
		public BeHit_ThrowSlow throwSlow;
	
		/// <summary>
		/// Base class data goes first, then this class's fields in a fixed order that Deserialize
		/// mirrors field for field. Adding, removing or reordering a line here without the same
		/// change there shifts every later read.
		/// </summary>
		public override void Serialize(BinaryWriter bw)
		{
			base.Serialize(bw);
			DataUtil.Write(bw, strActingName);
			bw.Write((int)state);
			// Presence-flag pattern: true followed by the body, or a lone false. The reader
			// creates a new FrameCast only when it reads true.
			if(nSlowFrame != null)
			{
				bw.Write(true);
				nSlowFrame.Serialize(bw);
			}
			else
			{
				bw.Write(false);
			}
			bw.Write(nAnimScale);
			if (nSpeedX != null)
			{
				bw.Write(true);
				nSpeedX.Serialize(bw);
			}
			else
			{
				bw.Write(false);
			}
			if (nSpeedY != null)
			{
				bw.Write(true);
				nSpeedY.Serialize(bw);
			}
			else
			{
				bw.Write(false);
			}
			if(nGroundDrag != null)
			{
				bw.Write(true);
				nGroundDrag.Serialize(bw);
			}
			else
			{
				bw.Write(false);
			}
			if(fAirStayTime != null)
			{
				bw.Write(true);
				fAirStayTime.Serialize(bw);
			}
			else
			{
				bw.Write(false);
			}
			if(nInAirDrag != null)
			{
				bw.Write(true);
				nInAirDrag.Serialize(bw);
			}
			else
			{
				bw.Write(false);
			}
			bw.Write(nGravityScaleDown);
			bw.Write(nGravityScaleUp);
			if(nBounceProtectTime != null)
			{
				bw.Write(true);
				nBounceProtectTime.Serialize(bw);
			}
			else
			{
				bw.Write(false);
			}
			bw.Write(nBounceSlowDownRatio);
			bw.Write(nBounce);
			DataUtil.Write(bw, strBounceName);
			DataUtil.Write(bw, strHitBackBounceName);
			bw.Write(fFirstHigh);
			bw.Write(bAutoSlide);
			bw.Write((int)BeHitType);
			// throwSlow has no initializer, so it is null unless the source record had one, and
			// then only the false flag is written.
			if (throwSlow != null)
			{
				bw.Write(true);
				throwSlow.Serialize(bw);
			}
			else
			{
				bw.Write(false);
			}
		}

		public override void Deserialize(BinaryReader br)
		{
			base.Deserialize(br);
			strActingName = DataUtil.ReadString(br);
			state = (LSEntityStateType)br.ReadInt32();
			// When the flag is false, the field keeps its initializer value. On a freshly
			// constructed instance a FrameCast written as null therefore reads back as
			// FrameCast.Empty, not null.
			if(br.ReadBoolean())
			{
				nSlowFrame = new FrameCast();
				nSlowFrame.Deserialize(br);
			}
			nAnimScale = br.ReadInt32();
			if(br.ReadBoolean())
			{
				nSpeedX = new FrameCast();
				nSpeedX.Deserialize(br);
			}
			if(br.ReadBoolean())
			{
				nSpeedY = new FrameCast();
				nSpeedY.Deserialize(br);
			}
			if(br.ReadBoolean())
			{
				nGroundDrag = new FrameCast();
				nGroundDrag.Deserialize(br);
			}
			if(br.ReadBoolean())
			{
				fAirStayTime = new FrameCast();
				fAirStayTime.Deserialize(br);
			}
			if(br.ReadBoolean())
			{
				nInAirDrag = new FrameCast();
				nInAirDrag.Deserialize(br);
			}
			nGravityScaleDown = br.ReadInt32();
			nGravityScaleUp = br.ReadInt32();
			if(br.ReadBoolean())
			{
				nBounceProtectTime = new FrameCast();
				nBounceProtectTime.Deserialize(br);
			}
			nBounceSlowDownRatio = br.ReadInt32();
			nBounce = br.ReadInt32();
			strBounceName = DataUtil.ReadString(br);
			strHitBackBounceName = DataUtil.ReadString(br);
			fFirstHigh = br.ReadInt32();
			bAutoSlide = br.ReadBoolean();
			BeHitType = (eBeHitType)br.ReadInt32();
			if (br.ReadBoolean())
			{
				throwSlow = new BeHit_ThrowSlow();
				throwSlow.Deserialize(br);
			}

			// Called only after every field has been read, so it sees the complete object.
			Deserialize_End();
		}

		/// <summary>
		/// Speeds and drags are converted with a divisor argument of 10000; slow frame, bounce
		/// protect time and air stay time use LS_FRAME_RATE instead. state and bAutoSlide are not
		/// set here, so they stay EST_BeAttack_Normal and true.
		/// </summary>
		public BeHitActing(XplCommon.BeHitData beHitActData)
		{
			strActingName = beHitActData.m_strActingName;

			// Uses GetBeHitType, so an unrecognised or null string gives eBeHitType.None rather
			// than Land.
			BeHitType = GetBeHitType(beHitActData.m_strBeHitType);

			nSlowFrame = new FrameCast(beHitActData.m_nSlowFrame, LSDefine.LS_FRAME_RATE);
			nAnimScale = beHitActData.m_nAnimScale;

			nGravityScaleDown = beHitActData.m_nGravityScaleDown;
			// Zero is treated as "not set" and replaced by GravityDef, so this constructor cannot
			// produce a gravity scale of 0; the same applies to nGravityScaleUp below.
			if (nGravityScaleDown == 0)
				nGravityScaleDown = LSDefine.GravityDef;

			nGravityScaleUp = beHitActData.m_nGravityScaleUp;
			if (nGravityScaleUp == 0)
				nGravityScaleUp = LSDefine.GravityDef;

			nBounceProtectTime = new FrameCast(beHitActData.m_nBounceProtectTime, LSDefine.LS_FRAME_RATE);

			nBounceSlowDownRatio = beHitActData.m_nBounceSlowDownRatio;
			nBounce = beHitActData.m_nBounce;
			strBounceName = beHitActData.m_strBounceName;
			strHitBackBounceName = beHitActData.m_strHitBackBounceName;
			fFirstHigh = beHitActData.m_nFirstHigh;
			// When the source has no throw-slow data, throwSlow stays null and later serializes as
			// a false flag.
			if(beHitActData.m_oBeHitThrowSlow != null)
			{
				throwSlow = new BeHit_ThrowSlow(beHitActData.m_oBeHitThrowSlow);
			}
			nSpeedX = new FrameCast(beHitActData.m_nSpeedX, 10000);
			nSpeedY = new FrameCast(beHitActData.m_nSpeedY, 10000);
			nGroundDrag = new FrameCast(beHitActData.m_nGroundDrag, 10000);
			fAirStayTime = new FrameCast(beHitActData.m_nAirStayTime, LSDefine.LS_FRAME_RATE);
			nInAirDrag = new FrameCast(beHitActData.m_nInAirDrag, 10000);
		}

		public BeHitActing()
		{

		}

		/// <summary>
		/// Matches are exact and case-sensitive. Null, empty, "Back" and any unknown text all give
		/// EST_BeAttack_Normal; for example "throw" in lowercase maps to Normal, not Throw.
		/// </summary>
		public LSEntityStateType ParseState(string strType)
		{
			if (string.IsNullOrEmpty(strType))
				return LSEntityStateType.EST_BeAttack_Normal;

			if (strType.Equals("Throw"))
				return LSEntityStateType.EST_BeAttack_Throw;

			if (strType.Equals("Back"))
				return LSEntityStateType.EST_BeAttack_Normal;

			if (strType.Equals("BackSpecial"))
				return LSEntityStateType.EST_BeAttack_BackSpecial;

			if (strType.Equals("Lay"))
				return LSEntityStateType.EST_BeAttack_Lay;

			if (strType.Equals("SmashDown"))
				return LSEntityStateType.EST_BeAttack_SmashDown;

			if (strType.Equals("Attract"))
				return LSEntityStateType.EST_BeAttack_Attracting;

			if (strType.Equals("WallBounce"))
				return LSEntityStateType.EST_BeAttack_WallBounce;

			if (strType.Equals("GroundBounce"))
				return LSEntityStateType.EST_BeAttack_GroundBounce;

			if (strType.Equals("Dizzy"))
				return LSEntityStateType.EST_Dizzy;

			if (strType.Equals("Backlash"))
				return LSEntityStateType.EST_Backlash;

			if (strType.Equals("ParrySuc"))
				return LSEntityStateType.EST_Parry_Suc;

			return LSEntityStateType.EST_BeAttack_Normal;
		}

		/// <summary>
		/// Calls Equals on strType directly, so a null argument throws NullReferenceException; any
		/// other unmatched string falls back to Land.
		/// </summary>
		public eBeHitType ParseBeHitType(string strType)
		{
			if (strType.Equals("land"))
				return eBeHitType.Land;
			else if (strType.Equals("air"))
				return eBeHitType.Air;
			else if (strType.Equals("lay"))
				return eBeHitType.Lay;

			return eBeHitType.Land;
		}

		/// <summary>
		/// A switch on a null string matches no case, so null and any unlisted or differently cased
		/// value, such as "Air", return eBeHitType.None.
		/// </summary>
		public eBeHitType GetBeHitType(string beHitType)
		{
			eBeHitType type = eBeHitType.None;

			switch (beHitType)
			{
				case "land":
					type =  eBeHitType.Land;
					break;
				case "air":
					type =  eBeHitType.Air;
					break;
				case "lay":
					type =  eBeHitType.Lay;
					break;
			}

			return type;
		}
		/// <summary>
		/// Both PreLoad and CheckUseEffect have empty bodies, and neither is an override.
		/// </summary>
		public void PreLoad(IPreLoad preLoad)
		{
		}

		public void CheckUseEffect(List<string> listAllEffect)
		{
		}
	}
}
