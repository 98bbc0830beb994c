/// <summary>
/// 消息回调: the one-argument callback of the messenger system (PlotDialogParam's end and
/// discontinue callbacks).
/// </summary>
public delegate void Callback<T>(T arg1);
