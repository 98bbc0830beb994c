using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

#region 表结构定义
#if OTHER_VERSION
// Another copy of StrucCTblSkillLevel (the Tableload row in StrucCTblSkillLevel.cs is built).
/// <summary>
/// One row of the skill-level table. It is a class, so records are shared by reference: the table,
/// spaceList and callers of Get all see the same instance. Int fields default to 0 and string
/// fields to null until a cell sets them.
/// </summary>
public class StrucCTblSkillLevel
{
    /// <summary>
    /// This is the table key. A blank or unparsable value becomes 0 and still takes part in the
    /// duplicate check.
    /// </summary>
    public int m_nskillid; //技能ID
    public string m_strDescription; //暂时不用
    public string m_strNote; //备注
    public string m_strBaseDescription; //基础描述
    public string m_strLanguageName; //名字中文字段，切换语言功能启用
    public string m_strLanguageDescription; //描述中文字段，切换语言功能启用
    public string m_strBtnDesc; //技能按钮显示描述
    public int m_nIsShow; //技能按钮是否显示
    public int m_ntype; //技能类型（1防2攻3冲撞4回复5控制6易伤7其他8-虚拟技能）
    public int m_nskilltype; //技能类型枚举
    public int m_nskillHitType; //技能材质枚举（1突击2机械3精英4英雄）
    public int m_nFightCalc; //是否计算PVE积分
    public int m_nSFightScore; //pvpai施放技能计算积分
    public string m_strAtlas; //图集ID格式为图片名加版本的md5
    public string m_strIcon; //图片
    public int m_ncollectEnergy; //能量
    public int m_ncostCollectEnergyStage; //消耗能量阶
    public int m_ncollectEnergyStage; //产能量阶
    public int m_nCostHp; //消耗战斗期间HP
    public int m_nCostMp; //消耗MP
    public string m_strDecreaseCD; //减CD技能
    public int m_nCD; //CD
    public int m_nChargeTimes; //能够充能的层数
    public int m_nCDInterval; //CD充能间隔
    public string m_strshareCD; //共享CD技能
    public int m_nInitCD; //战斗开始时初始cd
    public int m_nJHlevel; //解锁战斗等级
    public int m_nStage; //解锁战斗阶段
    public int m_nTPlevel; //解锁通票等级
    public int m_nDevelopID; //解锁列表ID
    public int m_nMaxlevel; //培养等级
    public string m_strBringBuffID; //带的Buff表
    public int m_nEleType; //属性(0物理1火2冰3电)
    public string m_strPassiveAttr; //被动的属性列表
    public int m_nMassValue; //引导槽基础量
    public string m_strMassWeight; //引导槽攻击加成系数
    public int m_nMaxHpPercentDamage; //触发回合造成的敌方HP百分比伤害
    public string m_strHitAddEnergy; //攻击行为增加能量（阶，量）
    public string m_strBeHitAddEnergy; //被攻击行为增加能量（阶，量）
    public int m_nHitAddBlueEnergy; //命中增加缓存条值
    public int m_nHitAddBlueEnergyMax; //命中增加缓存条阈值
    public string m_strHurtSteadyShieldValue; //对敌人造成伤害显示的稳定护盾值
    public string m_strDamageAbility; //技能基础伤害
    public string m_strDamage; //技能伤害格式
    public string m_strPVPDamage; //pvp技能伤害百分比
    public string m_strindex1; //技能结构1
    public string m_strindex2; //技能结构2
    public string m_strindex3; //技能结构3
    public string m_strindex4; //技能结构4
    public string m_strindex5; //技能结构5
    public string m_strindex6; //技能结构6
    public string m_strindex7; //技能结构7
    public string m_strindex8; //技能结构8
    public string m_strindex9; //技能结构9
    public string m_strindex10; //技能结构10
    public string m_strindex11; //技能结构11
    public string m_strindex12; //技能结构12
    public string m_strindex13; //技能结构13
    public string m_strindex14; //技能结构14
    public int m_nindexScore; //boss伤害积分
    public int m_nindexProtectPoint; //boss保护积分
    public int m_nCommanderId; //指挥官ID
    public int m_nContinueOnSwitchHero; //是否继续读条与cd
    public int m_nExplorSkillId; //配置卡牌加成攻击力为X%
    public int m_nChargeId; //充能技能ID
    public string m_strObjType; //目标类型
    public string m_strObjFindCondition; //目标过滤条件
    public string m_strTriggerEventType; //触发类型（0自身为目标1目标为目标2目标为自身）
    public string m_strTriggerEventName; //触发类型（0自身为目标1目标为目标2目标为自身）
    public string m_strTriggerEventParam; //触发类型（0自身为目标1目标为目标2目标为自身）
    public string m_strOnceAgainSkill; //再次释放技能参数
    public int m_nRelationSkillID; //关联技能ID
    public string m_strChangeAction; //变身时替换技能
    public int m_nTeamVisible; //是否队友可见
};
#endif

#endregion

namespace Tableload
{
    /// <summary>
    /// Holds the skill-level table in memory. The loaded lines and header mapping are kept so that
    /// SaveToFile can write the table back with the same leading lines and column order.
    /// </summary>
    public class CTblSkillLevel
    {
        private string filePath;
        /// <summary>
        /// This name is passed to the table helper and also appears in every log message. It is
        /// static, so all instances share it.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/skilllevel";
        /// <summary>
        /// Maps skill ID to record. It is public, so entries added here directly bypass the
        /// duplicate check in _AddItem.
        /// </summary>
        public Dictionary<int, StrucCTblSkillLevel> m_hTblSkillLevel = new Dictionary<int, StrucCTblSkillLevel>();
        /// <summary>
        /// Maps a column position in the loaded header to its field name, or to "NODEFINE" for
        /// unknown headers. Both the parser and the writer index cells through it.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// Records are keyed by reference here, because the record class does not override Equals
        /// or GetHashCode. Each parsed row is its own key, and rows with identical values never
        /// share an entry. The list holds the column indexes whose numeric cell was blank in the
        /// file, so SaveToFile can write them back blank instead of as "0".
        /// </summary>
        private Dictionary<StrucCTblSkillLevel, List<int>> spaceList = new Dictionary<StrucCTblSkillLevel, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblSkillLevel, string[]> cellList = new Dictionary<StrucCTblSkillLevel, string[]>();
        /// <summary>
        /// Holds every line of the last load, including the leading line and the header that
        /// SaveToFile copies back.
        /// </summary>
        private List<string> oVecLines;

        /// <summary>
        /// The known column names, in field order. Header cells not found here are treated as
        /// unknown, and a header whose count differs from this list only triggers a log message.
        /// </summary>
        public List<string> keyList = new List<string>() {
            "skillid",//技能ID
            "Description",//暂时不用
            "Note",//备注
            "BaseDescription",//基础描述
            "LanguageName",//名字中文字段，切换语言功能启用
            "LanguageDescription",//描述中文字段，切换语言功能启用
            "BtnDesc",//技能按钮显示描述
            "IsShow",//技能按钮是否显示
            "type",//技能类型（1防2攻3冲撞4回复5控制6易伤7其他8-虚拟技能）
            "skilltype",//技能类型枚举
            "skillHitType",//技能材质枚举（1突击2机械3精英4英雄）
            "FightCalc",//是否计算PVE积分
            "SFightScore",//pvpai施放技能计算积分
            "Atlas",//图集ID格式为图片名加版本的md5
            "Icon",//图片
            "collectEnergy",//能量
            "costCollectEnergyStage",//消耗能量阶
            "collectEnergyStage",//产能量阶
            "CostHp",//消耗战斗期间HP
            "CostMp",//消耗MP
            "DecreaseCD",//减CD技能
            "CD",//CD
            "ChargeTimes",//能够充能的层数
            "CDInterval",//CD充能间隔
            "shareCD",//共享CD技能
            "InitCD",//战斗开始时初始cd
            "JHlevel",//解锁战斗等级
            "Stage",//解锁战斗阶段
            "TPlevel",//解锁通票等级
            "DevelopID",//解锁列表ID
            "Maxlevel",//培养等级
            "BringBuffID",//带的Buff表
            "EleType",//属性(0物理1火2冰3电)
            "PassiveAttr",//被动的属性列表
            "MassValue",//引导槽基础量
            "MassWeight",//引导槽攻击加成系数
            "MaxHpPercentDamage",//触发回合造成的敌方HP百分比伤害
            "HitAddEnergy",//攻击行为增加能量（阶，量）
            "BeHitAddEnergy",//被攻击行为增加能量（阶，量）
            "HitAddBlueEnergy",//命中增加缓存条值
            "HitAddBlueEnergyMax",//命中增加缓存条阈值
            "HurtSteadyShieldValue",//对敌人造成伤害显示的稳定护盾值
            "DamageAbility",//技能基础伤害
            "Damage",//技能伤害格式
            "PVPDamage",//pvp技能伤害百分比
            "index1",//技能结构1
            "index2",//技能结构2
            "index3",//技能结构3
            "index4",//技能结构4
            "index5",//技能结构5
            "index6",//技能结构6
            "index7",//技能结构7
            "index8",//技能结构8
            "index9",//技能结构9
            "index10",//技能结构10
            "index11",//技能结构11
            "index12",//技能结构12
            "index13",//技能结构13
            "index14",//技能结构14
            "indexScore",//boss伤害积分
            "indexProtectPoint",//boss保护积分
            "CommanderId",//指挥官ID
            "ContinueOnSwitchHero",//是否继续读条与cd
            "ExplorSkillId",//配置卡牌加成攻击力为X%
            "ChargeId",//充能技能ID
            "ObjType",//目标类型
            "ObjFindCondition",//目标过滤条件
            "TriggerEventType",//触发类型（0自身为目标1目标为目标2目标为自身）
            "TriggerEventName",//触发类型（0自身为目标1目标为目标2目标为自身）
            "TriggerEventParam",//触发类型（0自身为目标1目标为目标2目标为自身）
            "OnceAgainSkill",//再次释放技能参数
            "RelationSkillID",//关联技能ID
            "ChangeAction",//变身时替换技能
            "TeamVisible",//是否队友可见
        };
        public StringBuilder sb;

        /// <summary>
        /// Set by PreLoadFileBundle or by a disk read, and cleared after each load that succeeds or
        /// stops on a repeated skill ID.
        /// </summary>
        private byte[] textBytes;

        /// <summary>
        /// 异步加载数据文件的文本格式(*.txt)
        /// </summary>
        /// <param name="path">文件路径</param>
        /// <param name="area">地区</param>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            // The area is substituted the same way as in LoadFromFile, so both paths resolve the
            // same table name. The path argument is not used here.
            var name = m_strFile.Replace("$area$", area);
            // The result arrives in a callback. Calling LoadFromFile before it runs reads from
            // disk instead.
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(name, (bytes) =>
            {
                // The bytes are only stored, not parsed. A later LoadFromFile call consumes them
                // and skips the disk read.
                this.textBytes = bytes;
                // The callback receives m_strFile, not the area-substituted name.
                callback?.Invoke(m_strFile);
            });
        }

        /// <summary>
        /// 加载数据文件的文本格式(*.txt)
        /// </summary>
        /// <param name="path">文件路径</param>
        /// <param name="area">地区</param>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            // 清空现有数据
            m_hTblSkillLevel.Clear();
            anIndex.Clear();
            // Both maps are cleared before parsing. Without this, a reload would report every
            // existing ID as a duplicate, and spaceList would keep records from the previous load.
            spaceList.Clear();
            cellList.Clear();

            // 读取txt数据
            oVecLines = new List<string>();
            // The "$area$" placeholder is replaced with the area. When m_strFile contains no
            // placeholder, name equals m_strFile unchanged.
            var name = m_strFile.Replace("$area$", area);
            // Bytes left by PreLoadFileBundle take priority over the disk file. The table helper
            // is asked for the txt file only when nothing was preloaded or the last load cleared
            // them.
            if (this.textBytes == null)
            {
                this.textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, name);
                // filePath is set only when the bytes come from disk. After a bundle-only load it
                // keeps whatever an earlier disk load left, and it may stay null, which makes
                // SaveToFile do nothing. Substring(9) drops the first nine characters of name. For
                // example, "gamedata/tbdata/table/skilllevel" becomes "tbdata/table/skilllevel",
                // and with path "D:/data/" the result is "D:/data/tbdata/table/skilllevel.txt". A
                // name shorter than nine characters throws.
                filePath = path + name.Substring(9) + ".txt";
            }
            if (this.textBytes == null)
                return false;

            Stream stream = new MemoryStream(this.textBytes);
            // With no encoding given, StreamReader detects a byte order mark. This lets it read
            // the UTF-16 file that SaveToFile writes, as well as UTF-8 input.
            StreamReader reader = new StreamReader(stream);
            string oneLine = reader.ReadLine();
            // The first line is stored even when it is null, which is the case for an empty
            // buffer. The list then has one entry and oVecLines[1] below throws. The file must
            // therefore have at least two lines: a leading line that is kept verbatim and is never
            // parsed, followed by the header.
            oVecLines.Add(oneLine);
            // The loop stops at the first null, which marks end of stream. Every non-null line is
            // kept, including blank ones, so row numbers stay aligned with the file.
            while (oneLine != null)
            {
                oneLine = reader.ReadLine();
                // The reported row is 1-based and counts the line just read, so the third line of
                // the file is reported as row 3. The blank line is still added, but skipped as a
                // row.
                if (oneLine != null && string.IsNullOrEmpty(oneLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count+1);
                if (oneLine != null)
                    oVecLines.Add(oneLine);
            }
            // Closing the reader also closes the MemoryStream. The bytes themselves stay in
            // textBytes until the load returns.
            reader.Close();

            // 解析表头对应的Index
            var key = oVecLines[1].Split('\t');
            // A mismatch in column count is only logged and loading continues. Columns are matched
            // by header name, not by position, so the file's column order may differ from keyList.
            if (key.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Editor, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            // The header is split on tabs only. A trailing tab in the header yields one extra
            // empty column name, which is mapped to "NODEFINE".
            for (uint i = 0; i < key.Length; ++i)
            {
                var vk = key[i];
                // An unknown header is mapped to "NODEFINE". Its cells are kept on load, and on
                // save they are written back, so their content is carried through a
                // round trip.
                if (!keyList.Contains(vk))
                {
                    LSLog.Log(LSLogTag.Editor, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, key[i]));
                    vk = "NODEFINE";
                }
                // anIndex is cleared at the start of each load.
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = vk;
                }
                else
                {
                    anIndex.Add((int)i, vk);
                }
            }

            // 每一行数据都解析
            for (uint i = 2; i < oVecLines.Count; ++i)
            {
                // Data rows start at list index 2, after the leading line and the header. Errors
                // report i+1 so the numbers match the file's 1-based line numbers.
                var record = oVecLines[(int) i];
                if (string.IsNullOrEmpty(record.Trim())) continue;
                // Cells are split on tabs with no quoting, so a tab inside a text value starts a
                // new column.
                var col = record.Split('\t');
                // A new record per row. Its reference is also the spaceList key for that row, so
                // it must not be replaced after blanks are recorded.
                var trans = new StrucCTblSkillLevel();

                // 每一列数据都解析
                var colIndex = 0;
                foreach (var oneCell in col)
                {
                    // Cells beyond the last header column are ignored. A row with fewer cells than
                    // the header leaves the remaining fields at their defaults: null for strings
                    // and 0 for ints, with no spaceList entry.
                    if (colIndex > anIndex.Count - 1)
                    {
                        break;
                    }

                    // Each cell is interpreted by the header name at its position. The quoted
                    // names must match the keyList entries exactly, including case.
                    switch (anIndex[colIndex])
                    {
                        case "skillid"://技能ID
                        {
                            // An empty cell is handled apart from a bad one. Only an empty cell is
                            // recorded as blank for round-tripping; an unparsable one is logged.
                            if (oneCell.Length > 0)
                            {
                                // When parsing fails, TryParse still writes 0 into the out field.
                                // The record then holds 0 and the error is logged, but the row is
                                // kept.
                                if (!int.TryParse(oneCell, out trans.m_nskillid))
                                {
                                    // Reached only for a non-empty cell that is not a valid int,
                                    // such as "1.5" or a value beyond the int range like
                                    // "3000000000". The column name in the message is the field
                                    // name without the "m_" prefix.
                                    if (!string.IsNullOrEmpty(oneCell))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nskillid");
                                }
                            }
                            else
                            {
                                // A blank numeric cell becomes 0 in the record, but its column
                                // index is stored in spaceList under this row's record. Without
                                // that, saving would turn the blank into a literal "0". A cell
                                // that is present but fails to parse is not stored here, so it is
                                // saved as "0".
                                trans.m_nskillid = 0;
                                List<int> cnt;
                                // One list per record collects every blank numeric column of that
                                // row. The list is created on the first blank and appended to
                                // afterwards.
                                if (spaceList.TryGetValue(trans, out cnt))
                                {
                                    cnt.Add(colIndex);
                                }
                                else
                                {
                                    cnt = new List<int>();
                                    cnt.Add(colIndex);
                                    spaceList.Add(trans, cnt);
                                }
                            }
                        }
                            break;
                        case "Description"://暂时不用
                        {
                            // A string cell is stored only when its column index lies within the
                            // header read in this load. It is stored as is, with no trimming, and
                            // an empty cell becomes an empty string, not null.
                            if (key.Length > colIndex)
                            {
                                trans.m_strDescription = oneCell;
                            }
                        }
                            break;
                        case "Note"://备注
                        {
                            if (key.Length > colIndex)
                            {
                                trans.m_strNote = oneCell;
                            }
                        }
                            break;
                        case "BaseDescription"://基础描述
                        {
                            if (key.Length > colIndex)
                            {
                                trans.m_strBaseDescription = oneCell;
                            }
                        }
                            break;
                        case "LanguageName"://名字中文字段，切换语言功能启用
                        {
                            if (key.Length > colIndex)
                            {
                                trans.m_strLanguageName = oneCell;
                            }
                        }
                            break;
                        case "LanguageDescription"://描述中文字段，切换语言功能启用
                        {
                            if (key.Length > colIndex)
                            {
                                trans.m_strLanguageDescription = oneCell;
                            }
                        }
                            break;
                        case "BtnDesc"://技能按钮显示描述
                        {
                            if (key.Length > colIndex)
                            {
                                trans.m_strBtnDesc = oneCell;
                            }
                        }
                            break;
                        case "IsShow"://技能按钮是否显示
                        {
                            if (oneCell.Length > 0)
                            {
                                if (!int.TryParse(oneCell, out trans.m_nIsShow))
                                {
                                    if (!string.IsNullOrEmpty(oneCell))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nIsShow");
                                }
                            }
                            else
                            {
                                trans.m_nIsShow = 0;
                                List<int> cnt;
                                if (spaceList.TryGetValue(trans, out cnt))
                                {
                                    cnt.Add(colIndex);
                                }
                                else
                                {
                                    cnt = new List<int>();
                                    cnt.Add(colIndex);
                                    spaceList.Add(trans, cnt);
                                }
                            }
                        }
                            break;
                        case "type"://技能类型（1防2攻3冲撞4回复5控制6易伤7其他8-虚拟技能）
                        {
                            if (oneCell.Length > 0)
                            {
                                if (!int.TryParse(oneCell, out trans.m_ntype))
                                {
                                    if (!string.IsNullOrEmpty(oneCell))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "ntype");
                                }
                            }
                            else
                            {
                                trans.m_ntype = 0;
                                List<int> cnt;
                                if (spaceList.TryGetValue(trans, out cnt))
                                {
                                    cnt.Add(colIndex);
                                }
                                else
                                {
                                    cnt = new List<int>();
                                    cnt.Add(colIndex);
                                    spaceList.Add(trans, cnt);
                                }
                            }
                        }
                            break;
                        case "skilltype"://技能类型枚举
                        {
                            if (oneCell.Length > 0)
                            {
                                if (!int.TryParse(oneCell, out trans.m_nskilltype))
                                {
                                    if (!string.IsNullOrEmpty(oneCell))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nskilltype");
                                }
                            }
                            else
                            {
                                trans.m_nskilltype = 0;
                                List<int> cnt;
                                if (spaceList.TryGetValue(trans, out cnt))
                                {
                                    cnt.Add(colIndex);
                                }
                                else
                                {
                                    cnt = new List<int>();
                                    cnt.Add(colIndex);
                                    spaceList.Add(trans, cnt);
                                }
                            }
                        }
                            break;
                        case "skillHitType"://技能材质枚举（1突击2机械3精英4英雄）
                        {
                            if (oneCell.Length > 0)
                            {
                                if (!int.TryParse(oneCell, out trans.m_nskillHitType))
                                {
                                    if (!string.IsNullOrEmpty(oneCell))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nskillHitType");
                                }
                            }
                            else
                            {
                                trans.m_nskillHitType = 0;
                                List<int> cnt;
                                if (spaceList.TryGetValue(trans, out cnt))
                                {
                                    cnt.Add(colIndex);
                                }
                                else
                                {
                                    cnt = new List<int>();
                                    cnt.Add(colIndex);
                                    spaceList.Add(trans, cnt);
                                }
                            }
                        }
                            break;
                        case "FightCalc"://是否计算PVE积分
                        {
                            if (oneCell.Length > 0)
                            {
                                if (!int.TryParse(oneCell, out trans.m_nFightCalc))
                                {
                                    if (!string.IsNullOrEmpty(oneCell))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nFightCalc");
                                }
                            }
                            else
                            {
                                trans.m_nFightCalc = 0;
                                List<int> cnt;
                                if (spaceList.TryGetValue(trans, out cnt))
                                {
                                    cnt.Add(colIndex);
                                }
                                else
                                {
                                    cnt = new List<int>();
                                    cnt.Add(colIndex);
                                    spaceList.Add(trans, cnt);
                                }
                            }
                        }
                            break;
                        case "SFightScore"://pvpai施放技能计算积分
                        {
                            if (oneCell.Length > 0)
                            {
                                if (!int.TryParse(oneCell, out trans.m_nSFightScore))
                                {
                                    if (!string.IsNullOrEmpty(oneCell))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nSFightScore");
                                }
                            }
                            else
                            {
                                trans.m_nSFightScore = 0;
                                List<int> cnt;
                                if (spaceList.TryGetValue(trans, out cnt))
                                {
                                    cnt.Add(colIndex);
                                }
                                else
                                {
                                    cnt = new List<int>();
                                    cnt.Add(colIndex);
                                    spaceList.Add(trans, cnt);
                                }
                            }
                        }
                            break;
                        case "Atlas"://图集ID格式为图片名加版本的md5
                        {
                            if (key.Length > colIndex)
                            {
                                trans.m_strAtlas = oneCell;
                            }
                        }
                            break;
                        case "Icon"://图片
                        {
                            if (key.Length > colIndex)
                            {
                                trans.m_strIcon = oneCell;
                            }
                        }
                            break;
                        case "collectEnergy"://能量
                        {
                            if (oneCell.Length > 0)
                            {
                                if (!int.TryParse(oneCell, out trans.m_ncollectEnergy))
                                {
                                    if (!string.IsNullOrEmpty(oneCell))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "ncollectEnergy");
                                }
                            }
                            else
                            {
                                trans.m_ncollectEnergy = 0;
                                List<int> cnt;
                                if (spaceList.TryGetValue(trans, out cnt))
                                {
                                    cnt.Add(colIndex);
                                }
                                else
                                {
                                    cnt = new List<int>();
                                    cnt.Add(colIndex);
                                    spaceList.Add(trans, cnt);
                                }
                            }
                        }
                            break;
                        case "costCollectEnergyStage"://消耗能量阶
                        {
                            if (oneCell.Length > 0)
                            {
                                if (!int.TryParse(oneCell, out trans.m_ncostCollectEnergyStage))
                                {
                                    if (!string.IsNullOrEmpty(oneCell))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "ncostCollectEnergyStage");
                                }
                            }
                            else
                            {
                                trans.m_ncostCollectEnergyStage = 0;
                                List<int> cnt;
                                if (spaceList.TryGetValue(trans, out cnt))
                                {
                                    cnt.Add(colIndex);
                                }
                                else
                                {
                                    cnt = new List<int>();
                                    cnt.Add(colIndex);
                                    spaceList.Add(trans, cnt);
                                }
                            }
                        }
                            break;
                        case "collectEnergyStage"://产能量阶
                        {
                            if (oneCell.Length > 0)
                            {
                                if (!int.TryParse(oneCell, out trans.m_ncollectEnergyStage))
                                {
                                    if (!string.IsNullOrEmpty(oneCell))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "ncollectEnergyStage");
                                }
                            }
                            else
                            {
                                trans.m_ncollectEnergyStage = 0;
                                List<int> cnt;
                                if (spaceList.TryGetValue(trans, out cnt))
                                {
                                    cnt.Add(colIndex);
                                }
                                else
                                {
                                    cnt = new List<int>();
                                    cnt.Add(colIndex);
                                    spaceList.Add(trans, cnt);
                                }
                            }
                        }
                            break;
                        case "CostHp"://消耗战斗期间HP
                        {
                            if (oneCell.Length > 0)
                            {
                                if (!int.TryParse(oneCell, out trans.m_nCostHp))
                                {
                                    if (!string.IsNullOrEmpty(oneCell))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nCostHp");
                                }
                            }
                            else
                            {
                                trans.m_nCostHp = 0;
                                List<int> cnt;
                                if (spaceList.TryGetValue(trans, out cnt))
                                {
                                    cnt.Add(colIndex);
                                }
                                else
                                {
                                    cnt = new List<int>();
                                    cnt.Add(colIndex);
                                    spaceList.Add(trans, cnt);
                                }
                            }
                        }
                            break;
                        case "CostMp"://消耗MP
                        {
                            if (oneCell.Length > 0)
                            {
                                if (!int.TryParse(oneCell, out trans.m_nCostMp))
                                {
                                    if (!string.IsNullOrEmpty(oneCell))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nCostMp");
                                }
                            }
                            else
                            {
                                trans.m_nCostMp = 0;
                                List<int> cnt;
                                if (spaceList.TryGetValue(trans, out cnt))
                                {
                                    cnt.Add(colIndex);
                                }
                                else
                                {
                                    cnt = new List<int>();
                                    cnt.Add(colIndex);
                                    spaceList.Add(trans, cnt);
                                }
                            }
                        }
                            break;
                        case "DecreaseCD"://减CD技能
                        {
                            if (key.Length > colIndex)
                            {
                                trans.m_strDecreaseCD = oneCell;
                            }
                        }
                            break;
                        case "CD"://CD
                        {
                            if (oneCell.Length > 0)
                            {
                                if (!int.TryParse(oneCell, out trans.m_nCD))
                                {
                                    if (!string.IsNullOrEmpty(oneCell))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nCD");
                                }
                            }
                            else
                            {
                                trans.m_nCD = 0;
                                List<int> cnt;
                                if (spaceList.TryGetValue(trans, out cnt))
                                {
                                    cnt.Add(colIndex);
                                }
                                else
                                {
                                    cnt = new List<int>();
                                    cnt.Add(colIndex);
                                    spaceList.Add(trans, cnt);
                                }
                            }
                        }
                            break;
                        case "ChargeTimes"://能够充能的层数
                        {
                            if (oneCell.Length > 0)
                            {
                                if (!int.TryParse(oneCell, out trans.m_nChargeTimes))
                                {
                                    if (!string.IsNullOrEmpty(oneCell))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nChargeTimes");
                                }
                            }
                            else
                            {
                                trans.m_nChargeTimes = 0;
                                List<int> cnt;
                                if (spaceList.TryGetValue(trans, out cnt))
                                {
                                    cnt.Add(colIndex);
                                }
                                else
                                {
                                    cnt = new List<int>();
                                    cnt.Add(colIndex);
                                    spaceList.Add(trans, cnt);
                                }
                            }
                        }
                            break;
                        case "CDInterval"://CD充能间隔
                        {
                            if (oneCell.Length > 0)
                            {
                                if (!int.TryParse(oneCell, out trans.m_nCDInterval))
                                {
                                    if (!string.IsNullOrEmpty(oneCell))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nCDInterval");
                                }
                            }
                            else
                            {
                                trans.m_nCDInterval = 0;
                                List<int> cnt;
                                if (spaceList.TryGetValue(trans, out cnt))
                                {
                                    cnt.Add(colIndex);
                                }
                                else
                                {
                                    cnt = new List<int>();
                                    cnt.Add(colIndex);
                                    spaceList.Add(trans, cnt);
                                }
                            }
                        }
                            break;
                        case "shareCD"://共享CD技能
                        {
                            if (key.Length > colIndex)
                            {
                                trans.m_strshareCD = oneCell;
                            }
                        }
                            break;
                        case "InitCD"://战斗开始时初始cd
                        {
                            if (oneCell.Length > 0)
                            {
                                if (!int.TryParse(oneCell, out trans.m_nInitCD))
                                {
                                    if (!string.IsNullOrEmpty(oneCell))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nInitCD");
                                }
                            }
                            else
                            {
                                trans.m_nInitCD = 0;
                                List<int> cnt;
                                if (spaceList.TryGetValue(trans, out cnt))
                                {
                                    cnt.Add(colIndex);
                                }
                                else
                                {
                                    cnt = new List<int>();
                                    cnt.Add(colIndex);
                                    spaceList.Add(trans, cnt);
                                }
                            }
                        }
                            break;
                        case "JHlevel"://解锁战斗等级
                        {
                            if (oneCell.Length > 0)
                            {
                                if (!int.TryParse(oneCell, out trans.m_nJHlevel))
                                {
                                    if (!string.IsNullOrEmpty(oneCell))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nJHlevel");
                                }
                            }
                            else
                            {
                                trans.m_nJHlevel = 0;
                                List<int> cnt;
                                if (spaceList.TryGetValue(trans, out cnt))
                                {
                                    cnt.Add(colIndex);
                                }
                                else
                                {
                                    cnt = new List<int>();
                                    cnt.Add(colIndex);
                                    spaceList.Add(trans, cnt);
                                }
                            }
                        }
                            break;
                        case "Stage"://解锁战斗阶段
                        {
                            if (oneCell.Length > 0)
                            {
                                if (!int.TryParse(oneCell, out trans.m_nStage))
                                {
                                    if (!string.IsNullOrEmpty(oneCell))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nStage");
                                }
                            }
                            else
                            {
                                trans.m_nStage = 0;
                                List<int> cnt;
                                if (spaceList.TryGetValue(trans, out cnt))
                                {
                                    cnt.Add(colIndex);
                                }
                                else
                                {
                                    cnt = new List<int>();
                                    cnt.Add(colIndex);
                                    spaceList.Add(trans, cnt);
                                }
                            }
                        }
                            break;
                        case "TPlevel"://解锁通票等级
                        {
                            if (oneCell.Length > 0)
                            {
                                if (!int.TryParse(oneCell, out trans.m_nTPlevel))
                                {
                                    if (!string.IsNullOrEmpty(oneCell))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nTPlevel");
                                }
                            }
                            else
                            {
                                trans.m_nTPlevel = 0;
                                List<int> cnt;
                                if (spaceList.TryGetValue(trans, out cnt))
                                {
                                    cnt.Add(colIndex);
                                }
                                else
                                {
                                    cnt = new List<int>();
                                    cnt.Add(colIndex);
                                    spaceList.Add(trans, cnt);
                                }
                            }
                        }
                            break;
                        case "DevelopID"://解锁列表ID
                        {
                            if (oneCell.Length > 0)
                            {
                                if (!int.TryParse(oneCell, out trans.m_nDevelopID))
                                {
                                    if (!string.IsNullOrEmpty(oneCell))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nDevelopID");
                                }
                            }
                            else
                            {
                                trans.m_nDevelopID = 0;
                                List<int> cnt;
                                if (spaceList.TryGetValue(trans, out cnt))
                                {
                                    cnt.Add(colIndex);
                                }
                                else
                                {
                                    cnt = new List<int>();
                                    cnt.Add(colIndex);
                                    spaceList.Add(trans, cnt);
                                }
                            }
                        }
                            break;
                        case "Maxlevel"://培养等级
                        {
                            if (oneCell.Length > 0)
                            {
                                if (!int.TryParse(oneCell, out trans.m_nMaxlevel))
                                {
                                    if (!string.IsNullOrEmpty(oneCell))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nMaxlevel");
                                }
                            }
                            else
                            {
                                trans.m_nMaxlevel = 0;
                                List<int> cnt;
                                if (spaceList.TryGetValue(trans, out cnt))
                                {
                                    cnt.Add(colIndex);
                                }
                                else
                                {
                                    cnt = new List<int>();
                                    cnt.Add(colIndex);
                                    spaceList.Add(trans, cnt);
                                }
                            }
                        }
                            break;
                        case "BringBuffID"://带的Buff表
                        {
                            if (key.Length > colIndex)
                            {
                                trans.m_strBringBuffID = oneCell;
                            }
                        }
                            break;
                        case "EleType"://属性(0物理1火2冰3电)
                        {
                            if (oneCell.Length > 0)
                            {
                                if (!int.TryParse(oneCell, out trans.m_nEleType))
                                {
                                    if (!string.IsNullOrEmpty(oneCell))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nEleType");
                                }
                            }
                            else
                            {
                                trans.m_nEleType = 0;
                                List<int> cnt;
                                if (spaceList.TryGetValue(trans, out cnt))
                                {
                                    cnt.Add(colIndex);
                                }
                                else
                                {
                                    cnt = new List<int>();
                                    cnt.Add(colIndex);
                                    spaceList.Add(trans, cnt);
                                }
                            }
                        }
                            break;
                        case "PassiveAttr"://被动的属性列表
                        {
                            if (key.Length > colIndex)
                            {
                                trans.m_strPassiveAttr = oneCell;
                            }
                        }
                            break;
                        case "MassValue"://引导槽基础量
                        {
                            if (oneCell.Length > 0)
                            {
                                if (!int.TryParse(oneCell, out trans.m_nMassValue))
                                {
                                    if (!string.IsNullOrEmpty(oneCell))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nMassValue");
                                }
                            }
                            else
                            {
                                trans.m_nMassValue = 0;
                                List<int> cnt;
                                if (spaceList.TryGetValue(trans, out cnt))
                                {
                                    cnt.Add(colIndex);
                                }
                                else
                                {
                                    cnt = new List<int>();
                                    cnt.Add(colIndex);
                                    spaceList.Add(trans, cnt);
                                }
                            }
                        }
                            break;
                        case "MassWeight"://引导槽攻击加成系数
                        {
                            if (key.Length > colIndex)
                            {
                                trans.m_strMassWeight = oneCell;
                            }
                        }
                            break;
                        case "MaxHpPercentDamage"://触发回合造成的敌方HP百分比伤害
                        {
                            if (oneCell.Length > 0)
                            {
                                if (!int.TryParse(oneCell, out trans.m_nMaxHpPercentDamage))
                                {
                                    if (!string.IsNullOrEmpty(oneCell))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nMaxHpPercentDamage");
                                }
                            }
                            else
                            {
                                trans.m_nMaxHpPercentDamage = 0;
                                List<int> cnt;
                                if (spaceList.TryGetValue(trans, out cnt))
                                {
                                    cnt.Add(colIndex);
                                }
                                else
                                {
                                    cnt = new List<int>();
                                    cnt.Add(colIndex);
                                    spaceList.Add(trans, cnt);
                                }
                            }
                        }
                            break;
                        case "HitAddEnergy"://攻击行为增加能量（阶，量）
                        {
                            if (key.Length > colIndex)
                            {
                                trans.m_strHitAddEnergy = oneCell;
                            }
                        }
                            break;
                        case "BeHitAddEnergy"://被攻击行为增加能量（阶，量）
                        {
                            if (key.Length > colIndex)
                            {
                                trans.m_strBeHitAddEnergy = oneCell;
                            }
                        }
                            break;
                        case "HitAddBlueEnergy"://命中增加缓存条值
                        {
                            if (oneCell.Length > 0)
                            {
                                if (!int.TryParse(oneCell, out trans.m_nHitAddBlueEnergy))
                                {
                                    if (!string.IsNullOrEmpty(oneCell))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nHitAddBlueEnergy");
                                }
                            }
                            else
                            {
                                trans.m_nHitAddBlueEnergy = 0;
                                List<int> cnt;
                                if (spaceList.TryGetValue(trans, out cnt))
                                {
                                    cnt.Add(colIndex);
                                }
                                else
                                {
                                    cnt = new List<int>();
                                    cnt.Add(colIndex);
                                    spaceList.Add(trans, cnt);
                                }
                            }
                        }
                            break;
                        case "HitAddBlueEnergyMax"://命中增加缓存条阈值
                        {
                            if (oneCell.Length > 0)
                            {
                                if (!int.TryParse(oneCell, out trans.m_nHitAddBlueEnergyMax))
                                {
                                    if (!string.IsNullOrEmpty(oneCell))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nHitAddBlueEnergyMax");
                                }
                            }
                            else
                            {
                                trans.m_nHitAddBlueEnergyMax = 0;
                                List<int> cnt;
                                if (spaceList.TryGetValue(trans, out cnt))
                                {
                                    cnt.Add(colIndex);
                                }
                                else
                                {
                                    cnt = new List<int>();
                                    cnt.Add(colIndex);
                                    spaceList.Add(trans, cnt);
                                }
                            }
                        }
                            break;
                        case "HurtSteadyShieldValue"://对敌人造成伤害显示的稳定护盾值
                        {
                            if (key.Length > colIndex)
                            {
                                trans.m_strHurtSteadyShieldValue = oneCell;
                            }
                        }
                            break;
                        case "DamageAbility"://技能基础伤害
                        {
                            if (key.Length > colIndex)
                            {
                                trans.m_strDamageAbility = oneCell;
                            }
                        }
                            break;
                        case "Damage"://技能伤害格式
                        {
                            if (key.Length > colIndex)
                            {
                                trans.m_strDamage = oneCell;
                            }
                        }
                            break;
                        case "PVPDamage"://pvp技能伤害百分比
                        {
                            if (key.Length > colIndex)
                            {
                                trans.m_strPVPDamage = oneCell;
                            }
                        }
                            break;
                        case "index1"://技能结构1
                        {
                            if (key.Length > colIndex)
                            {
                                trans.m_strindex1 = oneCell;
                            }
                        }
                            break;
                        case "index2"://技能结构2
                        {
                            if (key.Length > colIndex)
                            {
                                trans.m_strindex2 = oneCell;
                            }
                        }
                            break;
                        case "index3"://技能结构3
                        {
                            if (key.Length > colIndex)
                            {
                                trans.m_strindex3 = oneCell;
                            }
                        }
                            break;
                        case "index4"://技能结构4
                        {
                            if (key.Length > colIndex)
                            {
                                trans.m_strindex4 = oneCell;
                            }
                        }
                            break;
                        case "index5"://技能结构5
                        {
                            if (key.Length > colIndex)
                            {
                                trans.m_strindex5 = oneCell;
                            }
                        }
                            break;
                        case "index6"://技能结构6
                        {
                            if (key.Length > colIndex)
                            {
                                trans.m_strindex6 = oneCell;
                            }
                        }
                            break;
                        case "index7"://技能结构7
                        {
                            if (key.Length > colIndex)
                            {
                                trans.m_strindex7 = oneCell;
                            }
                        }
                            break;
                        case "index8"://技能结构8
                        {
                            if (key.Length > colIndex)
                            {
                                trans.m_strindex8 = oneCell;
                            }
                        }
                            break;
                        case "index9"://技能结构9
                        {
                            if (key.Length > colIndex)
                            {
                                trans.m_strindex9 = oneCell;
                            }
                        }
                            break;
                        case "index10"://技能结构10
                        {
                            if (key.Length > colIndex)
                            {
                                trans.m_strindex10 = oneCell;
                            }
                        }
                            break;
                        case "index11"://技能结构11
                        {
                            if (key.Length > colIndex)
                            {
                                trans.m_strindex11 = oneCell;
                            }
                        }
                            break;
                        case "index12"://技能结构12
                        {
                            if (key.Length > colIndex)
                            {
                                trans.m_strindex12 = oneCell;
                            }
                        }
                            break;
                        case "index13"://技能结构13
                        {
                            if (key.Length > colIndex)
                            {
                                trans.m_strindex13 = oneCell;
                            }
                        }
                            break;
                        case "index14"://技能结构14
                        {
                            if (key.Length > colIndex)
                            {
                                trans.m_strindex14 = oneCell;
                            }
                        }
                            break;
                        case "indexScore"://boss伤害积分
                        {
                            if (oneCell.Length > 0)
                            {
                                if (!int.TryParse(oneCell, out trans.m_nindexScore))
                                {
                                    if (!string.IsNullOrEmpty(oneCell))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nindexScore");
                                }
                            }
                            else
                            {
                                trans.m_nindexScore = 0;
                                List<int> cnt;
                                if (spaceList.TryGetValue(trans, out cnt))
                                {
                                    cnt.Add(colIndex);
                                }
                                else
                                {
                                    cnt = new List<int>();
                                    cnt.Add(colIndex);
                                    spaceList.Add(trans, cnt);
                                }
                            }
                        }
                            break;
                        case "indexProtectPoint"://boss保护积分
                        {
                            if (oneCell.Length > 0)
                            {
                                if (!int.TryParse(oneCell, out trans.m_nindexProtectPoint))
                                {
                                    if (!string.IsNullOrEmpty(oneCell))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nindexProtectPoint");
                                }
                            }
                            else
                            {
                                trans.m_nindexProtectPoint = 0;
                                List<int> cnt;
                                if (spaceList.TryGetValue(trans, out cnt))
                                {
                                    cnt.Add(colIndex);
                                }
                                else
                                {
                                    cnt = new List<int>();
                                    cnt.Add(colIndex);
                                    spaceList.Add(trans, cnt);
                                }
                            }
                        }
                            break;
                        case "CommanderId"://指挥官ID
                        {
                            if (oneCell.Length > 0)
                            {
                                if (!int.TryParse(oneCell, out trans.m_nCommanderId))
                                {
                                    if (!string.IsNullOrEmpty(oneCell))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nCommanderId");
                                }
                            }
                            else
                            {
                                trans.m_nCommanderId = 0;
                                List<int> cnt;
                                if (spaceList.TryGetValue(trans, out cnt))
                                {
                                    cnt.Add(colIndex);
                                }
                                else
                                {
                                    cnt = new List<int>();
                                    cnt.Add(colIndex);
                                    spaceList.Add(trans, cnt);
                                }
                            }
                        }
                            break;
                        case "ContinueOnSwitchHero"://是否继续读条与cd
                        {
                            if (oneCell.Length > 0)
                            {
                                if (!int.TryParse(oneCell, out trans.m_nContinueOnSwitchHero))
                                {
                                    if (!string.IsNullOrEmpty(oneCell))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nContinueOnSwitchHero");
                                }
                            }
                            else
                            {
                                trans.m_nContinueOnSwitchHero = 0;
                                List<int> cnt;
                                if (spaceList.TryGetValue(trans, out cnt))
                                {
                                    cnt.Add(colIndex);
                                }
                                else
                                {
                                    cnt = new List<int>();
                                    cnt.Add(colIndex);
                                    spaceList.Add(trans, cnt);
                                }
                            }
                        }
                            break;
                        case "ExplorSkillId"://配置卡牌加成攻击力为X%
                        {
                            if (oneCell.Length > 0)
                            {
                                if (!int.TryParse(oneCell, out trans.m_nExplorSkillId))
                                {
                                    if (!string.IsNullOrEmpty(oneCell))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nExplorSkillId");
                                }
                            }
                            else
                            {
                                trans.m_nExplorSkillId = 0;
                                List<int> cnt;
                                if (spaceList.TryGetValue(trans, out cnt))
                                {
                                    cnt.Add(colIndex);
                                }
                                else
                                {
                                    cnt = new List<int>();
                                    cnt.Add(colIndex);
                                    spaceList.Add(trans, cnt);
                                }
                            }
                        }
                            break;
                        case "ChargeId"://充能技能ID
                        {
                            if (oneCell.Length > 0)
                            {
                                if (!int.TryParse(oneCell, out trans.m_nChargeId))
                                {
                                    if (!string.IsNullOrEmpty(oneCell))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nChargeId");
                                }
                            }
                            else
                            {
                                trans.m_nChargeId = 0;
                                List<int> cnt;
                                if (spaceList.TryGetValue(trans, out cnt))
                                {
                                    cnt.Add(colIndex);
                                }
                                else
                                {
                                    cnt = new List<int>();
                                    cnt.Add(colIndex);
                                    spaceList.Add(trans, cnt);
                                }
                            }
                        }
                            break;
                        case "ObjType"://目标类型
                        {
                            if (key.Length > colIndex)
                            {
                                trans.m_strObjType = oneCell;
                            }
                        }
                            break;
                        case "ObjFindCondition"://目标过滤条件
                        {
                            if (key.Length > colIndex)
                            {
                                trans.m_strObjFindCondition = oneCell;
                            }
                        }
                            break;
                        case "TriggerEventType"://触发类型（0自身为目标1目标为目标2目标为自身）
                        {
                            if (key.Length > colIndex)
                            {
                                trans.m_strTriggerEventType = oneCell;
                            }
                        }
                            break;
                        case "TriggerEventName"://触发类型（0自身为目标1目标为目标2目标为自身）
                        {
                            if (key.Length > colIndex)
                            {
                                trans.m_strTriggerEventName = oneCell;
                            }
                        }
                            break;
                        case "TriggerEventParam"://触发类型（0自身为目标1目标为目标2目标为自身）
                        {
                            if (key.Length > colIndex)
                            {
                                trans.m_strTriggerEventParam = oneCell;
                            }
                        }
                            break;
                        case "OnceAgainSkill"://再次释放技能参数
                        {
                            if (key.Length > colIndex)
                            {
                                trans.m_strOnceAgainSkill = oneCell;
                            }
                        }
                            break;
                        case "RelationSkillID"://关联技能ID
                        {
                            if (oneCell.Length > 0)
                            {
                                if (!int.TryParse(oneCell, out trans.m_nRelationSkillID))
                                {
                                    if (!string.IsNullOrEmpty(oneCell))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nRelationSkillID");
                                }
                            }
                            else
                            {
                                trans.m_nRelationSkillID = 0;
                                List<int> cnt;
                                if (spaceList.TryGetValue(trans, out cnt))
                                {
                                    cnt.Add(colIndex);
                                }
                                else
                                {
                                    cnt = new List<int>();
                                    cnt.Add(colIndex);
                                    spaceList.Add(trans, cnt);
                                }
                            }
                        }
                            break;
                        case "ChangeAction"://变身时替换技能
                        {
                            if (key.Length > colIndex)
                            {
                                trans.m_strChangeAction = oneCell;
                            }
                        }
                            break;
                        case "TeamVisible"://是否队友可见
                        {
                            if (oneCell.Length > 0)
                            {
                                if (!int.TryParse(oneCell, out trans.m_nTeamVisible))
                                {
                                    if (!string.IsNullOrEmpty(oneCell))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i+1, "nTeamVisible");
                                }
                            }
                            else
                            {
                                trans.m_nTeamVisible = 0;
                                List<int> cnt;
                                if (spaceList.TryGetValue(trans, out cnt))
                                {
                                    cnt.Add(colIndex);
                                }
                                else
                                {
                                    cnt = new List<int>();
                                    cnt.Add(colIndex);
                                    spaceList.Add(trans, cnt);
                                }
                            }
                        }
                            break;
                        // Unknown columns are consumed without touching the record. colIndex still
                        // advances so later cells stay aligned.
                        case "NODEFINE":
                            cellList[trans] = col;
                        break;

                    }
                    // colIndex advances once per cell regardless of the branch taken. It is the
                    // position used by both the header map and spaceList.
                    ++colIndex;
                }

                // 具体的添加逻辑
                if (!_AddItem(trans.m_nskillid, trans)) { textBytes = null; return false; }
            }

            // The logged column count comes from keyList, not from the file's header, so it does
            // not reflect added or missing columns.
            LSLog.Log(LSLogTag.Editor, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));

                // The bytes are cleared after the load, as on the early return false above. The
                // next call then reads fresh data instead of reparsing a stale buffer.
                textBytes = null;

            // Returns true only when the buffer was present and every row had a unique skill ID.
            return true;
        }
        
        
        public void SaveToFile()
        {
            // Saving needs a path set by a disk load. After a bundle-only load nothing is written.
            if (string.IsNullOrEmpty(filePath)) return;
            // sb is a public field and holds the last saved text after the call.
            sb = new StringBuilder();
            // The leading line and the header are copied verbatim from the last load. SaveToFile
            // therefore requires a prior successful read; otherwise oVecLines is null or too
            // short.
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            // AppendLine uses Environment.NewLine, while data rows below end with "\r\n". On
            // Windows both are the same.
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            // Rows are written in the dictionary's enumeration order, which Dictionary does not
            // promise to match the file's original row order.
            foreach (var item in m_hTblSkillLevel)
            {
                var trans = item.Value;
                List<int> cnt;
                // The lookup succeeds only for the same record instance that was parsed, since
                // keys compare by reference. A record placed into m_hTblSkillLevel by other means
                // never matches, and all of its numeric columns are written out as numbers.
                var isContainSpace=spaceList.TryGetValue(trans, out cnt);
                // The columns follow anIndex, which is the header as read, so the saved file keeps
                // the loaded column order and width.
                for (int colIndex = 0, length = anIndex.Count; colIndex < length; colIndex++)
                {
                    // Blank numeric cells from the load are written back as empty text, so a load
                    // followed by a save keeps them blank. The tab or line end after the cell is
                    // written in the branch, because continue skips the separator step too.
                    if (isContainSpace && cnt.Contains(colIndex))
                    {
                        // The blank cell is its separator alone.
                        sb.Append(colIndex < anIndex.Count - 1 ? "\t" : "\r\n");
                        continue;
                    }

                    // Each case writes the current field value. String fields that stayed null
                    // call ToString on null and throw; this happens for a row that was shorter
                    // than the header.
                    switch (anIndex[colIndex])
                    {
                        case "skillid"://技能ID
                        {
                            // A skill ID whose cell was blank was recorded in spaceList, so it is
                            // written blank rather than as 0.
                            sb.Append(trans.m_nskillid.ToString());
                        }
                            break;
                        case "Description"://暂时不用
                        {
                            // Strings are written as stored, including empty strings. Values
                            // containing tabs or line breaks would break the row layout.
                            sb.Append(trans.m_strDescription.ToString());
                        }
                            break;
                        case "Note"://备注
                        {
                            sb.Append(trans.m_strNote.ToString());
                        }
                            break;
                        case "BaseDescription"://基础描述
                        {
                            sb.Append(trans.m_strBaseDescription.ToString());
                        }
                            break;
                        case "LanguageName"://名字中文字段，切换语言功能启用
                        {
                            sb.Append(trans.m_strLanguageName.ToString());
                        }
                            break;
                        case "LanguageDescription"://描述中文字段，切换语言功能启用
                        {
                            sb.Append(trans.m_strLanguageDescription.ToString());
                        }
                            break;
                        case "BtnDesc"://技能按钮显示描述
                        {
                            sb.Append(trans.m_strBtnDesc.ToString());
                        }
                            break;
                        case "IsShow"://技能按钮是否显示
                        {
                            sb.Append(trans.m_nIsShow.ToString());
                        }
                            break;
                        case "type"://技能类型（1防2攻3冲撞4回复5控制6易伤7其他8-虚拟技能）
                        {
                            sb.Append(trans.m_ntype.ToString());
                        }
                            break;
                        case "skilltype"://技能类型枚举
                        {
                            sb.Append(trans.m_nskilltype.ToString());
                        }
                            break;
                        case "skillHitType"://技能材质枚举（1突击2机械3精英4英雄）
                        {
                            sb.Append(trans.m_nskillHitType.ToString());
                        }
                            break;
                        case "FightCalc"://是否计算PVE积分
                        {
                            sb.Append(trans.m_nFightCalc.ToString());
                        }
                            break;
                        case "SFightScore"://pvpai施放技能计算积分
                        {
                            sb.Append(trans.m_nSFightScore.ToString());
                        }
                            break;
                        case "Atlas"://图集ID格式为图片名加版本的md5
                        {
                            sb.Append(trans.m_strAtlas.ToString());
                        }
                            break;
                        case "Icon"://图片
                        {
                            sb.Append(trans.m_strIcon.ToString());
                        }
                            break;
                        case "collectEnergy"://能量
                        {
                            sb.Append(trans.m_ncollectEnergy.ToString());
                        }
                            break;
                        case "costCollectEnergyStage"://消耗能量阶
                        {
                            sb.Append(trans.m_ncostCollectEnergyStage.ToString());
                        }
                            break;
                        case "collectEnergyStage"://产能量阶
                        {
                            sb.Append(trans.m_ncollectEnergyStage.ToString());
                        }
                            break;
                        case "CostHp"://消耗战斗期间HP
                        {
                            sb.Append(trans.m_nCostHp.ToString());
                        }
                            break;
                        case "CostMp"://消耗MP
                        {
                            sb.Append(trans.m_nCostMp.ToString());
                        }
                            break;
                        case "DecreaseCD"://减CD技能
                        {
                            sb.Append(trans.m_strDecreaseCD.ToString());
                        }
                            break;
                        case "CD"://CD
                        {
                            sb.Append(trans.m_nCD.ToString());
                        }
                            break;
                        case "ChargeTimes"://能够充能的层数
                        {
                            sb.Append(trans.m_nChargeTimes.ToString());
                        }
                            break;
                        case "CDInterval"://CD充能间隔
                        {
                            sb.Append(trans.m_nCDInterval.ToString());
                        }
                            break;
                        case "shareCD"://共享CD技能
                        {
                            sb.Append(trans.m_strshareCD.ToString());
                        }
                            break;
                        case "InitCD"://战斗开始时初始cd
                        {
                            sb.Append(trans.m_nInitCD.ToString());
                        }
                            break;
                        case "JHlevel"://解锁战斗等级
                        {
                            sb.Append(trans.m_nJHlevel.ToString());
                        }
                            break;
                        case "Stage"://解锁战斗阶段
                        {
                            sb.Append(trans.m_nStage.ToString());
                        }
                            break;
                        case "TPlevel"://解锁通票等级
                        {
                            sb.Append(trans.m_nTPlevel.ToString());
                        }
                            break;
                        case "DevelopID"://解锁列表ID
                        {
                            sb.Append(trans.m_nDevelopID.ToString());
                        }
                            break;
                        case "Maxlevel"://培养等级
                        {
                            sb.Append(trans.m_nMaxlevel.ToString());
                        }
                            break;
                        case "BringBuffID"://带的Buff表
                        {
                            sb.Append(trans.m_strBringBuffID.ToString());
                        }
                            break;
                        case "EleType"://属性(0物理1火2冰3电)
                        {
                            sb.Append(trans.m_nEleType.ToString());
                        }
                            break;
                        case "PassiveAttr"://被动的属性列表
                        {
                            sb.Append(trans.m_strPassiveAttr.ToString());
                        }
                            break;
                        case "MassValue"://引导槽基础量
                        {
                            sb.Append(trans.m_nMassValue.ToString());
                        }
                            break;
                        case "MassWeight"://引导槽攻击加成系数
                        {
                            sb.Append(trans.m_strMassWeight.ToString());
                        }
                            break;
                        case "MaxHpPercentDamage"://触发回合造成的敌方HP百分比伤害
                        {
                            sb.Append(trans.m_nMaxHpPercentDamage.ToString());
                        }
                            break;
                        case "HitAddEnergy"://攻击行为增加能量（阶，量）
                        {
                            sb.Append(trans.m_strHitAddEnergy.ToString());
                        }
                            break;
                        case "BeHitAddEnergy"://被攻击行为增加能量（阶，量）
                        {
                            sb.Append(trans.m_strBeHitAddEnergy.ToString());
                        }
                            break;
                        case "HitAddBlueEnergy"://命中增加缓存条值
                        {
                            sb.Append(trans.m_nHitAddBlueEnergy.ToString());
                        }
                            break;
                        case "HitAddBlueEnergyMax"://命中增加缓存条阈值
                        {
                            sb.Append(trans.m_nHitAddBlueEnergyMax.ToString());
                        }
                            break;
                        case "HurtSteadyShieldValue"://对敌人造成伤害显示的稳定护盾值
                        {
                            sb.Append(trans.m_strHurtSteadyShieldValue.ToString());
                        }
                            break;
                        case "DamageAbility"://技能基础伤害
                        {
                            sb.Append(trans.m_strDamageAbility.ToString());
                        }
                            break;
                        case "Damage"://技能伤害格式
                        {
                            sb.Append(trans.m_strDamage.ToString());
                        }
                            break;
                        case "PVPDamage"://pvp技能伤害百分比
                        {
                            sb.Append(trans.m_strPVPDamage.ToString());
                        }
                            break;
                        case "index1"://技能结构1
                        {
                            sb.Append(trans.m_strindex1.ToString());
                        }
                            break;
                        case "index2"://技能结构2
                        {
                            sb.Append(trans.m_strindex2.ToString());
                        }
                            break;
                        case "index3"://技能结构3
                        {
                            sb.Append(trans.m_strindex3.ToString());
                        }
                            break;
                        case "index4"://技能结构4
                        {
                            sb.Append(trans.m_strindex4.ToString());
                        }
                            break;
                        case "index5"://技能结构5
                        {
                            sb.Append(trans.m_strindex5.ToString());
                        }
                            break;
                        case "index6"://技能结构6
                        {
                            sb.Append(trans.m_strindex6.ToString());
                        }
                            break;
                        case "index7"://技能结构7
                        {
                            sb.Append(trans.m_strindex7.ToString());
                        }
                            break;
                        case "index8"://技能结构8
                        {
                            sb.Append(trans.m_strindex8.ToString());
                        }
                            break;
                        case "index9"://技能结构9
                        {
                            sb.Append(trans.m_strindex9.ToString());
                        }
                            break;
                        case "index10"://技能结构10
                        {
                            sb.Append(trans.m_strindex10.ToString());
                        }
                            break;
                        case "index11"://技能结构11
                        {
                            sb.Append(trans.m_strindex11.ToString());
                        }
                            break;
                        case "index12"://技能结构12
                        {
                            sb.Append(trans.m_strindex12.ToString());
                        }
                            break;
                        case "index13"://技能结构13
                        {
                            sb.Append(trans.m_strindex13.ToString());
                        }
                            break;
                        case "index14"://技能结构14
                        {
                            sb.Append(trans.m_strindex14.ToString());
                        }
                            break;
                        case "indexScore"://boss伤害积分
                        {
                            sb.Append(trans.m_nindexScore.ToString());
                        }
                            break;
                        case "indexProtectPoint"://boss保护积分
                        {
                            sb.Append(trans.m_nindexProtectPoint.ToString());
                        }
                            break;
                        case "CommanderId"://指挥官ID
                        {
                            sb.Append(trans.m_nCommanderId.ToString());
                        }
                            break;
                        case "ContinueOnSwitchHero"://是否继续读条与cd
                        {
                            sb.Append(trans.m_nContinueOnSwitchHero.ToString());
                        }
                            break;
                        case "ExplorSkillId"://配置卡牌加成攻击力为X%
                        {
                            sb.Append(trans.m_nExplorSkillId.ToString());
                        }
                            break;
                        case "ChargeId"://充能技能ID
                        {
                            sb.Append(trans.m_nChargeId.ToString());
                        }
                            break;
                        case "ObjType"://目标类型
                        {
                            sb.Append(trans.m_strObjType.ToString());
                        }
                            break;
                        case "ObjFindCondition"://目标过滤条件
                        {
                            sb.Append(trans.m_strObjFindCondition.ToString());
                        }
                            break;
                        case "TriggerEventType"://触发类型（0自身为目标1目标为目标2目标为自身）
                        {
                            sb.Append(trans.m_strTriggerEventType.ToString());
                        }
                            break;
                        case "TriggerEventName"://触发类型（0自身为目标1目标为目标2目标为自身）
                        {
                            sb.Append(trans.m_strTriggerEventName.ToString());
                        }
                            break;
                        case "TriggerEventParam"://触发类型（0自身为目标1目标为目标2目标为自身）
                        {
                            sb.Append(trans.m_strTriggerEventParam.ToString());
                        }
                            break;
                        case "OnceAgainSkill"://再次释放技能参数
                        {
                            sb.Append(trans.m_strOnceAgainSkill.ToString());
                        }
                            break;
                        case "RelationSkillID"://关联技能ID
                        {
                            sb.Append(trans.m_nRelationSkillID.ToString());
                        }
                            break;
                        case "ChangeAction"://变身时替换技能
                        {
                            sb.Append(trans.m_strChangeAction.ToString());
                        }
                            break;
                        case "TeamVisible"://是否队友可见
                        {
                            sb.Append(trans.m_nTeamVisible.ToString());
                        }
                            break;
                        // The cell kept from the load is written back (empty if none), so the column count still
                        // matches the header.
                        case "NODEFINE":
                            string[] cells;
                            if (cellList.TryGetValue(trans, out cells) && colIndex < cells.Length) sb.Append(cells[colIndex]);
                            break;
                    }

                    // A tab separates columns. The last column ends the row with "\r\n", so there
                    // is no trailing tab.
                    if (colIndex < anIndex.Count - 1) sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }
            // The attributes are reset so that a read-only file can be overwritten. This is skipped
            // if the file does not exist.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // The file is overwritten, not appended to, and written as UTF-16 little-endian with a
            // byte order mark. This may differ from the encoding of the file that was read.
            var writer = new StreamWriter(filePath, false, Encoding.Unicode);
            writer.Write(sb);
            writer.Close();
            writer.Dispose();
        }

        //获取数据
        public StrucCTblSkillLevel Get(int nskillid)
        {
            // Returns the stored record itself, not a copy, so changes made by a caller are
            // written out by SaveToFile.
            if (m_hTblSkillLevel.ContainsKey(nskillid)) return m_hTblSkillLevel[nskillid];
            // For a missing ID this is null, because the record type is a class.
            return default;
        }

        /// <summary>
        /// Adds one record under the given ID. Returns false and logs when the ID is already
        /// present, leaving the existing record in place.
        /// </summary>
        public bool _AddItem(int nskillid, StrucCTblSkillLevel poItem)
        {
            // A duplicate is detected by a non-null lookup, because Get returns null for a missing
            // ID. Only the first row with a given ID is kept; the load stops at the second one.
            if (Get(nskillid) != default)
            {
                // The ID is printed as uint, so a negative ID appears as a large number. For
                // example, -1 is logged as 4294967295.
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nskillid {1} repeat", m_strFile, (uint)nskillid));
                return false;
            }

            // Add is reached only after the duplicate check, so it never throws for an existing
            // key here.
            m_hTblSkillLevel.Add(nskillid, poItem);
            return true;
        }
    }
}
