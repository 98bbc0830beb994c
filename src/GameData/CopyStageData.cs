using System;
using System.IO;
using System.Collections.Generic;
using GameData; 
using protocol;

namespace GameData {

    /// <summary>
    /// Binary data for one copy stage, read from and written to the stream named in the
    /// constructor. The three dictionaries are written in field order and Deserialize must read
    /// them back in that same order.
    /// </summary>
    public class CopyStageData : SingleBineryData
    {
		[PartialSection("Serialize")]private Dictionary<int, SceneInfo> m_dictStage;
		[PartialSection("Serialize")]
        private Dictionary<int, List<ObjInfo>> m_dictStageDoorInfo;
		[PartialSection("Serialize")]
        private Dictionary<int, List<int>> m_dictEnterStageVehicle;

		public override void Serialize()
		{         
			BinaryWriter binWriter = GetStreamWriter();

			if (binWriter == null)
				return;

#region serialize function

			// A null dictionary is written as a count of -1 so a reader can tell null apart from
			// empty (count 0) and leave the field null.
			if(m_dictStage != null)
			{
				binWriter.Write(m_dictStage.Count);

				foreach(var v1 in m_dictStage)
				{
					binWriter.Write(v1.Key);

					// Each value has a presence flag: true is followed by the serialized
					// SceneInfo, false by nothing, and it reads back as a null entry.
					if(v1.Value != null)
					{
						binWriter.Write(true);
				
						v1.Value.Serialize(binWriter);
					}
					else
					{
						binWriter.Write(false);
					}
				}
			}
			else
			{
				binWriter.Write(-1);
			}

			if(m_dictStageDoorInfo != null)
			{
				binWriter.Write(m_dictStageDoorInfo.Count);

				foreach(var v1 in m_dictStageDoorInfo)
				{
					binWriter.Write(v1.Key);

					if(v1.Value != null)
					{
						binWriter.Write(v1.Value.Count);

						for(int i = 0;i<v1.Value.Count;i++)
						{
							if(v1.Value[i] != null)
							{
								binWriter.Write(true);
						
								// The concrete type's full name is written before each ObjInfo so
								// that Deserialize can rebuild subclasses through Type.GetType.
								DataUtil.Write(binWriter, v1.Value[i].GetType().FullName);

								v1.Value[i].Serialize(binWriter);
							}
							else
							{
								binWriter.Write(false);
							}
						}

					}
					else
					{
						// A null door list under an existing key is written as -1, and it reads
						// back as that key mapped to null.
						binWriter.Write(-1);
					}
				}
			}
			else
			{
				binWriter.Write(-1);
			}

			if(m_dictEnterStageVehicle != null)
			{
				binWriter.Write(m_dictEnterStageVehicle.Count);

				foreach(var v1 in m_dictEnterStageVehicle)
				{
					binWriter.Write(v1.Key);

					if(v1.Value != null)
					{
						binWriter.Write(v1.Value.Count);

						for(int i = 0;i<v1.Value.Count;i++)
						{
							binWriter.Write(v1.Value[i]);
						}
					}
					else
					{
						binWriter.Write(-1);
					}
				}
			}
			else
			{
				binWriter.Write(-1);
			}
#endregion

		}

		public override void Deserialize()
		{
			BinaryReader binReader = GetStreamReader();
			
#region deserialize function

			// The count -1 means the dictionary was null on write, so the field is left as it was.
			int nDictCount1 = binReader.ReadInt32();  
			if(nDictCount1 != -1)
			{
				m_dictStage = new Dictionary<int, SceneInfo>(nDictCount1);
				for(int n1 = 0; n1 < nDictCount1; n1++)
				{
					int a = binReader.ReadInt32();  

					SceneInfo mSceneInfo = null;

					bool b1 = binReader.ReadBoolean(); 
					if(b1 == true)
					{
						mSceneInfo = new SceneInfo();
						mSceneInfo.Deserialize(binReader);
					}

					m_dictStage.Add(a, mSceneInfo);
				}
			}

			int nDictCount2 = binReader.ReadInt32();  
			if(nDictCount2 != -1)
			{
				m_dictStageDoorInfo = new Dictionary<int, List<ObjInfo>>(nDictCount2);
				for(int n1 = 0; n1 < nDictCount2; n1++)
				{
					int a = binReader.ReadInt32();  

					List<ObjInfo> mListObjInfo = null;

					int n2  = binReader.ReadInt32();  
					if(n2 != -1)
					{
						mListObjInfo = new List<ObjInfo>();
						
						for(int n21 = 0; n21 < n2; n21++)
						{
							ObjInfo mObjInfo = null;
							
							bool b2 = binReader.ReadBoolean(); 
							if(b2 == true)
							{
								string sInstantType1 = DataUtil.ReadString(binReader);
								// The serialized body carries no length, so a stored type name that
								// no longer resolves cannot be skipped.
								Type t1 = Type.GetType(sInstantType1);
								if(t1 != null)
								{
									mObjInfo = Activator.CreateInstance(t1) as ObjInfo;
									mObjInfo.Deserialize(binReader);
								}
								else
								{
									throw new InvalidDataException("Unknown object type: " + sInstantType1);
								}
							}
							
							// Null entries are still added so that list positions match the
							// written order.
							mListObjInfo.Add(mObjInfo);
						}
					}
					
					m_dictStageDoorInfo.Add(a, mListObjInfo);
				}
			}

			int nDictCount3 = binReader.ReadInt32();  
			if(nDictCount3 != -1)
			{
				m_dictEnterStageVehicle = new Dictionary<int, List<int>>(nDictCount3);
				for(int n1 = 0; n1 < nDictCount3; n1++)
				{
					int a = binReader.ReadInt32();  

					List<int> lista = null;

					int n2  = binReader.ReadInt32();  
					if(n2 != -1)
					{
						lista = new List<int>();
					
						for(int n21 = 0; n21 < n2; n21++)
						{
							int a1 = binReader.ReadInt32();
							
							lista.Add(a1);
						}
					}
					
					m_dictEnterStageVehicle.Add(a, lista);
				}
			}

#endregion

			Deserialize_End();
		}


		public int m_ID {get; set;}

		public CopyStageData(int copyId)
		{
			m_ID = copyId;
			
			// Example: copyId 12 gives the stream name "copy/copy_12.bytes".
			m_streamName = string.Format("copy/copy_{0}.bytes",m_ID);
		
		}

		public Dictionary<int, SceneInfo> dictStage
		{
			get
			{
				return m_dictStage;
			}
			set
			{
				// The setters copy the dictionary passed in, so later changes to the caller's
				// dictionary do not affect this data. Passing null throws.
				m_dictStage = new Dictionary<int, SceneInfo>(value);
			}
		}

		public Dictionary<int, List<ObjInfo>> dictStageDoorInfo
		{
			get
			{
				return m_dictStageDoorInfo;
			}
			set
			{
				m_dictStageDoorInfo = new Dictionary<int, List<ObjInfo>>(value);
			}
		}

		public Dictionary<int, List<int>> dictEnterStageVehicle
		{
			get
			{
				return m_dictEnterStageVehicle;
			}
			set
			{
				m_dictEnterStageVehicle = new Dictionary<int, List<int>>(value);
			}
		}
		
		
		public override bool Initialize()
		{       
			
			return true;
		}


    }



}
