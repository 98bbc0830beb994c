/*
 * Holds one row of a model table as 86 public fields and converts it to and from a binary stream.
 * The constructor gives every field a zero or empty-string default. Deserialize fills the fields
 * from a BinaryReader and Serialize writes them to a BinaryWriter, both in one fixed field order.
 * The stream carries no field names or tags, so that order is the whole format. Any change to one
 * method's sequence must be made identically in the other and in whatever produces or consumes the
 * data. Otherwise every later field is read from the wrong bytes.
 */
using System.IO;
using System;
using GameData;
namespace Tableload

{
    /// <summary>
    /// Marked serializable so .NET runtime serialization can copy the object as a whole. That path
    /// is separate from the hand-written Serialize and Deserialize, and it does not depend on their
    /// field order.
    /// </summary>
    [Serializable]
	public class StrucCTblModel
	{
        /// <summary>
        /// The first field in the binary record: Deserialize consumes its 4 bytes before anything
        /// else, so it sits at offset 0 of every row.
        /// </summary>
        public int    m_nModelID;
        public string m_strName;
        public string m_strRemark;
        public string m_strDescription;
        public string m_strModelName;
        public string m_strSkillMap;
        public string m_strSkillFile;
        public string m_strSkillActingFile;
        public string m_strActFile;
        public string m_strBeHitFile;
        public string m_strSkillBehitActingFile;
        public string m_strModelAni;
        public string m_strBossAni;
        public string m_strBoxName;
        public string m_strBoxSize;
        public string m_strShadow;
        public string m_strShadowScale;
        /// <summary>
        /// One of 12 int fields scattered among 63 string fields. Its position between
        /// m_strShadowScale and m_strReverseBone in both methods decides where its 4 bytes fall in
        /// the stream.
        /// </summary>
        public int    m_nAvatarType;
        public string m_strReverseBone;
        public string m_strMainAssetID;
        /// <summary>
        /// Another int placed between two strings. Changing its type to string, or the reverse,
        /// would change the byte layout and misalign every field after it.
        /// </summary>
        public int    m_nChestHeight;
        public string m_strRealModelID;
        public string m_strTextureAssetID;
        public string m_strShadowTextureAssetID;
        public string m_strIMLTextureAssetID;
        public string m_strSpecularTextureAssetID;
        public string m_strFaceTextureAssetID;
        public string m_strFaceShadowTextureAssetID;
        public string m_strFaceIMLTextureAssetID;
        public string m_strFaceSpecularTextureAssetID;
        public string m_strModelPoint;
        public string m_strSecondModelPoint;
        public string m_strAssistPointName;
        public string m_strBasicWeaponPoint;
        public string m_strRoleMat;
        public string m_strStandUpProtect;
        public string m_strLayProtect;
        public string m_strGroundProtect;
        public string m_strNeedGhost;
        public string m_strBeHitNeedChangeFace;
        public string m_strSwopSoundID;
        public string m_strSwopAudioID;
        public string m_strSwopEffectID;
        public int    m_nSwopSkillID;
        public string m_strHurtedSoundID;
        public string m_strHurtedVoice;
        public int    m_nDeathEffectType;
        public string m_strDeathSoundID;
        public string m_strDeathAudioID;
        public string m_strDeathEffID;
        public string m_strDropOnGroundSoundID;
        public string m_strCharactHead;
        public string m_strCharactUniteSkillPic;
        public int    m_nLiedownTime;
        public string m_stricon;
        public string m_strThrowhand;
        /// <summary>
        /// Starts a run of 11 consecutive doubles, read and written as one contiguous 88-byte block
        /// (11 × 8).
        /// </summary>
        public double m_dBaseWalkSpeedX;
        public double m_dBaseWalkSpeedZ;
        public double m_dWalkSpeedX;
        public double m_dWalkSpeedZ;
        public double m_dJumpStartingSpeed;
        public double m_dJumpDownSpeed;
        public double m_dPreJumpSpeedValue;
        public double m_dPreJumpRunSpeedValue;
        public double m_dJumpStayAir;
        public double m_dGravityScaleUp;
        public double m_dGravityScaleDown;
        /// <summary>
        /// These two ints come straight after the double block and precede m_strFashion. Serialize
        /// and Deserialize both keep exactly that adjacency.
        /// </summary>
        public int    m_nAddProtectTime;
        public int    m_nMaxMana;
        public string m_strFashion;
        public int    m_nDefaultFashion;
        /// <summary>
        /// From here to m_strRealModelID_High, fields carry a _High suffix and repeat names that
        /// appear earlier without it. They are stored as a separate second group near the end of
        /// the record, in their own order, not interleaved with their unsuffixed counterparts.
        /// </summary>
        public string m_strModelPoint_High;
        public string m_strModelName_High;
        public int    m_nDefaultFashion_High;
        public int    m_nAvatarType_High;
        public string m_strMainAssetID_High;
        public string m_strTextureAssetID_High;
        public string m_strShadowTextureAssetID_High;
        public string m_strIMLTextureAssetID_High;
        public string m_strSpecularTextureAssetID_High;
        public string m_strFaceTextureAssetID_High;
        public string m_strFaceShadowTextureAssetID_High;
        public string m_strFaceIMLTextureAssetID_High;
        public string m_strFaceSpecularTextureAssetID_High;
        public string m_strRealModelID_High;
        /// <summary>
        /// The last field of the record: its 4 bytes are the final ones read by Deserialize and
        /// written by Serialize.
        /// </summary>
        public int    m_nIsSplitModel;
        
		/// <summary>
		/// Sets each of the 86 fields to 0 or "", so a new record has no null strings. Serialize
		/// therefore never passes null to DataUtil.Write for an object that was only constructed.
		/// </summary>
		public StrucCTblModel()
		{
            m_nModelID =0 ;
            m_strName ="";
            m_strRemark ="";
            m_strDescription ="";
            m_strModelName ="";
            m_strSkillMap ="";
            m_strSkillFile ="";
            m_strSkillActingFile ="";
            m_strActFile ="";
            m_strBeHitFile ="";
            m_strSkillBehitActingFile ="";
            m_strModelAni ="";
            m_strBossAni ="";
            m_strBoxName ="";
            m_strBoxSize ="";
            m_strShadow ="";
            m_strShadowScale ="";
            m_nAvatarType =0 ;
            m_strReverseBone ="";
            m_strMainAssetID ="";
            m_nChestHeight =0 ;
            m_strRealModelID ="";
            m_strTextureAssetID ="";
            m_strShadowTextureAssetID ="";
            m_strIMLTextureAssetID ="";
            m_strSpecularTextureAssetID ="";
            m_strFaceTextureAssetID ="";
            m_strFaceShadowTextureAssetID ="";
            m_strFaceIMLTextureAssetID ="";
            m_strFaceSpecularTextureAssetID ="";
            m_strModelPoint ="";
            m_strSecondModelPoint ="";
            m_strAssistPointName ="";
            m_strBasicWeaponPoint ="";
            m_strRoleMat ="";
            m_strStandUpProtect ="";
            m_strLayProtect ="";
            m_strGroundProtect ="";
            m_strNeedGhost ="";
            m_strBeHitNeedChangeFace ="";
            m_strSwopSoundID ="";
            m_strSwopAudioID ="";
            m_strSwopEffectID ="";
            m_nSwopSkillID =0 ;
            m_strHurtedSoundID ="";
            m_strHurtedVoice ="";
            m_nDeathEffectType =0 ;
            m_strDeathSoundID ="";
            m_strDeathAudioID ="";
            m_strDeathEffID ="";
            m_strDropOnGroundSoundID ="";
            m_strCharactHead ="";
            m_strCharactUniteSkillPic ="";
            m_nLiedownTime =0 ;
            m_stricon ="";
            m_strThrowhand ="";
            // The int literal 0 is implicitly converted to the double 0.0 for each of the 11
            // double fields.
            m_dBaseWalkSpeedX =0 ;
            m_dBaseWalkSpeedZ =0 ;
            m_dWalkSpeedX =0 ;
            m_dWalkSpeedZ =0 ;
            m_dJumpStartingSpeed =0 ;
            m_dJumpDownSpeed =0 ;
            m_dPreJumpSpeedValue =0 ;
            m_dPreJumpRunSpeedValue =0 ;
            m_dJumpStayAir =0 ;
            m_dGravityScaleUp =0 ;
            m_dGravityScaleDown =0 ;
            m_nAddProtectTime =0 ;
            m_nMaxMana =0 ;
            m_strFashion ="";
            m_nDefaultFashion =0 ;
            m_strModelPoint_High ="";
            m_strModelName_High ="";
            m_nDefaultFashion_High =0 ;
            m_nAvatarType_High =0 ;
            m_strMainAssetID_High ="";
            m_strTextureAssetID_High ="";
            m_strShadowTextureAssetID_High ="";
            m_strIMLTextureAssetID_High ="";
            m_strSpecularTextureAssetID_High ="";
            m_strFaceTextureAssetID_High ="";
            m_strFaceShadowTextureAssetID_High ="";
            m_strFaceIMLTextureAssetID_High ="";
            m_strFaceSpecularTextureAssetID_High ="";
            m_strRealModelID_High ="";
            // The constructor assigns fields in the same order as the stream layout. That order
            // only matters for the binary methods, not for this initialisation.
            m_nIsSplitModel =0 ;

		}
		
		/// <summary>
		/// Overwrites every field by reading the stream in the fixed layout order. The reader must
		/// be positioned at the start of one record, and after the call it sits just past that
		/// record, ready for the next. If the stream ends early, BinaryReader throws
		/// EndOfStreamException and the fields read so far stay changed. Strings are read through
		/// DataUtil.ReadString, so their on-disk form is whatever that helper expects. Only the int
		/// and double widths, 4 and 8 bytes, are fixed here.
		/// </summary>
		public  void Deserialize(BinaryReader br)
		{
            // ReadInt32 consumes 4 bytes in little-endian order. It is the first of 12 such reads
            // in this method.
            m_nModelID = br.ReadInt32();
            m_strName = DataUtil.ReadString(br) ;
            m_strRemark = DataUtil.ReadString(br) ;
            m_strDescription = DataUtil.ReadString(br) ;
            m_strModelName = DataUtil.ReadString(br) ;
            m_strSkillMap = DataUtil.ReadString(br) ;
            m_strSkillFile = DataUtil.ReadString(br) ;
            m_strSkillActingFile = DataUtil.ReadString(br) ;
            m_strActFile = DataUtil.ReadString(br) ;
            m_strBeHitFile = DataUtil.ReadString(br) ;
            m_strSkillBehitActingFile = DataUtil.ReadString(br) ;
            m_strModelAni = DataUtil.ReadString(br) ;
            m_strBossAni = DataUtil.ReadString(br) ;
            m_strBoxName = DataUtil.ReadString(br) ;
            m_strBoxSize = DataUtil.ReadString(br) ;
            m_strShadow = DataUtil.ReadString(br) ;
            m_strShadowScale = DataUtil.ReadString(br) ;
            // An int in the middle of the string sequence. If the writer emitted a string here
            // instead, these 4 bytes would be misread and every later string would be decoded from
            // the wrong offset.
            m_nAvatarType = br.ReadInt32();
            m_strReverseBone = DataUtil.ReadString(br) ;
            m_strMainAssetID = DataUtil.ReadString(br) ;
            // Same rule: an int read between two strings, matching bw.Write(m_nChestHeight) at the
            // same position in Serialize.
            m_nChestHeight = br.ReadInt32();
            m_strRealModelID = DataUtil.ReadString(br) ;
            m_strTextureAssetID = DataUtil.ReadString(br) ;
            m_strShadowTextureAssetID = DataUtil.ReadString(br) ;
            m_strIMLTextureAssetID = DataUtil.ReadString(br) ;
            m_strSpecularTextureAssetID = DataUtil.ReadString(br) ;
            m_strFaceTextureAssetID = DataUtil.ReadString(br) ;
            m_strFaceShadowTextureAssetID = DataUtil.ReadString(br) ;
            m_strFaceIMLTextureAssetID = DataUtil.ReadString(br) ;
            m_strFaceSpecularTextureAssetID = DataUtil.ReadString(br) ;
            m_strModelPoint = DataUtil.ReadString(br) ;
            m_strSecondModelPoint = DataUtil.ReadString(br) ;
            m_strAssistPointName = DataUtil.ReadString(br) ;
            m_strBasicWeaponPoint = DataUtil.ReadString(br) ;
            m_strRoleMat = DataUtil.ReadString(br) ;
            m_strStandUpProtect = DataUtil.ReadString(br) ;
            m_strLayProtect = DataUtil.ReadString(br) ;
            m_strGroundProtect = DataUtil.ReadString(br) ;
            m_strNeedGhost = DataUtil.ReadString(br) ;
            m_strBeHitNeedChangeFace = DataUtil.ReadString(br) ;
            m_strSwopSoundID = DataUtil.ReadString(br) ;
            m_strSwopAudioID = DataUtil.ReadString(br) ;
            m_strSwopEffectID = DataUtil.ReadString(br) ;
            // Ints inside the sound and effect block are read exactly where Serialize writes them,
            // between m_strSwopEffectID and m_strHurtedSoundID.
            m_nSwopSkillID = br.ReadInt32();
            m_strHurtedSoundID = DataUtil.ReadString(br) ;
            m_strHurtedVoice = DataUtil.ReadString(br) ;
            m_nDeathEffectType = br.ReadInt32();
            m_strDeathSoundID = DataUtil.ReadString(br) ;
            m_strDeathAudioID = DataUtil.ReadString(br) ;
            m_strDeathEffID = DataUtil.ReadString(br) ;
            m_strDropOnGroundSoundID = DataUtil.ReadString(br) ;
            m_strCharactHead = DataUtil.ReadString(br) ;
            m_strCharactUniteSkillPic = DataUtil.ReadString(br) ;
            m_nLiedownTime = br.ReadInt32();
            m_stricon = DataUtil.ReadString(br) ;
            m_strThrowhand = DataUtil.ReadString(br) ;
            // ReadDouble takes 8 bytes as an IEEE 754 value. Eleven of these run back to back, so
            // this block always spans 88 bytes, whatever the strings before it contained.
            m_dBaseWalkSpeedX = br.ReadDouble();
            m_dBaseWalkSpeedZ = br.ReadDouble();
            m_dWalkSpeedX = br.ReadDouble();
            m_dWalkSpeedZ = br.ReadDouble();
            m_dJumpStartingSpeed = br.ReadDouble();
            m_dJumpDownSpeed = br.ReadDouble();
            m_dPreJumpSpeedValue = br.ReadDouble();
            m_dPreJumpRunSpeedValue = br.ReadDouble();
            m_dJumpStayAir = br.ReadDouble();
            m_dGravityScaleUp = br.ReadDouble();
            m_dGravityScaleDown = br.ReadDouble();
            // Two ints follow the doubles directly. With the 11 doubles and 12 ints, the
            // fixed-width part of a record totals 11 × 8 + 12 × 4 = 136 bytes, and the 63 strings
            // add a variable amount on top.
            m_nAddProtectTime = br.ReadInt32();
            m_nMaxMana = br.ReadInt32();
            m_strFashion = DataUtil.ReadString(br) ;
            m_nDefaultFashion = br.ReadInt32();
            // The _High group is read in its own order, which differs from the order of the
            // matching unsuffixed fields. For example, m_strModelPoint_High comes before
            // m_strModelName_High, and two ints follow before the asset strings.
            m_strModelPoint_High = DataUtil.ReadString(br) ;
            m_strModelName_High = DataUtil.ReadString(br) ;
            m_nDefaultFashion_High = br.ReadInt32();
            m_nAvatarType_High = br.ReadInt32();
            m_strMainAssetID_High = DataUtil.ReadString(br) ;
            m_strTextureAssetID_High = DataUtil.ReadString(br) ;
            m_strShadowTextureAssetID_High = DataUtil.ReadString(br) ;
            m_strIMLTextureAssetID_High = DataUtil.ReadString(br) ;
            m_strSpecularTextureAssetID_High = DataUtil.ReadString(br) ;
            m_strFaceTextureAssetID_High = DataUtil.ReadString(br) ;
            m_strFaceShadowTextureAssetID_High = DataUtil.ReadString(br) ;
            m_strFaceIMLTextureAssetID_High = DataUtil.ReadString(br) ;
            m_strFaceSpecularTextureAssetID_High = DataUtil.ReadString(br) ;
            m_strRealModelID_High = DataUtil.ReadString(br) ;
            // Reading stops after this int. Any bytes left after the record are not checked here
            // and remain for the caller's next read.
            m_nIsSplitModel = br.ReadInt32();
		}
		
        /// <summary>
        /// Writes the fields in exactly the order Deserialize reads them, so the output of one
        /// record can be read back by Deserialize into an equal set of values. Ints and doubles go
        /// through BinaryWriter's typed Write overloads, and strings go through DataUtil.Write. The
        /// method writes no length prefix or count for the record, so the caller must know how many
        /// records a stream holds.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
                // The Write(int) overload emits 4 little-endian bytes, matching br.ReadInt32 at
                // the same position in Deserialize.
                bw.Write(m_nModelID);
                DataUtil.Write(bw, m_strName);
                DataUtil.Write(bw, m_strRemark);
                DataUtil.Write(bw, m_strDescription);
                DataUtil.Write(bw, m_strModelName);
                DataUtil.Write(bw, m_strSkillMap);
                DataUtil.Write(bw, m_strSkillFile);
                DataUtil.Write(bw, m_strSkillActingFile);
                DataUtil.Write(bw, m_strActFile);
                DataUtil.Write(bw, m_strBeHitFile);
                DataUtil.Write(bw, m_strSkillBehitActingFile);
                DataUtil.Write(bw, m_strModelAni);
                DataUtil.Write(bw, m_strBossAni);
                DataUtil.Write(bw, m_strBoxName);
                DataUtil.Write(bw, m_strBoxSize);
                DataUtil.Write(bw, m_strShadow);
                DataUtil.Write(bw, m_strShadowScale);
                // The int stays between m_strShadowScale and m_strReverseBone, mirroring
                // Deserialize. Moving this line alone would shift all later fields by 4 bytes.
                bw.Write(m_nAvatarType);
                DataUtil.Write(bw, m_strReverseBone);
                DataUtil.Write(bw, m_strMainAssetID);
                bw.Write(m_nChestHeight);
                DataUtil.Write(bw, m_strRealModelID);
                DataUtil.Write(bw, m_strTextureAssetID);
                DataUtil.Write(bw, m_strShadowTextureAssetID);
                DataUtil.Write(bw, m_strIMLTextureAssetID);
                DataUtil.Write(bw, m_strSpecularTextureAssetID);
                DataUtil.Write(bw, m_strFaceTextureAssetID);
                DataUtil.Write(bw, m_strFaceShadowTextureAssetID);
                DataUtil.Write(bw, m_strFaceIMLTextureAssetID);
                DataUtil.Write(bw, m_strFaceSpecularTextureAssetID);
                DataUtil.Write(bw, m_strModelPoint);
                DataUtil.Write(bw, m_strSecondModelPoint);
                DataUtil.Write(bw, m_strAssistPointName);
                DataUtil.Write(bw, m_strBasicWeaponPoint);
                DataUtil.Write(bw, m_strRoleMat);
                DataUtil.Write(bw, m_strStandUpProtect);
                DataUtil.Write(bw, m_strLayProtect);
                DataUtil.Write(bw, m_strGroundProtect);
                DataUtil.Write(bw, m_strNeedGhost);
                DataUtil.Write(bw, m_strBeHitNeedChangeFace);
                DataUtil.Write(bw, m_strSwopSoundID);
                DataUtil.Write(bw, m_strSwopAudioID);
                DataUtil.Write(bw, m_strSwopEffectID);
                // The ints in this block are written at the positions Deserialize expects: this
                // one after m_strSwopEffectID, and m_nDeathEffectType after m_strHurtedVoice.
                bw.Write(m_nSwopSkillID);
                DataUtil.Write(bw, m_strHurtedSoundID);
                DataUtil.Write(bw, m_strHurtedVoice);
                bw.Write(m_nDeathEffectType);
                DataUtil.Write(bw, m_strDeathSoundID);
                DataUtil.Write(bw, m_strDeathAudioID);
                DataUtil.Write(bw, m_strDeathEffID);
                DataUtil.Write(bw, m_strDropOnGroundSoundID);
                DataUtil.Write(bw, m_strCharactHead);
                DataUtil.Write(bw, m_strCharactUniteSkillPic);
                bw.Write(m_nLiedownTime);
                DataUtil.Write(bw, m_stricon);
                DataUtil.Write(bw, m_strThrowhand);
                // Write(double) emits 8 bytes per value. Reading them back yields the same double
                // values, including 0.0 for unset fields.
                bw.Write(m_dBaseWalkSpeedX);
                bw.Write(m_dBaseWalkSpeedZ);
                bw.Write(m_dWalkSpeedX);
                bw.Write(m_dWalkSpeedZ);
                bw.Write(m_dJumpStartingSpeed);
                bw.Write(m_dJumpDownSpeed);
                bw.Write(m_dPreJumpSpeedValue);
                bw.Write(m_dPreJumpRunSpeedValue);
                bw.Write(m_dJumpStayAir);
                bw.Write(m_dGravityScaleUp);
                bw.Write(m_dGravityScaleDown);
                bw.Write(m_nAddProtectTime);
                bw.Write(m_nMaxMana);
                // The string m_strFashion is written between the int pair before it and
                // m_nDefaultFashion after it, the same pattern Deserialize reads.
                DataUtil.Write(bw, m_strFashion);
                bw.Write(m_nDefaultFashion);
                // The _High fields repeat the read order of Deserialize one for one, including the
                // two ints written after m_strModelName_High.
                DataUtil.Write(bw, m_strModelPoint_High);
                DataUtil.Write(bw, m_strModelName_High);
                bw.Write(m_nDefaultFashion_High);
                bw.Write(m_nAvatarType_High);
                DataUtil.Write(bw, m_strMainAssetID_High);
                DataUtil.Write(bw, m_strTextureAssetID_High);
                DataUtil.Write(bw, m_strShadowTextureAssetID_High);
                DataUtil.Write(bw, m_strIMLTextureAssetID_High);
                DataUtil.Write(bw, m_strSpecularTextureAssetID_High);
                DataUtil.Write(bw, m_strFaceTextureAssetID_High);
                DataUtil.Write(bw, m_strFaceShadowTextureAssetID_High);
                DataUtil.Write(bw, m_strFaceIMLTextureAssetID_High);
                DataUtil.Write(bw, m_strFaceSpecularTextureAssetID_High);
                DataUtil.Write(bw, m_strRealModelID_High);
                // The final 4 bytes of the record. Nothing follows, so a caller writing several
                // records appends the next one immediately after this.
                bw.Write(m_nIsSplitModel);
        }
		
	}
}
