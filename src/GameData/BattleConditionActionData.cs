/*
 * Holds an ordered list of condition-action rules parsed from one '|'-separated string. It stores
 * them as a count (-1 for a null list), then a presence byte and the rule's data for each entry.
 * Each piece of text becomes one BattleConditionActionCell, whose own Parse separates the
 * conditions from the action.
 */
using GameData;
using System;
using System.Collections.Generic;
using System.IO;

namespace GameData
{
    //动作数据
    public class BattleConditionActionData : DataStructure
    {
        [Serialize]
        public List<BattleConditionActionCell> BattleConditionActions;
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            if (BattleConditionActions != null)
            {
                bw.Write(BattleConditionActions.Count);
                for (int i = 0; i < BattleConditionActions.Count; i++)
                {
                    if (BattleConditionActions[i] != null)
                    {
                        bw.Write(true);
                        BattleConditionActions[i].Serialize(bw);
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
            int nCount = br.ReadInt32();
            if (nCount != -1)
            {
                // A null entry in the stream is kept as a null slot so indexes match those that
                // were written.
                BattleConditionActions = new List<BattleConditionActionCell>();
                for (int i = 0; i < nCount; i++)
                {
                    BattleConditionActionCell _BattleConditionActionCell = null;
                    if (br.ReadBoolean())
                    {
                        _BattleConditionActionCell = new BattleConditionActionCell();
                        _BattleConditionActionCell.Deserialize(br);
                    }
                    BattleConditionActions.Add(_BattleConditionActionCell);
                }
            }
            Deserialize_End();
        }
        public void Parse(string str)
        {
            // The list is rebuilt from scratch on each call, one cell per '|' piece, and any
            // earlier cells are dropped.
            string[] strEach = str.Split('|');
            BattleConditionActions = new List<BattleConditionActionCell>(strEach.Length);
            for (int i = 0; i < strEach.Length; i++)
            {
                BattleConditionActionCell _BattleConditionsActionCell = new BattleConditionActionCell();
                _BattleConditionsActionCell.Parse(strEach[i]);
                BattleConditionActions.Add(_BattleConditionsActionCell);
            }
        }
        public void ParseSkillAbility(string str)
        {
            // Works like Parse except that each piece gets the prefix "14," before the cell parses
            // it. For a piece with no ';' condition part, that prefix becomes the action id and
            // the cell gets the default single condition. For "cond;action", the prefix lands in
            // front of the condition text instead.
            string[] strEach = str.Split('|');
            BattleConditionActions = new List<BattleConditionActionCell>(strEach.Length);
            for (int i = 0; i < strEach.Length; i++)
            {
                BattleConditionActionCell _BattleConditionsActionCell = new BattleConditionActionCell();
                _BattleConditionsActionCell.Parse("14," + strEach[i]);
                BattleConditionActions.Add(_BattleConditionsActionCell);
            }
        }
    }
}
