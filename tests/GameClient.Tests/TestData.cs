using System.IO;
using Xunit;

// The tables, the data layer and the network are singletons: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class TestData
{
    /// <summary>The repository's data/ folder, ending in '/'.</summary>
    public static string Root
    {
        get
        {
            string dir = System.AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "GameClient.slnx")))
                dir = Path.GetDirectoryName(dir);
            return Path.Combine(dir, "data") + "/";
        }
    }

    /// <summary>A fresh copy of data/ in a temporary folder, ending in '/'.</summary>
    public static string Copy()
    {
        string to = Path.Combine(Path.GetTempPath(), "gameclient-" + Path.GetRandomFileName()) + "/";
        foreach (string file in Directory.GetFiles(Root, "*", SearchOption.AllDirectories))
        {
            string target = Path.Combine(to, Path.GetRelativePath(Root, file));
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(file, target);
        }
        return to;
    }

    /// <summary>Runs the game loop (RpcNet.Update) until the condition holds; false after twenty seconds.</summary>
    public static bool Pump(System.Func<bool> until)
    {
        System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
        while (!until())
        {
            if (watch.ElapsedMilliseconds > 20000)
                return false;
            RpcNet.Instance.Update();
            System.Threading.Thread.Sleep(5);
        }
        return true;
    }

    /// <summary>Loads every table from the folder through the program's own file helper.</summary>
    public static bool LoadTables(string path)
    {
        tablemgr.empty();
        tablemgr.Instance.tableHelper = new FileTableHelper(path);
        return tablemgr.Instance.LoadAllTables(path, "land");
    }
}
