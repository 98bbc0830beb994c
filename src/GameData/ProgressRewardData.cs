/*
 * Describes one progress reward step: its index, the progress target and a list of reward items.
 * Each item is written with its runtime type name, so Deserialize can rebuild the same ItemData
 * subclass before reading its fields.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace GameData
{
    public class ProgressRewardData : DataStructure
    {
        //进度奖励id
        [PartialSection("Serialize")]
        public int nIndex;

        //目标进度
        [PartialSection("Serialize")]
        public int nProgress;

        //奖励道具
        [PartialSection("Serialize")]
        public List<ItemData> itemList;

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(nIndex);
            bw.Write(nProgress);
            if (itemList != null)
            {
                bw.Write(itemList.Count);
                for (int i = 0; i < itemList.Count; i++)
                {
                    if (itemList[i] != null)
                    {
                        bw.Write(true);
                        // The type's FullName comes before the item's own data. Type.GetType
                        // resolves a name that is not assembly-qualified only within the calling
                        // assembly or the core library.
                        DataUtil.Write(bw, itemList[i].GetType().FullName);
                        itemList[i].Serialize(bw);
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
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            nIndex = br.ReadInt32();
            nProgress = br.ReadInt32();
            int itemListCount = br.ReadInt32();
            // -1 marks a null list written by Serialize, and in that case itemList is left
            // unchanged.
            if (itemListCount == -1) { }
            else
            {
                itemList = new List<ItemData>();
                for (int i = 0; i < itemListCount; ++i)
                {
                    ItemData tItemData = null;
                    if (br.ReadBoolean())
                    {
                        string clsType = DataUtil.ReadString(br);
                        Type type = Type.GetType(clsType);
                        // The type must exist and derive from ItemData; otherwise reading stops
                        // with an InvalidDataException that names the type string.
                        if (type != null && typeof(ItemData).IsAssignableFrom(type))
                        {
                            // Activator.CreateInstance needs a public parameterless constructor on
                            // that type.
                            tItemData = Activator.CreateInstance(type) as ItemData;
                            tItemData.Deserialize(br);
                        }
                        else
                        {
                            throw new InvalidDataException("Unknown item type: " + clsType);
                        }
                    }
                    // The slot is kept even when the item is missing, so indices still match the
                    // written list.
                    itemList.Add(tItemData);
                }
            }
            Deserialize_End();
        }
    }
}
