/*
 * Holds seven-day activity progress. Each DayData lists TaskOptionData entries, and each entry is
 * a keyed set of TaskData whose progress and finishCount change at run time while the other fields
 * describe the task. DayData.Sort reorders a day's options into three groups: reached but
 * unclaimed, then still open, then already claimed. SevenDayDocumentData keeps days by id plus an
 * active task list, and it reports whether a day has a task ready to claim. Clear zeroes progress
 * on every task but keeps the structure in place.
 */
using System;
using System.Collections.Generic;
using Tableload;


namespace GameData
{
    public class DayData
    {
        public int dayID;
        public void Sort()
        {
            // Three buckets keep the original relative order within each group when they are
            // joined back below.
            List<TaskOptionData> listFinished = new List<TaskOptionData>();
            List<TaskOptionData> listUnfinish = new List<TaskOptionData>();
            List<TaskOptionData> listTaken = new List<TaskOptionData>();
            foreach (TaskOptionData op in listTaskOption)
            {
                // The option is judged by its first task with finishCount 0, or by its last task
                // when every task has finishCount above 0.
                TaskData t = null;
                foreach (var kv in op.dicTask)
                {
                    t = kv.Value;
                    if (t.finishCount == 0)
                    {
                        break;
                    }
                }
                int totalCount = 0;
                // The target count is the first field when the condition has two or more ';'
                // fields ("5;3" gives 5). Otherwise it is the whole string as an integer, or 1 if
                // that fails.
                string[] conditionArr = t.taskCondition.Split(';');
                if (conditionArr.Length >= 2)
                {
                    totalCount = int.Parse(conditionArr[0]);
                }
                else if (!int.TryParse(t.taskCondition, out totalCount))
                {
                    totalCount = 1;
                }
                // An option whose target is reached with finishCount 0 goes first, and one with
                // finishCount above 0 goes last. All others sit between.
                if (t.progress >= totalCount && t.finishCount == 0)
                {
                    listFinished.Add(op);
                }
                else if (t.finishCount > 0)
                {
                    listTaken.Add(op);
                }
                else
                {
                    listUnfinish.Add(op);
                }
            }
            // Refills the same list object in place, so references to listTaskOption held
            // elsewhere see the new order.
            listTaskOption.Clear();
            foreach (TaskOptionData op in listFinished)
            {
                listTaskOption.Add(op);
            }
            foreach (TaskOptionData op in listUnfinish)
            {
                listTaskOption.Add(op);
            }
            foreach (TaskOptionData op in listTaken)
            {
                listTaskOption.Add(op);
            }
        }
        public List<TaskOptionData> listTaskOption = new List<TaskOptionData>();
        /// <summary>
        /// Kept apart from listTaskOption, so Sort and the red-point check skip it. Clear resets it
        /// separately.
        /// </summary>
        public TaskOptionData giftBagTaskOption = new TaskOptionData();
    }

    public class TaskOptionData
    {
        public int dayID;
        public int subTabID;
        /// <summary>
        /// 八日活动通用
        /// </summary>
        public int subTabType;
        /// <summary>
        /// Tasks of one option keyed by int. Sort and CheckRedPointCurDayTab walk them in the
        /// dictionary's enumeration order.
        /// </summary>
        public Dictionary<int, TaskData> dicTask = new Dictionary<int, TaskData>();
    }

    public class TaskData
    {
        public int dayID;
        public int taskID;
        public int preTaskID;
        public int taskType;
        public string taskCondition;
        public string taskDesc;
        public int taskCount;
        public List<ItemData> listReward = new List<ItemData>();
        /// <summary>
        /// Sort and the red-point check treat finishCount 0 as not yet claimed. Together with
        /// progress, it is the only state ResetData clears.
        /// </summary>
        public int finishCount = 0;
        public int progress = 0;
        public void ResetData()
        {
            finishCount = 0;
            progress = 0;
        }

    }
    /// <summary>
    /// 七日活动
    /// </summary>
    public class SevenDayDocumentData : StaticData
    {
        /// <summary>
        /// Maps a day id to its DayData. GetDayData gives null for an id that is not present.
        /// </summary>
        private Dictionary<int, DayData> dicData = new Dictionary<int, DayData>();
        private List<TaskData> activeTaskList = new List<TaskData>();

        public override bool Initialize()
        {
            ParseTblData();
            return true;
        }
        public List<TaskData> GetActiveData { get { return activeTaskList; } }
        public DayData GetDayData(int day)
        {
            if (dicData.ContainsKey(day))
            {
                return dicData[day];
            }
            return null;
        }
        public void ParseTblData()
        {
        }

        public bool CheckRedPointCurDayTab(DayData curDaydata)
        {
            bool itest = true;
            // A null day, a null option list, or no task that is both reached and unclaimed gives
            // false.
            if (curDaydata != null)
            {

                List<TaskOptionData> optionList = curDaydata.listTaskOption;
                bool canClaim = false;
                TaskData td = new TaskData();
                if (optionList == null)
                {
                    return false;
                }
                foreach (TaskOptionData tod in optionList)
                {
                    if (tod == null)
                    {
                        continue;
                    }

                    if (tod.dicTask != null && tod.dicTask.Count > 0)
                    {


                        foreach (KeyValuePair<int, TaskData> kp in tod.dicTask)
                        {
                            int iTargetCount = 0;
                            if (kp.Value == null)
                            {
                                continue;
                            }
                            td = kp.Value;
                            // A condition that is a plain integer is used as is. Otherwise the
                            // target is 1, except that a two-field condition takes its second
                            // field for CARE_MEIN_PRO_STAGE and its first for TASK_EXIT_CAMP. So
                            // "3;10" targets 10, 3 or 1 depending on the type. Sort always takes
                            // the first field instead.
                            if (!int.TryParse(td.taskCondition, out iTargetCount))
                            {
                                iTargetCount = 1;
                                if (td.taskType == (int)SevenDayTaskType.CARE_MEIN_PRO_STAGE)
                                {
                                    String[] strArray = td.taskCondition.Split(';');
                                    if (strArray != null && strArray.Length == 2)
                                    {
                                        iTargetCount = int.Parse(strArray[1]);
                                    }
                                }
                                else if (td.taskType == (int)SevenDayTaskType.TASK_EXIT_CAMP)
                                {
                                    String[] strArray = td.taskCondition.Split(';');
                                    if (strArray != null && strArray.Length == 2)
                                    {
                                        iTargetCount = int.Parse(strArray[0]);
                                    }
                                }
                            }
                                // An unreached task with finishCount 0 stops the scan of this
                                // option. Its later tasks are not checked, and the scan moves on
                                // to the next option.
                                if (td.progress < iTargetCount)
                                {
                                    if (td.finishCount != 0)
                                    {
                                        canClaim |= false;
                                    }
                                    else
                                    {
                                        canClaim |= false;
                                        break;
                                    }
                                }
                                else
                                {
                                    // A reached task with finishCount 0 sets canClaim, and the
                                    // method returns true at once. Reached tasks already claimed
                                    // are passed over.
                                    if (td.finishCount != 0)
                                    {
                                        canClaim |= false;
                                    }
                                    else
                                    {
                                        canClaim |= itest;
                                    }
                                }
                                if (canClaim)
                                {
                                    return true;
                                }
                            }
                        }
                    }


                }

            return false;
        }
        public override void Clear()
        {

            // Zeroes progress and finishCount on every task of every day, on the gift bag option
            // and on the active list. Days, options and tasks themselves stay, so their
            // descriptive fields are kept for reuse.
            foreach (KeyValuePair<int, DayData> kv in dicData)
            {
                if (kv.Value != null)
                {
                    foreach (TaskOptionData op in kv.Value.listTaskOption)
                    {
                        if (op != null)
                        {
                            foreach (KeyValuePair<int, TaskData> kvT in op.dicTask)
                            {
                                if (kvT.Value != null)
                                {
                                    kvT.Value.ResetData();
                                }
                            }
                        }
                    }
                    foreach (KeyValuePair<int, TaskData> kvT in kv.Value.giftBagTaskOption.dicTask)
                    {
                        if (kvT.Value != null)
                        {
                            kvT.Value.ResetData();
                        }
                    }
                }
            }

            foreach (TaskData sevenActiveData in activeTaskList)
            {
                if (sevenActiveData != null)
                {
                    sevenActiveData.ResetData();

                }
            }
        }
    }
}
