using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

//表格基础数据类
namespace Tableload {
	[Serializable]
	public class StrucCTblBlood
	{
		public int m_nBloodId;
		public string m_strIcon;


		public StrucCTblBlood()
		{
			m_nBloodId = 0;
			m_strIcon = "";
		}

		/// <summary>
		/// Reads the fields in the same order Serialize writes them, the int first and then the
		/// string in GameData.DataUtil's format, so both methods must change together.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			m_nBloodId = br.ReadInt32();
			m_strIcon = GameData.DataUtil.ReadString(br);
		}

		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nBloodId);
			GameData.DataUtil.Write(bw, m_strIcon);
		}

	}

	public class CTblBlood
	{
		/// <summary>
		/// One item per BloodId, with no grouping of follow-on rows; a repeated key fails the load.
		/// </summary>
		public Dictionary<int, StrucCTblBlood> m_hTblBlood = new Dictionary<int, StrucCTblBlood>();
		private string filePath;
		private List<string> oVecLines;

		//为每列创建索引
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();

		//空项统一列表
		private Dictionary<StrucCTblBlood, List<int>> spaceList = new Dictionary<StrucCTblBlood, List<int>>();

		// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		private Dictionary<StrucCTblBlood, string[]> cellList = new Dictionary<StrucCTblBlood, string[]>();

		public static string m_strFile = "gamedata/tbdata/table/blood";

		public List<string> keyList = new List<string>
		{
			"BloodId","Icon",
		};

		/// <summary>
		/// Preload the table bytes asynchronously
		/// </summary>
		public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
		{
			var beplace = m_strFile.Replace("$area$", area);
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(beplace, (bytes) =>
			{
				textBytes = bytes;
				if (callback != null) callback(m_strFile);
			});
		}

		/// <summary>
		/// Load Table
		/// </summary>
		public StringBuilder sb;
		private Byte[] textBytes;
		/// <summary>
		/// Same flow as CTblBerserk.LoadFromFile, except that each row becomes one item and there
		/// is no carrying of a previous key.
		/// </summary>
		public Boolean LoadFromFile(string path = "", string area = "land")
		{
			m_hTblBlood.Clear();
			anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new List<string>();

			var beplace = m_strFile.Replace("$area$", area);
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, beplace);
                filePath = path + beplace.Substring(9) + ".txt";
            }
			if (textBytes == null) return false;
			Stream oMemoryStream = new MemoryStream(textBytes);
			StreamReader oReader = new StreamReader(oMemoryStream);

			string sLine = oReader.ReadLine();
			oVecLines.Add(sLine);
			while (sLine != null)
			{
				sLine = oReader.ReadLine();
				if (sLine != null && string.IsNullOrEmpty(sLine.Trim()))
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
				if (sLine != null)
					oVecLines.Add(sLine);
			}
			oReader.Close();

			// Create Index
			string[] arrFiled = oVecLines[1].Split('\t');
			if (arrFiled.Length != keyList.Count)
			{
                LSLog.Log(LSLogTag.Res,
					string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}

			for (uint i = 0; i < arrFiled.Length; i++)
			{
				string key = arrFiled[i];
				if (!keyList.Contains(key))
				{
                    LSLog.Log(LSLogTag.Res,
						string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, arrFiled[i]));
					key = "NODEFINE";
				}
				if (anIndex.ContainsKey((int)i))
				{
					anIndex[(int)i] = key;
				}
				else
				{
					anIndex.Add((int)i, key);
				}
			}

			// Read Data
			for (uint iline = 2; iline < oVecLines.Count; iline++)
			{
				if (string.IsNullOrEmpty(oVecLines[(int)iline].Trim())) continue;
				string[] arrField = (oVecLines[(int)iline].Trim('\r')).Split('\t');
				StrucCTblBlood poItem = new StrucCTblBlood();
				for (int ifiled = 0, ilen = arrField.Length; ifiled < ilen; ifiled++)
				{
					string sTmp = arrField[ifiled];

					// 表头少了填默认值
					if (ifiled > anIndex.Count - 1)
					{
						continue;
					}
					// For Begin
					switch (anIndex[ifiled])
					{
						case "BloodId":
							{
								// An empty BloodId becomes key 0 and is recorded in spaceList;
								// _AddItem accepts 0 like any other key, so one such row loads and
								// a second one fails as repeated.
								if (sTmp.Length > 0)
								{
									if (!int.TryParse(sTmp, out poItem.m_nBloodId))
									{
										if (!string.IsNullOrEmpty(sTmp)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, iline + 1, "nBloodId");
									}
                                }
								else
								{
									poItem.m_nBloodId = 0;
									List<int> nKeyList;
									if (spaceList.TryGetValue(poItem, out nKeyList))
									{
										nKeyList.Add(ifiled);
									}
									else
									{
										nKeyList = new List<int>();
										nKeyList.Add(ifiled);
										spaceList.Add(poItem, nKeyList);
									}
								}
								break;
							}
						case "Icon":
							{
								// Icon is copied as is, empty text included, and is never recorded
								// in spaceList.
								if (arrFiled.Length > ifiled)
								{
									poItem.m_strIcon = sTmp;
                                }
								break;
							}
						case "NODEFINE":
							{
								cellList[poItem] = arrField;
								break;
							}
					}
					// For End

				}

				if (!_AddItem(poItem.m_nBloodId, poItem))
				{
					textBytes = null;
					return false;
				}
			}


			LSLog.Log(LSLogTag.Res, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            textBytes = null;
			return true;
		}

		public void SaveToFile()
		{
			if (string.IsNullOrEmpty(filePath))
				return;
			sb = new StringBuilder();
			sb.Append(oVecLines[0]);
			sb.AppendLine();
			sb.Append(oVecLines[1]);
			sb.AppendLine();
			foreach (KeyValuePair<int, StrucCTblBlood> kvp in m_hTblBlood)
			{
				StrucCTblBlood poItem = kvp.Value;
				List<int> nKeyList;
				bool bSpace = spaceList.TryGetValue(poItem, out nKeyList);
				for (int ifiled = 0, ilen = anIndex.Count; ifiled < ilen; ifiled++)
				{
					// Unlike CTblBerserk, every recorded empty column is written empty, column 0
					// included, so an item keyed 0 from an empty cell saves with its key cell
					// empty.
					if (bSpace && nKeyList.Contains(ifiled))
					{
						sb.Append("");
					}
					else
					{
						switch (anIndex[ifiled])
						{
							case "BloodId":
								sb.Append(poItem.m_nBloodId);
								break;
							case "Icon":
								sb.Append(poItem.m_strIcon);
								break;
							case "NODEFINE":
								string[] cells;
								if (cellList.TryGetValue(poItem, out cells) && ifiled < cells.Length) sb.Append(cells[ifiled]);
								break;
						}
					}
					// For End
					if (ifiled < anIndex.Count - 1) sb.Append("\t");
					else { sb.Append("\r\n"); }
				}
			}
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			// Overwrites the file in UTF-16 little-endian with a byte order mark, the same as
			// CTblBerserk.SaveToFile.
			StreamWriter oStreamWriter = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
            oStreamWriter.Write(sb);
            oStreamWriter.Close();
			oStreamWriter.Dispose();
		}

		/// <summary>
		/// Returns the stored item, or null when the key was not loaded.
		/// </summary>
		public StrucCTblBlood Get(int nBloodId)
		{
			if (m_hTblBlood.ContainsKey(nBloodId)) return m_hTblBlood[nBloodId];
			return null;
		}

		public Boolean _AddItem(int nBloodId, StrucCTblBlood poItem)
		{
			if (Get(nBloodId) != null)
			{
                LSLog.LogErrorFormat(
					string.Format("Load File {0} failed, nBloodId {1} repeat", m_strFile, (uint)nBloodId));
				return false;
			}
			m_hTblBlood.Add(nBloodId, poItem);
			return true;
		}
	}

}
