/*
 * Loads a tab-separated skill table into a dictionary keyed by skill id, and can write that
 * dictionary back out as text with the same column layout. The bytes come either from
 * PreLoadFileBundle, which keeps them in textBytes for the next LoadFromFile, or from a disk read
 * inside LoadFromFile, which also records filePath for SaveToFile. LoadFromFile maps each header
 * name to a column position in anIndex and parses every data row into a StrucCTblSkillLevelPvp.
 * While parsing, it notes empty numeric cells in spaceList and rows with unknown columns in
 * cellList. SaveToFile walks the same anIndex order and uses those two maps so that empty and
 * unknown cells are written back as they were read.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace Tableload
{
	/// <summary>
	/// Holds one loaded table at a time. Each LoadFromFile clears the previous rows and maps before
	/// filling them again, so the maps always describe the last load.
	/// </summary>
	public class CTblSkillLevelPvp
	{
		/// <summary>
		/// Rows by skillid. Keys are unique: _AddItem refuses a second row with the same id, and
		/// the load stops at that row.
		/// </summary>
		public Dictionary<int, StrucCTblSkillLevelPvp>	m_hTblSkillLevelPvp	= new Dictionary<int, StrucCTblSkillLevelPvp>();
		/// <summary>
		/// Maps each column position to a header name, rebuilt from the second line of the file on
		/// each load. Both load and save switch on these names, so a column's meaning comes from
		/// the file's header and not from keyList's order.
		/// </summary>
		Dictionary<int, string>	anIndex = new Dictionary<int, string>();
		
        /// <summary>
        /// Maps each row object to the column indexes whose numeric cells were empty. Load turns
        /// such a cell into 0, and save checks this list to write an empty cell again instead of 0.
        /// A row with no empty numeric cell has no entry.
        /// </summary>
        Dictionary<StrucCTblSkillLevelPvp, List<int>> spaceList = new Dictionary<StrucCTblSkillLevelPvp, List<int>>();
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        Dictionary<StrucCTblSkillLevelPvp, string[]> cellList = new Dictionary<StrucCTblSkillLevelPvp, string[]>();
        /// <summary>
        /// Header names this class can parse. Their count is only compared with the file's header
        /// count to log a notice, and any header not in this list becomes NODEFINE.
        /// </summary>
        public List<string> keyList = new List<string>() { "skillid", "Description", "IsShow", "type", "skilltype", "Atlas", "Icon", "DecreaseCD", "CD", "ActionTime", "SkillSize", "AllPercent", "shareCD", "InitCD", "JHlevel", "Stage", "TPlevel", "Maxlevel", "SkillPoint", "BringBuffID", "EleType", "PassiveAttr", "FloatValue", "MaxHpPercentDamage", "HitAddEnergy", "BeHitAddEnergy", "Damage", "index1", "index2", "index3", "index4", "index5", "index6", "index7", "index8", "index9", "index10", "index11", "index12", "index13", "index14", "CommanderId", "ExplodeSkillID", "SkillStorage" };

        /// <summary>
        /// Table path without extension. It holds no $area$ marker, so the Replace calls leave it
        /// unchanged whatever area is passed.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/skilllevelpvp";
        /// <summary>
        /// Disk path of the text file. It is set only when LoadFromFile reads from disk, and
        /// SaveToFile does nothing while it is null or empty. A later load from preloaded bytes
        /// does not reset it.
        /// </summary>
        string 										filePath;
		/// <summary>
		/// Every line of the last load in file order, blank lines included. Index 0 and index 1 are
		/// the two header lines, which SaveToFile copies back unchanged.
		/// </summary>
		List<string> 								oVecLines;
  		/// <summary>
  		/// Text built by the last SaveToFile call; each save replaces it with a new builder.
  		/// </summary>
  		public StringBuilder						sb;
        
        /// <summary>
        /// Raw bytes for the next load, set by PreLoadFileBundle's callback or by the disk read. A
        /// finished load sets it back to null, so the next load has to fetch the bytes again.
        /// </summary>
        byte[] textBytes;
        /// <summary>
        /// Fetches the table bytes asynchronously and keeps them in textBytes. A LoadFromFile call
        /// made after the callback has run parses those bytes without reading the disk, so filePath
        /// keeps whatever value it already had. The callback receives m_strFile, not the bundle
        /// name.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            string bundleName = m_strFile.Replace("$area$", area);
            // The lambda runs when the bundle load completes. Until then textBytes is unchanged,
            // so a LoadFromFile made earlier reads the table from disk instead.
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(bundleName, (bytes) =>
            {
                textBytes = bytes;
                if (callback != null)
                    callback(m_strFile);
            });
        }

        /// <summary>
        /// Parses the table and returns true when every data row was added. It returns false when
        /// no bytes can be had or when two rows share a skillid. In the second case the rows added
        /// before the repeat stay in m_hTblSkillLevelPvp. The file needs at least two lines, since
        /// line index 1 is read as the header row.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
		{
			// All shared state is reset first, so rows and empty-cell records from an earlier load
			// can't mix into this one.
			m_hTblSkillLevelPvp.Clear();
			anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines                   = new List<string>(); 
            
			string strFile              = m_strFile.Replace("$area$", area);

            // Preloaded bytes take priority. Only when there are none is the table read through
            // tableHelper, and only that path sets filePath.
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strFile);
                
                // Substring(9) drops the nine characters of "gamedata/". For a path of "root/",
                // this gives "root/tbdata/table/skilllevelpvp.txt".
                filePath = path + strFile.Substring(9) + ".txt";
            }
			
            // A null result from LoadTableTxt ends the load here, with no maps filled.
            if (textBytes == null)
				return false;

			// StreamReader picks the encoding from a byte-order mark when there is one and
			// otherwise uses UTF-8. This lets it recognise the UTF-16 text that SaveToFile writes.
			Stream oStream              = new MemoryStream(textBytes);
			StreamReader oReader        = new StreamReader(oStream);
			string sLine                = oReader.ReadLine();

			// Ignore first line
			oVecLines.Add(sLine);

			// Reads until ReadLine returns null. That final null is not stored, so oVecLines holds
			// exactly the file's lines.
			while (sLine != null)
			{
				sLine                   = oReader.ReadLine();
                // Count+1 is the 1-based line number of this blank line, since every earlier line
                // is already in oVecLines. A blank line is still added, but skipped as a row.
                if ( sLine != null &&  string.IsNullOrEmpty(sLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!",m_strFile,oVecLines.Count+1);
                if (sLine != null)
  				oVecLines.Add(sLine);
			}

			oReader.Close();

			// The second line holds the column names. Splitting it by tab fixes the column count
			// that every data row is read against.
			string[] sValue             = oVecLines[1].Split('\t');


            // A count mismatch only logs a notice; loading goes on with whatever columns the
            // header names.
            if (sValue.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Tableload, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }


			// Builds anIndex so that column i is read and written under the name in header cell i.
			// For example, a header of skillid, Note, CD gives 0→skillid, 1→NODEFINE, 2→CD.
			for (uint i = 0; i < sValue.Length; i++)
			{
				string indexKey = sValue[i];
				if(!keyList.Contains(indexKey))
				{
					// Each unknown header is logged once per load, by its name.
					LSLog.Log(LSLogTag.Tableload, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, sValue[i]));
					// Unknown headers map to NODEFINE: their cells are kept on load and written
					// back on save.
					indexKey = "NODEFINE";
				}

				// anIndex is cleared at the start of each load.
				if(anIndex.ContainsKey((int)i))
				{
					anIndex[(int) i] = indexKey;
				}
				else
				{
					anIndex.Add((int)i,indexKey);
				}
			}

            // Loop from 2th line
            for (uint i = 2; i < oVecLines.Count; ++i )
            {
                // Index 2 is the third line, the first data row. Whitespace-only lines count as
                // blank here and produce no row.
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                // Each row gets a new object, and that object is also the row's key in spaceList
                // and cellList.
                string[] sArray             = oVecLines[(int)i].Split('\t');
                StrucCTblSkillLevelPvp poItem = new StrucCTblSkillLevelPvp();
            
                // A row shorter than the header leaves its missing fields as the new object has
                // them, and records nothing in spaceList for them.
                for ( int j = 0; j < sArray.Length; ++j )
                {
                    string sVal             = sArray[j];
                    // Cells past the last header are dropped and are not written back. For
                    // example, with 44 headers, a row of 46 cells loses cells 44 and 45.
                    if (j>anIndex.Count-1) continue;
                    // Integer and double columns share one pattern: parse, log on failure, and
                    // record the cell when it is empty. String columns share another pattern:
                    // store the cell as read.
                    switch(anIndex[j])
                    {
                    case "skillid":
                        // A non-empty cell is parsed. If parsing fails, the error is logged with
                        // the 1-based line number i+1, and TryParse leaves the field at 0. That 0
                        // is written out on save, because only empty cells go into spaceList.
                        if (sVal.Length > 0) 
                        {
                            if(!int.TryParse(sVal, out poItem.m_nskillid))
                            {
                                if(!string.IsNullOrEmpty(sVal))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nskillid");
                            }
                        }
                        else
                        {
                            // An empty skillid becomes 0, so that row is stored under key 0. A
                            // second row with an empty skillid then fails the load as a repeat.
                            poItem.m_nskillid = 0;

                            // The row's list is created on its first empty numeric cell and
                            // extended on later ones. For example, if the header puts IsShow at
                            // column 2 and CD at column 8 and both are empty, the list is [2, 8].
                            List<int> nRowCol;
                            if (spaceList.TryGetValue(poItem, out nRowCol))
                            {
                                nRowCol.Add(j);
                            }
                            else
                            {
                                nRowCol = new List<int>();
                                nRowCol.Add(j);
                                spaceList.Add(poItem, nRowCol);
                            }
                        }
                        break;
                    case "Description":

                        // The cell is stored as read, even when empty, so an empty string is
                        // written back empty without needing a spaceList entry.
                        if (sValue.Length > j)
                        {
                            poItem.m_strDescription = sVal;
                        }
                        break;
                    case "IsShow":
                        if (sVal.Length > 0) 
                        {
                            if(!int.TryParse(sVal, out poItem.m_nIsShow))
                            {
                                if(!string.IsNullOrEmpty(sVal))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nIsShow");
                            }
                        }
                        else
                        {
                            poItem.m_nIsShow = 0;

                            List<int> nRowCol;
                            if (spaceList.TryGetValue(poItem, out nRowCol))
                            {
                                nRowCol.Add(j);
                            }
                            else
                            {
                                nRowCol = new List<int>();
                                nRowCol.Add(j);
                                spaceList.Add(poItem, nRowCol);
                            }
                        }
                        break;
                    case "type":
                        if (sVal.Length > 0) 
                        {
                            if(!int.TryParse(sVal, out poItem.m_ntype))
                            {
                                if(!string.IsNullOrEmpty(sVal))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"ntype");
                            }
                        }
                        else
                        {
                            poItem.m_ntype = 0;

                            List<int> nRowCol;
                            if (spaceList.TryGetValue(poItem, out nRowCol))
                            {
                                nRowCol.Add(j);
                            }
                            else
                            {
                                nRowCol = new List<int>();
                                nRowCol.Add(j);
                                spaceList.Add(poItem, nRowCol);
                            }
                        }
                        break;
                    case "skilltype":
                        if (sVal.Length > 0) 
                        {
                            if(!int.TryParse(sVal, out poItem.m_nskilltype))
                            {
                                if(!string.IsNullOrEmpty(sVal))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nskilltype");
                            }
                        }
                        else
                        {
                            poItem.m_nskilltype = 0;

                            List<int> nRowCol;
                            if (spaceList.TryGetValue(poItem, out nRowCol))
                            {
                                nRowCol.Add(j);
                            }
                            else
                            {
                                nRowCol = new List<int>();
                                nRowCol.Add(j);
                                spaceList.Add(poItem, nRowCol);
                            }
                        }
                        break;
                    case "Atlas":

                        if (sValue.Length > j)
                        {
                            poItem.m_strAtlas = sVal;
                        }
                        break;
                    case "Icon":

                        if (sValue.Length > j)
                        {
                            poItem.m_strIcon = sVal;
                        }
                        break;
                    case "DecreaseCD":
                        if (sVal.Length > 0) 
                        {
                            if(!int.TryParse(sVal, out poItem.m_nDecreaseCD))
                            {
                                if(!string.IsNullOrEmpty(sVal))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nDecreaseCD");
                            }
                        }
                        else
                        {
                            poItem.m_nDecreaseCD = 0;

                            List<int> nRowCol;
                            if (spaceList.TryGetValue(poItem, out nRowCol))
                            {
                                nRowCol.Add(j);
                            }
                            else
                            {
                                nRowCol = new List<int>();
                                nRowCol.Add(j);
                                spaceList.Add(poItem, nRowCol);
                            }
                        }
                        break;
                    case "CD":
                        if (sVal.Length > 0) 
                        {
                            if(!int.TryParse(sVal, out poItem.m_nCD))
                            {
                                if(!string.IsNullOrEmpty(sVal))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nCD");
                            }
                        }
                        else
                        {
                            poItem.m_nCD = 0;

                            List<int> nRowCol;
                            if (spaceList.TryGetValue(poItem, out nRowCol))
                            {
                                nRowCol.Add(j);
                            }
                            else
                            {
                                nRowCol = new List<int>();
                                nRowCol.Add(j);
                                spaceList.Add(poItem, nRowCol);
                            }
                        }
                        break;
                    case "ActionTime":
                        if (sVal.Length > 0) 
                        {
                            // double.TryParse uses the current culture's number format, and save
                            // writes doubles the same way. The decimal separator in the file
                            // therefore has to match the culture the program runs under.
                            if(!double.TryParse(sVal, out poItem.m_dActionTime))
                            {
                                if(!string.IsNullOrEmpty(sVal))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"dActionTime");
                            }
                        }
                        else
                        {
                            poItem.m_dActionTime = 0;

                            List<int> nRowCol;
                            if (spaceList.TryGetValue(poItem, out nRowCol))
                            {
                                nRowCol.Add(j);
                            }
                            else
                            {
                                nRowCol = new List<int>();
                                nRowCol.Add(j);
                                spaceList.Add(poItem, nRowCol);
                            }
                        }
                        break;
                    case "SkillSize":
                        if (sVal.Length > 0) 
                        {
                            if(!double.TryParse(sVal, out poItem.m_dSkillSize))
                            {
                                if(!string.IsNullOrEmpty(sVal))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"dSkillSize");
                            }
                        }
                        else
                        {
                            poItem.m_dSkillSize = 0;

                            List<int> nRowCol;
                            if (spaceList.TryGetValue(poItem, out nRowCol))
                            {
                                nRowCol.Add(j);
                            }
                            else
                            {
                                nRowCol = new List<int>();
                                nRowCol.Add(j);
                                spaceList.Add(poItem, nRowCol);
                            }
                        }
                        break;
                    case "AllPercent":
                        if (sVal.Length > 0) 
                        {
                            if(!double.TryParse(sVal, out poItem.m_dAllPercent))
                            {
                                if(!string.IsNullOrEmpty(sVal))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"dAllPercent");
                            }
                        }
                        else
                        {
                            poItem.m_dAllPercent = 0;

                            List<int> nRowCol;
                            if (spaceList.TryGetValue(poItem, out nRowCol))
                            {
                                nRowCol.Add(j);
                            }
                            else
                            {
                                nRowCol = new List<int>();
                                nRowCol.Add(j);
                                spaceList.Add(poItem, nRowCol);
                            }
                        }
                        break;
                    case "shareCD":

                        if (sValue.Length > j)
                        {
                            poItem.m_strshareCD = sVal;
                        }
                        break;
                    case "InitCD":
                        if (sVal.Length > 0) 
                        {
                            if(!int.TryParse(sVal, out poItem.m_nInitCD))
                            {
                                if(!string.IsNullOrEmpty(sVal))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nInitCD");
                            }
                        }
                        else
                        {
                            poItem.m_nInitCD = 0;

                            List<int> nRowCol;
                            if (spaceList.TryGetValue(poItem, out nRowCol))
                            {
                                nRowCol.Add(j);
                            }
                            else
                            {
                                nRowCol = new List<int>();
                                nRowCol.Add(j);
                                spaceList.Add(poItem, nRowCol);
                            }
                        }
                        break;
                    case "JHlevel":
                        if (sVal.Length > 0) 
                        {
                            if(!int.TryParse(sVal, out poItem.m_nJHlevel))
                            {
                                if(!string.IsNullOrEmpty(sVal))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nJHlevel");
                            }
                        }
                        else
                        {
                            poItem.m_nJHlevel = 0;

                            List<int> nRowCol;
                            if (spaceList.TryGetValue(poItem, out nRowCol))
                            {
                                nRowCol.Add(j);
                            }
                            else
                            {
                                nRowCol = new List<int>();
                                nRowCol.Add(j);
                                spaceList.Add(poItem, nRowCol);
                            }
                        }
                        break;
                    case "Stage":
                        if (sVal.Length > 0) 
                        {
                            if(!int.TryParse(sVal, out poItem.m_nStage))
                            {
                                if(!string.IsNullOrEmpty(sVal))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nStage");
                            }
                        }
                        else
                        {
                            poItem.m_nStage = 0;

                            List<int> nRowCol;
                            if (spaceList.TryGetValue(poItem, out nRowCol))
                            {
                                nRowCol.Add(j);
                            }
                            else
                            {
                                nRowCol = new List<int>();
                                nRowCol.Add(j);
                                spaceList.Add(poItem, nRowCol);
                            }
                        }
                        break;
                    case "TPlevel":
                        if (sVal.Length > 0) 
                        {
                            if(!int.TryParse(sVal, out poItem.m_nTPlevel))
                            {
                                if(!string.IsNullOrEmpty(sVal))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nTPlevel");
                            }
                        }
                        else
                        {
                            poItem.m_nTPlevel = 0;

                            List<int> nRowCol;
                            if (spaceList.TryGetValue(poItem, out nRowCol))
                            {
                                nRowCol.Add(j);
                            }
                            else
                            {
                                nRowCol = new List<int>();
                                nRowCol.Add(j);
                                spaceList.Add(poItem, nRowCol);
                            }
                        }
                        break;
                    case "Maxlevel":
                        if (sVal.Length > 0) 
                        {
                            if(!int.TryParse(sVal, out poItem.m_nMaxlevel))
                            {
                                if(!string.IsNullOrEmpty(sVal))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nMaxlevel");
                            }
                        }
                        else
                        {
                            poItem.m_nMaxlevel = 0;

                            List<int> nRowCol;
                            if (spaceList.TryGetValue(poItem, out nRowCol))
                            {
                                nRowCol.Add(j);
                            }
                            else
                            {
                                nRowCol = new List<int>();
                                nRowCol.Add(j);
                                spaceList.Add(poItem, nRowCol);
                            }
                        }
                        break;
                    case "SkillPoint":
                        if (sVal.Length > 0) 
                        {
                            if(!int.TryParse(sVal, out poItem.m_nSkillPoint))
                            {
                                if(!string.IsNullOrEmpty(sVal))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nSkillPoint");
                            }
                        }
                        else
                        {
                            poItem.m_nSkillPoint = 0;

                            List<int> nRowCol;
                            if (spaceList.TryGetValue(poItem, out nRowCol))
                            {
                                nRowCol.Add(j);
                            }
                            else
                            {
                                nRowCol = new List<int>();
                                nRowCol.Add(j);
                                spaceList.Add(poItem, nRowCol);
                            }
                        }
                        break;
                    case "BringBuffID":

                        if (sValue.Length > j)
                        {
                            poItem.m_strBringBuffID = sVal;
                        }
                        break;
                    case "EleType":
                        if (sVal.Length > 0) 
                        {
                            if(!int.TryParse(sVal, out poItem.m_nEleType))
                            {
                                if(!string.IsNullOrEmpty(sVal))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nEleType");
                            }
                        }
                        else
                        {
                            poItem.m_nEleType = 0;

                            List<int> nRowCol;
                            if (spaceList.TryGetValue(poItem, out nRowCol))
                            {
                                nRowCol.Add(j);
                            }
                            else
                            {
                                nRowCol = new List<int>();
                                nRowCol.Add(j);
                                spaceList.Add(poItem, nRowCol);
                            }
                        }
                        break;
                    case "PassiveAttr":

                        if (sValue.Length > j)
                        {
                            poItem.m_strPassiveAttr = sVal;
                        }
                        break;
                    case "FloatValue":

                        if (sValue.Length > j)
                        {
                            poItem.m_strFloatValue = sVal;
                        }
                        break;
                    case "MaxHpPercentDamage":
                        if (sVal.Length > 0) 
                        {
                            if(!int.TryParse(sVal, out poItem.m_nMaxHpPercentDamage))
                            {
                                if(!string.IsNullOrEmpty(sVal))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nMaxHpPercentDamage");
                            }
                        }
                        else
                        {
                            poItem.m_nMaxHpPercentDamage = 0;

                            List<int> nRowCol;
                            if (spaceList.TryGetValue(poItem, out nRowCol))
                            {
                                nRowCol.Add(j);
                            }
                            else
                            {
                                nRowCol = new List<int>();
                                nRowCol.Add(j);
                                spaceList.Add(poItem, nRowCol);
                            }
                        }
                        break;
                    case "HitAddEnergy":

                        if (sValue.Length > j)
                        {
                            poItem.m_strHitAddEnergy = sVal;
                        }
                        break;
                    case "BeHitAddEnergy":

                        if (sValue.Length > j)
                        {
                            poItem.m_strBeHitAddEnergy = sVal;
                        }
                        break;
                    case "Damage":

                        if (sValue.Length > j)
                        {
                            poItem.m_strDamage = sVal;
                        }
                        break;
                    // The fourteen index columns are plain strings, each kept in its own field and
                    // written back unchanged.
                    case "index1":

                        if (sValue.Length > j)
                        {
                            poItem.m_strindex1 = sVal;
                        }
                        break;
                    case "index2":

                        if (sValue.Length > j)
                        {
                            poItem.m_strindex2 = sVal;
                        }
                        break;
                    case "index3":

                        if (sValue.Length > j)
                        {
                            poItem.m_strindex3 = sVal;
                        }
                        break;
                    case "index4":

                        if (sValue.Length > j)
                        {
                            poItem.m_strindex4 = sVal;
                        }
                        break;
                    case "index5":

                        if (sValue.Length > j)
                        {
                            poItem.m_strindex5 = sVal;
                        }
                        break;
                    case "index6":

                        if (sValue.Length > j)
                        {
                            poItem.m_strindex6 = sVal;
                        }
                        break;
                    case "index7":

                        if (sValue.Length > j)
                        {
                            poItem.m_strindex7 = sVal;
                        }
                        break;
                    case "index8":

                        if (sValue.Length > j)
                        {
                            poItem.m_strindex8 = sVal;
                        }
                        break;
                    case "index9":

                        if (sValue.Length > j)
                        {
                            poItem.m_strindex9 = sVal;
                        }
                        break;
                    case "index10":

                        if (sValue.Length > j)
                        {
                            poItem.m_strindex10 = sVal;
                        }
                        break;
                    case "index11":

                        if (sValue.Length > j)
                        {
                            poItem.m_strindex11 = sVal;
                        }
                        break;
                    case "index12":

                        if (sValue.Length > j)
                        {
                            poItem.m_strindex12 = sVal;
                        }
                        break;
                    case "index13":

                        if (sValue.Length > j)
                        {
                            poItem.m_strindex13 = sVal;
                        }
                        break;
                    case "index14":

                        if (sValue.Length > j)
                        {
                            poItem.m_strindex14 = sVal;
                        }
                        break;
                    case "CommanderId":
                        if (sVal.Length > 0) 
                        {
                            if(!int.TryParse(sVal, out poItem.m_nCommanderId))
                            {
                                if(!string.IsNullOrEmpty(sVal))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nCommanderId");
                            }
                        }
                        else
                        {
                            poItem.m_nCommanderId = 0;

                            List<int> nRowCol;
                            if (spaceList.TryGetValue(poItem, out nRowCol))
                            {
                                nRowCol.Add(j);
                            }
                            else
                            {
                                nRowCol = new List<int>();
                                nRowCol.Add(j);
                                spaceList.Add(poItem, nRowCol);
                            }
                        }
                        break;
                    case "ExplodeSkillID":
                        if (sVal.Length > 0) 
                        {
                            if(!int.TryParse(sVal, out poItem.m_nExplodeSkillID))
                            {
                                if(!string.IsNullOrEmpty(sVal))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",m_strFile,i+1,"nExplodeSkillID");
                            }
                        }
                        else
                        {
                            poItem.m_nExplodeSkillID = 0;

                            List<int> nRowCol;
                            if (spaceList.TryGetValue(poItem, out nRowCol))
                            {
                                nRowCol.Add(j);
                            }
                            else
                            {
                                nRowCol = new List<int>();
                                nRowCol.Add(j);
                                spaceList.Add(poItem, nRowCol);
                            }
                        }
                        break;
                    case "SkillStorage":

                        if (sValue.Length > j)
                        {
                            poItem.m_strSkillStorage = sVal;
                        }
                        break;
                    // The whole split row is kept, not just this cell, so save can look up any
                    // unknown column by its index. With several unknown columns, the same array is
                    // simply stored again under the same row.
                    case "NODEFINE":
                        cellList[poItem] = sArray;
                        break;
                    }

				}
                // The row is keyed by its parsed skillid. On a repeat, textBytes is cleared so the
                // next call fetches fresh bytes, and the rows added earlier stay in the table.
                if (!_AddItem(poItem.m_nskillid, poItem)) { textBytes = null; return false; }

			}
            
           // The line count includes both header lines and any blank lines, and the column count
           // is keyList's count, not the file's.
           LSLog.Log(LSLogTag.Tableload, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            // Cleared so that preloaded bytes serve only one load.
            textBytes = null;
			return true;
		}

		/// <summary>
		/// Rewrites the text file at filePath from m_hTblSkillLevelPvp: the two original header
		/// lines, then one tab-separated line per stored row, with columns in anIndex order. Rows
		/// come out in the dictionary's enumeration order. It does nothing when filePath was never
		/// set by a disk read.
		/// </summary>
		public void SaveToFile()
		{
			if(string.IsNullOrEmpty(filePath))
				return;
			
			sb 							= new StringBuilder();
			
			// The first two lines go out exactly as loaded, so the header row still matches the
			// anIndex positions used below.
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();
			
			// Rows added through _AddItem after loading are saved too. Since they have no
			// spaceList entry, every numeric cell of theirs is written as a number.
			foreach (KeyValuePair<int, StrucCTblSkillLevelPvp> kvp in m_hTblSkillLevelPvp)
			{
				StrucCTblSkillLevelPvp item = kvp.Value;
				
				List<int> rowAndCol;
				// spaceList is looked up by the row object, so only rows created by LoadFromFile
				// can have an entry.
				var result = spaceList.TryGetValue(item, out rowAndCol);

				// The column count comes from the last load's header, so every row gets the same
				// number of cells.
				for(int i = 0,max = anIndex.Count;i < max;++i)
				{
					// A cell that was empty on load is written empty again, instead of as the 0
					// its field now holds.
					if (result && rowAndCol.Contains(i))
					{
						sb.Append("");
					}
					else
					{
						// The names here must match the load cases. A name with no case writes
						// nothing, but the cell still gets its tab below.
						switch(anIndex[i])
						{
						case "skillid":

							sb.Append(item.m_nskillid);
							break;
						case "Description":

							sb.Append(item.m_strDescription);
							break;
						case "IsShow":

							sb.Append(item.m_nIsShow);
							break;
						case "type":

							sb.Append(item.m_ntype);
							break;
						case "skilltype":

							sb.Append(item.m_nskilltype);
							break;
						case "Atlas":

							sb.Append(item.m_strAtlas);
							break;
						case "Icon":

							sb.Append(item.m_strIcon);
							break;
						case "DecreaseCD":

							sb.Append(item.m_nDecreaseCD);
							break;
						case "CD":

							sb.Append(item.m_nCD);
							break;
						case "ActionTime":

							// StringBuilder formats doubles with the current culture, the same
							// culture used when they were parsed.
							sb.Append(item.m_dActionTime);
							break;
						case "SkillSize":

							sb.Append(item.m_dSkillSize);
							break;
						case "AllPercent":

							sb.Append(item.m_dAllPercent);
							break;
						case "shareCD":

							sb.Append(item.m_strshareCD);
							break;
						case "InitCD":

							sb.Append(item.m_nInitCD);
							break;
						case "JHlevel":

							sb.Append(item.m_nJHlevel);
							break;
						case "Stage":

							sb.Append(item.m_nStage);
							break;
						case "TPlevel":

							sb.Append(item.m_nTPlevel);
							break;
						case "Maxlevel":

							sb.Append(item.m_nMaxlevel);
							break;
						case "SkillPoint":

							sb.Append(item.m_nSkillPoint);
							break;
						case "BringBuffID":

							sb.Append(item.m_strBringBuffID);
							break;
						case "EleType":

							sb.Append(item.m_nEleType);
							break;
						case "PassiveAttr":

							sb.Append(item.m_strPassiveAttr);
							break;
						case "FloatValue":

							sb.Append(item.m_strFloatValue);
							break;
						case "MaxHpPercentDamage":

							sb.Append(item.m_nMaxHpPercentDamage);
							break;
						case "HitAddEnergy":

							sb.Append(item.m_strHitAddEnergy);
							break;
						case "BeHitAddEnergy":

							sb.Append(item.m_strBeHitAddEnergy);
							break;
						case "Damage":

							sb.Append(item.m_strDamage);
							break;
						case "index1":

							sb.Append(item.m_strindex1);
							break;
						case "index2":

							sb.Append(item.m_strindex2);
							break;
						case "index3":

							sb.Append(item.m_strindex3);
							break;
						case "index4":

							sb.Append(item.m_strindex4);
							break;
						case "index5":

							sb.Append(item.m_strindex5);
							break;
						case "index6":

							sb.Append(item.m_strindex6);
							break;
						case "index7":

							sb.Append(item.m_strindex7);
							break;
						case "index8":

							sb.Append(item.m_strindex8);
							break;
						case "index9":

							sb.Append(item.m_strindex9);
							break;
						case "index10":

							sb.Append(item.m_strindex10);
							break;
						case "index11":

							sb.Append(item.m_strindex11);
							break;
						case "index12":

							sb.Append(item.m_strindex12);
							break;
						case "index13":

							sb.Append(item.m_strindex13);
							break;
						case "index14":

							sb.Append(item.m_strindex14);
							break;
						case "CommanderId":

							sb.Append(item.m_nCommanderId);
							break;
						case "ExplodeSkillID":

							sb.Append(item.m_nExplodeSkillID);
							break;
						case "SkillStorage":

							sb.Append(item.m_strSkillStorage);
							break;
                        case "NODEFINE":

                            string[] cells;
                            // Copies the cell at this column from the row as it was read. If that
                            // row had fewer cells, the cell is left empty.
                            if (cellList.TryGetValue(item, out cells) && i < cells.Length) sb.Append(cells[i]);
                            break;

						}
					}
					
					// Tabs go between cells and \r\n goes after the last one. For example, three
					// columns holding a, b and c are written as a\tb\tc\r\n.
					if(i<anIndex.Count-1)
						sb.Append("\t");
					else
					{
						sb.Append("\r\n");
						continue;
					}
				}
			}

            // Resetting the attributes clears a read-only flag, so the overwrite below can open
            // the file.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			
			// The false argument overwrites the file. The text is written as UTF-16 little-endian
			// (Encoding.Unicode) with its byte-order mark.
			StreamWriter writer 		= new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
			
			// The whole text is built in sb first, so the file is opened only once the content is
			// complete.
			writer.Write(sb);
			writer.Close ();
			writer.Dispose();
		}

/// <summary>
/// Returns the row for the id, or null when the table has none; _AddItem relies on this null to
/// detect repeats.
/// </summary>
public StrucCTblSkillLevelPvp Get(int nskillid)
		{
			if (m_hTblSkillLevelPvp.ContainsKey(nskillid))
				return m_hTblSkillLevelPvp[nskillid];
			return null;
		}
		
        /// <summary>
        /// Adds a row unless its id is already present. In that case it logs and returns false, and
        /// the stored row is not replaced. The id is cast to uint in the log, so -1 is printed as
        /// 4294967295.
        /// </summary>
        public bool _AddItem(int nskillid, StrucCTblSkillLevelPvp poItem)
		{
			if (Get(nskillid) != null)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nskillid {1} repeat", m_strFile, (uint)nskillid));
				return false;
			}
			m_hTblSkillLevelPvp.Add(nskillid,poItem);
			return true;
		}
	}
}
