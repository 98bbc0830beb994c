/*
 * Holds one record of a pit template table as public fields and converts it to and from a binary
 * stream. The constructor gives every field a zero or empty-string value, Deserialize fills the
 * fields from a BinaryReader, and Serialize writes them to a BinaryWriter. Both methods visit the
 * fields in the same fixed order: integers as 4-byte Int32 values, doubles as 8-byte values, and
 * strings through GameData.DataUtil. That shared order is what lets a record written by Serialize
 * be read back field for field by Deserialize. No field count, tag or version is stored, so the
 * byte layout is defined only by this order.
 */
using System.IO;

namespace Tableload {
	/// <summary>
	/// The attribute marks the type for .NET runtime serialization, which is separate from the
	/// hand-written Deserialize and Serialize below, since those define their own byte layout.
	/// </summary>
	[System.Serializable]
	public class StrucCTblTempPit 
	{
		/// <summary>
		/// The template ID is the first value in each record, so a reader positioned at a record's
		/// start gets this ID from its first four bytes.
		/// </summary>
		public	int 	m_nTemplateID;
		public	string	m_strName;
		public	string	m_strDescription;
		public	string	m_strDesc;
		public	string	m_strKind;
		public	string	m_strHeadHPAssetID;
		public	int 	m_nChestHeight;
		public	string	m_strRuderHitAddLife;
		public	string	m_strRuderNoHitRecover;
		public	string	m_strModelName;
		public	string	m_strBoxName;
		public	string	m_strBoxSize;
		public	string	m_strShadow;
		public	string	m_strShadowPosition;
		public	string	m_strShadowScale;
		public	int 	m_nScale;
		public	string	m_strMainAssetID;
		public	string	m_strRoleMat;
		public	string	m_strHurtedSoundID;
		public	string	m_strDeathSoundID;
		public	string	m_strHurtEffectID;
		public	string	m_strDeathEffID;
		public	int 	m_nSight;
		public	string	m_strTextrueColor;
		public	string	m_strLightRing;
		public	string	m_strSkillMap;
		public	string	m_strPitActionKind;
		public	string	m_strActiveCond;
		public	string	m_strChangeStates;
		public	string	m_strActiveSize;
		public	int 	m_nAutoResetTime;
		public	int 	m_nBeHitMaxCount;
		/// <summary>
		/// This is an int rather than a bool, so it takes four bytes in the stream and any integer
		/// value round-trips unchanged.
		/// </summary>
		public	int 	m_nCanNotBeAttack;
		/// <summary>
		/// The two doubles here and the two walk speeds below are the only 8-byte fields, and they
		/// must stay doubles in both methods or every later field shifts.
		/// </summary>
		public	double 	m_dBornIdleTime;
		public	double 	m_dAttackDelay;
		public	string	m_strAttackWarning;
		public	int 	m_nDeadForCommanderID;
		public	int 	m_nCamp;
		public	int 	m_nHitRes;
		public	string	m_strBlockNum;
		public	double 	m_dBaseWalkSpeedX;
		public	double 	m_dBaseWalkSpeedZ;
		public	int 	m_nBody;
		public	int 	m_nLevel;
		public	int 	m_nExp;
		public	int 	m_nQuality;
		public	int 	m_nFight;
		public	string	m_strBeAttaColConfig;
		public	int 	m_nIsUseMissileScale;

		/// <summary>
		/// Every string starts as an empty string rather than null, and every number starts at
		/// zero, so a new instance can be passed to Serialize without assigning any field first.
		/// </summary>
		public StrucCTblTempPit()
		{
			m_nTemplateID = 0;
			m_strName = "";
			m_strDescription = "";
			m_strDesc = "";
			m_strKind = "";
			m_strHeadHPAssetID = "";
			m_nChestHeight = 0;
			m_strRuderHitAddLife = "";
			m_strRuderNoHitRecover = "";
			m_strModelName = "";
			m_strBoxName = "";
			m_strBoxSize = "";
			m_strShadow = "";
			m_strShadowPosition = "";
			m_strShadowScale = "";
			m_nScale = 0;
			m_strMainAssetID = "";
			m_strRoleMat = "";
			m_strHurtedSoundID = "";
			m_strDeathSoundID = "";
			m_strHurtEffectID = "";
			m_strDeathEffID = "";
			m_nSight = 0;
			m_strTextrueColor = "";
			m_strLightRing = "";
			m_strSkillMap = "";
			m_strPitActionKind = "";
			m_strActiveCond = "";
			m_strChangeStates = "";
			m_strActiveSize = "";
			m_nAutoResetTime = 0;
			m_nBeHitMaxCount = 0;
			m_nCanNotBeAttack = 0;
			m_dBornIdleTime = 0.000000d;
			m_dAttackDelay = 0.000000d;
			m_strAttackWarning = "";
			m_nDeadForCommanderID = 0;
			m_nCamp = 0;
			m_nHitRes = 0;
			m_strBlockNum = "";
			m_dBaseWalkSpeedX = 0.000000d;
			m_dBaseWalkSpeedZ = 0.000000d;
			m_nBody = 0;
			m_nLevel = 0;
			m_nExp = 0;
			m_nQuality = 0;
			m_nFight = 0;
			m_strBeAttaColConfig = "";
			m_nIsUseMissileScale = 0;
		}

		/// <summary>
		/// Reads exactly one record from the reader's current position and leaves the stream just
		/// after it, so another record can be read next. A stream that ends early makes
		/// BinaryReader throw, and the fields already assigned keep their new values.
		/// </summary>
		public	 void Deserialize(BinaryReader br)
		{
			// For example, BinaryWriter stores the ID 5 as the little-endian bytes 05 00 00 00,
			// and ReadInt32 turns those four bytes back into 5.
			m_nTemplateID = br.ReadInt32();
			m_strName = GameData.DataUtil.ReadString(br);
			m_strDescription = GameData.DataUtil.ReadString(br);
			m_strDesc = GameData.DataUtil.ReadString(br);
			m_strKind = GameData.DataUtil.ReadString(br);
			m_strHeadHPAssetID = GameData.DataUtil.ReadString(br);
			m_nChestHeight = br.ReadInt32();
			m_strRuderHitAddLife = GameData.DataUtil.ReadString(br);
			m_strRuderNoHitRecover = GameData.DataUtil.ReadString(br);
			m_strModelName = GameData.DataUtil.ReadString(br);
			m_strBoxName = GameData.DataUtil.ReadString(br);
			m_strBoxSize = GameData.DataUtil.ReadString(br);
			m_strShadow = GameData.DataUtil.ReadString(br);
			m_strShadowPosition = GameData.DataUtil.ReadString(br);
			m_strShadowScale = GameData.DataUtil.ReadString(br);
			m_nScale = br.ReadInt32();
			m_strMainAssetID = GameData.DataUtil.ReadString(br);
			m_strRoleMat = GameData.DataUtil.ReadString(br);
			m_strHurtedSoundID = GameData.DataUtil.ReadString(br);
			m_strDeathSoundID = GameData.DataUtil.ReadString(br);
			m_strHurtEffectID = GameData.DataUtil.ReadString(br);
			m_strDeathEffID = GameData.DataUtil.ReadString(br);
			m_nSight = br.ReadInt32();
			m_strTextrueColor = GameData.DataUtil.ReadString(br);
			m_strLightRing = GameData.DataUtil.ReadString(br);
			m_strSkillMap = GameData.DataUtil.ReadString(br);
			m_strPitActionKind = GameData.DataUtil.ReadString(br);
			m_strActiveCond = GameData.DataUtil.ReadString(br);
			m_strChangeStates = GameData.DataUtil.ReadString(br);
			m_strActiveSize = GameData.DataUtil.ReadString(br);
			m_nAutoResetTime = br.ReadInt32();
			m_nBeHitMaxCount = br.ReadInt32();
			m_nCanNotBeAttack = br.ReadInt32();
			// ReadDouble consumes eight bytes, so reading either of these doubles as an Int32
			// would misalign every following field.
			m_dBornIdleTime = br.ReadDouble();
			m_dAttackDelay = br.ReadDouble();
			m_strAttackWarning = GameData.DataUtil.ReadString(br);
			m_nDeadForCommanderID = br.ReadInt32();
			m_nCamp = br.ReadInt32();
			m_nHitRes = br.ReadInt32();
			m_strBlockNum = GameData.DataUtil.ReadString(br);
			m_dBaseWalkSpeedX = br.ReadDouble();
			m_dBaseWalkSpeedZ = br.ReadDouble();
			m_nBody = br.ReadInt32();
			m_nLevel = br.ReadInt32();
			m_nExp = br.ReadInt32();
			m_nQuality = br.ReadInt32();
			m_nFight = br.ReadInt32();
			m_strBeAttaColConfig = GameData.DataUtil.ReadString(br);
			// This is the last field, so the record ends right after these four bytes.
			m_nIsUseMissileScale = br.ReadInt32();
		}

		/// <summary>
		/// Writes the fields in the same order and with the same widths that Deserialize reads
		/// them. Adding, removing or reordering a field here needs the same change in Deserialize
		/// and in any stored data.
		/// </summary>
		public	 void Serialize(BinaryWriter bw)
		{
			// For example, an ID of 5 becomes four bytes here, matching the ReadInt32 that reads
			// it first.
			bw.Write(m_nTemplateID);
			GameData.DataUtil.Write(bw, m_strName);
			GameData.DataUtil.Write(bw, m_strDescription);
			GameData.DataUtil.Write(bw, m_strDesc);
			GameData.DataUtil.Write(bw, m_strKind);
			GameData.DataUtil.Write(bw, m_strHeadHPAssetID);
			bw.Write(m_nChestHeight);
			GameData.DataUtil.Write(bw, m_strRuderHitAddLife);
			GameData.DataUtil.Write(bw, m_strRuderNoHitRecover);
			GameData.DataUtil.Write(bw, m_strModelName);
			GameData.DataUtil.Write(bw, m_strBoxName);
			GameData.DataUtil.Write(bw, m_strBoxSize);
			GameData.DataUtil.Write(bw, m_strShadow);
			GameData.DataUtil.Write(bw, m_strShadowPosition);
			GameData.DataUtil.Write(bw, m_strShadowScale);
			bw.Write(m_nScale);
			GameData.DataUtil.Write(bw, m_strMainAssetID);
			GameData.DataUtil.Write(bw, m_strRoleMat);
			GameData.DataUtil.Write(bw, m_strHurtedSoundID);
			GameData.DataUtil.Write(bw, m_strDeathSoundID);
			GameData.DataUtil.Write(bw, m_strHurtEffectID);
			GameData.DataUtil.Write(bw, m_strDeathEffID);
			bw.Write(m_nSight);
			GameData.DataUtil.Write(bw, m_strTextrueColor);
			GameData.DataUtil.Write(bw, m_strLightRing);
			GameData.DataUtil.Write(bw, m_strSkillMap);
			GameData.DataUtil.Write(bw, m_strPitActionKind);
			GameData.DataUtil.Write(bw, m_strActiveCond);
			GameData.DataUtil.Write(bw, m_strChangeStates);
			GameData.DataUtil.Write(bw, m_strActiveSize);
			bw.Write(m_nAutoResetTime);
			bw.Write(m_nBeHitMaxCount);
			bw.Write(m_nCanNotBeAttack);
			bw.Write(m_dBornIdleTime);
			bw.Write(m_dAttackDelay);
			GameData.DataUtil.Write(bw, m_strAttackWarning);
			bw.Write(m_nDeadForCommanderID);
			bw.Write(m_nCamp);
			bw.Write(m_nHitRes);
			GameData.DataUtil.Write(bw, m_strBlockNum);
			bw.Write(m_dBaseWalkSpeedX);
			bw.Write(m_dBaseWalkSpeedZ);
			bw.Write(m_nBody);
			bw.Write(m_nLevel);
			bw.Write(m_nExp);
			bw.Write(m_nQuality);
			bw.Write(m_nFight);
			GameData.DataUtil.Write(bw, m_strBeAttaColConfig);
			// Ends the record with the same Int32 that Deserialize reads last, so the two methods
			// cover the same number of bytes.
			bw.Write(m_nIsUseMissileScale);
		}
	};

}
