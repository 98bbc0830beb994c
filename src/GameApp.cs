using System;
using System.Collections;
using System.IO;
using System.Reflection;

/// <summary>
/// The application: creates the program's classes, joins them and drives them frame by frame.
/// The host (Start/Program.cs) sets the settings, calls Start, then Update each frame until Running
/// is false, then Stop.
/// </summary>
public class GameApp
{
    // Settings.
    public string dataPath = "data/";
    public string area = "land";
    public bool asyncLoad = false;
    /// <summary>When set, the tables are loaded from a copy of the data folder made here, saved back and reloaded.</summary>
    public string saveTo = null;
    /// <summary>The gate server; port 0 starts no network.</summary>
    public string host = "127.0.0.1";
    public int port = 0;
    public int serverId = 1;

    public bool Running { get; private set; }
    public bool Failed { get; private set; }

    bool tablesLoaded = false;
    GateConnection gate;

    public bool Start()
    {
        Running = true;
        if (!dataPath.EndsWith("/"))
            dataPath += "/";
        if (saveTo != null)
        {
            if (!saveTo.EndsWith("/"))
                saveTo += "/";
            CopyFolder(dataPath, saveTo);
            dataPath = saveTo;
        }

        tablemgr.Instance.tableHelper = new FileTableHelper(dataPath);
        if (asyncLoad)
        {
            tablemgr.Instance.LoadAllTables_Async(dataPath, area, (progress, file) =>
            {
                Console.WriteLine("tables: {0:0.000} {1}", progress, file);
                if (progress >= 1f)
                    tablesLoaded = true;
            });
            return true;
        }
        if (!tablemgr.Instance.LoadAllTables(dataPath, area))
            return Fail("tables: load failed");
        return OnTablesLoaded();
    }

    public void Update()
    {
        if (!Running)
            return;
        tablemgr.Instance.tableHelper.UpdateLoadFile();
        if (asyncLoad && tablesLoaded)
        {
            asyncLoad = false;
            OnTablesLoaded();
        }
        if (gate != null)
        {
            RpcNet.Instance.Update();
            if (gate.IsConnectTown())
                Running = false;
        }
    }

    public void Stop()
    {
        Running = false;
        if (gate != null)
        {
            RpcNet.Instance.Close(ServerType.GateServer);
            RpcNet.Instance.ReleaseInstance();
        }
        tablemgr.empty();
    }

    bool OnTablesLoaded()
    {
        PrintTables();
        if (saveTo != null)
        {
            tablemgr.Instance.SaveAllTables();
            Console.WriteLine("tables: saved into {0}", saveTo);
            TableHelper helper = tablemgr.Instance.tableHelper;
            tablemgr.empty();
            tablemgr.Instance.tableHelper = helper;
            if (!tablemgr.Instance.LoadAllTables(saveTo, area))
                return Fail("tables: reload of the saved tables failed");
            Console.Write("tables (reloaded) ");
            PrintTables();
        }

        GameData.ManagerLayer.Instance = new GameData.ManagerLayer(new GameData.FileDataLoader(dataPath), new LocalUtils());

        if (port > 0)
        {
            gate = GateConnection.Start(host, port, serverId);
            gate.OnClose = type => Fail("gate: closed " + type);
            return true;
        }
        Running = false;
        return true;
    }

    static void PrintTables()
    {
        int tables = 0, rows = 0;
        foreach (FieldInfo field in typeof(tablemgr).GetFields())
        {
            if (field.FieldType.Namespace != "Tableload")
                continue;
            tables++;
            object table = field.GetValue(tablemgr.Instance);
            foreach (FieldInfo rowsField in field.FieldType.GetFields())
            {
                if (rowsField.Name.StartsWith("m_hTbl") && rowsField.GetValue(table) is IDictionary dict)
                {
                    foreach (object row in dict.Values)
                        rows += row is ICollection list ? list.Count : 1;
                    break;
                }
            }
        }
        Console.WriteLine("tables: {0} tables, {1} rows loaded", tables, rows);
        Tableload.StrucCTblArea area = tablemgr.Instance.g_oTblArea.Get(1);
        if (area != null)
            Console.WriteLine("tables: TblArea id 1: {0} {1} {2}", area.m_nID, area.m_strlink, area.m_strDesc);
    }

    bool Fail(string message)
    {
        LSLog.LogError(message);
        Failed = true;
        Running = false;
        return false;
    }

    static void CopyFolder(string from, string to)
    {
        foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
        {
            string target = Path.Combine(to, Path.GetRelativePath(from, file));
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(file, target, true);
        }
    }
}
