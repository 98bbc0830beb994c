/*
 * Reads the misc parameter table, where each tab-separated line has an integer id and two text
 * cells, into a dictionary keyed by ParamID, and can write it back as text. StrucCTblMisc is one
 * row, stored as an int and two strings by its binary Serialize and Deserialize. LoadFromFile
 * takes bytes from PreLoadFileBundle when present; otherwise it reads the file and records the
 * save path. SaveToFile rebuilds the text from the last load's kept lines, column map, and per-row
 * empty and extra cells, so it must follow a load.
 */
namespace Tableload
{
#region StrucCTblMisc
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Text;
using System.IO;

/// <summary>
/// One parameter row, with Value kept as raw text and not parsed. Without an equality override, the
/// loader's side maps match rows only by instance.
/// </summary>
[Serializable]
public class StrucCTblMisc
{
    public int m_nParamID;
    public string    m_strDesc;
    public string    m_strValue;
    public StrucCTblMisc()
    {
        m_nParamID = 0;
        m_strDesc = string.Empty;
        m_strValue = string.Empty;
    }

    /// <summary>
    /// Reads the id and then the two strings, the same order Serialize writes.
    /// </summary>
    public void Deserialize(System.IO.BinaryReader br)
    {
        m_nParamID = br.ReadInt32();
        m_strDesc = GameData.DataUtil.ReadString(br);
        m_strValue = GameData.DataUtil.ReadString(br);
    }

    public void Serialize(System.IO.BinaryWriter bw)
    {
        bw.Write(m_nParamID);
        GameData.DataUtil.Write(bw,m_strDesc);
        GameData.DataUtil.Write(bw,m_strValue);
    }
}
#endregion

#region CTblMisc
public class CTblMisc
{
	public Dictionary<int, StrucCTblMisc> m_hTblMisc = new Dictionary<int, StrucCTblMisc>();
    public static string m_strFile = "gamedata/tbdata/table/misc";
	/// <summary>
	/// Maps each header position to its column name or to NODEFINE. The save writes one cell per
	/// entry.
	/// </summary>
	Dictionary<int, string> anIndex = new Dictionary<int, string>();
    /// <summary>
    /// Row instance to the positions of its empty integer cells. Only the ParamID case adds here,
    /// and the save writes those positions empty rather than 0.
    /// </summary>
    Dictionary<StrucCTblMisc, List<int>> spaceList = new Dictionary<StrucCTblMisc, List<int>>();
    /// <summary>
    /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
    /// </summary>
    Dictionary<StrucCTblMisc, string[]> cellList = new Dictionary<StrucCTblMisc, string[]>();
    public List<string> keyList = new List<string> { "ParamID", "Desc", "Value" };
    /// <summary>
    /// Set only by a synchronous read inside LoadFromFile.
    /// </summary>
    private string filePath;
    private List<string> oVecLines;
    public StringBuilder sb;
    /// <summary>
    /// Bytes from the preload, parsed and then cleared by the next LoadFromFile.
    /// </summary>
    byte[] textBytes = null;

    /// <summary>
    /// Asynchronously fetches the bundle into textBytes and then passes m_strFile, not the
    /// area-replaced name, to the callback.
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
	/// Rebuilds the table from scratch. Returns false when no bytes are available or a ParamID
	/// repeats; rows added before the repeat remain.
	/// </summary>
	public bool LoadFromFile(string path = "", string area = "land")
	{
		m_hTblMisc.Clear();
		anIndex.Clear();
        spaceList.Clear();
        cellList.Clear();
        oVecLines = new List<string>();
        string strFile = m_strFile.Replace("$area$", area);
        if (textBytes == null)
        {
            textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strFile);
            // With path "root/", dropping the nine characters of "gamedata/" gives
            // "root/tbdata/table/misc.txt".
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
            // Blank lines are logged and kept, but skipped as rows.
            if (sLine != null && string.IsNullOrEmpty(sLine.Trim()))
                LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);

            if (sLine != null)
                oVecLines.Add(sLine);
        }
        reader.Close();
        string[] key = oVecLines[1].Split('\t');
        if (key.Length != keyList.Count)
        {
            LSLog.Log(LSLogTag.Table, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
        }
        // The map was cleared above, so positions 0 to key.Length - 1 are filled fresh from this
        // header.
        for (uint i = 0; i < key.Length ; ++i)
        {
            string anIndex = key[i];
            if (!keyList.Contains(anIndex))
            {
                LSLog.Log(LSLogTag.Table, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, key[i]));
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
        // Blank lines stay in oVecLines, so i + 1 in the error logs is the line's number in the
        // file.
        for (uint i = 2; i < oVecLines.Count; i++)
        {
            if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                continue;
            string[] aLine = oVecLines[(int)i].Split('\t');
            StrucCTblMisc data = new StrucCTblMisc();
            for (int j = 0, length = aLine.Length; j < length;++j)
            {
                var field = aLine[j];
                if (j > anIndex.Count - 1) continue;
                switch(anIndex[j])
                {
                    case "ParamID":
                        // "7x" fails TryParse and leaves 0 with a logged error. An empty cell
                        // gives 0 plus a spaceList entry, so two rows with empty ids collide at
                        // key 0.
                        if (field.Length > 0)
                        {
                            if (!int.TryParse(field, out data.m_nParamID))
                            {
                                if (!string.IsNullOrEmpty(field))
                                   LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nParamID");
                            }
                        }
                        else
                        {
                            data.m_nParamID = 0;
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
	                case "Desc":
                        // The column guard keeps j below key.Length, so Desc and Value copy cells
                        // verbatim; an empty cell gives an empty string, not null.
                        if (key.Length > j)
                        {
                            data.m_strDesc = field;

                        }

                        break;
	                case "Value":
                        if (key.Length > j)
                        {
                            data.m_strValue = field;

                        }

                        break;
	                case "NODEFINE":
                        // Keeps the split line so the save can write back the cells at NODEFINE
                        // positions.
                        cellList[data] = aLine;
                        break;
	                default:
                        break;

                }
            }
            // A repeated ParamID discards the bytes and ends the load without adding this row.
            if (!_AddItem(data.m_nParamID, data))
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
    /// Writes the two kept lines, then one line per row in dictionary enumeration order. Example:
    /// "\tnote\t" loads with key 0 and position 0 in spaceList, and is written back as "\tnote\t",
    /// not "0\tnote\t".
    /// </summary>
    public void SaveToFile()
    {
       // This holds when no load read the file itself, such as after loads that used only
       // preloaded bytes.
       if (string.IsNullOrEmpty(filePath)) return;
        sb = new StringBuilder();
        sb.Append(oVecLines[0]);
        sb.AppendLine();
        sb.Append(oVecLines[1]);
        sb.AppendLine();
        foreach (var item in m_hTblMisc)
        {
            StrucCTblMisc field = item.Value;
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
                        case "ParamID":
                            sb.Append(field.m_nParamID.ToString());
                            break;
	                    case "Desc":
                            sb.Append(field.m_strDesc.ToString());
                            break;
	                    case "Value":
                            sb.Append(field.m_strValue.ToString());
                            break;
	                    case "NODEFINE":
                            string[] cells;
                            // The cell is empty when no line was kept for the row or its line
                            // ended before this position.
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
        // Clears the read-only attribute before the overwrite.
        if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
        // Passing false overwrites the file; the text is UTF-16 little-endian with a byte-order
        // mark.
        StreamWriter objReader = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
        objReader.Write(sb);
        objReader.Close();
        objReader.Dispose();
        return;
    }

	/// <summary>
	/// Returns null when no row has this id.
	/// </summary>
	public StrucCTblMisc Get(int nParamID)
	{
		if (m_hTblMisc.ContainsKey(nParamID))
			return m_hTblMisc[nParamID];
		else
			return null;
	}

	/// <summary>
	/// Refuses an id that is already present. The log casts it to uint, so -1 appears as
	/// 4294967295.
	/// </summary>
	public bool _AddItem(int nParamID, StrucCTblMisc poItem)
	{
		if(Get(nParamID) != null)
		{
            LSLog.LogErrorFormat($"Load File {m_strFile} failed, nParamID {(uint)nParamID} repeat");
            return false;
		}

		m_hTblMisc.Add(nParamID, poItem);
		return true;
	}
}
#endregion
}
