/*
 * Holds per-entity display data for the ally and enemy sides: blood bar sprites, main textures,
 * icons, an atlas name, a child entity string, override texture lists and three lists of warning
 * effects. Serialize writes the base fields, pid and the eight strings, then each of the five
 * lists as a count (-1 for a null list) followed by a presence flag and payload for each element.
 * Deserialize reads them back in the same order and keeps null elements in place. PreLoad walks
 * the same lists to queue their textures and effects.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace GameData
{
    public class PlaceEntityInfo : DataStructure
    {
        [PartialSection("Serialize")]
        public int pid;

        [PartialSection("Serialize")]
        public string allyBloodSpr;

        [PartialSection("Serialize")]
        public string enemyBloodSpr;

        [PartialSection("Serialize")]
        public string allyMainTexture;

        [PartialSection("Serialize")]
        public string enemyMainTexture;

        [PartialSection("Serialize")]
        public string child_monter_entitys;

        [PartialSection("Serialize")]
        public string allyIcon;

        [PartialSection("Serialize")]
        public string enemyIcon;

        [PartialSection("Serialize")]
        public string allyEnemyAltas;

        /// <summary>
        /// Lists of per-object texture overrides, one for each side; either list may be null, and
        /// so may any element in it.
        /// </summary>
        [PartialSection("Serialize")]
        public List<ObjectMainTexture> lstAllyExceptTextures;

        [PartialSection("Serialize")]
        public List<ObjectMainTexture> lstEnemyExceptTextures;

        /// <summary>
        /// Warning effect lists: one local list and one for each side's skills. Each element's
        /// effectid is what PreLoad queues.
        /// </summary>
        [PartialSection("Serialize")]
        public List<effectWarningItem> lstLocalEffectWarningItems;

        [PartialSection("Serialize")]
        public List<effectWarningItem> lstAllySkillEffectWarningItems;

        [PartialSection("Serialize")]
        public List<effectWarningItem> lstEnemySkillEffectWarningItems;

        /// <summary>
        /// Every list uses the same layout. For example, an ally texture list [a, null] becomes
        /// count 2, true, a's data, false, and reads back as a two-element list whose second slot
        /// is null.
        /// </summary>
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            // pid is the first field after the base data, followed by the eight strings in
            // declaration order through DataUtil.Write.
            bw.Write(pid);
            DataUtil.Write(bw,allyBloodSpr);
            DataUtil.Write(bw,enemyBloodSpr);
            DataUtil.Write(bw, allyMainTexture);
            DataUtil.Write(bw, enemyMainTexture);
            DataUtil.Write(bw, child_monter_entitys);
            DataUtil.Write(bw, allyIcon);
            DataUtil.Write(bw, enemyIcon);
            DataUtil.Write(bw, allyEnemyAltas);
            
            // A null list writes -1 and no element bytes, so the reader can tell it apart from an
            // empty list, which writes 0.
            if (lstAllyExceptTextures != null)
            {
                bw.Write(lstAllyExceptTextures.Count);
                for (int i = 0; i < lstAllyExceptTextures.Count; i++)
                {
                    // Each element gets a one-byte flag, so null entries survive the round trip
                    // and keep their index.
                    if (lstAllyExceptTextures[i] != null)
                    {
                        bw.Write(true);
                        lstAllyExceptTextures[i].Serialize(bw);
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
            
            if (lstEnemyExceptTextures != null)
            {
                bw.Write(lstEnemyExceptTextures.Count);
                for (int i = 0; i < lstEnemyExceptTextures.Count; i++)
                {
                    if (lstEnemyExceptTextures[i] != null)
                    {
                        bw.Write(true);
                        lstEnemyExceptTextures[i].Serialize(bw);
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

            // The three warning lists follow in the order local, ally skill, enemy skill, and
            // Deserialize reads them in that same order.
            if (lstLocalEffectWarningItems != null)
            {
                bw.Write(lstLocalEffectWarningItems.Count);
                for (int i = 0; i < lstLocalEffectWarningItems.Count; i++)
                {
                    if (lstLocalEffectWarningItems[i] != null)
                    {
                        bw.Write(true);
                        lstLocalEffectWarningItems[i].Serialize(bw);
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
            
            if (lstAllySkillEffectWarningItems != null)
            {
                bw.Write(lstAllySkillEffectWarningItems.Count);
                for (int i = 0; i < lstAllySkillEffectWarningItems.Count; i++)
                {
                    if (lstAllySkillEffectWarningItems[i] != null)
                    {
                        bw.Write(true);
                        lstAllySkillEffectWarningItems[i].Serialize(bw);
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

            if (lstEnemySkillEffectWarningItems != null)
            {
                bw.Write(lstEnemySkillEffectWarningItems.Count);
                for (int i = 0; i < lstEnemySkillEffectWarningItems.Count; i++)
                {
                    if (lstEnemySkillEffectWarningItems[i] != null)
                    {
                        bw.Write(true);
                        lstEnemySkillEffectWarningItems[i].Serialize(bw);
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

        /// <summary>
        /// Reads fields in the order Serialize writes them. A list is created only when its count
        /// is not -1; with -1 the field keeps its prior value, which is null for a new instance.
        /// </summary>
        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            pid = br.ReadInt32();

            allyBloodSpr = DataUtil.ReadString(br);
            enemyBloodSpr = DataUtil.ReadString(br);

            allyMainTexture = DataUtil.ReadString(br);
            enemyMainTexture = DataUtil.ReadString(br);
            // child_monter_entitys is stored as one string and read back as is; nothing here
            // splits it.
            child_monter_entitys = DataUtil.ReadString(br);
            allyIcon = DataUtil.ReadString(br);
            enemyIcon = DataUtil.ReadString(br);
            allyEnemyAltas = DataUtil.ReadString(br);

            int allyTexturesCount = br.ReadInt32();
            // The empty branch is the null-list case: nothing else was written for this list, so
            // reading moves straight on to the next count.
            if (allyTexturesCount == -1){ }
            else{
                lstAllyExceptTextures = new List<ObjectMainTexture>();
                for(int i = 0;i < allyTexturesCount;++i){
                    // Starts null and stays null when the flag is false, so the slot is still
                    // added and later elements keep their positions.
                    ObjectMainTexture objectMainTexture = null;
                    if (br.ReadBoolean())
                    {
                        objectMainTexture = new ObjectMainTexture();
                        // Each present element reads its own fields from the stream right after
                        // its flag.
                        objectMainTexture.Deserialize(br);
                    }
                    lstAllyExceptTextures.Add(objectMainTexture);
                }
            }

            // The enemy textures follow the ally ones with the same per-element layout.
            int enemyTexturesCount = br.ReadInt32();
            if (enemyTexturesCount == -1){ }
            else
            {
                lstEnemyExceptTextures = new List<ObjectMainTexture>();
                for (int i = 0; i < enemyTexturesCount; ++i)
                {
                    ObjectMainTexture objectMainTexture = null;
                    if (br.ReadBoolean())
                    {
                        objectMainTexture = new ObjectMainTexture();
                        objectMainTexture.Deserialize(br);
                    }
                    lstEnemyExceptTextures.Add(objectMainTexture);
                }
            }

            int localWarningCount = br.ReadInt32();
            if (localWarningCount == -1) { }
            else
            {
                // The warning lists are rebuilt as new lists of effectWarningItem, and each
                // present item reads its own fields.
                lstLocalEffectWarningItems = new List<effectWarningItem>();
                for (int i = 0; i < localWarningCount; ++i)
                {
                    effectWarningItem objectMainTexture = null;
                    if (br.ReadBoolean())
                    {
                        objectMainTexture = new effectWarningItem();
                        objectMainTexture.Deserialize(br);
                    }
                    lstLocalEffectWarningItems.Add(objectMainTexture);
                }
            }

            int allyWarningCount = br.ReadInt32();
            if (allyWarningCount == -1) { }
            else
            {
                lstAllySkillEffectWarningItems = new List<effectWarningItem>();
                for (int i = 0; i < allyWarningCount; ++i)
                {
                    effectWarningItem objectMainTexture = null;
                    if (br.ReadBoolean())
                    {
                        objectMainTexture = new effectWarningItem();
                        objectMainTexture.Deserialize(br);
                    }
                    lstAllySkillEffectWarningItems.Add(objectMainTexture);
                }
            }


            int enemyWarningCount = br.ReadInt32();
            if (enemyWarningCount == -1) { }
            else
            {
                lstEnemySkillEffectWarningItems = new List<effectWarningItem>();
                for (int i = 0; i < enemyWarningCount; ++i)
                {
                    effectWarningItem objectMainTexture = null;
                    if (br.ReadBoolean())
                    {
                        objectMainTexture = new effectWarningItem();
                        objectMainTexture.Deserialize(br);
                    }
                    lstEnemySkillEffectWarningItems.Add(objectMainTexture);
                }
            }
            // Runs once, after the last warning list has been read.
            Deserialize_End();
        }
        
		/// <summary>
		/// Only the ally and enemy blood sprites, main textures, override textures and warning
		/// effects are queued. The icons, atlas and child entity string are not preloaded here.
		/// Lists that are null are skipped, and so are null elements within them.
		/// </summary>
		public void PreLoad(IPreLoad preload, eUseEnvir envir)
		{
			// The four sprite and texture names are queued as plain assets. The override textures
			// below are queued by their texture field, and the warning items are queued as effects
			// by effectid.
			preload.AddPreLoadAsset(allyBloodSpr);
			preload.AddPreLoadAsset(enemyBloodSpr);
			preload.AddPreLoadAsset(allyMainTexture);
			preload.AddPreLoadAsset(enemyMainTexture);
            // The null checks on both the list and each element match the nulls that Deserialize
            // can leave behind.
            if (lstAllyExceptTextures != null){
                for (int j = 0; j < lstAllyExceptTextures.Count; j++){
                    if (lstAllyExceptTextures[j] != null) preload.AddPreLoadAsset(lstAllyExceptTextures[j].texture);
                }
            }

            if (lstEnemyExceptTextures != null)
            {
                for (int j = 0; j < lstEnemyExceptTextures.Count; j++)
                {
                    if (lstEnemyExceptTextures[j] != null) preload.AddPreLoadAsset(lstEnemyExceptTextures[j].texture);
                }
            }

            if (lstLocalEffectWarningItems != null)
            {
                for (int j = 0; j < lstLocalEffectWarningItems.Count; j++)
                {
                    if (lstLocalEffectWarningItems[j] != null) preload.AddPreLoadEffect(lstLocalEffectWarningItems[j].effectid);
                }
            }

            if (lstAllySkillEffectWarningItems != null)
            {
                for (int j = 0; j < lstAllySkillEffectWarningItems.Count; j++)
                {
                    if (lstAllySkillEffectWarningItems[j] != null) preload.AddPreLoadEffect(lstAllySkillEffectWarningItems[j].effectid);
                }
            }

            if (lstEnemySkillEffectWarningItems != null)
            {
                for (int j = 0; j < lstEnemySkillEffectWarningItems.Count; j++)
                {
                    if (lstEnemySkillEffectWarningItems[j] != null) preload.AddPreLoadEffect(lstEnemySkillEffectWarningItems[j].effectid);
                }
            }
		}
    }
}
