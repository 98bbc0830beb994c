/*
 * Builds an in-memory view of the hero-war map from its table. InitHeroesState turns each table
 * entry into a HeroesState holding the entry's first row and all its city IDs, and appends every
 * city ID to a flat list. Public lookups call it first when the state list is empty, then search
 * the cached data; GetNextHeroState and GetCurrentCityNear treat their lists as rings that wrap at
 * both ends. GetCityInfo, GetCityAwards and GetCountAddtion read the tables or misc data directly.
 */
using System.Collections.Generic;
using Tableload;
using System;

namespace GameData
{
    /// <summary>
    /// One state of the war map: _state is the first table row of its group, and _cities lists
    /// every row's city ID in row order.
    /// </summary>
    public class HeroesState {
        public StrucCTblHerosWarMap _state;
        public List<int> _cities = new List<int>();
    }

    public class HeroesWarData:StaticData
    {
        /// <summary>
        /// Both lists are filled by InitHeroesState the first time a lookup finds _heroesStates
        /// empty.
        /// </summary>
        private List<HeroesState> _heroesStates = new List<HeroesState>();
        private List<int> _allCities = new List<int>();

        public override bool Initialize()
        {
            return base.Initialize();
        }

        public override void Finalized()
        {
            base.Finalized();
        }

        public override void Clear()
        {
            base.Clear();
        }
        /// <summary>
        /// 获取城市地图信息
        /// </summary>
        private void InitHeroesState() {
            if (_heroesStates == null)
                _heroesStates = new List<HeroesState>();
            _heroesStates.Clear();
            var enumerator = tablemgr.Instance.g_oTblHerosWarMap.m_hTblHerosWarMap.GetEnumerator();
            while (enumerator.MoveNext())
            {
                HeroesState _state = new HeroesState();
                List<StrucCTblHerosWarMap> values = enumerator.Current.Value;
                for (int i = 0; i < values.Count; i++)
                {
                    // Only the first row supplies the state data that GetState matches on
                    // m_nStateID.
                    if (i==0) {
                        _state._state = values[i];
                    }
                    _state._cities.Add(values[i].m_nCityID);
                    // _allCities follows table enumeration order and then row order, and that
                    // sequence defines the neighbours in GetCurrentCityNear.
                    _allCities.Add(values[i].m_nCityID);
                }
                _heroesStates.Add(_state);
            }
            enumerator.Dispose();
        }

        /// <summary>
        /// 获取州的信息
        /// </summary>
        /// <param name="stateid"></param>
        /// <returns></returns>
        public HeroesState GetState(int stateid) {
            if (_heroesStates == null || _heroesStates.Count == 0)
                InitHeroesState();
            for (int i = 0; i < _heroesStates.Count; i++)
            {
                // Linear search; returns null when no state has that ID.
                if (_heroesStates[i]._state.m_nStateID == stateid)
                    return _heroesStates[i];
            }
            return null;
        }
        /// <summary>
        /// 获取城市所在的州
        /// </summary>
        /// <param name="cityID"></param>
        /// <returns></returns>
        public StrucCTblHerosWarMap GetStateInfo(int cityID) {
            if (_heroesStates==null|| _heroesStates.Count==0)
                InitHeroesState();
            for (int i = 0; i < _heroesStates.Count; i++)
            {
                // Returns the state row of the first state whose city list contains the city.
                if (_heroesStates[i]._cities.Contains(cityID))
                    return _heroesStates[i]._state;
            }
            return null;
        }
        /// <summary>
        /// 获取下一州或者前一州的信息
        /// </summary>
        /// <param name="state"></param>
        /// <param name="isNext"></param>
        /// <returns></returns>
        public HeroesState GetNextHeroState(HeroesState state, bool isNext = true)
        {
            if (_heroesStates == null || _heroesStates.Count == 0)
                InitHeroesState();
            // Treats the list as a ring: with 4 states, stepping back from index 0 gives index 3,
            // and stepping forward from index 3 gives index 0.
            int index =  _heroesStates.IndexOf(state);
            if (index==0)
            {
                if (isNext)
                {
                    return _heroesStates[index + 1];
                }
                else {
                    return _heroesStates[ _heroesStates.Count-1];
                }
            }
            else if (index == _heroesStates.Count - 1)
            {
                if (isNext)
                {
                    return _heroesStates[0];
                }
                else
                {
                    return _heroesStates[index - 1];
                }
            }
            else {
                if (isNext)
                    return _heroesStates[index + 1];
                else
                    return _heroesStates[index - 1];
            }
            
        }


        /// <summary>
        /// 获取当前城市的前一城池和下一城池
        /// </summary>
        /// <param name="cityID"></param>
        /// <returns></returns>
        public int[] GetCurrentCityNear(int cityID) {
            if (_heroesStates == null || _heroesStates.Count == 0)
                InitHeroesState();
            // Element 0 is the previous city and element 1 the next, wrapping at both ends; with
            // cities [10, 20, 30], 10 gives [30, 20] and 30 gives [20, 10].
            int[] neizhou = new int[2];
            int index = _allCities.IndexOf(cityID);
            if (index==0)
            {
                neizhou[0] = _allCities[_allCities.Count-1];
                neizhou[1] = _allCities[index+1];
            }
            else if (index == _allCities.Count - 1)
            {
                neizhou[0] = _allCities[index - 1];
                neizhou[1] = _allCities[0];
            }
            else
            {
                neizhou[0] = _allCities[index - 1];
                neizhou[1] = _allCities[index + 1];
            }
            return neizhou;
        }


        public List<HeroesState> GetAllStates(){
            if (_heroesStates == null || _heroesStates.Count == 0)
                InitHeroesState();
            // The internal list is returned, not a copy.
            return _heroesStates;
        }

        /// <summary>
        /// 获取城市信息
        /// </summary>
        /// <param name="cityID"></param>
        /// <returns></returns>
        public StrucCTblHerosWarMap GetCityInfo(int cityID) {
            // Scans every row of the map table directly rather than the cached states; returns
            // null when no row has that city ID.
            var enumerator = tablemgr.Instance.g_oTblHerosWarMap.m_hTblHerosWarMap.GetEnumerator();
            while (enumerator.MoveNext())
            {
                for (int i = 0; i < enumerator.Current.Value.Count; i++)
                {
                    if (enumerator.Current.Value[i].m_nCityID == cityID)
                        return enumerator.Current.Value[i];
                }
            }
            enumerator.Dispose();
            return null;
        }
        /// <summary>
        /// 获取城市的奖励信息
        /// </summary>
        /// <param name="cityID"></param>
        /// <returns></returns>
        public List<StrucCTblHerosWarReward> GetCityAwards(int cityID) {
           return  tablemgr.Instance.g_oTblHerosWarReward.Get(cityID);
        }
        /// <summary>
        /// 获取排名对应的图标
        /// </summary>
        /// <param name="rank"></param>
        public string GetRank3Icon(int rank) {
            // The rank is appended after a literal 0, so rank 3 gives "dongtian_paiming03".
            return string.Format("dongtian_paiming0{0}", rank);
        }

        /// <summary>
        ///  计算属性加成
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        public int GetCountAddtion(int count)
        {
            int value = 0;
            string rule = DataLayer.Instance.miscData._GuildCountAttrAddtion;
            // Rule entries have the form 'threshold;value', and each entry whose threshold is at
            // most count overwrites the result, so the last such entry wins. Example:
            // "5;10|10;20|20;30" gives 20 for count 12 and 0 for count 3.
            string[] infos = rule.Split('|');

            for (int i = 0; i < infos.Length; i++)
            {
                string[] info = infos[i].Split(';');
                if (info.Length>1)
                {
                    if (count>=int.Parse(info[0]))
                        value = int.Parse(info[1]);
                }
            }
            return value;
            
        }
    }
}
