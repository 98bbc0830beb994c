/*
 * Loads a tab-separated reward table into a dictionary keyed by MinLevel, and can write it back as
 * text. The bytes come from PreLoadFileBundle, which must finish before LoadFromFile to be used,
 * or else from LoadTableTxt inside LoadFromFile, which also sets the save path. The load keeps the
 * first two lines and maps header names to column indexes in anIndex. It also notes blank cells in
 * spaceList and rows with unknown columns in cellList. SaveToFile uses that state again, so blank
 * cells stay blank and unknown columns keep their text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace Tableload
{

public class CTblActReward
{
	/// <summary>
	/// Rows by MinLevel, filled only through _AddItem, so each key appears once.
	/// </summary>
	public Dictionary<int, StrucCTblActReward> m_hTblActReward  = new Dictionary<int, StrucCTblActReward>();

	//index of each column
	private Dictionary<int, string> anIndex = new Dictionary<int, string>();
	/// <summary>
	/// For each row object, the column indexes whose cells were empty on load; the save writes
	/// those cells empty instead of the 0 the field holds.
	/// </summary>
	private Dictionary<StrucCTblActReward, List<int>> spaceList = new Dictionary<StrucCTblActReward, List<int>>();
	/// <summary>
	/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
	/// </summary>
	private Dictionary<StrucCTblActReward, string[]> cellList = new Dictionary<StrucCTblActReward, string[]>();
	/// <summary>
	/// Set only when LoadFromFile reads through LoadTableTxt; a load from preloaded bundle bytes
	/// leaves the earlier value in place.
	/// </summary>
	private string filePath;
	/// <summary>
	/// Every line read, blank ones included; entries 0 and 1 are copied back unchanged by
	/// SaveToFile.
	/// </summary>
	private List<string> oVecLines;

    //列名相关
    public List<string> keyList = new List<string>() { 
 "MinLevel","MaxLevel","Point",
};
    /// <summary>
    /// Rebuilt by each SaveToFile, and left holding the text last written.
    /// </summary>
    public StringBuilder sb;
    /// <summary>
    /// Raw table bytes, set by the bundle callback or by LoadFromFile and set to null again when a
    /// load finishes or hits a repeated key, so one preload feeds one load.
    /// </summary>
    private byte[] textBytes;

    /// <summary>
    /// Starts an async bundle read; the callback stores the bytes and passes m_strFile, not the
    /// area-substituted name. If LoadFromFile runs before the callback, it loads through
    /// LoadTableTxt instead.
    /// </summary>
    public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback= null)
    {
        string szPathFileName = m_strFile.Replace("$area$", area);
        tablemgr.Instance.tableHelper.LoadBundleFileAsync(szPathFileName, (bytes) => {
            textBytes = bytes;
            if (callback != null) callback(m_strFile);
        });
    }

    /// <summary>
    /// Clears all state first, so a second call replaces the table rather than merging. Returns
    /// false when no bytes are found or a MinLevel repeats; in the second case the rows before the
    /// repeat stay loaded.
    /// </summary>
    public bool LoadFromFile(string path = "", string area = "land")
	{
		m_hTblActReward.Clear();
		anIndex.Clear();
		spaceList.Clear();
		cellList.Clear();
		oVecLines = new List<string>();
		string szPathFileName = m_strFile.Replace("$area$", area);
        if (textBytes == null) {
            textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, szPathFileName);

            // Substring(9) drops the leading "gamedata/", so with path "out/" the save path
            // becomes "out/tbdata/table/actreward.txt".
            filePath = path + szPathFileName.Substring(9) + ".txt";
        }

        if (textBytes == null) return false;

        Stream file = new MemoryStream(textBytes);
            
        StreamReader sr = new StreamReader(file);

		//read all line to memory
		string szLine = sr.ReadLine();		
		// The first line is stored but never parsed, so that SaveToFile can copy it back.
		oVecLines.Add(szLine);

		while (szLine != null)
		{
			szLine = sr.ReadLine();
			// A blank line is logged and kept, but skipped as a row.
			if (szLine != null && string.IsNullOrEmpty(szLine.Trim()))
                LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
            // The reported row is 1-based: with four lines already stored, a blank fifth line logs
            // row 5.
            if (szLine != null) oVecLines.Add(szLine);
		}
        
        sr.Close();

		//check Table Format
		string[] fieldNames = oVecLines[1].Split('\t');
		// A count mismatch is only logged; columns are still matched by name below.
		if (fieldNames.Length != keyList.Count) {
			LSLog.Log (LSLogTag.ERROR, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
		}

		//get index of group and level etc..from Field from the second line
		for (uint i = 0; i < fieldNames.Length; i++) {
			string szKey = fieldNames [i];
			if (!keyList.Contains (szKey)) {
				LSLog.Log (LSLogTag.ERROR, string.Format ("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, fieldNames [i]));
				szKey = "NODEFINE";
			}

			// anIndex is cleared at the start of each load, so it holds only this header's indexes.
			if (anIndex.ContainsKey ((int)i)) {
				anIndex [(int)i] = szKey;
			} else {
				anIndex.Add ((int)i, szKey);
			}
				
		}

		//read from line3
		for (uint i = 2; i < oVecLines.Count; i++) {
			string szTemp = oVecLines [(int)i];
			if (string.IsNullOrEmpty(szTemp.Trim())) continue;
			string[] aszField = szTemp.Split ('\t');
			StrucCTblActReward poItem = new StrucCTblActReward();

			int j = 0, size = aszField.Length;
			while (j < size) {
                string buffer = aszField[j];
                // Cells past the header's width are dropped: with three header columns, a
                // five-cell row ignores cells 3 and 4.
                if (j > anIndex.Count - 1)
                {
                    j++;
                    continue;
				}

				switch (anIndex [j]) { 
                case "MinLevel":
                        // An empty cell gives 0 and puts its column into spaceList. Text that
                        // int.TryParse rejects logs an error and leaves 0, since TryParse sets its
                        // out value to 0 on failure, and that 0 is saved back. Row i + 1 is the
                        // 1-based file line.
                        if (buffer.Length > 0) { if (!int.TryParse(buffer, out poItem.m_nMinLevel)) {if(!string.IsNullOrEmpty(buffer))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, i + 1, "nMinLevel");} } else { poItem.m_nMinLevel = 0; List<int> vecUseless;if (spaceList.TryGetValue(poItem, out vecUseless)){ vecUseless.Add(j);} else{vecUseless=new List<int>();vecUseless.Add(j);spaceList.Add(poItem, vecUseless);}}
                    break;
                case "MaxLevel":
                        if (buffer.Length > 0) { if (!int.TryParse(buffer, out poItem.m_nMaxLevel)) {if(!string.IsNullOrEmpty(buffer))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, i + 1, "nMaxLevel");} } else { poItem.m_nMaxLevel = 0; List<int> vecUseless;if (spaceList.TryGetValue(poItem, out vecUseless)){ vecUseless.Add(j);} else{vecUseless=new List<int>();vecUseless.Add(j);spaceList.Add(poItem, vecUseless);}}
                    break;
                case "Point":
                        if (buffer.Length > 0) { if (!int.TryParse(buffer, out poItem.m_nPoint)) {if(!string.IsNullOrEmpty(buffer))LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile, i + 1, "nPoint");} } else { poItem.m_nPoint = 0; List<int> vecUseless;if (spaceList.TryGetValue(poItem, out vecUseless)){ vecUseless.Add(j);} else{vecUseless=new List<int>();vecUseless.Add(j);spaceList.Add(poItem, vecUseless);}}
                    break;
                case "NODEFINE":
					// The whole split row is kept, so the save can take each unknown column's cell
					// by index.
					cellList[poItem] = aszField;
					break;
				}

				j++;
			}

            // A blank MinLevel cell gives key 0, so two such rows collide and end the load.
            if (!_AddItem(poItem.m_nMinLevel, poItem)) { textBytes = null; return false; }
        }
		LSLog.Log(LSLogTag.ERROR,string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));

        // Dropping the buffer makes the next load fetch fresh bytes rather than parse these again.
        textBytes = null;
        return true;
    }

    /// <summary>
    /// Writes the two stored header lines and then one line per loaded row, with columns ordered by
    /// anIndex so they match the loaded header. Blank input lines are not written back.
    /// </summary>
    public void SaveToFile()
    {
        // A null filePath, when the bytes came from a bundle, is caught by this check too.
        if (string.IsNullOrEmpty(filePath)) return;

        sb = new StringBuilder();
        sb.Append(oVecLines[0]);
        sb.AppendLine();
        sb.Append(oVecLines[1]);
        sb.AppendLine();
        foreach (var kv in m_hTblActReward)
        {
            StrucCTblActReward item = kv.Value;
            List<int> useless;
            bool isUseless = spaceList.TryGetValue(item, out useless);
            for (int i = 0, length = anIndex.Count; i < length; i++)
            {
                // Cells that were empty on load stay empty rather than turning into 0.
                if (isUseless && useless.Contains(i))
                {
                    sb.Append("");
                }
                else
                {
                    switch (anIndex[i])
                    {
                        case "MinLevel":
                            sb.Append(item.m_nMinLevel.ToString());
                            break;
                        case "MaxLevel":
                            sb.Append(item.m_nMaxLevel.ToString());
                            break;
                        case "Point":
                            sb.Append(item.m_nPoint.ToString());
                            break;
                        case "NODEFINE":
                            string[] cells;
                            if (cellList.TryGetValue(item, out cells) && i < cells.Length) sb.Append(cells[i]);
                            break;

                    }
                }
                // Cells are joined with tabs and each row ends with CRLF, while the header lines
                // end with Environment.NewLine from AppendLine.
                if (i < anIndex.Count - 1) sb.Append("\t"); else { sb.Append("\r\n"); }
            }
        }

        // Resetting the attributes clears a read-only flag, so the overwrite below can open the
        // file.
        if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
        // Encoding.Unicode writes UTF-16 little-endian with a byte-order mark, replacing the whole
        // file.
        StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
        sw.Write(sb);
        sw.Close();
        sw.Dispose();
    }

    /// <summary>
    /// Gives null, not an exception, for a MinLevel that is not loaded.
    /// </summary>
    public StrucCTblActReward Get(int nMinLevel)
	{ 
		if(m_hTblActReward.ContainsKey(nMinLevel))
            return m_hTblActReward[nMinLevel];
        else
            return null;
	}

	public bool _AddItem(int nMinLevel, StrucCTblActReward poItem)
	{
		if(Get(nMinLevel) != null)
		{
			// The key is cast to uint for the message, so -1 prints as 4294967295.
			LSLog.LogErrorFormat(string.Format("Load File {0} failed, nMinLevel {1} repeat", m_strFile, (uint)(nMinLevel)));
			return false;
		}

		m_hTblActReward.Add(nMinLevel, poItem);
		return true;
	}

    public static string m_strFile = "gamedata/tbdata/table/actreward";
};
/// <summary>
/// One reward row. Deserialize reads the three Int32 values in the order Serialize writes them, 12
/// bytes per record, so the two methods must change together.
/// </summary>
[Serializable]
public class StrucCTblActReward
{
	//字段:===================================
	public int	m_nMinLevel;	//数据库字段:minlevel
	public int	m_nMaxLevel;	//数据库字段:maxlevel
	public int	m_nPoint;	//数据库字段:point
	public StrucCTblActReward()
	{
		m_nMinLevel = 0;	//数据库字段:minlevel
		m_nMaxLevel = 0;	//数据库字段:maxlevel
		m_nPoint = 0;	//数据库字段:point
	}

	public void Deserialize(BinaryReader br)
	{
		m_nMinLevel = br.ReadInt32();
		m_nMaxLevel = br.ReadInt32();
		m_nPoint = br.ReadInt32();
	}

	public void Serialize(BinaryWriter bw)
	{
		bw.Write(m_nMinLevel);
		bw.Write(m_nMaxLevel);
		bw.Write(m_nPoint);
	}
};

}
