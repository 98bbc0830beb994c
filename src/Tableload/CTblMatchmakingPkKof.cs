/*
 * Reads the matchmaking PK KOF table, three integer columns per tab-separated line, into a
 * dictionary keyed by score, and can rewrite the text file from it. StrucCTblMatchmakingPkKof is
 * one row, and its binary Deserialize and Serialize share one field order. LoadFromFile parses
 * either bytes left by PreLoadFileBundle or bytes it reads itself; in the second case it also
 * records where SaveToFile writes. A save needs a prior load, because it writes back that load's
 * kept lines, column map, and per-row empty and extra cells.
 */
namespace Tableload
{
#region StrucCTblMatchmakingPkKof
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Text;
using System.IO;

/// <summary>
/// One row, zero in every field until parsed. Rows are keys in the loader's side maps and, lacking
/// an equality override, match there only as the same instance.
/// </summary>
[Serializable]
public class StrucCTblMatchmakingPkKof
{
    public int m_nScore;
    public int m_nBaseScore;
    public int m_nLevelFactor;
    public StrucCTblMatchmakingPkKof()
    {
        m_nScore = 0;
        m_nBaseScore = 0;
        m_nLevelFactor = 0;
    }

    /// <summary>
    /// Three 32-bit integers in the order Serialize writes them; both methods must keep that order.
    /// </summary>
    public void Deserialize(System.IO.BinaryReader br)
    {
        m_nScore = br.ReadInt32();
        m_nBaseScore = br.ReadInt32();
        m_nLevelFactor = br.ReadInt32();
    }

    public void Serialize(System.IO.BinaryWriter bw)
    {
        bw.Write(m_nScore);
        bw.Write(m_nBaseScore);
        bw.Write(m_nLevelFactor);
    }
}
#endregion

#region CTblMatchmakingPkKof
public class CTblMatchmakingPkKof
{
	public Dictionary<int, StrucCTblMatchmakingPkKof> m_hTblMatchmakingPkKof = new Dictionary<int, StrucCTblMatchmakingPkKof>();
    public static string m_strFile = "gamedata/tbdata/table/matchmaking_pk_kof";
	/// <summary>
	/// Header position to column name, with names not in keyList stored as NODEFINE. SaveToFile
	/// emits one cell per entry.
	/// </summary>
	Dictionary<int, string> anIndex = new Dictionary<int, string>();
    /// <summary>
    /// For each row instance, the positions whose cell was empty. All three columns are integers,
    /// so any empty cell lands here and is saved empty instead of 0.
    /// </summary>
    Dictionary<StrucCTblMatchmakingPkKof, List<int>> spaceList = new Dictionary<StrucCTblMatchmakingPkKof, List<int>>();
    /// <summary>
    /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
    /// </summary>
    Dictionary<StrucCTblMatchmakingPkKof, string[]> cellList = new Dictionary<StrucCTblMatchmakingPkKof, string[]>();
    public List<string> keyList = new List<string> { "Score", "BaseScore", "LevelFactor" };
    /// <summary>
    /// Assigned only by a load that reads the bytes itself; a load from preloaded bytes leaves it
    /// unchanged.
    /// </summary>
    private string filePath;
    /// <summary>
    /// All lines read, blank ones too, which keeps i + 1 equal to the file line. Entry [0] precedes
    /// the header at [1].
    /// </summary>
    private List<string> oVecLines;
    public StringBuilder sb;
    /// <summary>
    /// Pending bytes: set by the preload callback, cleared by a load once it reaches the rows.
    /// </summary>
    byte[] textBytes = null;

    /// <summary>
    /// Queues an asynchronous bundle read whose bytes the next LoadFromFile parses. The callback is
    /// passed m_strFile unchanged.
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
	/// Clears all earlier state, then builds the header map and one row per non-blank data line,
	/// keyed by its Score cell. Returns false if there are no bytes or a score repeats; rows added
	/// before the repeat stay in place.
	/// </summary>
	public bool LoadFromFile(string path = "", string area = "land")
	{
		m_hTblMatchmakingPkKof.Clear();
		anIndex.Clear();
        spaceList.Clear();
        cellList.Clear();
        oVecLines = new List<string>();
        string strFile = m_strFile.Replace("$area$", area);
        if (textBytes == null)
        {
            textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strFile);
            // With path "root/", strFile.Substring(9) drops "gamedata/", so the save goes to
            // "root/tbdata/table/matchmaking_pk_kof.txt".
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
            // Whitespace-only lines are logged and kept, but skipped as rows.
            if (sLine != null && string.IsNullOrEmpty(sLine.Trim()))
                LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);

            if (sLine != null)
                oVecLines.Add(sLine);
        }
        reader.Close();
        // The header is the second line. A column count unlike keyList's is only logged below.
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
                // An unknown header name such as "Tier" at position 3 becomes NODEFINE, so that
                // column is carried through the save as raw text.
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
        // Rows start at index 2. Whitespace-only lines are skipped and so are dropped from a later
        // save.
        for (uint i = 2; i < oVecLines.Count; i++)
        {
            if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                continue;
            string[] aLine = oVecLines[(int)i].Split('\t');
            StrucCTblMatchmakingPkKof data = new StrucCTblMatchmakingPkKof();
            for (int j = 0, length = aLine.Length; j < length;++j)
            {
                var field = aLine[j];
                // Cells beyond the header's last column are skipped.
                if (j > anIndex.Count - 1) continue;
                switch(anIndex[j])
                {
                    case "Score":
                        // "abc" in the Score cell fails TryParse, which leaves 0 and logs line i +
                        // 1. An empty cell also leaves 0 and is recorded in spaceList.
                        if (field.Length > 0)
                        {
                            if (!int.TryParse(field, out data.m_nScore))
                            {
                                if (!string.IsNullOrEmpty(field))
                                   LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nScore");
                            }
                        }
                        else
                        {
                            // An empty score gives key 0, so a second such row ends the load as a
                            // repeat.
                            data.m_nScore = 0;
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
                        // The whole line is kept per row instance. The save reads from it only the
                        // NODEFINE positions.
                        cellList[data] = aLine;
                        break;
	                default:
                        break;

                }
            }
            // On a repeated score the row is not added, the bytes are discarded, and the load
            // returns false.
            if (!_AddItem(data.m_nScore, data))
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
    /// Writes the two kept lines, then each row's cells in header order, tab-separated and ended
    /// with "\r\n", in dictionary enumeration order. Example: "\t100\t2" loads as key 0 with
    /// position 0 in spaceList, and is saved as "\t100\t2" rather than "0\t100\t2".
    /// </summary>
    public void SaveToFile()
    {
       // A null or empty filePath skips the save.
       if (string.IsNullOrEmpty(filePath)) return;
        sb = new StringBuilder();
        sb.Append(oVecLines[0]);
        sb.AppendLine();
        sb.Append(oVecLines[1]);
        sb.AppendLine();
        foreach (var item in m_hTblMatchmakingPkKof)
        {
            StrucCTblMatchmakingPkKof field = item.Value;
            List<int> index;
            bool isSpace =spaceList.TryGetValue(field, out index);
            for (int i = 0, length = anIndex.Count; i < length; ++i)
            {
                if (isSpace && index.Contains(i))
                {
                    sb.Append("");
                }
                else
                {
                    switch (anIndex[i])
                    {
                        case "Score":
                            sb.Append(field.m_nScore.ToString());
                            break;
	                    case "BaseScore":
                            sb.Append(field.m_nBaseScore.ToString());
                            break;
	                    case "LevelFactor":
                            sb.Append(field.m_nLevelFactor.ToString());
                            break;
	                    case "NODEFINE":
                            string[] cells;
                            // The cell is empty when the row kept no line or its line was shorter
                            // than this position.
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
        // Overwrites the file with UTF-16 little-endian text and a byte-order mark. The attribute
        // reset above lets a read-only file be written.
        StreamWriter objReader = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
        objReader.Write(sb);
        objReader.Close();
        objReader.Dispose();
        return;
    }

	/// <summary>
	/// Returns null when the score has no row.
	/// </summary>
	public StrucCTblMatchmakingPkKof Get(int nScore)
	{
		if (m_hTblMatchmakingPkKof.ContainsKey(nScore))
			return m_hTblMatchmakingPkKof[nScore];
		else
			return null;
	}

	/// <summary>
	/// Rejects a score that is already present and logs it as uint, so -5 shows as 4294967291.
	/// </summary>
	public bool _AddItem(int nScore, StrucCTblMatchmakingPkKof poItem)
	{
		if(Get(nScore) != null)
		{
            LSLog.LogErrorFormat($"Load File {m_strFile} failed, nScore {(uint)nScore} repeat");
            return false;
		}

		m_hTblMatchmakingPkKof.Add(nScore, poItem);
		return true;
	}
}
#endregion
}
