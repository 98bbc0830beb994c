/*
 * Parses every UI scene config row into a UISceneUnitData keyed by id when Initialize runs.
 * GetUnitDataById then serves lookups and returns null for unknown IDs. Each row's gyro settings
 * and background move speeds are parsed from delimited strings; a bad speed count logs an error
 * but still stores the row.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using LitJson;
using Tableload;

namespace GameData
{
    public class UISceneUnitData
    {
        public int id;
        public string cameraAsset;
        public string sceneAsset;
        public string bgm;
        /// <summary>
        /// Null unless the config gives exactly six speed values.
        /// </summary>
        public float[] bgSpeedArray;
        public int randomActTime;
        public bool useGyro = false;
        /// <summary>
        /// Stays 1 when the gyro parameter has no second field.
        /// </summary>
        public float gyroRange = 1;
    }

    public class UISceneData : StaticData
    {
        /// <summary>
        /// The 5 is only the starting capacity; the dictionary grows as rows are added.
        /// </summary>
        Dictionary<int, UISceneUnitData> dictData = new Dictionary<int, UISceneUnitData>(5);

        public override bool Initialize()
        {
            ParseData();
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

        public UISceneUnitData GetUnitDataById(int id)
        {
            UISceneUnitData data = null;
            dictData.TryGetValue(id, out data);
            return data;
        }

        private void ParseData()
        {
            dictData.Clear();
            foreach (var pair in tablemgr.Instance.g_oTblUISceneConfig.m_hTblUISceneConfig)
            {
                var unit = new UISceneUnitData();
                unit.id = pair.Value.m_nId;
                unit.cameraAsset = pair.Value.m_strcameraAssetId;
                unit.sceneAsset = pair.Value.m_strsceneAssetId;
                unit.bgm = pair.Value.m_strbgm;
                
                // Format is "flag;range"; the flag is on only for exactly "1". A non-numeric range
                // makes float.Parse throw, and the range is read with the invariant culture's decimal
                // separator.
                var ParamArr =  pair.Value.m_strgyroParam.Split(';');
                if (ParamArr.Length >=1)
                {
                    unit.useGyro = ParamArr[0] == "1";
                }

                if (ParamArr.Length >= 2)
                {
                    unit.gyroRange = float.Parse(ParamArr[1], CultureInfo.InvariantCulture);
                }

                unit.randomActTime = pair.Value.m_nrandomActTime;

                var bgSpeed = pair.Value.m_strbgMoveSpeed.Split(';');
                // "1;1;1;1;1;1" fills six floats. Any other count logs an error and leaves the
                // array null, and a non-numeric value makes float.Parse throw.
                if (bgSpeed.Length == 6)
                {
                    unit.bgSpeedArray = new float [6];
                    for(int i = 0; i < bgSpeed.Length; i++)
                    {
                        unit.bgSpeedArray[i] = float.Parse(bgSpeed[i], CultureInfo.InvariantCulture);
                    }
                }
                else
                {
                    LSLog.LogError("Error : UISceneConfig bgMoveSpeed Length Not Equal 6 !");
                }
                // A repeated id makes Add throw and stops the parse.
                dictData.Add(unit.id, unit);
            }
        }
    }
}
