using System;
using System.Collections;
using System.Collections.Generic;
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
    /// <summary>The folder the data classes' own binaries (SerializeSingle) are written to and read from.</summary>
    public string bineryPath = Path.Combine(Path.GetTempPath(), "gameclient-bin") + "/";
    /// <summary>The gate server; port 0 starts no network.</summary>
    public string host = "127.0.0.1";
    public int port = 0;
    public int serverId = 1;
    /// <summary>A guide serial whose steps are finished once the session is open, then read back from the server (0: none).</summary>
    public int guideSerial = 0;

    public bool Running { get; private set; }
    public bool Failed { get; private set; }

    bool tablesLoaded = false;
    GateConnection gate;
    GameData.DataLayer dataLayer;
    LSGuideManager guide;
    GameData.GuideSerialData guideData;

    public bool Start()
    {
        Running = true;
        // The tables and XML files write decimals with a dot, whatever the machine's locale.
        System.Globalization.CultureInfo.DefaultThreadCurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
        System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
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
        if (dataLayer != null)
        {
            dataLayer.Update();
            dataLayer.LateUpdate();
        }
        if (gate != null)
        {
            RpcNet.Instance.Update();
            if (guide == null && gate.IsConnectTown())
                StartGuide();
            if (guide != null)
            {
                guide.Update();
                if (guideData == null)
                    Running = false;
                else if (guideData.nowFinishCount > 0)
                {
                    Console.WriteLine("guide: serial {0} read back from the server: finished {1} time(s)", guideSerial, guideData.nowFinishCount);
                    Running = false;
                }
            }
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
        if (dataLayer != null)
        {
            foreach (GameData.DataBase data in dataLayer.dictStaticData.Values)
                ((GameData.StaticData)data).Finalized();
            dataLayer.Finalized();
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
            if (!ReloadTables())
                return Fail("tables: reload of the saved tables failed");
            Console.Write("tables (reloaded) ");
            PrintTables();
        }

        if (BuildData().Count > 0)
            return Fail("data: the data layer failed");
        // The binary round trip: a second DataLayer reads the same entries back from the stream.
        // The first build released the tables it parsed, so they are loaded again first.
        GameData.DataSerialize stream = dataLayer.binerySerialize;
        if (!ReloadTables() || BuildData(stream).Count > 0)
            return Fail("data: the data layer read back from the stream failed");

        if (port > 0)
        {
            gate = GateConnection.Start(host, port, serverId);
            gate.OnClose = type => Fail("gate: closed " + type);
            return true;
        }
        Running = false;
        return true;
    }

    /// <summary>
    /// The tutorial progress, once the session is open: asks the server for it, and with a guide
    /// serial set, finishes that serial's steps (each reported to the server), drops the local count
    /// and asks again, so the count comes back from the server.
    /// </summary>
    void StartGuide()
    {
        guide = new LSGuideManager();
        guide.SetMessenger(Global.Messenger);
        guide.InitGuideInfo();
        if (guideSerial == 0)
            return;
        guideData = dataLayer.guideNewData.GetGuideSerialStepDataById(guideSerial);
        if (guideData == null)
        {
            Fail("guide: no serial " + guideSerial);
            return;
        }
        guide.StartGuide(guideData.stepList[0]);
        foreach (GameData.GuideOneStepData step in guideData.stepList)
            guide.FinishGuideStep(step);
        Console.WriteLine("guide: serial {0} finished and reported", guideSerial);
        guide.GMResetGuideSerial(guideSerial);
        guide.Clear();
        guide.InitGuideInfo();
    }

    bool ReloadTables()
    {
        TableHelper helper = tablemgr.Instance.tableHelper;
        tablemgr.empty();
        tablemgr.Instance.tableHelper = helper;
        return tablemgr.Instance.LoadAllTables(dataPath, area);
    }

    /// <summary>
    /// Builds the game data after the tables: the ManagerLayer on the data folder, the DataLayer, then
    /// each queued data class in turn. With an empty stream a class is built from the tables and XML
    /// files and written to the stream; given a stream that holds data, it is read back from it.
    /// Returns the names of the classes that failed.
    /// </summary>
    public List<string> BuildData(GameData.DataSerialize stream = null)
    {
        GameData.ManagerLayer.Instance = new GameData.ManagerLayer(new GameData.FileDataLoader(dataPath, bineryPath), new LocalUtils());
        dataLayer = new GameData.DataLayer();
        if (stream != null)
            dataLayer.binerySerialize = stream;
        GameData.DataLayer.Instance = dataLayer;
        dataLayer.Initialize();
        bool fromStream = dataLayer.HasStreamData();
        Queue<GameData.DataBase> queue = dataLayer.GetNeetParseDataQue();
        List<string> failed = new List<string>();
        int total = queue.Count;
        while (queue.Count > 0)
        {
            GameData.StaticData data = (GameData.StaticData)queue.Dequeue();
            string name = data.GetType().Name;
            try
            {
                data.Initialize();
                if (fromStream)
                    data.Deserialize();
                else
                {
                    // Serialized even when the load throws, so the stream keeps one section a class.
                    try { data.LoadGameData(); }
                    finally { data.Serialize(); data.SerializeSingle(bineryPath); }
                }
                Console.WriteLine("data: {0}: {1} entries{2}", name, CountEntries(data), fromStream ? " (from the stream)" : "");
            }
            catch (Exception e)
            {
                failed.Add(name);
                LSLog.LogError("data: " + name + " failed: " + e);
            }
        }
        Console.WriteLine("data: {0} classes built, {1} failed, stream {2} bytes", total - failed.Count, failed.Count, dataLayer.GetStreamWriter().BaseStream.Length);
        return failed;
    }

    /// <summary>The entries a data class holds: the items of its own collection fields.</summary>
    static int CountEntries(GameData.StaticData data)
    {
        int entries = 0;
        foreach (FieldInfo field in data.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
        {
            if (field.GetValue(data) is ICollection collection)
                entries += collection.Count;
        }
        return entries;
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
