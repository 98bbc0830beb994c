/*
 * Describes one placed object (asset, ids, owner, flags, position and scale, and a set of optional
 * parameter objects) and copies it between instances and to and from a binary stream. Serialize
 * and Deserialize walk the fields marked for serialization in one fixed order after the base data,
 * with a bool flag before each optional object and a count, or -1 for null, before each list, so
 * the two methods must stay in step field by field. Born and leave parameters can be subclasses,
 * so their full type name is stored and resolved with Type.GetType on read. Overwrite copies both
 * serialized and runtime-only fields, while Deserialize_End rebuilds eventCollection from
 * mBornParamEventStr at the end of each read.
 */
using System.IO;
using System.Collections.Generic;
namespace GameData
{
    public class ObjInfo : DataStructure
    {
        [PartialSection("Serialize")]
        public string strAssetID = "";
        [PartialSection("Serialize")]
        public int nObjID = 0;
        [PartialSection("Serialize")]
        public long nNetID = 0;
        [PartialSection("Serialize")]
        public long nOwnerID = 0;
        [PartialSection("Serialize")]
        public long nPlayerGuid = 0;
        [PartialSection("Serialize")]
        public string strPlayerName = "";
        [PartialSection("Serialize")]
        public int nLevel = 0;
        [PartialSection("Serialize")]
        public int nDesignationID = 0;
        [PartialSection("Serialize")]
        public int nType = 0;
        [PartialSection("Serialize")]
        public int nTemplateID = 0;
        /// <summary>
        /// Optional; the stream holds a presence flag followed, when true, by the group's own
        /// serialized data.
        /// </summary>
        [PartialSection("Serialize")]
        public EntityGroup cEntityGroupData = null;
        [PartialSection("Serialize")]
        public bool bExist = false;
        [PartialSection("Serialize")]
        public bool bRemote = false;
        [PartialSection("Serialize")]
        public bool bFaceRight = true;
        [PartialSection("Serialize")]
        public bool bNeedKilled = true;
        [PartialSection("Serialize")]
        public int nMinDiff = 0;
        [PartialSection("Serialize")]
        public int nMaxDiff = 255;
        [PartialSection("Serialize")]
        public int nKeepWhileSwitchPartNum;
        [PartialSection("Serialize")]
        public LSVector vecPos = LSVector.Zero;
        [PartialSection("Serialize")]
        public LSVector vecScale = LSVector.One;
        [PartialSection("Serialize")]
        public AssetType type = AssetType.AssetType_None;
        /// <summary>
        /// Declared as BornParam but may hold a subclass; both Overwrite and the stream keep the
        /// concrete type.
        /// </summary>
        [PartialSection("Serialize")]
        public BornParam bornParam;
        [PartialSection("Serialize")]
        public AwakeParam awakeParam;
        [PartialSection("Serialize")]
        public DeadTriParam deadParam;
        [PartialSection("Serialize")]
        public JumpPointParam jumpPointParam;
        /// <summary>
        /// Lists of BornParam entries that may be subclasses or null; the stream keeps null entries
        /// in their places.
        /// </summary>
        [PartialSection("Serialize")]
        public List<BornParam> listBornParam;
        [PartialSection("Serialize")]
        public List<BornParam> listLeaveParam;
        [PartialSection("Serialize")]
        public eCampKind eMyCamp;
        [PartialSection("Serialize")]
        public DoorCheckOpen cDoorCheckOpen;
        /// <summary>
        /// Raw born-event text; only this string goes into the stream, and Deserialize_End parses
        /// it into eventCollection.
        /// </summary>
        [PartialSection("Serialize")]
        public string mBornParamEventStr = "";
        [PartialSection("Serialize")]
        public LSVector pushMoveLimitMin;
        [PartialSection("Serialize")]
        public LSVector pushMoveLimitMax;
        [PartialSection("Serialize")]
        public int colorSeq = 0;
        [PartialSection("Serialize")]
        public LocationDropParam locationDropParam;
        /// <summary>
        /// This field through intSummonDeadRemoveBuff have no serialize section and Serialize does
        /// not write them; Overwrite copies them, while Deserialize leaves them holding what they
        /// held before.
        /// </summary>
        public int nPicker = 0;
        public bool bRotation;
        public string strCustom = "";
        public bool bScale;
        public bool isSoliderMatrix = false;
        public bool isLockPath;

        public int triggerSkillID;
        public int lockPathSpeed;
        public bool isAdsorb;

        public LSVector vecRotaion;
        public ItemData itemData;
        public string strExtenAction = "";
        public string strSummonDeadEvent = "";
        public int intSummonDeadRemoveBuff = 0;

        /// <summary>
        /// Built from mBornParamEventStr in Deserialize_End; Overwrite copies it from the source
        /// instead of reparsing the string.
        /// </summary>
        public BornParamEventCollection eventCollection;

        /// <summary>
        /// Starts every parameter object and both lists as empty instances rather than null, so a
        /// fresh instance serializes each with a true flag or a count of 0.
        /// </summary>
        public ObjInfo()
        {
            bornParam = new BornParam();
            awakeParam = new AwakeParam();
            deadParam = new DeadTriParam();
            jumpPointParam = new JumpPointParam();
            listBornParam = new List<BornParam>(0);
            listLeaveParam = new List<BornParam>(0);
            nKeepWhileSwitchPartNum = 0;
        }

        /// <summary>
        /// Copies every field from other, which must not be null; does nothing when
        /// DataStructure.HasOverwrite(this) is true. Nested objects are filled in place where this
        /// side already has one, and set to null where other has null.
        /// </summary>
        public virtual void Overwrite(ObjInfo other)
        {
            if (DataStructure.HasOverwrite(this)) return;
            strAssetID = other.strAssetID;
            nObjID = other.nObjID;
            nNetID = other.nNetID;
            nOwnerID = other.nOwnerID;
            nPlayerGuid = other.nPlayerGuid;
            strPlayerName = other.strPlayerName;
            nLevel = other.nLevel;
            nDesignationID = other.nDesignationID;
            nType = other.nType;
            nTemplateID = other.nTemplateID;
            if (other.cEntityGroupData == null)
            {
                cEntityGroupData = null;
            }
            else
            {
                if (cEntityGroupData == null) cEntityGroupData = new EntityGroup();
                cEntityGroupData.Overwrite(other.cEntityGroupData);
            }
            bExist = other.bExist;
            bRemote = other.bRemote;
            bFaceRight = other.bFaceRight;
            bNeedKilled = other.bNeedKilled;
            nMinDiff = other.nMinDiff;
            nMaxDiff = other.nMaxDiff;
            nKeepWhileSwitchPartNum = other.nKeepWhileSwitchPartNum;
            // LSVector values go through their Overwrite method and the returned value is assigned
            // back to the field.
            vecPos = vecPos.Overwrite(other.vecPos);
            vecScale = vecScale.Overwrite(other.vecScale);
            type = other.type;
            if (other.bornParam == null)
            {
                bornParam = null;
            }
            else
            {
                // A bornParam of a different concrete type is replaced by a new instance of
                // other's type, made through its public parameterless constructor, so Overwrite
                // runs between matching types; e.g. a plain BornParam here and a subclass in other
                // gives a fresh subclass instance.
                if (bornParam == null || bornParam.GetType() != other.bornParam.GetType()) bornParam = System.Activator.CreateInstance(other.bornParam.GetType()) as BornParam;
                bornParam.Overwrite(other.bornParam);
            }
            if (other.awakeParam == null)
            {
                awakeParam = null;
            }
            else
            {
                if (awakeParam == null) awakeParam = new AwakeParam();
                awakeParam.Overwrite(other.awakeParam);
            }
            if (other.deadParam == null)
            {
                deadParam = null;
            }
            else
            {
                if (deadParam == null) deadParam = new DeadTriParam();
                deadParam.Overwrite(other.deadParam);
            }
            if (other.jumpPointParam == null)
            {
                jumpPointParam = null;
            }
            else
            {
                if (jumpPointParam == null) jumpPointParam = new JumpPointParam();
                jumpPointParam.Overwrite(other.jumpPointParam);
            }
            if (other.listBornParam == null)
            {
                listBornParam = null;
            }
            else
            {
                if (listBornParam == null) listBornParam = new List<BornParam>();
                listBornParam.Overwrite(other.listBornParam);
            }
            if (other.listLeaveParam == null)
            {
                listLeaveParam = null;
            }
            else
            {
                if (listLeaveParam == null) listLeaveParam = new List<BornParam>();
                listLeaveParam.Overwrite(other.listLeaveParam);
            }
            eMyCamp = other.eMyCamp;
            if (other.cDoorCheckOpen == null)
            {
                cDoorCheckOpen = null;
            }
            else
            {
                if (cDoorCheckOpen == null) cDoorCheckOpen = new DoorCheckOpen();
                cDoorCheckOpen.Overwrite(other.cDoorCheckOpen);
            }
            mBornParamEventStr = other.mBornParamEventStr;
            pushMoveLimitMin = pushMoveLimitMin.Overwrite(other.pushMoveLimitMin);
            pushMoveLimitMax = pushMoveLimitMax.Overwrite(other.pushMoveLimitMax);
            colorSeq = other.colorSeq;
            if (other.locationDropParam == null)
            {
                locationDropParam = null;
            }
            else
            {
                if (locationDropParam == null) locationDropParam = new LocationDropParam();
                locationDropParam.Overwrite(other.locationDropParam);
            }
            bRotation = other.bRotation;
            vecRotaion = vecRotaion.Overwrite(other.vecRotaion);
            bScale = other.bScale;
            if (other.itemData == null)
            {
                itemData = null;
            }
            else
            {
                // A new itemData is made from other's runtime type only when this side is null; an
                // existing instance is reused whatever its type.
                if (itemData == null) itemData = System.Activator.CreateInstance(other.itemData.GetType()) as ItemData;
                itemData.Overwrite(other.itemData);
            }
            nPicker = other.nPicker;
            strCustom = other.strCustom;
            isSoliderMatrix = other.isSoliderMatrix;
            isLockPath = other.isLockPath;

            triggerSkillID = other.triggerSkillID;
            lockPathSpeed = other.lockPathSpeed;
            isAdsorb = other.isAdsorb;
            strExtenAction = other.strExtenAction;
            strSummonDeadEvent = other.strSummonDeadEvent;
            intSummonDeadRemoveBuff = other.intSummonDeadRemoveBuff;

            if (other.eventCollection == null)
            {
                eventCollection = null;
            }
            else
            {
                if (eventCollection == null) eventCollection = new BornParamEventCollection();
                eventCollection.Overwrite(other.eventCollection);
            }

            // Overwrite_Custom runs last, after all the built-in fields have been copied.
            Overwrite_Custom(other);
        }

        /// <summary>
        /// Writes base data first, then each field in the order Deserialize reads it; adding or
        /// moving a field here needs the same change there.
        /// </summary>
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            DataUtil.Write(bw, strAssetID);
            bw.Write(nObjID);
            bw.Write(nNetID);
            bw.Write(nOwnerID);
            bw.Write(nPlayerGuid);
            DataUtil.Write(bw, strPlayerName);
            bw.Write(nLevel);
            bw.Write(nDesignationID);
            bw.Write(nType);
            bw.Write(nTemplateID);
            // Optional object layout: true then the object's data, or false alone; BinaryWriter
            // stores each bool in one byte.
            if (cEntityGroupData != null)
            {
                bw.Write(true);
                cEntityGroupData.Serialize(bw);
            }
            else
            {
                bw.Write(false);
            }
            bw.Write(bExist);
            bw.Write(bRemote);
            bw.Write(bFaceRight);
            bw.Write(bNeedKilled);
            bw.Write(nMinDiff);
            bw.Write(nMaxDiff);
            bw.Write(nKeepWhileSwitchPartNum);
            DataUtil.Write(bw, vecPos);
            DataUtil.Write(bw, vecScale);
            bw.Write((int)type);
            if (bornParam != null)
            {
                bw.Write(true);
                // The full type name goes before the body so the reader can create the same
                // subclass before reading it.
                DataUtil.Write(bw, bornParam.GetType().FullName);
                bornParam.Serialize(bw);
            }
            else
            {
                bw.Write(false);
            }
            if (awakeParam != null)
            {
                bw.Write(true);
                awakeParam.Serialize(bw);
            }
            else
            {
                bw.Write(false);
            }
            if (deadParam != null)
            {
                bw.Write(true);
                deadParam.Serialize(bw);
            }
            else
            {
                bw.Write(false);
            }
            if (jumpPointParam != null)
            {
                bw.Write(true);
                jumpPointParam.Serialize(bw);
            }
            else
            {
                bw.Write(false);
            }
            // List layout: the count, or -1 for null, then for each element a flag and, when
            // present, its type name and body. Two entries with the second null give 2, true,
            // name, body, false.
            if (listBornParam != null)
            {
                bw.Write(listBornParam.Count);
                for (int i = 0; i < listBornParam.Count; i++)
                {
                    if (listBornParam[i] != null)
                    {
                        bw.Write(true);
                        DataUtil.Write(bw, listBornParam[i].GetType().FullName);
                        listBornParam[i].Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                }
            }
            else
            {
                bw.Write(-1);
            }
            if (listLeaveParam != null)
            {
                bw.Write(listLeaveParam.Count);
                for (int i = 0; i < listLeaveParam.Count; i++)
                {
                    if (listLeaveParam[i] != null)
                    {
                        bw.Write(true);
                        DataUtil.Write(bw, listLeaveParam[i].GetType().FullName);
                        listLeaveParam[i].Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                }
            }
            else
            {
                bw.Write(-1);
            }
            bw.Write((int)eMyCamp);
            if (cDoorCheckOpen != null)
            {
                bw.Write(true);
                cDoorCheckOpen.Serialize(bw);
            }
            else
            {
                bw.Write(false);
            }
            DataUtil.Write(bw, mBornParamEventStr);
            DataUtil.Write(bw, pushMoveLimitMin);
            DataUtil.Write(bw, pushMoveLimitMax);
            bw.Write(colorSeq);
            if (locationDropParam != null)
            {
                bw.Write(true);
                locationDropParam.Serialize(bw);
            }
            else
            {
                bw.Write(false);
            }
        }

        /// <summary>
        /// Reads in Serialize's order, base data first. A false flag or a -1 count leaves the field
        /// untouched, so on a new instance it keeps what the constructor made; e.g. a stream with
        /// no born param leaves the constructor's empty BornParam in place.
        /// </summary>
        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            strAssetID = DataUtil.ReadString(br);
            nObjID = br.ReadInt32();
            nNetID = br.ReadInt64();
            nOwnerID = br.ReadInt64();
            nPlayerGuid = br.ReadInt64();
            strPlayerName = DataUtil.ReadString(br);
            nLevel = br.ReadInt32();
            nDesignationID = br.ReadInt32();
            nType = br.ReadInt32();
            nTemplateID = br.ReadInt32();
            if (br.ReadBoolean())
            {
                cEntityGroupData = new EntityGroup();
                cEntityGroupData.Deserialize(br);
            }
            bExist = br.ReadBoolean();
            bRemote = br.ReadBoolean();
            bFaceRight = br.ReadBoolean();
            bNeedKilled = br.ReadBoolean();
            nMinDiff = br.ReadInt32();
            nMaxDiff = br.ReadInt32();
            nKeepWhileSwitchPartNum = br.ReadInt32();
            vecPos = DataUtil.ReadLSVector(br);
            vecScale = DataUtil.ReadLSVector(br);
            type = (AssetType)br.ReadInt32();
            if (br.ReadBoolean())
            {
                string fullName = DataUtil.ReadString(br);
                // Type.GetType needs a name it can resolve, for example a type in this assembly.
                // The body carries no length, so a name that does not resolve cannot be skipped.
                System.Type t = System.Type.GetType(fullName);
                if (t != null)
                {
                    bornParam = System.Activator.CreateInstance(t) as BornParam;
                    bornParam.Deserialize(br);
                }
                else
                {
                    throw new InvalidDataException("Unknown born param type: " + fullName);
                }
            }
            if (br.ReadBoolean())
            {
                awakeParam = new AwakeParam();
                awakeParam.Deserialize(br);
            }
            if (br.ReadBoolean())
            {
                deadParam = new DeadTriParam();
                deadParam.Deserialize(br);
            }
            if (br.ReadBoolean())
            {
                jumpPointParam = new JumpPointParam();
                jumpPointParam.Deserialize(br);
            }
            // A count of -1 leaves listBornParam as it was; any other count builds a new list with
            // exactly that many entries.
            int listBornParamCount = br.ReadInt32();
            if (listBornParamCount != -1)
            {
                listBornParam = new List<BornParam>();
                for (int i = 0; i < listBornParamCount; i++)
                {
                    // A null element is added as null, so the list keeps the written count.
                    BornParam cbornParam = null;
                    if (br.ReadBoolean())
                    {
                        string fullName = DataUtil.ReadString(br);
                        System.Type t = System.Type.GetType(fullName);
                        if (t != null)
                        {
                            cbornParam = System.Activator.CreateInstance(t) as BornParam;
                            cbornParam.Deserialize(br);
                        }
                        else
                        {
                            throw new InvalidDataException("Unknown born param type: " + fullName);
                        }
                    }
                    listBornParam.Add(cbornParam);
                }
            }
            // Same layout and type lookup as listBornParam, read right after it.
            int listLeaveParamCount = br.ReadInt32();
            if (listLeaveParamCount != -1)
            {
                listLeaveParam = new List<BornParam>();
                for (int i = 0; i < listLeaveParamCount; i++)
                {
                    BornParam cbornParam = null;
                    if (br.ReadBoolean())
                    {
                        string fullName = DataUtil.ReadString(br);
                        System.Type t = System.Type.GetType(fullName);
                        if (t != null)
                        {
                            cbornParam = System.Activator.CreateInstance(t) as BornParam;
                            cbornParam.Deserialize(br);
                        }
                        else
                        {
                            throw new InvalidDataException("Unknown born param type: " + fullName);
                        }
                    }
                    listLeaveParam.Add(cbornParam);
                }
            }
            // The camp is stored as its int value and cast back without a range check.
            eMyCamp = (eCampKind)br.ReadInt32();
            if (br.ReadBoolean())
            {
                cDoorCheckOpen = new DoorCheckOpen();
                cDoorCheckOpen.Deserialize(br);
            }
            mBornParamEventStr = DataUtil.ReadString(br);
            pushMoveLimitMin = DataUtil.ReadLSVector(br);
            pushMoveLimitMax = DataUtil.ReadLSVector(br);
            colorSeq = br.ReadInt32();
            if (br.ReadBoolean())
            {
                locationDropParam = new LocationDropParam();
                locationDropParam.Deserialize(br);
            }

            // Runs after every field is read, so the event parse sees the final
            // mBornParamEventStr.
            this.Deserialize_End();
        }

        /// <summary>
        /// Runs the base step first, then replaces eventCollection with a new collection parsed
        /// from mBornParamEventStr, dropping any earlier one.
        /// </summary>
        public override void Deserialize_End()
        {
            base.Deserialize_End();
            eventCollection = new BornParamEventCollection();
            eventCollection.ParseBornEvent(mBornParamEventStr);
        }

    }

}
