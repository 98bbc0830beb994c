/*
 * Loads the matchmaking PK freedom table from a tab-separated text file into a dictionary keyed by
 * section id, and can write the loaded rows back to that file. StrucCTblMatchmakingPkFreedom is
 * one row, with a binary read and write that use a fixed field order. LoadFromFile gets its bytes
 * either from PreLoadFileBundle, which parks them in textBytes, or from its own synchronous read,
 * which is the only step that sets the save path. SaveToFile reuses state from the last load: the
 * two leading lines, the column map, and the per-row records of empty and unknown cells.
 */
namespace Tableload
{
#region StrucCTblMatchmakingPkFreedom
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Text;
using System.IO;

/// <summary>
/// One table row. Its zero and empty-string defaults stay in place for any column its text line
/// lacks. It has no equality override, so the loader's side maps key rows by instance.
/// </summary>
[Serializable]
public class StrucCTblMatchmakingPkFreedom
{
    public int m_nSectionId;
    public string    m_strDescSection;
    public int m_nBaseScore;
    public int m_nLevelFactor;
    public StrucCTblMatchmakingPkFreedom()
    {
        m_nSectionId = 0;
        m_strDescSection = string.Empty;
        m_nBaseScore = 0;
        m_nLevelFactor = 0;
    }

    /// <summary>
    /// Reads the four fields in the order Serialize writes them. Adding or moving a field in one
    /// method without the other makes a stream land in the wrong fields.
    /// </summary>
    public void Deserialize(System.IO.BinaryReader br)
    {
        m_nSectionId = br.ReadInt32();
        m_strDescSection = GameData.DataUtil.ReadString(br);
        m_nBaseScore = br.ReadInt32();
        m_nLevelFactor = br.ReadInt32();
    }

    public void Serialize(System.IO.BinaryWriter bw)
    {
        bw.Write(m_nSectionId);
        GameData.DataUtil.Write(bw,m_strDescSection);
        bw.Write(m_nBaseScore);
        bw.Write(m_nLevelFactor);
    }
}
#endregion

#region CTblMatchmakingPkFreedom
public class CTblMatchmakingPkFreedom
{
	public Dictionary<int, StrucCTblMatchmakingPkFreedom> m_hTblMatchmakingPkFreedom = new Dictionary<int, StrucCTblMatchmakingPkFreedom>();
    public static string m_strFile = "gamedata/tbdata/table/matchmaking_pk_freedom";
	/// <summary>
	/// Maps column position to column name from the header line; unknown names are stored as
	/// "NODEFINE" so SaveToFile still emits that slot, writing back the cell kept on load.
	/// </summary>
	Dictionary<int, string> anIndex = new Dictionary<int, string>();
    /// <summary>
    /// For each row instance, the column positions whose integer cell was empty in the file, so
    /// SaveToFile writes those cells empty rather than as 0.
    /// </summary>
    Dictionary<StrucCTblMatchmakingPkFreedom, List<int>> spaceList = new Dictionary<StrucCTblMatchmakingPkFreedom, List<int>>();
    /// <summary>
    /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
    /// </summary>
    Dictionary<StrucCTblMatchmakingPkFreedom, string[]> cellList = new Dictionary<StrucCTblMatchmakingPkFreedom, string[]>();
    public List<string> keyList = new List<string> { "SectionId", "DescSection", "BaseScore", "LevelFactor" };
    /// <summary>
    /// Set only when LoadFromFile reads the bytes itself. If every load used preloaded bytes, it
    /// stays null and SaveToFile writes nothing.
    /// </summary>
    private string filePath;
    /// <summary>
    /// Every line read, blank ones included, so index + 1 is the line's number in the file. Index 1
    /// is the header and data starts at index 2.
    /// </summary>
    private List<string> oVecLines;
    public StringBuilder sb;
    /// <summary>
    /// Filled by the preload callback and cleared by each load that reaches the rows, so a later
    /// load fetches the file again.
    /// </summary>
    byte[] textBytes = null;

    /// <summary>
    /// Starts an asynchronous bundle read and parks the bytes for the next LoadFromFile. The
    /// callback receives m_strFile, not the area-replaced name. A load that runs before the bytes
    /// arrive reads the file itself.
    /// </summary>
    public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
    {
        string strFile = m_strFile.Replace("$area$", area);
        tablemgr.Instance.tableHelper.LoadBundleFileAsync(strFile, (byte[] bytes) => {
            textBytes = bytes;
            if (callback != null) callback(m_strFile);
        });
    }

	/// <summary>
	/// Rebuilds the table from nothing. It clears the dictionary and side maps, keeps every line,
	/// names each header position, then parses the data rows and adds them by section id. Returns
	/// false when no bytes are available or a section id repeats; rows added before a repeat stay.
	/// </summary>
	public bool LoadFromFile(string path = "", string area = "land")
	{
		m_hTblMatchmakingPkFreedom.Clear();
		anIndex.Clear();
        spaceList.Clear();
        cellList.Clear();
        oVecLines = new List<string>();
        // m_strFile as shown holds no $area$ token, so strFile equals it and area changes nothing.
        string strFile = m_strFile.Replace("$area$", area);
        if (textBytes == null)
        {
            textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strFile);
            // Substring(9) drops "gamedata/". With path "root/", the save path becomes
            // "root/tbdata/table/matchmaking_pk_freedom.txt".
            filePath = path + strFile.Substring(9) + ".txt";
        }
        if (textBytes == null) return false;
        Stream stream = new MemoryStream(textBytes);
        StreamReader reader = new StreamReader(stream);
        string sLine = reader.ReadLine();
        oVecLines.Add(sLine);
        while(sLine != null)
        {
            sLine = reader.ReadLine();
            // Blank lines are reported and still kept, but skipped as rows.
            if (sLine != null && string.IsNullOrEmpty(sLine.Trim()))
                LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);

            // The add comes after the log, so Count + 1 there is the blank line's 1-based number:
            // the third line logs row 3.
            if (sLine != null)
                oVecLines.Add(sLine);
        }
        reader.Close();
        string[] key = oVecLines[1].Split('\t');
        if (key.Length != keyList.Count)
        {
            LSLog.Log(LSLogTag.Table, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
        }
        // anIndex was cleared at the start of the load, so it holds only this header's columns.
        for (uint i = 0; i < key.Length ; ++i)
        {
            string anIndex = key[i];
            if (!keyList.Contains(anIndex))
            {
                LSLog.Log(LSLogTag.Table, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, key[i]));
                // If the header ends in an extra column such as Rank, that position becomes
                // NODEFINE and its cells are kept raw for the save.
                anIndex = "NODEFINE";
            }
            if (this.anIndex.ContainsKey((int)i))
            {
                this.anIndex[(int)i] = anIndex;
            }
            else
            {
                this.anIndex.Add((int)i, anIndex);
            }
        }
        for (uint i = 2; i < oVecLines.Count; i++)
        {
            if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                continue;
            string[] aLine = oVecLines[(int)i].Split('\t');
            StrucCTblMatchmakingPkFreedom data = new StrucCTblMatchmakingPkFreedom();
            for (int j = 0, length = aLine.Length; j < length;++j)
            {
                var field = aLine[j];
                // Cells past the header's columns are ignored. A line with fewer cells than the
                // header leaves the remaining fields at their defaults.
                if (j > anIndex.Count - 1) continue;
                switch(anIndex[j])
                {
                    case "SectionId":
                        // A cell such as "12a" fails TryParse, which leaves the field 0, and is
                        // logged with file line i + 1. An empty cell also gives 0, but it is
                        // recorded in spaceList so the save keeps it empty.
                        if (field.Length > 0)
                        {
                            if (!int.TryParse(field, out data.m_nSectionId))
                            {
                                if (!string.IsNullOrEmpty(field))
                                   LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nSectionId");
                            }
                        }
                        else
                        {
                            // An empty section id becomes key 0, so a second row with an empty id
                            // fails as a repeat.
                            data.m_nSectionId = 0;
                            List<int> list;
                            if (spaceList.TryGetValue(data, out list))
                            {
                                list.Add(j);
                            }
                            else
                            {
                                list = new List<int>();
                                list.Add(j);
                                spaceList.Add(data, list);
                            }
                        }

                        break;
	                case "DescSection":
                        if (key.Length > j)
                        {
                            data.m_strDescSection = field;

                        }

                        break;
	                case "BaseScore":
                        if (field.Length > 0)
                        {
                            if (!int.TryParse(field, out data.m_nBaseScore))
                            {
                                if (!string.IsNullOrEmpty(field))
                                   LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nBaseScore");
                            }
                        }
                        else
                        {
                            data.m_nBaseScore = 0;
                            List<int> list;
                            if (spaceList.TryGetValue(data, out list))
                            {
                                list.Add(j);
                            }
                            else
                            {
                                list = new List<int>();
                                list.Add(j);
                                spaceList.Add(data, list);
                            }
                        }

                        break;
	                case "LevelFactor":
                        if (field.Length > 0)
                        {
                            if (!int.TryParse(field, out data.m_nLevelFactor))
                            {
                                if (!string.IsNullOrEmpty(field))
                                   LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nLevelFactor");
                            }
                        }
                        else
                        {
                            data.m_nLevelFactor = 0;
                            List<int> list;
                            if (spaceList.TryGetValue(data, out list))
                            {
                                list.Add(j);
                            }
                            else
                            {
                                list = new List<int>();
                                list.Add(j);
                                spaceList.Add(data, list);
                            }
                        }

                        break;
	                case "NODEFINE":
                        // Keeps the whole split line for this row instance. SaveToFile takes from
                        // it only the cells at NODEFINE positions.
                        cellList[data] = aLine;
                        break;
	                default:
                        break;

                }
            }
            // On a repeated section id the bytes are dropped and the load stops without adding
            // this row.
            if (!_AddItem(data.m_nSectionId, data))
            {
                textBytes = null;
                return false;
            }
        }

		LSLog.Log(LSLogTag.Table, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
        textBytes = null;
		return true;
	}


    /// <summary>
    /// Rewrites the text file from the loaded table: the two kept lines, then one tab-separated
    /// line per row in dictionary enumeration order, one cell per header column, with "\r\n" after
    /// the last. Example: a row read from "3\t\t\t5" has position 2 in spaceList and goes back as
    /// "3\t\t\t5", not "3\t\t0\t5".
    /// </summary>
    public void SaveToFile()
    {
       // A null or empty filePath skips the save.
       if (string.IsNullOrEmpty(filePath)) return;
        sb = new StringBuilder();
        // The two kept lines end with AppendLine's environment newline, while data rows end with
        // "\r\n".
        sb.Append(oVecLines[0]);
        sb.AppendLine();
        sb.Append(oVecLines[1]);
        sb.AppendLine();
        foreach (var item in m_hTblMatchmakingPkFreedom)
        {
            StrucCTblMatchmakingPkFreedom field = item.Value;
            List<int> index;
            bool isSpace =spaceList.TryGetValue(field, out index);
            for (int i = 0, length = anIndex.Count; i < length; ++i)
            {
                // A line with fewer cells than the header left no spaceList entries for them, so
                // those integers are written as 0.
                if (isSpace && index.Contains(i))
                {
                    sb.Append("");
                }
                else
                {
                    switch (anIndex[i])
                    {
                        case "SectionId":
                            sb.Append(field.m_nSectionId.ToString());
                            break;
	                    case "DescSection":
                            sb.Append(field.m_strDescSection.ToString());
                            break;
	                    case "BaseScore":
                            sb.Append(field.m_nBaseScore.ToString());
                            break;
	                    case "LevelFactor":
                            sb.Append(field.m_nLevelFactor.ToString());
                            break;
	                    case "NODEFINE":
                            string[] cells;
                            // A row with no kept cells, or whose line ended before this position,
                            // gets an empty cell.
                            if (cellList.TryGetValue(field, out cells) && i < cells.Length) sb.Append(cells[i]);
                            break;
	                    default:
                            break;
                    }
                }
                if (i < anIndex.Count - 1)
                    sb.Append("\t");
                else
                {
                    sb.Append("\r\n");
                }
            }
        }
        if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
        // Passing false overwrites the file. Encoding.Unicode writes UTF-16 little-endian with a
        // byte-order mark, whatever the source's encoding.
        StreamWriter objReader = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
        objReader.Write(sb);
        objReader.Close();
        objReader.Dispose();
        return;
    }

	public StrucCTblMatchmakingPkFreedom Get(int nSectionId)
	{
		if (m_hTblMatchmakingPkFreedom.ContainsKey(nSectionId))
			return m_hTblMatchmakingPkFreedom[nSectionId];
		else
			return null;
	}

	/// <summary>
	/// Refuses an id that is already present, logging it and keeping the earlier row. The log casts
	/// the id to uint, so -1 prints as 4294967295.
	/// </summary>
	public bool _AddItem(int nSectionId, StrucCTblMatchmakingPkFreedom poItem)
	{
		if(Get(nSectionId) != null)
		{
            LSLog.LogErrorFormat($"Load File {m_strFile} failed, nSectionId {(uint)nSectionId} repeat");
            return false;
		}

		m_hTblMatchmakingPkFreedom.Add(nSectionId, poItem);
		return true;
	}
}
#endregion
}
