namespace Tableload
{
	using System;
	using System.Collections.Generic;
	using System.Text;
	using System.IO;
	using GameData;
	#region 表格结构定义 StrucCTblSystem
	[Serializable]
	public class StrucCTblSystem
	{
		//系统ID
		public int m_nSystemID;
		//开启等级
		public int m_nLevelLimit;
		//开启天数
		public int m_nStage;
		//需要VIP
		public int m_nVip;
		//公会等级
		public int m_nGuildLevel;
		//描述
		public string m_strDesc;
		//跳转类
		public string m_strSourceClass;
		//系统按钮图片
		public string m_strIcon;
		//解锁记忆功能
		public string m_strTips;
		//锁定原因
		public string m_strLockedReason;
		//锁定原因类型type
		public int m_nLockedType;
		//开启提示图片
		public string m_strOpenICON;
		//显示开启动效2:图片 3:spine
		public int m_nShowOpenAni;
		//开启预告显示排序
		public int m_nForecastSortID;
		//预告资源名称
		public string m_strForecastAtlas;
		//预告显示
		public string m_strForecastSprite;
		//预告Small显示
		public string m_strForecastSmallSprite;
		//预告描述
		public string m_strForecastDesc;

		public StrucCTblSystem()
		{
			m_nSystemID = 0;
			m_nLevelLimit = 0;
			m_nStage = 0;
			m_nVip = 0;
			m_nGuildLevel = 0;
			m_strDesc = "";
			m_strSourceClass = "";
			m_strIcon = "";
			m_strTips = "";
			m_strLockedReason = "";
			m_nLockedType = 0;
			m_strOpenICON = "";
			m_nShowOpenAni = 0;
			m_nForecastSortID = 0;
			m_strForecastAtlas = "";
			m_strForecastSprite = "";
			m_strForecastSmallSprite = "";
			m_strForecastDesc = "";
		}

		public void Deserialize(BinaryReader br)
		{
			m_nSystemID = br.ReadInt32();
			m_nLevelLimit = br.ReadInt32();
			m_nStage = br.ReadInt32();
			m_nVip = br.ReadInt32();
			m_nGuildLevel = br.ReadInt32();
			m_strDesc = DataUtil.ReadString(br);
			m_strSourceClass = DataUtil.ReadString(br);
			m_strIcon = DataUtil.ReadString(br);
			m_strTips = DataUtil.ReadString(br);
			m_strLockedReason = DataUtil.ReadString(br);
			m_nLockedType = br.ReadInt32();
			m_strOpenICON = DataUtil.ReadString(br);
			m_nShowOpenAni = br.ReadInt32();
			m_nForecastSortID = br.ReadInt32();
			m_strForecastAtlas = DataUtil.ReadString(br);
			m_strForecastSprite = DataUtil.ReadString(br);
			m_strForecastSmallSprite = DataUtil.ReadString(br);
			m_strForecastDesc = DataUtil.ReadString(br);
		}
		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nSystemID);
			bw.Write(m_nLevelLimit);
			bw.Write(m_nStage);
			bw.Write(m_nVip);
			bw.Write(m_nGuildLevel);
			DataUtil.Write(bw, m_strDesc);
			DataUtil.Write(bw, m_strSourceClass);
			DataUtil.Write(bw, m_strIcon);
			DataUtil.Write(bw, m_strTips);
			DataUtil.Write(bw, m_strLockedReason);
			bw.Write(m_nLockedType);
			DataUtil.Write(bw, m_strOpenICON);
			bw.Write(m_nShowOpenAni);
			bw.Write(m_nForecastSortID);
			DataUtil.Write(bw, m_strForecastAtlas);
			DataUtil.Write(bw, m_strForecastSprite);
			DataUtil.Write(bw, m_strForecastSmallSprite);
			DataUtil.Write(bw, m_strForecastDesc);
		}
	}
	#endregion
	public class CTblSystem
	{
		public static string m_strFile = "gamedata/tbdata/table/system";
		public Dictionary<int, StrucCTblSystem> m_hTblSystem = new Dictionary<int, StrucCTblSystem>();

		private Dictionary<int , string > anIndex = new Dictionary<int , string >();
		private Dictionary<StrucCTblSystem, List<int> > spaceList = new Dictionary<StrucCTblSystem, List<int>>();
		// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		private Dictionary<StrucCTblSystem, string[] > cellList = new Dictionary<StrucCTblSystem, string[]>();
		//....................................(~ ~!)..................................
		public List< string > keyList = new List< string >() { 
			"SystemID", "LevelLimit", "Stage", "Vip", "GuildLevel", "Desc", "SourceClass", "Icon", "Tips", "LockedReason", "LockedType", "OpenICON", "ShowOpenAni", "ForecastSortID", "ForecastAtlas", "ForecastSprite", "ForecastSmallSprite", "ForecastDesc"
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
			m_hTblSystem.Clear();
			anIndex.Clear();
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
				StrucCTblSystem item = new StrucCTblSystem();

				int j = 0, len = sLine.Length;
				while (j < len)
				{
					string sKeyValue = sLine[j];

					if (j > anIndex.Count - 1)
						break;

					switch (anIndex[j])
					{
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
					case "LevelLimit" :
						//............................(~ ~!)..............................
						if (sKeyValue.Length > 0)
						{
							bool parsed = int.TryParse(sKeyValue, out item.m_nLevelLimit);
							if (!parsed) { if (!String.IsNullOrEmpty(sKeyValue)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nLevelLimit"); }
						}
						else
						{
							item.m_nLevelLimit = 0;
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
					case "Stage" :
						//............................(~ ~!)..............................
						if (sKeyValue.Length > 0)
						{
							bool parsed = int.TryParse(sKeyValue, out item.m_nStage);
							if (!parsed) { if (!String.IsNullOrEmpty(sKeyValue)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nStage"); }
						}
						else
						{
							item.m_nStage = 0;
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
					case "Vip" :
						//............................(~ ~!)..............................
						if (sKeyValue.Length > 0)
						{
							bool parsed = int.TryParse(sKeyValue, out item.m_nVip);
							if (!parsed) { if (!String.IsNullOrEmpty(sKeyValue)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nVip"); }
						}
						else
						{
							item.m_nVip = 0;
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
					case "GuildLevel" :
						//............................(~ ~!)..............................
						if (sKeyValue.Length > 0)
						{
							bool parsed = int.TryParse(sKeyValue, out item.m_nGuildLevel);
							if (!parsed) { if (!String.IsNullOrEmpty(sKeyValue)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nGuildLevel"); }
						}
						else
						{
							item.m_nGuildLevel = 0;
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
					case "Desc" :
						//............................(~ ~!)..............................
						if (sLines.Length > j)
						{
							item.m_strDesc = sKeyValue;
						}
						//.................................................................
						break;
					case "SourceClass" :
						//............................(~ ~!)..............................
						if (sLines.Length > j)
						{
							item.m_strSourceClass = sKeyValue;
						}
						//.................................................................
						break;
					case "Icon" :
						//............................(~ ~!)..............................
						if (sLines.Length > j)
						{
							item.m_strIcon = sKeyValue;
						}
						//.................................................................
						break;
					case "Tips" :
						//............................(~ ~!)..............................
						if (sLines.Length > j)
						{
							item.m_strTips = sKeyValue;
						}
						//.................................................................
						break;
					case "LockedReason" :
						//............................(~ ~!)..............................
						if (sLines.Length > j)
						{
							item.m_strLockedReason = sKeyValue;
						}
						//.................................................................
						break;
					case "LockedType" :
						//............................(~ ~!)..............................
						if (sKeyValue.Length > 0)
						{
							bool parsed = int.TryParse(sKeyValue, out item.m_nLockedType);
							if (!parsed) { if (!String.IsNullOrEmpty(sKeyValue)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nLockedType"); }
						}
						else
						{
							item.m_nLockedType = 0;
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
					case "OpenICON" :
						//............................(~ ~!)..............................
						if (sLines.Length > j)
						{
							item.m_strOpenICON = sKeyValue;
						}
						//.................................................................
						break;
					case "ShowOpenAni" :
						//............................(~ ~!)..............................
						if (sKeyValue.Length > 0)
						{
							bool parsed = int.TryParse(sKeyValue, out item.m_nShowOpenAni);
							if (!parsed) { if (!String.IsNullOrEmpty(sKeyValue)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nShowOpenAni"); }
						}
						else
						{
							item.m_nShowOpenAni = 0;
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
					case "ForecastSortID" :
						//............................(~ ~!)..............................
						if (sKeyValue.Length > 0)
						{
							bool parsed = int.TryParse(sKeyValue, out item.m_nForecastSortID);
							if (!parsed) { if (!String.IsNullOrEmpty(sKeyValue)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nForecastSortID"); }
						}
						else
						{
							item.m_nForecastSortID = 0;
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
					case "ForecastAtlas" :
						//............................(~ ~!)..............................
						if (sLines.Length > j)
						{
							item.m_strForecastAtlas = sKeyValue;
						}
						//.................................................................
						break;
					case "ForecastSprite" :
						//............................(~ ~!)..............................
						if (sLines.Length > j)
						{
							item.m_strForecastSprite = sKeyValue;
						}
						//.................................................................
						break;
					case "ForecastSmallSprite" :
						//............................(~ ~!)..............................
						if (sLines.Length > j)
						{
							item.m_strForecastSmallSprite = sKeyValue;
						}
						//.................................................................
						break;
					case "ForecastDesc" :
						//............................(~ ~!)..............................
						if (sLines.Length > j)
						{
							item.m_strForecastDesc = sKeyValue;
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
				if (!_AddItem(item.m_nSystemID, item))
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
			foreach (var kvp in m_hTblSystem)
			{
				//.....................................(~ ~!)................................
				var item = kvp.Value;
				//空格列处理
				List<int> outData;
				bool defaultValue = spaceList.TryGetValue(item, out outData);
				for (int j = 0, l = anIndex.Count; j < l; j++)
				{
					//空格列处理
					if (defaultValue && outData.Contains(j))
					{
						sb.Append("");
					}
					else
					{
						switch (anIndex[j])
						{
						case "SystemID" :
							sb.Append(item.m_nSystemID.ToString());
							break;
						case "LevelLimit" :
							sb.Append(item.m_nLevelLimit.ToString());
							break;
						case "Stage" :
							sb.Append(item.m_nStage.ToString());
							break;
						case "Vip" :
							sb.Append(item.m_nVip.ToString());
							break;
						case "GuildLevel" :
							sb.Append(item.m_nGuildLevel.ToString());
							break;
						case "Desc" :
							sb.Append(item.m_strDesc.ToString());
							break;
						case "SourceClass" :
							sb.Append(item.m_strSourceClass.ToString());
							break;
						case "Icon" :
							sb.Append(item.m_strIcon.ToString());
							break;
						case "Tips" :
							sb.Append(item.m_strTips.ToString());
							break;
						case "LockedReason" :
							sb.Append(item.m_strLockedReason.ToString());
							break;
						case "LockedType" :
							sb.Append(item.m_nLockedType.ToString());
							break;
						case "OpenICON" :
							sb.Append(item.m_strOpenICON.ToString());
							break;
						case "ShowOpenAni" :
							sb.Append(item.m_nShowOpenAni.ToString());
							break;
						case "ForecastSortID" :
							sb.Append(item.m_nForecastSortID.ToString());
							break;
						case "ForecastAtlas" :
							sb.Append(item.m_strForecastAtlas.ToString());
							break;
						case "ForecastSprite" :
							sb.Append(item.m_strForecastSprite.ToString());
							break;
						case "ForecastSmallSprite" :
							sb.Append(item.m_strForecastSmallSprite.ToString());
							break;
						case "ForecastDesc" :
							sb.Append(item.m_strForecastDesc.ToString());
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
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
			sw.Write(sb);
			sw.Close();
			sw.Dispose();
		}

		//根据下标调用表格
		public StrucCTblSystem Get(int nSystemID) {
			if (m_hTblSystem.ContainsKey(nSystemID)) return m_hTblSystem [nSystemID];
			else return null;
		}

		//列表添加表格
		public bool _AddItem( int nSystemID, StrucCTblSystem poItem )
		{
			if (Get(nSystemID) != null)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nSystemID {1} repeat",m_strFile,(uint)nSystemID));
				return false;
			}
			else m_hTblSystem.Add(nSystemID, poItem);

			return true;
		}
	}
}
