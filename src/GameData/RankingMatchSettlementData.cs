/*
 * Holds a ranked match's settlement result (grades, sections, streaks and per-hero entries) and
 * exchanges it with a TDR buffer through pack and unpack. Both methods handle the same eight ints
 * in the same order, then heroCount and that many heroes, then heroScoreCount and that many
 * scores, and stop at the first non-success code after a trace call. The counts, not the array
 * lengths, decide how many elements travel, so an array may be longer than its count. Overwrite
 * copies every field, including firstSendHeartCmdTime, which pack and unpack do not carry.
 */
using System.Collections.Generic;
using GFramework;
using System.Xml.Serialization;
using tsf4g_tdr_csharp;
using ErrorType = tsf4g_tdr_csharp.TdrError.ErrorType;

namespace GameData
{
    public partial class RankingMatchSettlementData : ISnapshotData
    {
        /// <summary>
        /// Copied by Overwrite only; pack and unpack skip it.
        /// </summary>
        public long firstSendHeartCmdTime;
        public int curGrade;
        public int nextGrade;
        public int curSection;
        public int oldSection;
        public int dw;
        public int upGrade; //级差
        public int curWinStreak;   //当前连胜
        public int perfectWin;	 //全胜场
        /// <summary>
        /// Number of heros elements that pack writes and unpack reads; it may be less than
        /// heros.Length.
        /// </summary>
        public int heroCount;
        public RankingMatchHero[] heros;
        /// <summary>
        /// Same role as heroCount, for heroScores.
        /// </summary>
        public int heroScoreCount;
        public RankingMatchHeroScore[] heroScores;

        /// <summary>
        /// Copies other's fields, so other must not be null; the copy is skipped when
        /// OverwriteManager.HasOverwrite(this) is true.
        /// </summary>
        public virtual void Overwrite(RankingMatchSettlementData other)
        {
            if (OverwriteManager.HasOverwrite(this)) return;
            firstSendHeartCmdTime = other.firstSendHeartCmdTime;
            curGrade = other.curGrade;
            nextGrade = other.nextGrade;
            curSection = other.curSection;
            oldSection = other.oldSection;
            dw = other.dw;
            upGrade = other.upGrade;
            curWinStreak = other.curWinStreak;
            perfectWin = other.perfectWin;
            heroCount = other.heroCount;
            if (other.heros == null)
            {
                heros = null;
            }
            else
            {
                // A new array is allocated only when the lengths differ, so the element-wise
                // Overwrite then works on arrays of equal length; e.g. 1 slot here and 3 in other
                // gives a new 3-slot array.
                if (heros == null || heros.Length != other.heros.Length) heros = new RankingMatchHero[other.heros.Length];
                heros.Overwrite(other.heros);
            }
            heroScoreCount = other.heroScoreCount;
            if (other.heroScores == null)
            {
                heroScores = null;
            }
            else
            {
                // Same length rule as heros.
                if (heroScores == null || heroScores.Length != other.heroScores.Length) heroScores = new RankingMatchHeroScore[other.heroScores.Length];
                heroScores.Overwrite(other.heroScores);
            }
            Overwrite_Custom((ISnapshotData)other);
        }

        /// <summary>
        /// Starts each array with one filled element, so a count of 0 or 1 can be packed or
        /// unpacked without allocating.
        /// </summary>
        public RankingMatchSettlementData()
        {
            heros = new RankingMatchHero[1];
            for (int i = 0; i < heros.Length; i++)
            {
                heros[i] = new RankingMatchHero();
            }
            heroScores = new RankingMatchHeroScore[1];
            for (int i = 0; i < heroScores.Length; i++)
            {
                heroScores[i] = new RankingMatchHeroScore();
            }
        }
        /// <summary>
        /// Writes the fields in the order unpack reads them; each write's status is checked, and
        /// the first failure is returned after a trace.
        /// </summary>
        public ErrorType pack(ref TdrWriteBuf destBuf)
        {
            ErrorType ret = ErrorType.TDR_NO_ERROR;
            ret = destBuf.writeInt32(curGrade);
            if (ret != ErrorType.TDR_NO_ERROR)
            {
                TdrDebug.tdrTrace();
                return ret;
            }
            ret = destBuf.writeInt32(nextGrade);
            if (ret != ErrorType.TDR_NO_ERROR)
            {
                TdrDebug.tdrTrace();
                return ret;
            }
            ret = destBuf.writeInt32(curSection);
            if (ret != ErrorType.TDR_NO_ERROR)
            {
                TdrDebug.tdrTrace();
                return ret;
            }
            ret = destBuf.writeInt32(oldSection);
            if (ret != ErrorType.TDR_NO_ERROR)
            {
                TdrDebug.tdrTrace();
                return ret;
            }
            ret = destBuf.writeInt32(dw);
            if (ret != ErrorType.TDR_NO_ERROR)
            {
                TdrDebug.tdrTrace();
                return ret;
            }
            ret = destBuf.writeInt32(upGrade);
            if (ret != ErrorType.TDR_NO_ERROR)
            {
                TdrDebug.tdrTrace();
                return ret;
            }
            ret = destBuf.writeInt32(curWinStreak);
            if (ret != ErrorType.TDR_NO_ERROR)
            {
                TdrDebug.tdrTrace();
                return ret;
            }
            ret = destBuf.writeInt32(perfectWin);
            if (ret != ErrorType.TDR_NO_ERROR)
            {
                TdrDebug.tdrTrace();
                return ret;
            }
            ret = destBuf.writeInt32(heroCount);
            if (ret != ErrorType.TDR_NO_ERROR)
            {
                TdrDebug.tdrTrace();
                return ret;
            }

            // A count above the array length returns this error code before any hero is written,
            // with the count already in the buffer; a zero or negative count writes no heroes.
            if (heroCount > heros.Length)
            {
                TdrDebug.tdrTrace();
                return (ErrorType)(-27);
            }
            for (int i = 0; i < heroCount; ++i)
            {
                ret = heros[i].pack(ref destBuf);
                if (ret != ErrorType.TDR_NO_ERROR)
                {
                    TdrDebug.tdrTrace();
                    return ret;
                }
            }
            ret = destBuf.writeInt32(heroScoreCount);
            if (ret != ErrorType.TDR_NO_ERROR)
            {
                TdrDebug.tdrTrace();
                return ret;
            }
            // Same bound check as for heros, applied to heroScores.
            if (heroScoreCount > heroScores.Length)
            {
                TdrDebug.tdrTrace();
                return (ErrorType)(-27);
            }
            for (int i = 0; i < heroScoreCount; ++i)
            {
                ret = heroScores[i].pack(ref destBuf);
                if (ret != ErrorType.TDR_NO_ERROR)
                {
                    TdrDebug.tdrTrace();
                    return ret;
                }
            }
            return ret;
        }

        /// <summary>
        /// Reads into this instance field by field; a failure returns at once, and the fields read
        /// before it keep their new values.
        /// </summary>
        public ErrorType unpack(ref TdrReadBuf srcBuf)
        {
            ErrorType ret = ErrorType.TDR_NO_ERROR;
            ret = srcBuf.readInt32(ref curGrade);
            if (ret != ErrorType.TDR_NO_ERROR)
            {
                TdrDebug.tdrTrace();
                return ret;
            }
            ret = srcBuf.readInt32(ref nextGrade);
            if (ret != ErrorType.TDR_NO_ERROR)
            {
                TdrDebug.tdrTrace();
                return ret;
            }
            ret = srcBuf.readInt32(ref curSection);
            if (ret != ErrorType.TDR_NO_ERROR)
            {
                TdrDebug.tdrTrace();
                return ret;
            }
            ret = srcBuf.readInt32(ref oldSection);
            if (ret != ErrorType.TDR_NO_ERROR)
            {
                TdrDebug.tdrTrace();
                return ret;
            }
            ret = srcBuf.readInt32(ref dw);
            if (ret != ErrorType.TDR_NO_ERROR)
            {
                TdrDebug.tdrTrace();
                return ret;
            }
            ret = srcBuf.readInt32(ref upGrade);
            if (ret != ErrorType.TDR_NO_ERROR)
            {
                TdrDebug.tdrTrace();
                return ret;
            }
            ret = srcBuf.readInt32(ref curWinStreak);
            if (ret != ErrorType.TDR_NO_ERROR)
            {
                TdrDebug.tdrTrace();
                return ret;
            }
            ret = srcBuf.readInt32(ref perfectWin);
            if (ret != ErrorType.TDR_NO_ERROR)
            {
                TdrDebug.tdrTrace();
                return ret;
            }
            ret = srcBuf.readInt32(ref heroCount);
            if (ret != ErrorType.TDR_NO_ERROR)
            {
                TdrDebug.tdrTrace();
                return ret;
            }

            // When the array is too short, a new one of exactly heroCount fresh entries is built;
            // otherwise the existing elements are refilled in place, and any beyond heroCount keep
            // their old values. E.g. the constructor's 1-slot array with heroCount 3 becomes a new
            // 3-slot array, while heroCount 1 reuses the one element.
            if (heros.Length < heroCount)
            {
                List<RankingMatchHero> readHeros = new List<RankingMatchHero>();
                for (int i = 0; i < heroCount; ++i)
                {
                    RankingMatchHero hero = new RankingMatchHero();
                    ret = hero.unpack(ref srcBuf);
                    if (ret != ErrorType.TDR_NO_ERROR)
                    {
                        TdrDebug.tdrTrace();
                        return ret;
                    }
                    readHeros.Add(hero);
                }
                // Assigned only after every hero is read, so a failure inside the loop leaves the
                // old array in place.
                heros = readHeros.ToArray();
            }
            else
            {
                for (int i = 0; i < heroCount; ++i)
                {
                    ret = heros[i].unpack(ref srcBuf);
                    if (ret != ErrorType.TDR_NO_ERROR)
                    {
                        TdrDebug.tdrTrace();
                        return ret;
                    }
                }
            }
            ret = srcBuf.readInt32(ref heroScoreCount);
            if (ret != ErrorType.TDR_NO_ERROR)
            {
                TdrDebug.tdrTrace();
                return ret;
            }
            // Same growth rule as heros: a larger count builds a new array of exactly that size,
            // otherwise the existing elements are refilled in place.
            if (heroScores.Length < heroScoreCount)
            {
                List<RankingMatchHeroScore> readScores = new List<RankingMatchHeroScore>();
                for (int i = 0; i < heroScoreCount; ++i)
                {
                    RankingMatchHeroScore score = new RankingMatchHeroScore();
                    ret = score.unpack(ref srcBuf);
                    if (ret != ErrorType.TDR_NO_ERROR)
                    {
                        TdrDebug.tdrTrace();
                        return ret;
                    }
                    readScores.Add(score);
                }
                heroScores = readScores.ToArray();
            }
            else
            {
                for (int i = 0; i < heroScoreCount; ++i)
                {
                    ret = heroScores[i].unpack(ref srcBuf);
                    if (ret != ErrorType.TDR_NO_ERROR)
                    {
                        TdrDebug.tdrTrace();
                        return ret;
                    }
                }
            }
            // Holds the status of the last read, which is success when this line is reached.
            return ret;
        }
    }
}
