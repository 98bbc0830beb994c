using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Linq;
using GameData;

namespace Tableload
{
	[Serializable()]
	public class StrucCTblBuddyBreakState
	{
		public int m_nState						= 0;

		public string m_strBreakConsume			= "";

		public string m_strAttr					= "";

		public string m_strAward					= "";

		public int m_nskillLevel					= 0;

		public string m_strstateName				= "";


		public StrucCTblBuddyBreakState()
		{
			m_nState = 0;
			m_strBreakConsume = "";
			m_strAttr = "";
			m_strAward = "";
			m_nskillLevel = 0;
			m_strstateName = "";
		}
		public void Deserialize(BinaryReader br)
		{
			m_nState = br.ReadInt32();
			m_strBreakConsume = DataUtil.ReadString(br);
			m_strAttr = DataUtil.ReadString(br);
			m_strAward = DataUtil.ReadString(br);
			m_nskillLevel = br.ReadInt32();
			m_strstateName = DataUtil.ReadString(br);
		}

		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nState);
			DataUtil.Write(bw, m_strBreakConsume);
			DataUtil.Write(bw, m_strAttr);
			DataUtil.Write(bw, m_strAward);
			bw.Write(m_nskillLevel);
			DataUtil.Write(bw, m_strstateName);
		}

		
	}

	public class CTblBuddyBreakState
	{
		public static string m_strFile 					= @"gamedata/tbdata/table/buddybreakstate";

		public Dictionary<int, StrucCTblBuddyBreakState> m_hTblBuddyBreakState = new Dictionary<int, StrucCTblBuddyBreakState>();


		private Dictionary<int, string> anIndex = new Dictionary<int, string>();

		private Dictionary<StrucCTblBuddyBreakState, List<int>> spaceList = new Dictionary<StrucCTblBuddyBreakState, List<int>>();

		// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		private Dictionary<StrucCTblBuddyBreakState, string[]> cellList = new Dictionary<StrucCTblBuddyBreakState, string[]>();

		private string filePath;
		private List<string> oVecLines;
		public StringBuilder sb;
		private byte[] textBytes;
		public List<string> keyList = new List<string>{"State","BreakConsume","Attr","Award","skillLevel","stateName"};

		public void PreLoadFileBundle(string path = "",string area = "land",Action<string> callback = null)
		{
			string strFileName = m_strFile.Replace("$area$",area);
			tablemgr.Instance.tableHelper.LoadBundleFileAsync(strFileName, new Action<byte[]> ((byte[] bytes) => {
				textBytes = bytes;
				if (callback != null)
					callback (m_strFile);

			}));
		}
		public bool LoadFromFile(string path = "",string area = "land")
		{

			m_hTblBuddyBreakState.Clear();
			anIndex.Clear();
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new List<string>();

			string strFileName = m_strFile.Replace("$area$",area);
			if (textBytes == null) {
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strFileName);
				this.filePath = path + strFileName.Substring (9) + ".txt";
			}

			if(textBytes == null)
			{
				return false;	//file erro!
			}
			Stream stm = new MemoryStream(textBytes);
			StreamReader sr = new StreamReader(stm);

			string oLine = sr.ReadLine();
			oVecLines.Add(oLine);
			while(oLine != null)
			{
				oLine = sr.ReadLine();
				if(oLine != null && string.IsNullOrEmpty(oLine.Trim()))
					LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
				if(oLine != null)oVecLines.Add(oLine);
			}
			sr.Close();

			string[] aKeys = oVecLines[1].Split('\t');
			if(aKeys.Length != keyList.Count)
			{
				#if UNITY_EDITOR
				#else
				LSLog.Log(LSLogTag.LogTable, string.Format ("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
				#endif
			}

			for(uint ikey=0;ikey<aKeys.Length;ikey++)
			{
				string strKeyName = aKeys[ikey];
				if(!keyList.Contains(strKeyName))
				{
					#if UNITY_EDITOR
					#else
					LSLog.Log(LSLogTag.LogTable, string.Format ("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, aKeys [ikey]));
					#endif
					strKeyName = "NODEFINE";
				}
				if (anIndex.ContainsKey((int)ikey)) {
					anIndex [(int)ikey] = strKeyName;
				}else
					anIndex.Add((int)ikey, strKeyName);

			}

			//from 3 line
			for(uint ir=2;ir<oVecLines.Count;ir++)
			{
				if (string.IsNullOrEmpty(oVecLines[(int)ir].Trim()))
				    continue;
				string[] aValue = oVecLines[(int)ir].Split('\t');
				StrucCTblBuddyBreakState st = new StrucCTblBuddyBreakState();
				int ik = 0;
				foreach(string s in aValue)
				{
					if(ik > anIndex.Count - 1) break;
					switch(anIndex[ik])
					{
					case "State":
						if(s.Length > 0)
						{
							if(!int.TryParse(s, out st.m_nState))
							{
								if (!string.IsNullOrEmpty(s)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, ir+1, "nState");
							}
						}else{
							st.m_nState = 0;
							List<int> a;
							if(spaceList.TryGetValue(st, out a)){
								a.Add(ik);
							}else{
								a = new List<int>();
								a.Add(ik);
								spaceList.Add(st, a);
							}
						}

						break;
					case "BreakConsume":
						if (aKeys.Length > ik)
						{
							{
								st.m_strBreakConsume = s;
							}
						}
						break;
					case "Attr":
						if (aKeys.Length > ik)
						{
							{
								st.m_strAttr = s;
							}
						}
						break;
					case "Award":
						if (aKeys.Length > ik)
						{
							{
								st.m_strAward = s;
							}
						}
						break;
					case "skillLevel":
						if(s.Length > 0)
						{
							if(!int.TryParse(s, out st.m_nskillLevel))
							{
								if (!string.IsNullOrEmpty(s)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, ir+1, "nskillLevel");
							}
						}else{
							st.m_nskillLevel = 0;
							List<int> a;
							if(spaceList.TryGetValue(st, out a)){
								a.Add(ik);
							}else{
								a = new List<int>();
								a.Add(ik);
								spaceList.Add(st, a);
							}
						}

						break;
					case "stateName":
						if (aKeys.Length > ik)
						{
							{
								st.m_strstateName = s;
							}
						}
						break;
					case "NODEFINE":
						cellList[st] = aValue;
						break;
					}
					
					ik++;
				}

				if(!_AddItem(st.m_nState, st))
				{
					textBytes = null;
					return false;
				}
			}


			LSLog.Log(LSLogTag.LogTable, string.Format ("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));

			textBytes = null;
			return true;
		}
		public void SaveToFile()
		{
			if(string.IsNullOrEmpty(filePath))
				return;
			sb = new StringBuilder ();
			sb.Append (oVecLines [0]);
			sb.AppendLine ();
			sb.Append (oVecLines [1]);
			sb.AppendLine ();
			foreach (var item in m_hTblBuddyBreakState) {
				StrucCTblBuddyBreakState st = item.Value;
				List<int> list;
				bool ret = spaceList.TryGetValue (st, out list);
				for (int i = 0, n = anIndex.Count; i < n; i++) {
					if (ret && list.Contains (i))
						sb.Append ("");
					else {
						switch (anIndex [i]) {
						case "State":
							sb.Append (st.m_nState.ToString ());
							break;
						case "BreakConsume":
							sb.Append (st.m_strBreakConsume.ToString ());
							break;
						case "Attr":
							sb.Append (st.m_strAttr.ToString ());
							break;
						case "Award":
							sb.Append (st.m_strAward.ToString ());
							break;
						case "skillLevel":
							sb.Append (st.m_nskillLevel.ToString ());
							break;
						case "stateName":
							sb.Append (st.m_strstateName.ToString ());
							break;
						case "NODEFINE":
							string[] cells;
							if (cellList.TryGetValue(st, out cells) && i < cells.Length) sb.Append(cells[i]);
							break;
						}
					}
					if (i < anIndex.Count - 1)
						sb.Append ("\t");
					else
						sb.Append ("\r\n");
				}


			}
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			StreamWriter sw = new StreamWriter (filePath, false, Encoding.Unicode);

			sw.Write (sb);
			sw.Close ();
			sw.Dispose ();

		}

		public StrucCTblBuddyBreakState Get(int nState)
		{
			if(m_hTblBuddyBreakState.ContainsKey(nState))return m_hTblBuddyBreakState[nState];
			return null;
		}

		public bool _AddItem(int nState, StrucCTblBuddyBreakState poItem)
		{
			if(Get(nState) != null)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nState {1} repeat", m_strFile, ((uint)nState)));
				return false;
			}
			m_hTblBuddyBreakState.Add(nState, poItem);
			return true;
		}
		
		
	}

}
