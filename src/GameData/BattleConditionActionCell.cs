/*
 * Holds one rule of a battle script: a list of conditions joined by and/or flags, plus the action
 * to run and its parameters. Parse splits one text rule into these parts, and ParseAction picks
 * the parameter class from the action id. Serialize and Deserialize store the conditions with -1
 * and presence-byte markers. The parameter object is stored with its runtime type name, so the
 * matching subclass can be recreated on load.
 */
using GameData;
using System;
using System.Collections.Generic;
using System.IO;
namespace GameData
{
    /// <summary>
    /// 战斗条件动作行为参数
    /// </summary>
    public class BattleConditionActionCell : DataStructure
    {
        [Serialize]
        public List<BattleConditionParam> conditionsParam;
        [Serialize]
        public LSBattleActionDefine actionDefine;
        [Serialize]
        public BattleActionParam actionParam;
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            if (conditionsParam != null)
            {
                bw.Write(conditionsParam.Count);
                for (int i = 0; i < conditionsParam.Count; i++)
                {
                    if (conditionsParam[i] != null)
                    {
                        bw.Write(true);
                        conditionsParam[i].Serialize(bw);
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

            bw.Write((int)actionDefine);
            if (actionParam !=null)
            {
                bw.Write(true);
                // The full type name is written before the parameter's own bytes so Deserialize
                // can rebuild the same subclass, such as SkillAbilityActionParam or
                // StringActionParam.
                DataUtil.Write(bw, actionParam.GetType().FullName);
                actionParam.Serialize(bw);
            }
            else
            {
                bw.Write(false);
            }
        }
        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            int nCount = br.ReadInt32();
            if (nCount != -1)
            {
                conditionsParam = new List<BattleConditionParam>();
                for (int i = 0; i < nCount; i++)
                {
                    BattleConditionParam _BattleConditionParam = null;
                    if (br.ReadBoolean())
                    {
                        _BattleConditionParam = new BattleConditionParam();
                        _BattleConditionParam.Deserialize(br);
                    }
                    conditionsParam.Add(_BattleConditionParam);
                }
            }
            actionDefine = (LSBattleActionDefine)br.ReadInt32();
            if (br.ReadBoolean())
            {
                string strName = DataUtil.ReadString(br);
                // Type.GetType with a name that is not assembly-qualified searches only the
                // calling assembly and the core library, so parameter classes must be found there.
                Type _Type = Type.GetType(strName);
                // The param's bytes carry no length, so a type that cannot be resolved cannot be
                // skipped.
                if (_Type != null)
                {
                    actionParam = Activator.CreateInstance(_Type) as BattleActionParam ;
                    actionParam.Deserialize(br);
                }
                else
                {
                    throw new InvalidDataException("Unknown action param type: " + strName);
                }
            }
            Deserialize_End();
        }
        //策划填写方式
        //与 || 发起者为自己&&与 || 发起者为自己&&与 || 发起者为自己，动作ID，动作参数1，动作参数2，……；
        public void ParseAction(string strAction)
        {
            string[] strActions = strAction.Split(',');
            if (strActions.Length > 0)
            {
                LSBattleActionDefine _LSBattleActionDefine = (LSBattleActionDefine)int.Parse(strActions[0]);
                actionDefine = _LSBattleActionDefine;
                // Two action ids get dedicated parameter classes; every other id falls back to the
                // base BattleActionParam.
                if (_LSBattleActionDefine == LSBattleActionDefine.SkillDamageAbility)
                {
                    actionParam = new SkillAbilityActionParam();
                    actionParam.Parse(strAction);
                }
                else if (_LSBattleActionDefine == LSBattleActionDefine.SetBTBehaviorType)
                {
                    actionParam = new StringActionParam();
                    actionParam.Parse(strAction);
                }
                else
                {
                    actionParam = new BattleActionParam();
                    actionParam.Parse(strAction);
                }
            }
        }
        /// <summary>
        /// 解析配表格式 例如：1#|95,4000,1,0&6$|44,1$,0@,0^; 14,(1888,1,0);
        /// </summary>
        /// <param name="str"></param>
        public void Parse(string str)
        {
            // Trailing semicolons are trimmed before splitting, so "cond;action;" yields exactly
            // two parts. Any other part count, including a rule with no ';', is treated as an
            // action only.
            string[] strParts = str.TrimEnd(';').Split(';');
            if (strParts.Length != 2)
            {
                //如果不是两部分只配动作就默认条件为1次
                conditionsParam = new List<BattleConditionParam>();
                BattleConditionParam _BattleConditionParam = new BattleConditionParam();
                _BattleConditionParam.conditionEventType = LSBattleConditionDefine.SucessOnce;
                conditionsParam.Add(_BattleConditionParam);

                // Only strParts[0] is used here; any further parts are ignored.
                ParseAction(strParts[0]);
                return;
            }
            string strCondition = strParts[0];
            string strAction = strParts[1];
            conditionsParam = new List<BattleConditionParam>();
            // Each '&' or '%' character splits on its own, so a doubled separator produces an
            // empty part between the two characters. That empty string is passed to
            // BattleConditionParam.Parse like any other part.
            string[] strConditions = strCondition.Split(new char[] { '&', '%' }); //同时支持&&和%%两种分法
            for (int i = 0; i < strConditions.Length; i++)
            {
                BattleConditionParam _BattleConditionParam = new BattleConditionParam();
                _BattleConditionParam.Parse(strConditions[i]);
                conditionsParam.Add(_BattleConditionParam);
                //第一个条件总是且，而且默认值是或
                if (i == 0)
                    _BattleConditionParam.andOr = 0;
            }
            // Collects one flag per separator character, in order: 0 for '&' and 1 for '%'. The
            // split also produces one extra part per separator, so a condition always exists at i
            // + 1. Example: "A&B%C" gives conditions A, B and C with andOr 0, 0 and 1.
            List<int> intConditions = new List<int>();
            for (int i = 0; i < strCondition.Length; i++)
            {
                if (strCondition[i].Equals('&'))
                {
                    intConditions.Add(0);
                }
                if (strCondition[i].Equals('%'))
                {
                    intConditions.Add(1);
                }
            }
            //设定每个条件的与或属性
            for (int i = 0; i < intConditions.Count; i++)
            {
                conditionsParam[i + 1].andOr = intConditions[i];
            }
            ParseAction(strAction);
        }
    }
}
