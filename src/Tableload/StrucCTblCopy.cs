/*
 * Holds one record of a copy table as public fields and moves it to and from a binary stream. The
 * constructor sets each field to zero or an empty string. Deserialize then overwrites the fields
 * from a BinaryReader, and Serialize writes them back through a BinaryWriter. Both methods walk
 * the fields in declaration order, so the order of calls alone defines the byte layout; it carries
 * no field names, tags, count or version. Integer and double fields go through the reader and
 * writer directly, while string fields go through DataUtil, whose encoding decides how many bytes
 * each string takes.
 */
using System;
using System.IO;
using GameData;

namespace Tableload
{
  /// <summary>
  /// The attribute lets .NET runtime serialization include this class. It is separate from the
  /// hand-written Serialize and Deserialize pair below, which defines the table's own binary
  /// layout.
  /// </summary>
  [Serializable]
  public class StrucCTblCopy
  {
    /// <summary>
    /// Each field's prefix matches the wire type used for it below: m_n fields are read and written
    /// as 32-bit integers, m_str fields go through DataUtil's string routines, and m_d fields are
    /// 64-bit doubles.
    /// </summary>
    public int m_nCopyID;
    public string m_strName;
    public string m_strLanguageTitle;
    public string m_strLanguageTitle_Note;
    public string m_strDescription;
    public int m_nTypeID;
    public string m_strIndex;
    public int m_nShowSmallMap;
    public int m_nFirstRoom;
    public string m_strAllRoom;
    /// <summary>
    /// These twelve doubles sit back to back, so in the stream they form one fixed 96-byte block
    /// (12 × 8 bytes) directly after m_strAllRoom.
    /// </summary>
    public double m_dNormalAttackParam;
    public double m_dNormalDefenseParam;
    public double m_dHPParam;
    public double m_dBaojiLevelParam;
    public double m_dRenxingLevelParam;
    public double m_dMingzhongLevelParam;
    public double m_dShanbiLevelParam;
    public double m_dBaojiHurtParam;
    public double m_dBaojiHurtIgnoreParam;
    public double m_dDefinitelyHurtParam;
    public double m_dDefinitelyHurtIgnoreParam;
    public double m_dTwoLevelParam;
    /// <summary>
    /// The twelve integers that follow form another fixed block of 48 bytes (12 × 4). From the
    /// start of m_dNormalAttackParam to the start of m_strBuffID there are therefore always 144
    /// bytes, whatever the values.
    /// </summary>
    public int m_nAdvantageAttrHurtParam;
    public int m_nOtherAttrHurtParam;
    public int m_nWeakAttrHurtParam;
    public int m_nAdvantageAttrDefenceParam;
    public int m_nOtherAttrDefenceParam;
    public int m_nWeakAttrDefenceParam;
    public int m_nAdvantageAttrHurtRateParam;
    public int m_nOtherAttrHurtRateParam;
    public int m_nWeakAttrHurtRateParam;
    public int m_nAdvantageAttrIgnoreRateParam;
    public int m_nOtherAttrIgnoreRateParam;
    public int m_nWeakAttrIgnoreRateParam;
    /// <summary>
    /// From here on, integer and string fields alternate irregularly, and the binary layout follows
    /// this exact mix. Changing a field's type, for example from int to string, changes the stream
    /// format even if the name stays the same.
    /// </summary>
    public string m_strBuffID;
    public int m_nLevelReq;
    public int m_nTaskReq;
    public int m_nThewReq;
    public int m_nVigorReq;
    public string m_strItemReq;
    public int m_nGoldReq;
    public int m_nYBReq;
    public int m_nFightBuff;
    public string m_strVisible;
    public string m_strStageClearBonus;
    public int m_nTeam;
    public string m_strFirstStageClearBonus;
    public int m_nTeamBonusType;
    public string m_strTeamBonus;
    public int m_nPassTime;
    public int m_nPassHits;
    public string m_strFirstFreePrize;
    public string m_strFirstFreeShowPrize;
    public int m_nBattleMax;
    public int m_nBuyBattleTimes;
    public int m_nCanWipeout;
    public int m_nWipeoutNeedStar;
    public int m_nWipeoutNeedPassCopy;
    public string m_strWipeoutDropID;
    public string m_strShowPrize;
    public int m_nResetCost;
    public int m_nNextCopy;
    public int m_nShopScore;
    public int m_nHelpShopScore;
    public int m_nTeamScore;
    public string m_strStar;
    public string m_strExtraWinCond;
    public string m_strExtraWinCondDesc;
    public string m_strExtraLoseCond;
    public string m_strExtraLoseCondDesc;
    public string m_strcopylimit;
    public int m_nExtraDropID;
    public string m_strExtraRule;
    public string m_strThreeStarReward;
    public string m_strProgressReward;
    public int m_nFightScore;
    public string m_strFightSuppress_MonsterToHero;
    public string m_strFightSuppress_HeroToMonster;
    public string m_strDamageReward;
    public string m_strBuddyPropExtra;
    public string m_strTeamPropExtra;
    public string m_strIconPosition;
    public string m_strLevelScore;
    public int m_nImmediatePick;
    public int m_nCopyAndSceneType;
    public string m_strIsForceGuide;
    public string m_strBossHurtReward;
    public string m_strCBGReward;
    public int m_nPeachMonsCount;
    public string m_strExtraKilledReward;
    public string m_strForbidSkill;
    public int m_nForbidGateItem;
    public int m_nCopyOverNotMove;
    public string m_strGradeScore;
    public int m_nFaBao;
    /// <summary>
    /// This is the last field of the record and the last value read and written, so nothing follows
    /// it in the stream for this record. A new field appended after it must also be added at the
    /// end of both Deserialize and Serialize.
    /// </summary>
    public int m_nSceneManagerBuddyId;

    /// <summary>
    /// Gives a usable default record without reading a stream. Numbers start at zero and strings
    /// start as empty rather than null, so code that reads a freshly constructed instance does not
    /// meet null strings.
    /// </summary>
    public StrucCTblCopy()
    {
      // The assignments run in the same order as the field list, which makes it easy to check that
      // no field was missed when one is added.
      this.m_nCopyID = 0;
      this.m_strName = "";
      this.m_strLanguageTitle = "";
      this.m_strLanguageTitle_Note = "";
      this.m_strDescription = "";
      this.m_nTypeID = 0;
      this.m_strIndex = "";
      this.m_nShowSmallMap = 0;
      this.m_nFirstRoom = 0;
      this.m_strAllRoom = "";
      this.m_dNormalAttackParam = 0.0;
      this.m_dNormalDefenseParam = 0.0;
      this.m_dHPParam = 0.0;
      this.m_dBaojiLevelParam = 0.0;
      this.m_dRenxingLevelParam = 0.0;
      this.m_dMingzhongLevelParam = 0.0;
      this.m_dShanbiLevelParam = 0.0;
      this.m_dBaojiHurtParam = 0.0;
      this.m_dBaojiHurtIgnoreParam = 0.0;
      this.m_dDefinitelyHurtParam = 0.0;
      this.m_dDefinitelyHurtIgnoreParam = 0.0;
      this.m_dTwoLevelParam = 0.0;
      this.m_nAdvantageAttrHurtParam = 0;
      this.m_nOtherAttrHurtParam = 0;
      this.m_nWeakAttrHurtParam = 0;
      this.m_nAdvantageAttrDefenceParam = 0;
      this.m_nOtherAttrDefenceParam = 0;
      this.m_nWeakAttrDefenceParam = 0;
      this.m_nAdvantageAttrHurtRateParam = 0;
      this.m_nOtherAttrHurtRateParam = 0;
      this.m_nWeakAttrHurtRateParam = 0;
      this.m_nAdvantageAttrIgnoreRateParam = 0;
      this.m_nOtherAttrIgnoreRateParam = 0;
      this.m_nWeakAttrIgnoreRateParam = 0;
      this.m_strBuffID = "";
      this.m_nLevelReq = 0;
      this.m_nTaskReq = 0;
      this.m_nThewReq = 0;
      this.m_nVigorReq = 0;
      this.m_strItemReq = "";
      this.m_nGoldReq = 0;
      this.m_nYBReq = 0;
      this.m_nFightBuff = 0;
      this.m_strVisible = "";
      this.m_strStageClearBonus = "";
      this.m_nTeam = 0;
      this.m_strFirstStageClearBonus = "";
      this.m_nTeamBonusType = 0;
      this.m_strTeamBonus = "";
      this.m_nPassTime = 0;
      this.m_nPassHits = 0;
      this.m_strFirstFreePrize = "";
      this.m_strFirstFreeShowPrize = "";
      this.m_nBattleMax = 0;
      this.m_nBuyBattleTimes = 0;
      this.m_nCanWipeout = 0;
      this.m_nWipeoutNeedStar = 0;
      this.m_nWipeoutNeedPassCopy = 0;
      this.m_strWipeoutDropID = "";
      this.m_strShowPrize = "";
      this.m_nResetCost = 0;
      this.m_nNextCopy = 0;
      this.m_nShopScore = 0;
      this.m_nHelpShopScore = 0;
      this.m_nTeamScore = 0;
      this.m_strStar = "";
      this.m_strExtraWinCond = "";
      this.m_strExtraWinCondDesc = "";
      this.m_strExtraLoseCond = "";
      this.m_strExtraLoseCondDesc = "";
      this.m_strcopylimit = "";
      this.m_nExtraDropID = 0;
      this.m_strExtraRule = "";
      this.m_strThreeStarReward = "";
      this.m_strProgressReward = "";
      this.m_nFightScore = 0;
      this.m_strFightSuppress_MonsterToHero = "";
      this.m_strFightSuppress_HeroToMonster = "";
      this.m_strDamageReward = "";
      this.m_strBuddyPropExtra = "";
      this.m_strTeamPropExtra = "";
      this.m_strIconPosition = "";
      this.m_strLevelScore = "";
      this.m_nImmediatePick = 0;
      this.m_nCopyAndSceneType = 0;
      this.m_strIsForceGuide = "";
      this.m_strBossHurtReward = "";
      this.m_strCBGReward = "";
      this.m_nPeachMonsCount = 0;
      this.m_strExtraKilledReward = "";
      this.m_strForbidSkill = "";
      this.m_nForbidGateItem = 0;
      this.m_nCopyOverNotMove = 0;
      this.m_strGradeScore = "";
      this.m_nFaBao = 0;
      this.m_nSceneManagerBuddyId = 0;
    }

    /// <summary>
    /// Reads one record from the reader's current position and overwrites every field. It expects
    /// br to sit exactly at the start of a record in the layout that Serialize writes. Nothing is
    /// validated: a stream shifted by even one byte still yields values, just wrong ones. If the
    /// stream ends early, BinaryReader throws EndOfStreamException. Fields assigned before that
    /// point keep their new values and the rest keep their old ones, so a failed call can leave a
    /// half-updated instance.
    /// </summary>
    public void Deserialize(BinaryReader br)
    {
      // ReadInt32 consumes 4 bytes in little-endian order; the bytes 0A 00 00 00 yield 10.
      this.m_nCopyID = br.ReadInt32();
      // String reads are delegated to DataUtil, so the number of bytes consumed here depends on
      // its encoding. Serialize uses DataUtil.Write for the same field, so both sides use the same
      // routines.
      this.m_strName = DataUtil.ReadString(br);
      this.m_strLanguageTitle = DataUtil.ReadString(br);
      this.m_strLanguageTitle_Note = DataUtil.ReadString(br);
      this.m_strDescription = DataUtil.ReadString(br);
      this.m_nTypeID = br.ReadInt32();
      this.m_strIndex = DataUtil.ReadString(br);
      this.m_nShowSmallMap = br.ReadInt32();
      this.m_nFirstRoom = br.ReadInt32();
      this.m_strAllRoom = DataUtil.ReadString(br);
      // ReadDouble consumes 8 bytes in IEEE 754 format, the same form that
      // BinaryWriter.Write(double) produces in Serialize.
      this.m_dNormalAttackParam = br.ReadDouble();
      this.m_dNormalDefenseParam = br.ReadDouble();
      this.m_dHPParam = br.ReadDouble();
      this.m_dBaojiLevelParam = br.ReadDouble();
      this.m_dRenxingLevelParam = br.ReadDouble();
      this.m_dMingzhongLevelParam = br.ReadDouble();
      this.m_dShanbiLevelParam = br.ReadDouble();
      this.m_dBaojiHurtParam = br.ReadDouble();
      this.m_dBaojiHurtIgnoreParam = br.ReadDouble();
      this.m_dDefinitelyHurtParam = br.ReadDouble();
      this.m_dDefinitelyHurtIgnoreParam = br.ReadDouble();
      this.m_dTwoLevelParam = br.ReadDouble();
      // The reads switch from ReadDouble to ReadInt32 here, matching the switch in field types.
      // Reading one of these with the wrong method would take 8 bytes instead of 4 and shift every
      // later field.
      this.m_nAdvantageAttrHurtParam = br.ReadInt32();
      this.m_nOtherAttrHurtParam = br.ReadInt32();
      this.m_nWeakAttrHurtParam = br.ReadInt32();
      this.m_nAdvantageAttrDefenceParam = br.ReadInt32();
      this.m_nOtherAttrDefenceParam = br.ReadInt32();
      this.m_nWeakAttrDefenceParam = br.ReadInt32();
      this.m_nAdvantageAttrHurtRateParam = br.ReadInt32();
      this.m_nOtherAttrHurtRateParam = br.ReadInt32();
      this.m_nWeakAttrHurtRateParam = br.ReadInt32();
      this.m_nAdvantageAttrIgnoreRateParam = br.ReadInt32();
      this.m_nOtherAttrIgnoreRateParam = br.ReadInt32();
      this.m_nWeakAttrIgnoreRateParam = br.ReadInt32();
      // After the fixed-width blocks, each following field's position depends on the lengths of
      // the strings before it. One mismatched read here shifts all the remaining fields.
      this.m_strBuffID = DataUtil.ReadString(br);
      this.m_nLevelReq = br.ReadInt32();
      this.m_nTaskReq = br.ReadInt32();
      this.m_nThewReq = br.ReadInt32();
      this.m_nVigorReq = br.ReadInt32();
      this.m_strItemReq = DataUtil.ReadString(br);
      this.m_nGoldReq = br.ReadInt32();
      this.m_nYBReq = br.ReadInt32();
      this.m_nFightBuff = br.ReadInt32();
      this.m_strVisible = DataUtil.ReadString(br);
      this.m_strStageClearBonus = DataUtil.ReadString(br);
      this.m_nTeam = br.ReadInt32();
      this.m_strFirstStageClearBonus = DataUtil.ReadString(br);
      this.m_nTeamBonusType = br.ReadInt32();
      this.m_strTeamBonus = DataUtil.ReadString(br);
      this.m_nPassTime = br.ReadInt32();
      this.m_nPassHits = br.ReadInt32();
      this.m_strFirstFreePrize = DataUtil.ReadString(br);
      this.m_strFirstFreeShowPrize = DataUtil.ReadString(br);
      this.m_nBattleMax = br.ReadInt32();
      this.m_nBuyBattleTimes = br.ReadInt32();
      this.m_nCanWipeout = br.ReadInt32();
      this.m_nWipeoutNeedStar = br.ReadInt32();
      this.m_nWipeoutNeedPassCopy = br.ReadInt32();
      this.m_strWipeoutDropID = DataUtil.ReadString(br);
      this.m_strShowPrize = DataUtil.ReadString(br);
      this.m_nResetCost = br.ReadInt32();
      this.m_nNextCopy = br.ReadInt32();
      this.m_nShopScore = br.ReadInt32();
      this.m_nHelpShopScore = br.ReadInt32();
      this.m_nTeamScore = br.ReadInt32();
      this.m_strStar = DataUtil.ReadString(br);
      this.m_strExtraWinCond = DataUtil.ReadString(br);
      this.m_strExtraWinCondDesc = DataUtil.ReadString(br);
      this.m_strExtraLoseCond = DataUtil.ReadString(br);
      this.m_strExtraLoseCondDesc = DataUtil.ReadString(br);
      this.m_strcopylimit = DataUtil.ReadString(br);
      this.m_nExtraDropID = br.ReadInt32();
      this.m_strExtraRule = DataUtil.ReadString(br);
      this.m_strThreeStarReward = DataUtil.ReadString(br);
      this.m_strProgressReward = DataUtil.ReadString(br);
      this.m_nFightScore = br.ReadInt32();
      this.m_strFightSuppress_MonsterToHero = DataUtil.ReadString(br);
      this.m_strFightSuppress_HeroToMonster = DataUtil.ReadString(br);
      this.m_strDamageReward = DataUtil.ReadString(br);
      this.m_strBuddyPropExtra = DataUtil.ReadString(br);
      this.m_strTeamPropExtra = DataUtil.ReadString(br);
      this.m_strIconPosition = DataUtil.ReadString(br);
      this.m_strLevelScore = DataUtil.ReadString(br);
      this.m_nImmediatePick = br.ReadInt32();
      this.m_nCopyAndSceneType = br.ReadInt32();
      this.m_strIsForceGuide = DataUtil.ReadString(br);
      this.m_strBossHurtReward = DataUtil.ReadString(br);
      this.m_strCBGReward = DataUtil.ReadString(br);
      this.m_nPeachMonsCount = br.ReadInt32();
      this.m_strExtraKilledReward = DataUtil.ReadString(br);
      this.m_strForbidSkill = DataUtil.ReadString(br);
      this.m_nForbidGateItem = br.ReadInt32();
      this.m_nCopyOverNotMove = br.ReadInt32();
      this.m_strGradeScore = DataUtil.ReadString(br);
      this.m_nFaBao = br.ReadInt32();
      // Leaves the reader positioned right after this record, so a caller can call Deserialize
      // again on a new instance to read the next record from the same stream.
      this.m_nSceneManagerBuddyId = br.ReadInt32();
    }

    /// <summary>
    /// Writes the fields in the same order that Deserialize reads them, using the matching type for
    /// each, so that Deserialize can read the record back. Swapping two lines, or changing a
    /// field's type in only one method, breaks that round trip and misaligns every later field.
    /// Nothing marks the start or end of the record. The writer is not flushed here, so the caller
    /// owns the stream and must flush or close it.
    /// </summary>
    public void Serialize(BinaryWriter bw)
    {
      // BinaryWriter.Write(int) emits 4 little-endian bytes; an ID of 10 becomes 0A 00 00 00.
      bw.Write(this.m_nCopyID);
      // Strings go through DataUtil.Write rather than bw.Write, so the string encoding stays
      // paired with DataUtil.ReadString in Deserialize.
      DataUtil.Write(bw, this.m_strName);
      DataUtil.Write(bw, this.m_strLanguageTitle);
      DataUtil.Write(bw, this.m_strLanguageTitle_Note);
      DataUtil.Write(bw, this.m_strDescription);
      bw.Write(this.m_nTypeID);
      DataUtil.Write(bw, this.m_strIndex);
      bw.Write(this.m_nShowSmallMap);
      bw.Write(this.m_nFirstRoom);
      DataUtil.Write(bw, this.m_strAllRoom);
      // The Write overload is chosen by the field's declared type, so these calls emit 8-byte
      // doubles. Storing a whole number in one of these fields still writes 8 bytes, because the
      // field is declared double.
      bw.Write(this.m_dNormalAttackParam);
      bw.Write(this.m_dNormalDefenseParam);
      bw.Write(this.m_dHPParam);
      bw.Write(this.m_dBaojiLevelParam);
      bw.Write(this.m_dRenxingLevelParam);
      bw.Write(this.m_dMingzhongLevelParam);
      bw.Write(this.m_dShanbiLevelParam);
      bw.Write(this.m_dBaojiHurtParam);
      bw.Write(this.m_dBaojiHurtIgnoreParam);
      bw.Write(this.m_dDefinitelyHurtParam);
      bw.Write(this.m_dDefinitelyHurtIgnoreParam);
      bw.Write(this.m_dTwoLevelParam);
      // The overload switches to Write(int) here, giving 4 bytes per value. Keeping this run in
      // step with the ReadInt32 calls in Deserialize preserves the 48-byte block.
      bw.Write(this.m_nAdvantageAttrHurtParam);
      bw.Write(this.m_nOtherAttrHurtParam);
      bw.Write(this.m_nWeakAttrHurtParam);
      bw.Write(this.m_nAdvantageAttrDefenceParam);
      bw.Write(this.m_nOtherAttrDefenceParam);
      bw.Write(this.m_nWeakAttrDefenceParam);
      bw.Write(this.m_nAdvantageAttrHurtRateParam);
      bw.Write(this.m_nOtherAttrHurtRateParam);
      bw.Write(this.m_nWeakAttrHurtRateParam);
      bw.Write(this.m_nAdvantageAttrIgnoreRateParam);
      bw.Write(this.m_nOtherAttrIgnoreRateParam);
      bw.Write(this.m_nWeakAttrIgnoreRateParam);
      DataUtil.Write(bw, this.m_strBuffID);
      bw.Write(this.m_nLevelReq);
      bw.Write(this.m_nTaskReq);
      bw.Write(this.m_nThewReq);
      bw.Write(this.m_nVigorReq);
      DataUtil.Write(bw, this.m_strItemReq);
      bw.Write(this.m_nGoldReq);
      bw.Write(this.m_nYBReq);
      bw.Write(this.m_nFightBuff);
      DataUtil.Write(bw, this.m_strVisible);
      DataUtil.Write(bw, this.m_strStageClearBonus);
      bw.Write(this.m_nTeam);
      DataUtil.Write(bw, this.m_strFirstStageClearBonus);
      bw.Write(this.m_nTeamBonusType);
      DataUtil.Write(bw, this.m_strTeamBonus);
      bw.Write(this.m_nPassTime);
      bw.Write(this.m_nPassHits);
      DataUtil.Write(bw, this.m_strFirstFreePrize);
      DataUtil.Write(bw, this.m_strFirstFreeShowPrize);
      bw.Write(this.m_nBattleMax);
      bw.Write(this.m_nBuyBattleTimes);
      bw.Write(this.m_nCanWipeout);
      bw.Write(this.m_nWipeoutNeedStar);
      bw.Write(this.m_nWipeoutNeedPassCopy);
      DataUtil.Write(bw, this.m_strWipeoutDropID);
      DataUtil.Write(bw, this.m_strShowPrize);
      bw.Write(this.m_nResetCost);
      bw.Write(this.m_nNextCopy);
      bw.Write(this.m_nShopScore);
      bw.Write(this.m_nHelpShopScore);
      bw.Write(this.m_nTeamScore);
      DataUtil.Write(bw, this.m_strStar);
      DataUtil.Write(bw, this.m_strExtraWinCond);
      DataUtil.Write(bw, this.m_strExtraWinCondDesc);
      DataUtil.Write(bw, this.m_strExtraLoseCond);
      DataUtil.Write(bw, this.m_strExtraLoseCondDesc);
      DataUtil.Write(bw, this.m_strcopylimit);
      bw.Write(this.m_nExtraDropID);
      DataUtil.Write(bw, this.m_strExtraRule);
      DataUtil.Write(bw, this.m_strThreeStarReward);
      DataUtil.Write(bw, this.m_strProgressReward);
      bw.Write(this.m_nFightScore);
      DataUtil.Write(bw, this.m_strFightSuppress_MonsterToHero);
      DataUtil.Write(bw, this.m_strFightSuppress_HeroToMonster);
      DataUtil.Write(bw, this.m_strDamageReward);
      DataUtil.Write(bw, this.m_strBuddyPropExtra);
      DataUtil.Write(bw, this.m_strTeamPropExtra);
      DataUtil.Write(bw, this.m_strIconPosition);
      DataUtil.Write(bw, this.m_strLevelScore);
      bw.Write(this.m_nImmediatePick);
      bw.Write(this.m_nCopyAndSceneType);
      DataUtil.Write(bw, this.m_strIsForceGuide);
      DataUtil.Write(bw, this.m_strBossHurtReward);
      DataUtil.Write(bw, this.m_strCBGReward);
      bw.Write(this.m_nPeachMonsCount);
      DataUtil.Write(bw, this.m_strExtraKilledReward);
      DataUtil.Write(bw, this.m_strForbidSkill);
      bw.Write(this.m_nForbidGateItem);
      bw.Write(this.m_nCopyOverNotMove);
      DataUtil.Write(bw, this.m_strGradeScore);
      bw.Write(this.m_nFaBao);
      // This is the final value of the record. Appending a new field means adding its write after
      // this line and its read after the matching ReadInt32 in Deserialize. Data written in the
      // older layout will then either run out of bytes or read into whatever follows the record.
      bw.Write(this.m_nSceneManagerBuddyId);
    }
  }
}
