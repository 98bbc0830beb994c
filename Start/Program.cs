/*
 * Runs the application from the command line: each key=value argument sets a GameApp setting or
 * the frame limit, then Start, one Update per frame with a 16 ms sleep until the app stops or the
 * limit passes, and Stop last.
 */
using System;
using System.Threading;

// The host: reads the settings (key=value arguments), starts the application, pumps its frames, stops it.
static class Program
{
    static int Main(string[] args)
    {
        var app = new GameApp();
        int frames = 600, frameMs = 16;
        foreach (string arg in args)
        {
            string[] kv = arg.Split('=', 2);
            // A bare key reads as "true", so "async" alone turns async loading on; the split keeps
            // any later '=' in the value.
            string value = kv.Length > 1 ? kv[1] : "true";
            switch (kv[0])
            {
                case "data": app.dataPath = value; break;
                case "area": app.area = value; break;
                case "async": app.asyncLoad = bool.Parse(value); break;
                case "save": app.saveTo = value; break;
                case "host": app.host = value; break;
                case "port": app.port = int.Parse(value); break;
                case "server": app.serverId = int.Parse(value); break;
                case "guide": app.guideSerial = int.Parse(value); break;
                case "frames": frames = int.Parse(value); break;
                default: Console.Error.WriteLine("unknown setting: " + arg); return 2;
            }
        }

        app.Start();
        for (int frame = 0; app.Running && frame < frames; frame++)
        {
            app.Update();
            Thread.Sleep(frameMs);
        }
        // Gives 0 only when the app stopped on its own without failing; reaching the frame limit
        // while still running gives 1.
        bool finished = !app.Running && !app.Failed;
        app.Stop();
        return finished ? 0 : 1;
    }
}
