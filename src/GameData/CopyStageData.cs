/*
 * Holds one copy's stage data in three maps: stage ID to SceneInfo, stage ID to a list of ObjInfo
 * objects, and stage ID to a list of vehicle IDs. The data is read from and written to a stream
 * whose name comes from the copy ID. Serialize and Deserialize use the stream supplied by the
 * SingleBineryData base and must walk the three maps in the same order. ObjInfo entries are
 * written with their runtime type name so Deserialize can recreate the subclass, and the
 * dictionary setters store a copy of the map they are given.
 */
using System;
using System.IO;
using System.Collections.Generic;
using GameData; 
using protocol;

namespace GameData {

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

			// Each map is written as an Int32 count, or -1 for null, then per entry the key and
			// the value; nested lists carry their own count, or -1 when null.
			if(m_dictStage != null)
			{
				binWriter.Write(m_dictStage.Count);

				foreach(var kv in m_dictStage)
				{
					binWriter.Write(kv.Key);

					if(kv.Value != null)
					{
						binWriter.Write(true);
				
						kv.Value.Serialize(binWriter);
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

				foreach(var kv in m_dictStageDoorInfo)
				{
					binWriter.Write(kv.Key);

					if(kv.Value != null)
					{
						binWriter.Write(kv.Value.Count);

						for(int i = 0;i<kv.Value.Count;i++)
						{
							if(kv.Value[i] != null)
							{
								binWriter.Write(true);
						
								// The full type name goes before each object's bytes; a list
								// [door, null] under key 5 writes 5, 2, true, the type name, the
								// door's bytes, false.
								DataUtil.Write(binWriter, kv.Value[i].GetType().FullName);

								kv.Value[i].Serialize(binWriter);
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
				}
			}
			else
			{
				binWriter.Write(-1);
			}

			if(m_dictEnterStageVehicle != null)
			{
				binWriter.Write(m_dictEnterStageVehicle.Count);

				foreach(var kv in m_dictEnterStageVehicle)
				{
					binWriter.Write(kv.Key);

					if(kv.Value != null)
					{
						binWriter.Write(kv.Value.Count);

						for(int i = 0;i<kv.Value.Count;i++)
						{
							// Vehicle IDs are plain ints, so no presence flags are written for
							// them.
							binWriter.Write(kv.Value[i]);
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

			int stageCount = binReader.ReadInt32();  
			// A -1 section count leaves the field as it was, while a -1 list count stores a null
			// list under its key.
			if(stageCount != -1)
			{
				m_dictStage = new Dictionary<int, SceneInfo>(stageCount);
				for(int i = 0; i < stageCount; i++)
				{
					int key = binReader.ReadInt32();  

					SceneInfo mSceneInfo = null;

					if(binReader.ReadBoolean())
					{
						mSceneInfo = new SceneInfo();
						mSceneInfo.Deserialize(binReader);
					}

					m_dictStage.Add(key, mSceneInfo);
				}
			}

			int doorInfoCount = binReader.ReadInt32();  
			if(doorInfoCount != -1)
			{
				m_dictStageDoorInfo = new Dictionary<int, List<ObjInfo>>(doorInfoCount);
				for(int i = 0; i < doorInfoCount; i++)
				{
					int key = binReader.ReadInt32();  

					List<ObjInfo> mListObjInfo = null;

					int listCount  = binReader.ReadInt32();  
					if(listCount != -1)
					{
						mListObjInfo = new List<ObjInfo>();
						
						for(int j = 0; j < listCount; j++)
						{
							ObjInfo mObjInfo = null;
							
							if(binReader.ReadBoolean())
							{
								string sInstantType = DataUtil.ReadString(binReader);
								// The serialized body carries no length, so a stored type name that
								// no longer resolves cannot be skipped.
								Type instantType = Type.GetType(sInstantType);
								if(instantType != null)
								{
									// Type.GetType with a name that has no assembly part resolves
									// only types in the calling assembly or the core library, and
									// Activator.CreateInstance needs a public parameterless
									// constructor; the new object then reads its own bytes.
									mObjInfo = Activator.CreateInstance(instantType) as ObjInfo;
									mObjInfo.Deserialize(binReader);
								}
								else
								{
									throw new InvalidDataException("Unknown object type: " + sInstantType);
								}
							}
							
							mListObjInfo.Add(mObjInfo);
						}
					}
					
					m_dictStageDoorInfo.Add(key, mListObjInfo);
				}
			}

			int vehicleCount = binReader.ReadInt32();  
			if(vehicleCount != -1)
			{
				m_dictEnterStageVehicle = new Dictionary<int, List<int>>(vehicleCount);
				for(int i = 0; i < vehicleCount; i++)
				{
					int key = binReader.ReadInt32();  

					List<int> vehicleIds = null;

					int listCount  = binReader.ReadInt32();  
					if(listCount != -1)
					{
						vehicleIds = new List<int>();
					
						for(int j = 0; j < listCount; j++)
						{
							int vehicleId = binReader.ReadInt32();
							
							vehicleIds.Add(vehicleId);
						}
					}
					
					m_dictEnterStageVehicle.Add(key, vehicleIds);
				}
			}

#endregion

			Deserialize_End();
		}


		/// <summary>
		/// The copy ID is not part of the serialized data; it only chooses the stream name.
		/// </summary>
		public int m_ID {get; set;}

		public CopyStageData(int copyId)
		{
			m_ID = copyId;
			
			// Copy 12 reads and writes copy/copy_12.bytes.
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
				// The setter copies the entries into a new dictionary, so later changes to the
				// caller's map are not seen, though the SceneInfo objects stay shared; a null
				// value makes the Dictionary constructor throw.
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
				// Only the outer map is copied; the ObjInfo lists stay shared with the caller.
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
		
		
		/// <summary>
		/// Nothing is prepared here; the maps are filled only by Deserialize or the setters.
		/// </summary>
		public override bool Initialize()
		{       
			
			return true;
		}


    }



}
