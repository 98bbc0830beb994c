using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// The program's table access: reads the table files under the data folder.
/// A table name is "gamedata/&lt;rest&gt;"; its file is &lt;folder&gt;&lt;rest&gt;.txt, the path SaveToFile writes back.
/// Async loads are queued and called back from UpdateLoadFile, once a frame.
/// </summary>
public class FileTableHelper : TableHelper
{
    readonly string root;
    readonly Queue<KeyValuePair<string, Action<byte[]>>> pending = new Queue<KeyValuePair<string, Action<byte[]>>>();

    public FileTableHelper(string root)
    {
        this.root = root;
    }

    public override byte[] LoadTableTxt(string path, string filename)
    {
        string file = path + filename.Substring(9) + ".txt";
        return File.Exists(file) ? File.ReadAllBytes(file) : null;
    }

    public override byte[] LoadBundleFile(string strFile)
    {
        return LoadTableTxt(root, strFile);
    }

    public override void LoadBundleFileAsync(string strFile, Action<byte[]> callback)
    {
        pending.Enqueue(new KeyValuePair<string, Action<byte[]>>(strFile, callback));
    }

    public override void UpdateLoadFile()
    {
        while (pending.Count > 0)
        {
            var load = pending.Dequeue();
            load.Value(LoadBundleFile(load.Key));
        }
    }
}
