/*
 * Declares fields shared by the partial tablemgr class, all starting null.
 */
using System;

public partial class tablemgr
{
    public TableHelper tableHelper = null;

    private string m_path = null;

    private string m_area = null;

    /// <summary>
    /// Callback taking a float and a string; callers must check for null.
    /// </summary>
    private Action<float, string> m_callback = null;
}
