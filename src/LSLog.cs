/*
 * Writes tagged log lines: Log and LogWarning go to standard output, and every error method goes
 * to standard error. All messages with arguments pass through Format.
 */
using System;

// The program's log: every part writes through it, onto the console.
public static class LSLog
{
    public static void Log(LSLogTag tag, string msg, params object[] args)
    {
        Console.WriteLine("[" + tag + "] " + Format(msg, args));
    }

    public static void LogFormat(LSLogTag tag, string format, params object[] args)
    {
        Log(tag, format, args);
    }

    public static void LogWarning(string msg, params object[] args)
    {
        Console.WriteLine("[Warning] " + Format(msg, args));
    }

    public static void LogError(string msg)
    {
        Console.Error.WriteLine("[Error] " + msg);
    }

    public static void LogErrorFormat(string format, params object[] args)
    {
        LogError(Format(format, args));
    }

    public static void LogException(Exception e)
    {
        LogError(e.ToString());
    }

    static string Format(string msg, object[] args)
    {
        // Without arguments the text is kept as it is, so its braces need no escaping; with
        // arguments, "hp {0}" and 5 give "hp 5".
        return args == null || args.Length == 0 ? msg : string.Format(msg, args);
    }
}
