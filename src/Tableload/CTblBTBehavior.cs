using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Linq;

namespace Tableload
{
	public class CTblBTBehavior
	{
		public static string m_strFile 					= @"gamedata/tbdata/table/bt_behavior";

		public static int m_nLastKey	 			= 0;

		public Dictionary<int, List<StrucCTblBTBehavior>> m_hTblBTBehavior = new Dictionary<int, List<StrucCTblBTBehavior>>();


		private Dictionary<int, string> anIndex = new Dictionary<int, string>();

		private Dictionary<StrucCTblBTBehavior, List<int>> spaceList = new Dictionary<StrucCTblBTBehavior, List<int>>();

		// The cells of each row that has a NODEFINE column, so the save writes those cells back.
		private Dictionary<StrucCTblBTBehavior, string[]> cellList = new Dictionary<StrucCTblBTBehavior, string[]>();

		private string filePath;
		private List<string> oVecLines;
		public StringBuilder sb;
		private byte[] textBytes;
		public List<string> keyList = new List<string>{"ID","Description","Behavior","PrimeSkills","PowerfulSkills","ComboActions","Condition","Param","ConditionEvent","TimelineActions","TimelineActionInterval","BeAttackLaySkillData"};

		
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

			m_hTblBTBehavior.Clear();
			anIndex.Clear();
			m_nLastKey = 0;
			spaceList.Clear();
			cellList.Clear();
			oVecLines = new List<string>();

			string strFileName = m_strFile.Replace("$area$",area);
			if (textBytes == null) {
				textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strFileName);
				this.filePath = path + strFileName.Substring (9) + ".txt";
			}

			if(textBytes == null)
				return false;	//file erro!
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
				StrucCTblBTBehavior st = new StrucCTblBTBehavior();
				int ik = 0;
				foreach(string s in aValue)
				{
					if(ik > anIndex.Count - 1) break;
					switch(anIndex[ik])
					{
					case "ID":
						if(s.Length > 0)
						{
							if(!int.TryParse(s, out st.m_nID))
							{
								if (!string.IsNullOrEmpty(s)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, ir+1, "nID");
							}
						}else{
							st.m_nID = 0;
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
					case "Description":
						if (aKeys.Length > ik)
						{
							{
								st.m_strDescription = s;
							}
						}
						break;
					case "Behavior":
						if (aKeys.Length > ik)
						{
							{
								st.m_strBehavior = s;
							}
						}
						break;
					case "PrimeSkills":
						if (aKeys.Length > ik)
						{
							{
								st.m_strPrimeSkills = s;
							}
						}
						break;
					case "PowerfulSkills":
						if (aKeys.Length > ik)
						{
							{
								st.m_strPowerfulSkills = s;
							}
						}
						break;
					case "ComboActions":
						if (aKeys.Length > ik)
						{
							{
								st.m_strComboActions = s;
							}
						}
						break;
					case "Condition":
						if (aKeys.Length > ik)
						{
							{
								st.m_strCondition = s;
							}
						}
						break;
					case "Param":
						if (aKeys.Length > ik)
						{
							{
								st.m_strParam = s;
							}
						}
						break;
					case "ConditionEvent":
						if (aKeys.Length > ik)
						{
							{
								st.m_strConditionEvent = s;
							}
						}
						break;
					case "TimelineActions":
						if (aKeys.Length > ik)
						{
							{
								st.m_strTimelineActions = s;
							}
						}
						break;
					case "TimelineActionInterval":
						if(s.Length > 0)
						{
							if(!int.TryParse(s, out st.m_nTimelineActionInterval))
							{
								if (!string.IsNullOrEmpty(s)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, ir+1, "nTimelineActionInterval");
							}
						}else{
							st.m_nTimelineActionInterval = 0;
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
					case "BeAttackLaySkillData":
						if (aKeys.Length > ik)
						{
							{
								st.m_strBeAttackLaySkillData = s;
							}
						}
						break;
					case "NODEFINE":
						cellList[st] = aValue;
						break;
					}
					
					ik++;
				}

				if(!_AddItem(st.m_nID, st))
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
			foreach (var item in m_hTblBTBehavior) {
				for (int j = 0; j < item.Value.Count; j++) {
					StrucCTblBTBehavior st = item.Value [j];
					List<int> list;
					bool ret = spaceList.TryGetValue (st, out list);
					for (int i = 0, n = anIndex.Count; i < n; i++) {
						if ((j != 0 || i != 0) && ret && list.Contains (i))
							sb.Append ("");
						else {
							switch (anIndex [i]) {
							case "ID":
								if(j == 0)sb.Append (st.m_nID.ToString ());else sb.Append("");
								break;
							case "Description":
								sb.Append (st.m_strDescription.ToString ());
								break;
							case "Behavior":
								sb.Append (st.m_strBehavior.ToString ());
								break;
							case "PrimeSkills":
								sb.Append (st.m_strPrimeSkills.ToString ());
								break;
							case "PowerfulSkills":
								sb.Append (st.m_strPowerfulSkills.ToString ());
								break;
							case "ComboActions":
								sb.Append (st.m_strComboActions.ToString ());
								break;
							case "Condition":
								sb.Append (st.m_strCondition.ToString ());
								break;
							case "Param":
								sb.Append (st.m_strParam.ToString ());
								break;
							case "ConditionEvent":
								sb.Append (st.m_strConditionEvent.ToString ());
								break;
							case "TimelineActions":
								sb.Append (st.m_strTimelineActions.ToString ());
								break;
							case "TimelineActionInterval":
								sb.Append (st.m_nTimelineActionInterval.ToString ());
								break;
							case "BeAttackLaySkillData":
								sb.Append (st.m_strBeAttackLaySkillData.ToString ());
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

			}
			if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
			StreamWriter sw = new StreamWriter (filePath, false, Encoding.Unicode);

			sw.Write (sb);
			sw.Close ();
			sw.Dispose ();

		}

		public List<StrucCTblBTBehavior> Get(int nID)
		{
			if(m_hTblBTBehavior.ContainsKey(nID))return m_hTblBTBehavior[nID];
			return null;
		}

		public bool _AddItem(int nID, StrucCTblBTBehavior poItem)
		{
			if (nID == 0) {
				nID = m_nLastKey;
				if (nID == 0) {
					LSLog.LogErrorFormat (string.Format ("Load File {0} failed, key of first row is null", m_strFile));
					return false;
				} else {
					poItem.m_nID = nID;
					Get (nID).Add (poItem);
					return true;
				}
			}
			if(Get(nID) != null)
			{
				LSLog.LogErrorFormat(string.Format("Load File {0} failed, nID:{1} is repeated!", m_strFile, nID));
				return false;
			}
			var vec = new List<StrucCTblBTBehavior>();
			vec.Add(poItem);
			m_hTblBTBehavior.Add(nID, vec);
				m_nLastKey = nID;
			return true;
		}
		
		
	}

}
