/*
 * Overridable table and bundle loading hooks whose defaults return null or do nothing, so a
 * subclass must supply real loading.
 */
using System;

public class TableHelper
{
    public bool bIsAsync = false;

    public virtual byte[] LoadBundleFile(string strFile)
    {
        return null;
    }
    public virtual void LoadBundleFileAsync(string strFile, Action<byte[]> callback)
    {
    }

    public virtual void UpdateLoadFile()
    {
    }
    public virtual byte[] LoadTableTxt(string path, string filename)
    {
        return null;
    }
}
