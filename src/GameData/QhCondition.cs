/*
 * Holds an id, a value, a level requirement and a name, filled by AddData from a
 * semicolon-separated string.
 */
using GFramework;
using System;
using ProtoBuf;

namespace GameData
{
    public class QhCondition : ISnapshotData
    {
        public int id;
        public int value;
        public int reqLv;
        public string name;

        #region Overwrite
        public virtual void Overwrite(QhCondition other)
        {
            if (OverwriteManager.HasOverwrite(this))
                return;

            id = other.id;

            value = other.value;

            reqLv = other.reqLv;

            name = other.name;

            this.Overwrite_Custom(other);
        }
        #endregion

        public static void AddData(string strQh, out QhCondition data)
        {
            data = new QhCondition();
            // For an empty input or "0" the new instance keeps its defaults, with a null name.
            if (strQh != "" && strQh != "0")
            {
                // At least three entries are needed; fewer throw IndexOutOfRangeException and
                // non-numeric ones make int.Parse throw. Example: "5;100;30" gives id 5, value
                // 100, reqLv 30; extra entries are ignored.
                string[] kv = strQh.Split(';');
                data.id = int.Parse(kv[0]);
                data.value = int.Parse(kv[1]);
                data.reqLv = int.Parse(kv[2]);
                data.name = "";
            }
        }

    }
}
