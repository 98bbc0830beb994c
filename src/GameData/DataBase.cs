using System;
using System.Globalization;
using LitJson;

namespace GameData
{
    /// <summary>
    /// The base of every table the DataLayer holds. Each hook does nothing by default; a table
    /// overrides the ones it needs.
    /// </summary>
    public class DataBase
    {
        public virtual bool Initialize()
        {
            return true;
        }

        public virtual void Clear()
        {
        }

        public virtual void UpdateData(JsonData data)
        {
        }

        public virtual void UpdateData(object data)
        {
        }

        /// <summary>
        /// The value as text with the given number of decimals: 12.5 with 2 gives "12.50", with 0 "13".
        /// </summary>
        public static string GetStrValue(double value, int digits)
        {
            return value.ToString("F" + digits, CultureInfo.InvariantCulture);
        }
    }
}
