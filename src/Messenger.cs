using DG;

/// <summary>
/// 消息中心: modules raise DgMsgID notifications through it (LSGuideManager, MainViewData through
/// Global.Messenger). No module of this program listens to one yet, so a broadcast is only logged.
/// </summary>
public class Messenger
{
    public void Broadcast(DgMsgID msgId)
    {
        Log(msgId);
    }

    public void Broadcast<T>(DgMsgID msgId, T arg1)
    {
        Log(msgId, arg1);
    }

    public void Broadcast<T1, T2>(DgMsgID msgId, T1 arg1, T2 arg2)
    {
        Log(msgId, arg1, arg2);
    }

    public void Broadcast<T1, T2, T3>(DgMsgID msgId, T1 arg1, T2 arg2, T3 arg3)
    {
        Log(msgId, arg1, arg2, arg3);
    }

    private static void Log(DgMsgID msgId, params object[] args)
    {
        LSLog.Log(LSLogTag.Framework, "Broadcast " + msgId + (args.Length > 0 ? " (" + string.Join(", ", args) + ")" : ""));
    }
}
