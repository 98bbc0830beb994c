public partial class tablemgr {
    /// <summary>
    /// Creates the shared instance on first read and returns that same object afterwards.
    /// </summary>
    public static tablemgr Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new tablemgr();
            }

            return m_instance;
        }
    }
    public static void empty() {
        // The next read of Instance builds a fresh tablemgr.
        m_instance = null;
    }

    public static void CheckStringValid(string file, uint row, string column, string value)
    {
        // An error is logged when value matches Match; nothing is returned.
        if(System.Text.RegularExpressions.Regex.IsMatch(value, Match))
        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", file, row, column);
    }
}
