/*
 * Builds and holds the town-scene lookup tables, keyed by integer id: scenes, jump doors, NPCs,
 * plot dialogs and per-NPC menu functions. Initialize creates the five empty dictionaries, and
 * LoadGameData then fills them from the tablemgr tables and from one XML file per scene fetched
 * through dataLoader. Serialize writes all five dictionaries to the DataLayer stream in a fixed
 * order. Deserialize reads them back in that same order and then calls Deserialize_End. The
 * getters look an id up and return null when it is missing; the scene, door and NPC getters also
 * log an error.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Tableload;

namespace GameData
{
    /**
    * @file     CitySceneData.cs
    * @note     存储城镇场景数据
    */

    public class CitySceneData : StaticData
    {
        /// <summary>
        /// The five dictionaries are written and read in declaration order, so adding, removing or
        /// reordering one means changing Serialize and Deserialize together.
        /// </summary>
        [PartialSectionAttribute("Serialize")]
        public Dictionary<int, CitySceneInfo> DictCityScenes;            
        [PartialSectionAttribute("Serialize")]
        public Dictionary<int, CitySceneDoorInfo> DictCitySceneDoorInfo;
        [PartialSectionAttribute("Serialize")]
        public Dictionary<int, CitySceneNpcInfo> DictCitySceneNpcInfo;
        [PartialSectionAttribute("Serialize")]
        public Dictionary<int, CityPlotDialogInfo> DictCityPlotDialog;
        [PartialSectionAttribute("Serialize")]
        public Dictionary<int, List<CityNpcMenuFunInfo>> DictCityNpcFunInfo;
        /// <summary>
        /// Writes nothing if no writer is available. Each dictionary becomes an int count, or -1
        /// when it is null, followed by one record per entry: int key, bool presence flag, then the
        /// value's own Serialize bytes. For example, {5: info, 7: null} is written as 2, 5, true,
        /// &lt;info bytes&gt;, 7, false.
        /// </summary>
        public override void Serialize()
		{
			BinaryWriter writer = DataLayer.Instance.GetStreamWriter();
			if( writer == null)
				return;
			if (DictCityScenes != null)
			{
				writer.Write( DictCityScenes.Count);
				foreach( KeyValuePair<int, CitySceneInfo> kv in DictCityScenes)
				{
					writer.Write( kv.Key);
					if( kv.Value != null)
					{
						writer.Write( true);
						kv.Value.Serialize(writer);
					}
					else
					{
						writer.Write( false);
					}
				}
			}
			else
			{
				// -1 is kept apart from an empty dictionary, which writes 0. On reading, -1 leaves
				// the field untouched instead of creating a dictionary.
				writer.Write(-1);
			}
			if (DictCitySceneDoorInfo != null)
			{
				writer.Write( DictCitySceneDoorInfo.Count);
				foreach( KeyValuePair<int, CitySceneDoorInfo> kv in DictCitySceneDoorInfo)
				{
					writer.Write( kv.Key);
					if( kv.Value != null)
					{
						writer.Write( true);
						kv.Value.Serialize(writer);
					}
					else
					{
						writer.Write( false);
					}
				}
			}
			else
			{
				writer.Write(-1);
			}
			if (DictCitySceneNpcInfo != null)
			{
				writer.Write( DictCitySceneNpcInfo.Count);
				foreach( KeyValuePair<int, CitySceneNpcInfo> kv in DictCitySceneNpcInfo)
				{
					writer.Write( kv.Key);
					if( kv.Value != null)
					{
						writer.Write( true);
						kv.Value.Serialize(writer);
					}
					else
					{
						writer.Write( false);
					}
				}
			}
			else
			{
				writer.Write(-1);
			}
			if (DictCityPlotDialog != null)
			{
				writer.Write( DictCityPlotDialog.Count);
				foreach( KeyValuePair<int, CityPlotDialogInfo> kv in DictCityPlotDialog)
				{
					writer.Write( kv.Key);
					if( kv.Value != null)
					{
						writer.Write( true);
						kv.Value.Serialize(writer);
					}
					else
					{
						writer.Write( false);
					}
				}
			}
			else
			{
				writer.Write(-1);
			}
			// The list-valued dictionary adds one level: after the key comes the list count, or -1
			// for a null list, and then a presence flag and payload for each item.
			if (DictCityNpcFunInfo != null)
			{
				writer.Write( DictCityNpcFunInfo.Count);
				foreach( KeyValuePair<int, List<CityNpcMenuFunInfo>> kv in DictCityNpcFunInfo)
				{
					writer.Write( kv.Key);
					if( kv.Value != null)
					{
						writer.Write( kv.Value.Count);
						for (int i = 0; i < kv.Value.Count; i++)
						{
							if( kv.Value[i] != null)
							{
								writer.Write( true);
								kv.Value[i].Serialize(writer);
							}
							else
							{
								writer.Write( false);
							}
						}
					}
					else
					{
						writer.Write(-1);
					}
				}
			}
			else
			{
				writer.Write(-1);
			}
		}
		/// <summary>
		/// Must consume exactly what Serialize produced, in the same order, because the stream has
		/// no section markers. One misread count shifts every later field.
		/// </summary>
		public override void Deserialize()
		{
			BinaryReader reader = DataLayer.Instance.GetStreamReader();
			int count = reader.ReadInt32();
			// When the count is -1 the field keeps whatever it already held, for example the empty
			// dictionary from Initialize; it is not set to null.
			if (count != -1)
			{
				// Capacity is preset from the stored count. Add throws if the stream holds the
				// same key twice.
				DictCityScenes = new Dictionary<int, CitySceneInfo>(count);
				for ( int i = 0; i < count; i++)
				{
					int key = reader.ReadInt32();
					CitySceneInfo value = null;
					// A false flag stores null under the key, so a getter can find the key and
					// still return null.
					if( reader.ReadBoolean())
					{
						value = new CitySceneInfo();
						value.Deserialize(reader);
					}
					DictCityScenes.Add(key, value);
				}
			}
			
			count = reader.ReadInt32();
			if (count != -1)
			{
				DictCitySceneDoorInfo = new Dictionary<int, CitySceneDoorInfo>(count);
				for ( int i = 0; i < count; i++)
				{
					int key = reader.ReadInt32();
					CitySceneDoorInfo value = null;
					if( reader.ReadBoolean())
					{
						value = new CitySceneDoorInfo();
						value.Deserialize(reader);
					}
					DictCitySceneDoorInfo.Add(key, value);
				}
			}
			
			count = reader.ReadInt32();
			if (count != -1)
			{
				DictCitySceneNpcInfo = new Dictionary<int, CitySceneNpcInfo>(count);
				for ( int i = 0; i < count; i++)
				{
					int key = reader.ReadInt32();
					CitySceneNpcInfo value = null;
					if( reader.ReadBoolean())
					{
						value = new CitySceneNpcInfo();
						value.Deserialize(reader);
					}
					DictCitySceneNpcInfo.Add(key, value);
				}
			}
			
			count = reader.ReadInt32();
			if (count != -1)
			{
				DictCityPlotDialog = new Dictionary<int, CityPlotDialogInfo>(count);
				for ( int i = 0; i < count; i++)
				{
					int key = reader.ReadInt32();
					CityPlotDialogInfo value = null;
					if( reader.ReadBoolean())
					{
						value = new CityPlotDialogInfo();
						value.Deserialize(reader);
					}
					DictCityPlotDialog.Add(key, value);
				}
			}
			
			count = reader.ReadInt32();
			if (count != -1)
			{
				DictCityNpcFunInfo = new Dictionary<int, List<CityNpcMenuFunInfo>>(count);
				for ( int i = 0; i < count; i++)
				{
					int key = reader.ReadInt32();
					List<CityNpcMenuFunInfo> value = null;
					int _count = reader.ReadInt32();
					// A list count of -1 stores a null list under the key, while 0 stores an empty
					// list.
					if (_count != -1)
					{
						value = new List<CityNpcMenuFunInfo>();
						for ( int j = 0; j < _count; j++)
						{
							CityNpcMenuFunInfo item = null;
							if( reader.ReadBoolean())
							{
								item = new CityNpcMenuFunInfo();
								item.Deserialize(reader);
							}
							value.Add(item);
						}
					}
					DictCityNpcFunInfo.Add(key, value);
				}
			}
			// Runs only after all five blocks have been read.
			Deserialize_End();
		}

        /// <summary>
        /// Replaces all five dictionaries with empty ones. The Parse methods call Add on these
        /// fields, so this must run before LoadGameData, and running LoadGameData twice without it
        /// throws on duplicate ids.
        /// </summary>
        public override bool Initialize()
        {
            DictCityScenes = new Dictionary<int, CitySceneInfo>(0);
            DictCitySceneDoorInfo = new Dictionary<int, CitySceneDoorInfo>();
            DictCitySceneNpcInfo = new Dictionary<int, CitySceneNpcInfo>();
            DictCityPlotDialog = new Dictionary<int, CityPlotDialogInfo>();
            DictCityNpcFunInfo = new Dictionary<int, List<CityNpcMenuFunInfo>>();
            return true;
        }

        public override void Finalized()
        {
        }

        /// <summary>
        /// Each parser reads its own table and adds to its own dictionary. A duplicate id, or a
        /// number that int.Parse rejects, throws and stops all later parsers.
        /// </summary>
        public override void LoadGameData()
        {
            ParseSceneInfo();
            ParseSceneDoorInfo();
            ParseSceneNpcInfo();
            ParseNpcDialogInfo();
            ParseNpcFunInfo();
        }

        /// <summary>
        /// Makes one CitySceneInfo per town row. The scene XML path is XmlFile.City +
        /// m_strXmlConfig + ".xml".
        /// </summary>
        private void ParseSceneInfo()
        {
            foreach (var strK in tablemgr.Instance.g_oTblTown.m_hTblTown)
            {
                CitySceneInfo citySinfo = new CitySceneInfo();

                citySinfo.nSceneId = strK.Value.m_nTownID;
                citySinfo.sceneType = (SceneDefine)strK.Value.m_nTownType;
                string path = XmlFile.City + strK.Value.m_strXmlConfig + ".xml";

                // Fills citySinfo.citySceneMapData from the XML. If the loader returns null, the
                // map data keeps its defaults.
                LoadXmlFile(path, ref citySinfo);

                // Quotes are stripped and the string is split on '|', and empty pieces are
                // skipped. For example, "\"101|102|\"" gives jump point ids 101 and 102.
                string jumsStr = strK.Value.m_strJumpPoint.Replace("\"", "");
                string[] jums = jumsStr.Split('|');
                for (int i = 0; i < jums.Length; i++)
                {
                    if (!string.IsNullOrEmpty(jums[i]))
                    {
                        citySinfo.CityJumpPointId.Add(int.Parse(jums[i]));
                    }
                }

                string funs = strK.Value.m_strFunctionPoint.Replace("\"", "");
                string[] fun = funs.Split('|');
                for (int i = 0; i < fun.Length; i++)
                {
                    if (!string.IsNullOrEmpty(fun[i]))
                    {
                        citySinfo.CityFunIDList.Add(int.Parse(fun[i]));
                    }
                }

                // Any nonzero m_nSmallMap turns the small map on.
                citySinfo.useSmallMap = strK.Value.m_nSmallMap != 0;
                citySinfo.smallMapPic = strK.Value.m_strSmallMapPic;
                // Keyed by m_nTownID, not by the table's own key.
                DictCityScenes.Add(citySinfo.nSceneId, citySinfo);
            }
        }

        private void ParseSceneDoorInfo()
        {
            foreach (var strK in tablemgr.Instance.g_oTblJumpPoint.m_hTblJumpPoint)
            {
                CitySceneDoorInfo jumpinfo = new CitySceneDoorInfo();
                jumpinfo.nId = strK.Value.m_nID;
                jumpinfo.nTemplateId = strK.Value.m_nTemplateId;
                jumpinfo.strName = strK.Value.m_strName;


                // The destination is "scene;door". For example, "1002;3" sets nDestinationId 1002
                // and nDestinationDoorId 3. Any other number of parts leaves both at their
                // defaults.
                string[] dbstr = strK.Value.m_strDestinationId.Split(';');
                if (dbstr.Length == 2)
                {
                    jumpinfo.nDestinationId = int.Parse(dbstr[0]);
                    jumpinfo.nDestinationDoorId = int.Parse(dbstr[1]);
                }

                jumpinfo.nJumpType = strK.Value.m_nJumpType;
                jumpinfo.jumpPointPosition = LSDataHelper.U3DVector2LSVector(ParseVec(strK.Value.m_strPosition, ','));

                string strTri = strK.Value.m_strTriggerArea.Replace("\"", "");
                // The trigger area is "x,y". Parts after the second are ignored, and fewer than
                // two parts leave both sizes at their defaults.
                string[] arrTri = strTri.Split(',');
                if (arrTri.Length >= 2)
                {
                    jumpinfo.nTriggerAreaX = int.Parse(arrTri[0]);
                    jumpinfo.nTriggerAreaY = int.Parse(arrTri[1]);
                }

                string posStr = strK.Value.m_strBornPos.Replace("\"", "");
                // The born range is two comma-separated vectors joined by '|'. The first becomes
                // enterPosMin and the second enterPosMax. With fewer than two parts, enterBornPos
                // is left unchanged.
                string[] posArr = posStr.Split('|');
                if (posArr.Length >= 2)
                {
                    jumpinfo.enterBornPos.enterPosMin = LSDataHelper.U3DVector2LSVector(ParseVec(posArr[0], ','));
                    jumpinfo.enterBornPos.enterPosMax = LSDataHelper.U3DVector2LSVector(ParseVec(posArr[1], ','));
                }

                DictCitySceneDoorInfo.Add(jumpinfo.nId, jumpinfo);
            }
        }

        /// <summary>
        /// Makes one CitySceneNpcInfo per town NPC row, keyed by m_nID. The NPC trigger area and
        /// the HUD trigger area both use the same "x,y" format as doors.
        /// </summary>
        private void ParseSceneNpcInfo()
        {
            foreach (var strK in tablemgr.Instance.g_oTblTownNpc.m_hTblTownNpc)
            {
                var npcInfo = strK.Value;
                CitySceneNpcInfo info = new CitySceneNpcInfo();
                info.nId = npcInfo.m_nID;
                info.nTemplateId = npcInfo.m_nTemplateId;
                info.strName = npcInfo.m_strName;
                info.vecPos = LSDataHelper.U3DVector2LSVector(ParseVec(strK.Value.m_strPosition, ','));

                string strTri = strK.Value.m_strTriggerArea.Replace("\"", "");
                string[] arrTri = strTri.Split(',');
                if (arrTri.Length >= 2)
                {
                    info.nTriggerAreaX = int.Parse(arrTri[0]);
                    info.nTriggerAreaY = int.Parse(arrTri[1]);
                }

                string strHudTri = strK.Value.m_strHudTriggerArea.Replace("\"", "");
                string[] arrHudTri = strHudTri.Split(',');
                if (arrHudTri.Length >= 2)
                {
                    info.nHudTriggerAreaX = int.Parse(arrHudTri[0]);
                    info.nHudTriggerAreaY = int.Parse(arrHudTri[1]);
                }

                // The HUD dialog is "text;voice", and the voice part is optional. For example,
                // "Hi;v01" gives strHudCont "Hi" and strHudVoice "v01", while "Hi" sets only the
                // text. An empty value leaves both unset.
                if (!string.IsNullOrEmpty(strK.Value.m_strHudDialogCont))
                {
                    string strHudCont = strK.Value.m_strHudDialogCont.Replace("\"", "");
                    string[] arrCont = strHudCont.Split(';');
                    if (arrCont.Length >= 1)
                    {
                        info.strHudCont = arrCont[0];
                        if (arrCont.Length >= 2)
                            info.strHudVoice = arrCont[1];
                    }
                }

                // The talk offset has no quote stripping, unlike the trigger areas.
                info.talkOffsetPos = LSDataHelper.U3DVector2LSVector(ParseVec(strK.Value.m_strTalkOffset, ','));

                DictCitySceneNpcInfo.Add(info.nId, info);
            }
        }

        /// <summary>
        /// Each table entry is a list of rows that share one dialog id, which is the entry key.
        /// Every row becomes a unit keyed by m_nUnitID, so two rows with the same unit id in one
        /// dialog throw.
        /// </summary>
        private void ParseNpcDialogInfo()
        {
            foreach (var strK in tablemgr.Instance.g_oTblPlotDialog.m_hTblPlotDialog)
            {
                var diaInfos = strK.Value;
                CityPlotDialogInfo data = new CityPlotDialogInfo();
                data.nDialogID = strK.Key;

                for (int i = 0; i < diaInfos.Count; i++)
                {
                    CityPlotDialogUnit unit = new CityPlotDialogUnit();
                    unit.nUnitID = diaInfos[i].m_nUnitID;
                    unit.strLabel = diaInfos[i].m_strText;
                    unit.strName = diaInfos[i].m_strCharacterName;
                    unit.actorId = diaInfos[i].m_nActorId;
                    unit.actorType = diaInfos[i].m_nActorType;
                    unit.camFollow = diaInfos[i].m_nCamFollow;
                    unit.strVoiceId = diaInfos[i].m_strVoice;
                    unit.strDialogBg = diaInfos[i].m_strDialogueBg;
                    unit.type = (DialogUnitType)diaInfos[i].m_nType;
                    unit.waitNextTime = diaInfos[i].m_nWaitTime;
                    unit.strIcon = diaInfos[i].m_strIcon;
                    unit.bCanSkip = diaInfos[i].m_nSkip > 0;
                    unit.bIsSimple = diaInfos[i].m_nSimpleDialog > 0;
                    unit.bReturnBgm = false;

                    // The music value is "path" or "path|flag". A path alone sets bReturnBgm true.
                    // With a second part, "path|0" gives true and "path|1" gives false. If there
                    // are three or more parts, the flag is ignored and bReturnBgm stays true.
                    if (!string.IsNullOrEmpty(diaInfos[i].m_strMusic))
                    {
                        string[] musicPath = diaInfos[i].m_strMusic.Split('|');
                        if (musicPath != null)
                        {
                            unit.bReturnBgm = true;
                            unit.strMusic = musicPath[0];
                            if (musicPath.Length == 2)
                            {
                                unit.bReturnBgm = int.Parse(musicPath[1]) == 0;
                            }
                        }
                    }

                    // Non-empty choices are appended in the order 1 to 4, so a list index need not
                    // equal the choice number. For example, if choice 1 is empty and choice 2 is
                    // set, index 0 holds choice 2 with m_nJump2.
                    if (!string.IsNullOrEmpty(diaInfos[i].m_strChoice1))
                    {
                        unit.choiceList.Add(new KeyValuePair<string, int>(diaInfos[i].m_strChoice1, diaInfos[i].m_nJump1));
                    }
                    if (!string.IsNullOrEmpty(diaInfos[i].m_strChoice2))
                    {
                        unit.choiceList.Add(new KeyValuePair<string, int>(diaInfos[i].m_strChoice2, diaInfos[i].m_nJump2));
                    }
                    if (!string.IsNullOrEmpty(diaInfos[i].m_strChoice3))
                    {
                        unit.choiceList.Add(new KeyValuePair<string, int>(diaInfos[i].m_strChoice3, diaInfos[i].m_nJump3));
                    }
                    if (!string.IsNullOrEmpty(diaInfos[i].m_strChoice4))
                    {
                        unit.choiceList.Add(new KeyValuePair<string, int>(diaInfos[i].m_strChoice4, diaInfos[i].m_nJump4));
                    }

                    data.dictDialogUnit.Add(unit.nUnitID, unit);
                    // nMaxUnit only rises, so after the loop it holds the largest unit id seen,
                    // provided that id is above the field's starting value.
                    if (unit.nUnitID > data.nMaxUnit)
                    {
                        data.nMaxUnit = unit.nUnitID;
                    }
                }
                DictCityPlotDialog.Add(data.nDialogID, data);
            }
        }

        /// <summary>
        /// 解析Npc功能数据
        /// </summary>
        void ParseNpcFunInfo()
        {
            // The key is the NPC id. Every menu row under it is stamped with that id in nNpcId.
            foreach (var nK in tablemgr.Instance.g_oTblTownNpcMenu.m_hTblTownNpcMenu)
            {
                List<CityNpcMenuFunInfo> list = new List<CityNpcMenuFunInfo>();

                foreach (var fun in nK.Value)
                {
                    CityNpcMenuFunInfo info = new CityNpcMenuFunInfo();
                    info.nNpcId = nK.Key;
                    info.nMenuId = fun.m_nMenuID;
                    info.nSortId = fun.m_nSortId;
                    info.strBtnName = fun.m_strBtnName;
                    info.strBtnIcon = fun.m_strBtnIcon;
                    info.eType = (FunType)fun.m_nFunType;
                    info.nParam = fun.m_nParam;
                    info.openTimes = fun.m_nOpenTimes;
                    info.strCondition = fun.m_strCondition;
                    list.Add(info);

                }
                // The menu is ordered by ascending nSortId before it is stored, so callers get the
                // display order.
                list.Sort(SortMenu);
                DictCityNpcFunInfo.Add(nK.Key, list);
            }
        }

        private int SortMenu(CityNpcMenuFunInfo info1, CityNpcMenuFunInfo info2)
        {
            // Returns 1 when info1 sorts after info2 and -1 otherwise. For example, sort ids 3 and
            // 1 give 1, so the entry with 1 goes first.
            return info1.nSortId > info2.nSortId ? 1 : -1;
        }

        /// <summary>
        /// 解析Xml文件
        /// </summary>
        /// <param name="strXml">Xml文件名</param>
        private void LoadXmlFile(string strXml, ref CitySceneInfo citySceneInfo)
        {
            // A null file from the loader leaves the map data untouched. Otherwise the document
            // must have a root Scene element, because element is used without a null check.
            string file = dataLoader.LoadXmlFile(strXml);
            if (file == null) return;
            XmlDocument oDoc = new XmlDocument();
            oDoc.LoadXml(file);
            XmlNode scene = oDoc.SelectSingleNode("Scene");
            XmlElement element = scene as XmlElement;
            // Each root attribute is optional and is copied only when present.
            if (element.HasAttribute("SceneID"))
            {
                citySceneInfo.citySceneMapData.nSceneId = int.Parse(element.GetAttribute("SceneID"));
            }

            if (element.HasAttribute("BGM"))
            {
                citySceneInfo.citySceneMapData.strBGM = element.GetAttribute("BGM");
            }
            if (element.HasAttribute("SoundAmb"))
            {
                citySceneInfo.citySceneMapData.strSoundAmb = element.GetAttribute("SoundAmb");
            }
            if (element.HasAttribute("BaseAssetID"))
            {
                citySceneInfo.citySceneMapData.strBaseAssetID = element.GetAttribute("BaseAssetID");
            }
            if (element.HasAttribute("PickDataAssetID"))
            {
                citySceneInfo.citySceneMapData.strPickDataAssetID = element.GetAttribute("PickDataAssetID");
            }
            if (element.HasAttribute("CameraAssetID"))
            {
                citySceneInfo.citySceneMapData.strCameraAssetID = element.GetAttribute("CameraAssetID");
            }

            XmlElement xmlWalkBound = element.SelectSingleNode("CanWalkBound") as XmlElement;
            if (xmlWalkBound != null)
            {
                // When CanWalkBound exists, both left and right must be integers, since
                // GetAttribute returns an empty string for a missing one and int.Parse throws on
                // it. The values are scaled by the integer quotient of the two rate constants,
                // which is computed before the multiplication.
                citySceneInfo.citySceneMapData.nWalkBoundLeft = int.Parse(xmlWalkBound.GetAttribute("left")) *
                                                                (LSDefine.LS_TEN_THOUSAND_RATE / LSDefine.LS_THOUSAND_RATE);
                citySceneInfo.citySceneMapData.nWalkBoundRight = int.Parse(xmlWalkBound.GetAttribute("right")) *
                                                                 (LSDefine.LS_TEN_THOUSAND_RATE / LSDefine.LS_THOUSAND_RATE);
            }

            XmlElement xmlCameraBound = element.SelectSingleNode("CameraBound") as XmlElement;
            if (xmlCameraBound != null)
            {
                citySceneInfo.citySceneMapData.nCameraBoundLeft = int.Parse(xmlCameraBound.GetAttribute("left")) *
                                                                  (LSDefine.LS_TEN_THOUSAND_RATE / LSDefine.LS_THOUSAND_RATE);
                citySceneInfo.citySceneMapData.nCameraBoundRight = int.Parse(xmlCameraBound.GetAttribute("right")) *
                                                                   (LSDefine.LS_TEN_THOUSAND_RATE / LSDefine.LS_THOUSAND_RATE);
            }

            // A fresh list is set even when there is no Ambient element, so after a load that gets
            // this far ambientList is never null.
            citySceneInfo.citySceneMapData.ambientList = new List<SceneAmbient>();
            XmlElement xmlAmbienList = element.SelectSingleNode("Ambient") as XmlElement;
            if (xmlAmbienList != null)
            {
                XmlNodeList ambienNodelist = xmlAmbienList.SelectNodes("Event");
                if (ambienNodelist != null)
                    foreach (XmlElement node in ambienNodelist)
                    {
                        SceneAmbient ambien = new SceneAmbient();
                        ambien.name = node.GetAttribute("name");
                        // Every Event needs an integer is3D attribute, and any value above 0
                        // counts as 3D.
                        ambien.is3D = int.Parse(node.GetAttribute("is3D")) > 0;
                        ambien.position = LSDataHelper.U3DVector2LSVector(ParseVec(node.GetAttribute("position"), ','));
                        citySceneInfo.citySceneMapData.ambientList.Add(ambien);
                    }
            }
        }

        /// <summary>
        /// Logs an error and returns null when the id is missing. A present key can still hold null
        /// after Deserialize.
        /// </summary>
        public CitySceneInfo GetSceneInfo(int sceneId)
        {
            if (DictCityScenes.ContainsKey(sceneId))
            {
                return DictCityScenes[sceneId];
            }
            else
            {
                LSLog.LogError("table city not find sceneId " + sceneId);
                return null;
            }
        }

        public CitySceneDoorInfo GetDoorInfo(int doorId)
        {
            if (DictCitySceneDoorInfo.ContainsKey(doorId))
            {
                return DictCitySceneDoorInfo[doorId];
            }
            else
            {
                LSLog.LogError("table city door not find doorrid " + doorId);
                return null;
            }

        }

        public CitySceneNpcInfo GetNpcInfo(int id)
        {
            if (DictCitySceneNpcInfo.ContainsKey(id))
            {
                return DictCitySceneNpcInfo[id];
            }
            else
            {
                LSLog.LogError("table city function not find id " + id);
                return null;
            }
        }

        /// <summary>
        /// Unlike the scene, door and NPC getters, this one returns null for an unknown NPC without
        /// logging.
        /// </summary>
        public List<CityNpcMenuFunInfo> GetNpcMenuFunList(int npcId)
        {
            if (DictCityNpcFunInfo.ContainsKey(npcId))
            {
                return DictCityNpcFunInfo[npcId];
            }
            return null;
        }

        public CityPlotDialogInfo GetPlotDialogInfo(int id)
        {
            if (DictCityPlotDialog.ContainsKey(id))
            {
                return DictCityPlotDialog[id];
            }
            return null;
        }

        /// <summary>
        /// Returns null when ManagerLayer.Instance is null, so ManagerLayer must exist before
        /// LoadGameData, because LoadXmlFile dereferences this result.
        /// </summary>
        public GameDataLoader dataLoader
        {
            get
            {
                if (ManagerLayer.Instance != null)
                {
                    return ManagerLayer.Instance.dataLoader;
                }
                return null;
            }
        }
    }   // end of class CitySceneData
}
