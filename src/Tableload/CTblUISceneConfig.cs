/*
 * Loads a tab-separated table into a dictionary of rows keyed by Id and can write it back to the
 * text file it came from. PreLoadFileBundle may fill textBytes ahead of time. LoadFromFile parses
 * those bytes, or else reads the text itself, maps each header column to a field name or NODEFINE
 * through anIndex, and builds one row object per data line. While parsing it notes blank integer
 * cells in spaceList and rows with unknown columns in cellList. SaveToFile relies on a prior
 * LoadFromFile, since it rebuilds every line from the two stored header lines and those three
 * maps.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Tableload
{
	public class CTblUISceneConfig
	{
		/// <summary>
		/// Rows by Id. A blank Id is stored as 0, so two rows with blank Ids fail the load as a
		/// repeat.
		/// </summary>
		public Dictionary<int, StrucCTblUISceneConfig> m_hTblUISceneConfig = new Dictionary<int, StrucCTblUISceneConfig>();
		/// <summary>
		/// Header position to a keyList name or NODEFINE; its size also fixes how many cells each
		/// saved line gets.
		/// </summary>
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();
		/// <summary>
		/// For each row, the positions of integer cells that were blank on load, so the save writes
		/// them back empty instead of 0.
		/// </summary>
		private Dictionary<StrucCTblUISceneConfig, List<int>> spaceList = new Dictionary<StrucCTblUISceneConfig, List<int>>();
		/// <summary>
		/// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		/// </summary>
		private Dictionary<StrucCTblUISceneConfig, string[]> cellList = new Dictionary<StrucCTblUISceneConfig, string[]>();
		public List<string> keyList = new List<string>() {
			"Id",
			"sceneAssetId",
			"cameraAssetId",
			"bgm",
			"gyroParam",
			"bgMoveSpeed",
			"randomActTime",
			"desc"
		};
		public static string m_strFile = "gamedata/tbdata/table/uiscene_config";
		
		/// <summary>
		/// Set only when LoadFromFile reads the text itself, so after a load from preloaded bytes
		/// it keeps what an earlier load set, or stays null.
		/// </summary>
		private string filePath;
		private List<string> oVecLines;
		public System.Text.StringBuilder sb;
		/// <summary>
		/// Bytes waiting to be parsed: a preload fills it and LoadFromFile clears it after use.
		/// </summary>
		private byte[] textBytes;

		public void PreLoadFileBundle(string path = "", string area = "land",Action<string> callback = null)
		{
			string file = m_strFile.Replace("$area$", area);

			// The lambda runs when the bundle arrives; a LoadFromFile called before that reads the
			// text file instead, and the bytes then wait for the next load.
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(file, (bytes) => {
				textBytes = bytes;
				if(callback != null)
					callback(m_strFile);
			});
		}


		public bool LoadFromFile(string path = "", string area = "land")
		{
			m_hTblUISceneConfig.Clear();
			anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();

			oVecLines = new List<string>();
			string file = m_strFile.Replace("$area$", area);
			// Preloaded bytes win; only when none wait is the text read here and filePath set.
			if(textBytes == null)
			{
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file);
				// Substring(9) drops the leading gamedata/, so path res/ gives
				// res/tbdata/table/uiscene_config.txt.
				filePath = path + file.Substring(9) + ".txt";
			}
			if (textBytes == null)
				return false;
			
			Stream stream = new MemoryStream(textBytes);
			StreamReader sr = new StreamReader(stream);
			string lineString = sr.ReadLine();
			oVecLines.Add(lineString);
			while(lineString != null)
			{
				lineString = sr.ReadLine();
				// A blank line is logged and still kept, but skipped as a row.
				if (lineString != null && string.IsNullOrEmpty(lineString.Trim()))
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
					
				if(lineString != null)
					oVecLines.Add(lineString);
			}
			sr.Close();
			
			string[] IndexArray = oVecLines[1].Split('\t');
			
			if (IndexArray.Length != keyList.Count)
			{
				LSLog.Log(LSLogTag.GameFrame, (string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile)));
			}
			
			// Example: a header Id, sceneAssetId, extra gives anIndex 0 to Id, 1 to sceneAssetId
			// and 2 to NODEFINE.
			for (uint i = 0; i < IndexArray.Length; ++i)
			{
				string key = IndexArray[i];
				if (keyList.Contains(key) == false)
				{
					LSLog.Log(LSLogTag.GameFrame, (string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, IndexArray[i])));
					// An unknown column maps to NODEFINE. Its cells are kept on load and written back
					// on save.
					key = "NODEFINE";
				}
				if (anIndex.ContainsKey(((int)i)))
				{
					anIndex[((int)i)] = key;
				}
				else
				{
					anIndex.Add(((int)i), key);
				}
			}


			// Data starts at the third line; blank lines add no row but stay in oVecLines.
			for(uint i = 2; i < oVecLines.Count; ++i)
			{
				if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
				    continue;
				string[] lineArray = oVecLines[(int)i].Split('\t');
				StrucCTblUISceneConfig cStrucCTblUISceneConfig = new StrucCTblUISceneConfig();
							
				for(int index = 0; index < lineArray.Length; ++index)
				{
					string value = lineArray[index];
					if(index > anIndex.Count - 1)
						continue;
					switch(anIndex[index])
					{
						case "Id":
							if(value.Length > 0)
							{
								// On a non-number TryParse leaves m_nId at 0; the logged row i + 1
								// is the 1-based line in the file.
								if (int.TryParse(value, out cStrucCTblUISceneConfig.m_nId) == false)
								{
									if (string.IsNullOrEmpty(value) == false)
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,  (i + 1), "nId");
								}
							}
							else
							{
								// A blank Id becomes 0 and its position goes into spaceList, so
								// the save writes an empty cell rather than 0.
								cStrucCTblUISceneConfig.m_nId = 0;
								List<int> refList = null;
								if (spaceList.TryGetValue(cStrucCTblUISceneConfig, out refList) == true)
								{
									refList.Add(index);
								}
								else
								{
									refList = new List<int>();
									refList.Add(index);
									spaceList.Add(cStrucCTblUISceneConfig, refList);
								}
							}
							break;
						case "sceneAssetId":
							if (IndexArray.Length > index)
							{
								cStrucCTblUISceneConfig.m_strsceneAssetId = value;
							}
							break;
						case "cameraAssetId":
							if (IndexArray.Length > index)
							{
								cStrucCTblUISceneConfig.m_strcameraAssetId = value;
							}
							break;
						case "bgm":
							if (IndexArray.Length > index)
							{
								cStrucCTblUISceneConfig.m_strbgm = value;
							}
							break;
						case "gyroParam":
							if (IndexArray.Length > index)
							{
								cStrucCTblUISceneConfig.m_strgyroParam = value;
							}
							break;
						case "bgMoveSpeed":
							if (IndexArray.Length > index)
							{
								cStrucCTblUISceneConfig.m_strbgMoveSpeed = value;
							}
							break;
						case "randomActTime":
							if(value.Length > 0)
							{
								if (int.TryParse(value, out cStrucCTblUISceneConfig.m_nrandomActTime) == false)
								{
									if (string.IsNullOrEmpty(value) == false)
										LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile,  (i + 1), "nrandomActTime");
								}
							}
							else
							{
								cStrucCTblUISceneConfig.m_nrandomActTime = 0;
								List<int> refList = null;
								if (spaceList.TryGetValue(cStrucCTblUISceneConfig, out refList) == true)
								{
									refList.Add(index);
								}
								else
								{
									refList = new List<int>();
									refList.Add(index);
									spaceList.Add(cStrucCTblUISceneConfig, refList);
								}
							}
							break;
						case "desc":
							if (IndexArray.Length > index)
							{
								cStrucCTblUISceneConfig.m_strdesc = value;
							}
							break;
						case "NODEFINE":
							// The whole row is stored, so several unknown columns in one row share
							// an entry and the save picks cells[index] by position.
							cellList[cStrucCTblUISceneConfig] = lineArray;
							break;
						}
				}
							
				// A repeated Id stops the load with false; rows added before it stay in the
				// dictionary.
				if (_AddItem(cStrucCTblUISceneConfig.m_nId, cStrucCTblUISceneConfig) == false)
				{
					textBytes = null;
					return false;
				}
			}

			LSLog.Log(LSLogTag.GameFrame,(string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count)));
			// The bytes are cleared here and on a failed row above, so the next load reads fresh
			// data.
			textBytes = null;
			return true;
		}
		/// <summary>
		/// Rewrites the text file in UTF-16 with CRLF line endings. The first two lines are copied
		/// as read, and data rows follow in dictionary order. If filePath is null because the load
		/// came from a bundle, nothing is written.
		/// </summary>
		public void SaveToFile()
		{
			if (string.IsNullOrEmpty(filePath))
			{
				return;
			}
			
			sb = new System.Text.StringBuilder();
			
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();
			
			foreach (KeyValuePair<int, StrucCTblUISceneConfig> kvp in m_hTblUISceneConfig)
			{
				StrucCTblUISceneConfig i = kvp.Value;
				List<int> refList = null;
				// refList is null when the row had no blank integer cells; the && below reads it
				// only when bContain is true.
				bool bContain =  spaceList.TryGetValue(i, out refList);
				for(int index = 0, count = anIndex.Count; index < count; ++index)
				{
					if(bContain == true && refList.Contains(index) == true)
					{
						sb.Append("");
					}
					else
					{
						switch(anIndex[index])
						{
							case "Id":
								sb.Append(i.m_nId.ToString());
								break;
							case "sceneAssetId":
								sb.Append(i.m_strsceneAssetId.ToString());
								break;
							case "cameraAssetId":
								sb.Append(i.m_strcameraAssetId.ToString());
								break;
							case "bgm":
								sb.Append(i.m_strbgm.ToString());
								break;
							case "gyroParam":
								sb.Append(i.m_strgyroParam.ToString());
								break;
							case "bgMoveSpeed":
								sb.Append(i.m_strbgMoveSpeed.ToString());
								break;
							case "randomActTime":
								sb.Append(i.m_nrandomActTime.ToString());
								break;
							case "desc":
								sb.Append(i.m_strdesc.ToString());
								break;
							case "NODEFINE":
								string[] cells;
								// With no stored row, or a row shorter than this position, nothing
								// is appended and the cell stays empty.
								if (cellList.TryGetValue(i, out cells) && index < cells.Length) sb.Append(cells[index]);
								break;
						}
					}
					if (index < anIndex.Count - 1)
						sb.Append("\t");
					else
					{
						sb.Append("\r\n");
					}
				}
			}
			// Resetting attributes to Normal lets the writer overwrite a file marked read-only.
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			StreamWriter sw = new StreamWriter(filePath,false, System.Text.Encoding.Unicode);
			sw.Write(sb);
			sw.Close();
			sw.Dispose();
		}
		
		public StrucCTblUISceneConfig Get( int nId )
		{
			if (m_hTblUISceneConfig.ContainsKey(nId))
				return m_hTblUISceneConfig[nId];
			return null;
		}
		
		public bool _AddItem(int nId, StrucCTblUISceneConfig poItem)
		{
			if (Get(nId) != null)
			{
				// The uint cast prints a negative Id as unsigned, e.g. -1 as 4294967295.
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nId {1} repeat", m_strFile, (uint)nId));
				return false;
			}
			else
			{
				m_hTblUISceneConfig.Add(nId, poItem);
				return true;
			}
		}
	}
}
