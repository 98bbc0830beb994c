using pbc;
using GameFramework;
using ProtoBuf;
using ProtoBuf.cs;
using protocol.game;
using System;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using UnityEngine;
using UnityGameFramework.Runtime;

public partial class tablemgr
{
    System.String m_path;
    System.String m_area;
    Action<float, string> m_callback;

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
}
