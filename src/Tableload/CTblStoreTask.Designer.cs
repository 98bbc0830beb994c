namespace Tableload
{
	using System;
	using System.Collections.Generic;
	using System.Text;
	using System.IO;

	public class CTblStoreTask
	{
		public static string m_strFile = "gamedata/tbdata/table/storetask";
		public Dictionary<int , List<StrucCTblStoreTask>> m_hTblStoreTask = new Dictionary<int , List<StrucCTblStoreTask>>();

		private Dictionary<int , string > anIndex = new Dictionary<int , string >();
		private Dictionary<StrucCTblStoreTask, List<int> > spaceList = new Dictionary<StrucCTblStoreTask, List<int>>();
		// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		private Dictionary<StrucCTblStoreTask, string[]> cellList = new Dictionary<StrucCTblStoreTask, string[]>();
		//....................................(~ ~!)..................................
		public List< string > keyList = new List< string >() { 
			"StoreID", "StoreName", "SecStoreID", "SystemID", "RefreshTime", "VipRefreshTime", "Money", "RefreshCost", "RefreshMax", "IsShowBtn", "IsShowRefeshTime"
		};
		//..........................................................................

		string filePath;
		List<string> oVecLines;

		public StringBuilder sb;
		byte[] textBytes;

		//预加载文件
		public void PreLoadFileBundle(string path="", string area="land" , System.Action<string> callback = null)
		{
			string fileName = m_strFile.Replace("$area$", area);
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(fileName, (bytes) =>
			{
				textBytes = bytes;
				if(callback != null)
					callback.Invoke(m_strFile);
			});
		}

		/// <summary>
		/// 从文件中读取数据
		/// </summary>
		/// <returns>是否读取成功</returns>
		public bool LoadFromFile(string path="", string area="land" )
		{
			m_hTblStoreTask.Clear();
			anIndex.Clear();
			m_nLastKey = 0;
			//空格列处理
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new List<string>();
			//..............................(~ ~!)................................
			string newFileName = m_strFile.Replace("$area$", area);
			if(textBytes == null)
			{
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt( path , newFileName );
				filePath = path + newFileName.Substring(9) + ".txt";
			}
			if (textBytes == null)
				return false;

			Stream stream = new MemoryStream(textBytes);
			StreamReader LineReader = new StreamReader(stream);

			//读取表数据
			string readLine = LineReader.ReadLine();
			oVecLines.Add(readLine);
			while (readLine != null)
			{
				readLine = LineReader.ReadLine();
				if (readLine != null && string.IsNullOrEmpty(readLine.Trim()))
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
				if (readLine != null)
					oVecLines.Add(readLine);
			}
			LineReader.Close();

			//检查表格字段变动
			string[] sLines = oVecLines[1].Split('\t');
			if (sLines.Length != keyList.Count)
			{
				LSLog.Log(LSLogTag.Tools, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
			}

			for (uint j = 0; j < sLines.Length; ++j)
			{
				string strKey = sLines[j];
				if (!keyList.Contains(strKey))
				{
					LSLog.Log(LSLogTag.Tools, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)",m_strFile, sLines[j]));
					strKey = "NODEFINE";
				}

				if (anIndex.ContainsKey((int)j)) {
					anIndex[(int)j] = strKey;
				} 
				else {
					anIndex.Add((int)j, strKey);
				}

			}

			//开始解析表数据
			for (uint i = 2; i < oVecLines.Count; ++i)
			{
				if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
				    continue;
				string[] sLine = oVecLines[(int)i].Split('\t');
				//.....................................(~ ~!)................................
				StrucCTblStoreTask item = new StrucCTblStoreTask();

				int j = 0, len = sLine.Length;
				while (j < len)
				{
					string sKeyValue = sLine[j];

					if (j > anIndex.Count - 1)
						break;

					switch (anIndex[j])
					{
					case "StoreID" :
						//............................(~ ~!)..............................
						if (sKeyValue.Length > 0)
						{
							bool parsed = int.TryParse(sKeyValue, out item.m_nStoreID);
							if (!parsed) { if (!String.IsNullOrEmpty(sKeyValue)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nStoreID"); }
						}
						else
						{
							item.m_nStoreID = 0;
							List<int> lstDefualtValue;
							if (spaceList.TryGetValue(item, out lstDefualtValue))
							{
								lstDefualtValue.Add(j);
							}
							else
							{
								lstDefualtValue = new List<int>();
								lstDefualtValue.Add(j);
								spaceList.Add(item, lstDefualtValue);
							}
						}
						//.................................................................
						break;
					case "StoreName" :
						//............................(~ ~!)..............................
						if (sLines.Length > j)
						{
							item.m_strStoreName = sKeyValue;
						}
						//.................................................................
						break;
					case "SecStoreID" :
						//............................(~ ~!)..............................
						if (sKeyValue.Length > 0)
						{
							bool parsed = int.TryParse(sKeyValue, out item.m_nSecStoreID);
							if (!parsed) { if (!String.IsNullOrEmpty(sKeyValue)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nSecStoreID"); }
						}
						else
						{
							item.m_nSecStoreID = 0;
							List<int> lstDefualtValue;
							if (spaceList.TryGetValue(item, out lstDefualtValue))
							{
								lstDefualtValue.Add(j);
							}
							else
							{
								lstDefualtValue = new List<int>();
								lstDefualtValue.Add(j);
								spaceList.Add(item, lstDefualtValue);
							}
						}
						//.................................................................
						break;
					case "SystemID" :
						//............................(~ ~!)..............................
						if (sKeyValue.Length > 0)
						{
							bool parsed = int.TryParse(sKeyValue, out item.m_nSystemID);
							if (!parsed) { if (!String.IsNullOrEmpty(sKeyValue)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nSystemID"); }
						}
						else
						{
							item.m_nSystemID = 0;
							List<int> lstDefualtValue;
							if (spaceList.TryGetValue(item, out lstDefualtValue))
							{
								lstDefualtValue.Add(j);
							}
							else
							{
								lstDefualtValue = new List<int>();
								lstDefualtValue.Add(j);
								spaceList.Add(item, lstDefualtValue);
							}
						}
						//.................................................................
						break;
					case "RefreshTime" :
						//............................(~ ~!)..............................
						if (sLines.Length > j)
						{
							item.m_strRefreshTime = sKeyValue;
						}
						//.................................................................
						break;
					case "VipRefreshTime" :
						//............................(~ ~!)..............................
						if (sLines.Length > j)
						{
							item.m_strVipRefreshTime = sKeyValue;
						}
						//.................................................................
						break;
					case "Money" :
						//............................(~ ~!)..............................
						if (sLines.Length > j)
						{
							item.m_strMoney = sKeyValue;
						}
						//.................................................................
						break;
					case "RefreshCost" :
						//............................(~ ~!)..............................
						if (sLines.Length > j)
						{
							item.m_strRefreshCost = sKeyValue;
						}
						//.................................................................
						break;
					case "RefreshMax" :
						//............................(~ ~!)..............................
						if (sKeyValue.Length > 0)
						{
							bool parsed = int.TryParse(sKeyValue, out item.m_nRefreshMax);
							if (!parsed) { if (!String.IsNullOrEmpty(sKeyValue)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nRefreshMax"); }
						}
						else
						{
							item.m_nRefreshMax = 0;
							List<int> lstDefualtValue;
							if (spaceList.TryGetValue(item, out lstDefualtValue))
							{
								lstDefualtValue.Add(j);
							}
							else
							{
								lstDefualtValue = new List<int>();
								lstDefualtValue.Add(j);
								spaceList.Add(item, lstDefualtValue);
							}
						}
						//.................................................................
						break;
					case "IsShowBtn" :
						//............................(~ ~!)..............................
						if (sKeyValue.Length > 0)
						{
							bool parsed = int.TryParse(sKeyValue, out item.m_nIsShowBtn);
							if (!parsed) { if (!String.IsNullOrEmpty(sKeyValue)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nIsShowBtn"); }
						}
						else
						{
							item.m_nIsShowBtn = 0;
							List<int> lstDefualtValue;
							if (spaceList.TryGetValue(item, out lstDefualtValue))
							{
								lstDefualtValue.Add(j);
							}
							else
							{
								lstDefualtValue = new List<int>();
								lstDefualtValue.Add(j);
								spaceList.Add(item, lstDefualtValue);
							}
						}
						//.................................................................
						break;
					case "IsShowRefeshTime" :
						//............................(~ ~!)..............................
						if (sKeyValue.Length > 0)
						{
							bool parsed = int.TryParse(sKeyValue, out item.m_nIsShowRefeshTime);
							if (!parsed) { if (!String.IsNullOrEmpty(sKeyValue)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nIsShowRefeshTime"); }
						}
						else
						{
							item.m_nIsShowRefeshTime = 0;
							List<int> lstDefualtValue;
							if (spaceList.TryGetValue(item, out lstDefualtValue))
							{
								lstDefualtValue.Add(j);
							}
							else
							{
								lstDefualtValue = new List<int>();
								lstDefualtValue.Add(j);
								spaceList.Add(item, lstDefualtValue);
							}
						}
						//.................................................................
						break;

					case "NODEFINE":
						cellList[item] = sLine;
						break;
					}
					j++;
				}

				//当前行数据入库
				if (!_AddItem(item.m_nStoreID, item))
				{
					textBytes = null;
					return false;
				}
				//...................................(~ ~!)................................
			}

			LSLog.Log(LSLogTag.Tools, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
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
			//Table Data
			foreach (var kvp in m_hTblStoreTask)
			{
				for (int i = 0; i < kvp.Value.Count; i++)
				{
					//.....................................(~ ~!)................................
					var item = kvp.Value[i];
					//空格列处理
					List<int> outData;
					bool defaultValue = spaceList.TryGetValue(item, out outData);
					for (int j = 0, l = anIndex.Count; j < l; j++)
					{
						//空格列处理
						if ((i != 0 || j != 0) && defaultValue && outData.Contains(j))
						{
							sb.Append("");
						}
						else
						{
							switch (anIndex[j])
							{
							case "StoreID" :
								if (i == 0)
									sb.Append(item.m_nStoreID.ToString());
								else
									sb.Append("");
								break;
							case "StoreName" :
								sb.Append(item.m_strStoreName.ToString());
								break;
							case "SecStoreID" :
								sb.Append(item.m_nSecStoreID.ToString());
								break;
							case "SystemID" :
								sb.Append(item.m_nSystemID.ToString());
								break;
							case "RefreshTime" :
								sb.Append(item.m_strRefreshTime.ToString());
								break;
							case "VipRefreshTime" :
								sb.Append(item.m_strVipRefreshTime.ToString());
								break;
							case "Money" :
								sb.Append(item.m_strMoney.ToString());
								break;
							case "RefreshCost" :
								sb.Append(item.m_strRefreshCost.ToString());
								break;
							case "RefreshMax" :
								sb.Append(item.m_nRefreshMax.ToString());
								break;
							case "IsShowBtn" :
								sb.Append(item.m_nIsShowBtn.ToString());
								break;
							case "IsShowRefeshTime" :
								sb.Append(item.m_nIsShowRefeshTime.ToString());
								break;
							case "NODEFINE":
								string[] cells;
								if (cellList.TryGetValue(item, out cells) && j < cells.Length) sb.Append(cells[j]);
								break;
							}
						}
						if (j < anIndex.Count - 1)
							sb.Append("\t");
						else
						{
							sb.Append("\r\n");
						}
					}
					//end.................................(~ ~!)................................
				}
			}
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
			sw.Write(sb);
			sw.Close();
			sw.Dispose();
		}

		//根据下标调用表格
		public List< StrucCTblStoreTask > Get(int nStoreID) {
			if (m_hTblStoreTask.ContainsKey(nStoreID)) return m_hTblStoreTask [nStoreID];
			else return null;
		}

		//列表添加表格
		public static int m_nLastKey = 0;
		public bool _AddItem( int nStoreID, StrucCTblStoreTask poItem )
		{
			if(nStoreID == 0)
			{
				nStoreID = m_nLastKey;
				if (nStoreID == 0)
				{
					LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null",m_strFile));
					return false;
				}
				poItem.m_nStoreID = nStoreID;

				Get(nStoreID).Add(poItem);
				return true;
			}
			else if (Get(nStoreID) != null)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nStoreID:{1} is repeated!",m_strFile,nStoreID));
				return false;
			}
			else {
				List<StrucCTblStoreTask> item = new List<StrucCTblStoreTask>();
				item.Add(poItem);
				m_hTblStoreTask.Add(nStoreID, item);
				m_nLastKey = nStoreID;
			}

			return true;
		}
	}
}
