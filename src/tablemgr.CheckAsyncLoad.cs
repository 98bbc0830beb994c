using ProtoBuf;
using System;
using System.Reflection;
using System.Net.NetworkInformation;
using System.Threading.Tasks;

public partial class tablemgr
{
#if OTHER_VERSION
    // Another declaration of the fields tablemgr.cs declares.
    System.String m_path;
    System.String m_area;
    Action<float, string> m_callback;
#endif

    /// <summary>
    /// Runs only once every preload has finished and only the first time; the flag is set before
    /// awaiting, so a second call during loading does nothing.
    /// </summary>
    public async void CheckAsyncLoadTables()
    {
        if (!bCheckAsyncLoad && async_preload_index == async_preload_count)
        {
            bCheckAsyncLoad = true;

            // Progress captures the calling synchronization context, so the callback runs on that
            // thread, not the worker's.
            IProgress<object> progress = new Progress<object>((object arg) =>
            {
                var args = (object[])arg;

                var index = (int)args[0];
                var file = (string)args[1];

                // Share of work: index 3 of 12 preloads gives 0.25.
                var p = index / (float)async_preload_count;

                m_callback?.Invoke(p, file);
            });

            await Task.Run(() => Thread_LoadAllTables(m_path, m_area, progress));
        }
    }

    /// <summary>
    /// Worker side of the async load: loads every table from the bytes its preload parked, in the
    /// order of the fields (the order LoadAllTables uses), and stops at the first that fails.
    /// After each table it reports object[]{index, file}, index counting from 1.
    /// </summary>
    void Thread_LoadAllTables(string path, string area, IProgress<object> progress)
    {
        int index = 0;
        foreach (FieldInfo field in GetType().GetFields())
        {
            if (field.FieldType.Namespace != "Tableload")
                continue;
            object table = field.GetValue(this);
            string file = (string)field.FieldType.GetField("m_strFile").GetValue(null);
            if (!(bool)field.FieldType.GetMethod("LoadFromFile").Invoke(table, new object[] { path, area }))
            {
                LSLog.LogError("Read " + field.Name.Substring(3) + " Tabel Error!");
                return;
            }
            index = index + 1;
            progress.Report(new object[] { index, file });
        }
    }
}
