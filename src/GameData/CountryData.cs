/*
 * Builds country entries from the loaded country-code table when Initialize runs. It keeps them in
 * a list in table order and in a dictionary keyed by ISO code. Lookups and the selection list
 * return only entries flagged for UI display. Before Initialize, every getter returns null or an
 * empty list.
 */
using System;
using System.Collections.Generic;
using Tableload;

namespace GameData
{
	public class CountryData : StaticData
	{
		private List<CountryInfo> countyIsoDatas = new List<CountryInfo>();
		private Dictionary<string, CountryInfo> countryIsoDataDict = new Dictionary<string, CountryInfo>();

		public override void Clear()
		{
			base.Clear();
		}

		private void ParseCountryCode()
		{
			var isoDict = tablemgr.Instance.g_oTblCountryCode.m_hTblCountryCode;

			foreach (var iso in isoDict)
			{
				CountryInfo info = new CountryInfo(iso.Value);
				countyIsoDatas.Add(info);
				// Dictionary.Add throws if two table rows share an ISO code.
				countryIsoDataDict.Add(info.isoCode, info);
			}
		}

		public override bool Initialize()
		{
			base.Initialize();
			ParseCountryCode();
			return true;
		}

		/// <summary>
		/// Returns the first entry in table order whatever its UI flag, or null for an empty table.
		/// </summary>
		public CountryInfo GetDefaultData()
		{
			if (countyIsoDatas.Count > 0)
			{
				return countyIsoDatas[0];
			}

			return null;
		}

		public CountryInfo GetCountryIsoData(string IsoCode)
		{
			if(string.IsNullOrEmpty(IsoCode))
				return null;
			CountryInfo data = null;
			// Keys are stored as read, so the uppercased lookup ("us" becomes "US") matches only
			// codes stored uppercase.
			countryIsoDataDict.TryGetValue(IsoCode.ToUpper(), out data);
			if (data != null && data.IsShowInUI)
			{
				return data;
			}
			return null;
		}
		
		public List<CountryInfo> GetCountrySelectDatas()
		{
			List<CountryInfo> selectCountryList = new List<CountryInfo>();
			for (int i = 0; i < countyIsoDatas.Count; i++)
			{
				CountryInfo countryData = countyIsoDatas[i];
				if (countryData.IsShowInUI)
				{
					selectCountryList.Add(countryData);
				}
			}
			return selectCountryList;
		}
	}

	public class CountryInfo
	{
		public int id { get; private set; }
		public int isoID { get; private set; }
		public string pictureName { get; private set; }
		public string isoCode { get; private set; }
		public string countryName { get; private set; }
		public bool IsShowInUI { get; private set; }

		public CountryInfo(StrucCTblCountryCode tbl)
		{
			id = tbl.m_nID;
			isoID = tbl.m_nIsoID;
			pictureName = tbl.m_strPictureName;
			isoCode = tbl.m_strIsoCode;
			// Only exactly 1 marks an entry as shown; 0, 2 or anything else hides it.
			IsShowInUI = tbl.m_nShowInUI == 1;
			countryName = tbl.m_strCountryName;
		}
	}
}
