/// <summary>
/// Connection kinds, where None at 0 is the default, then Gate and Watch.
/// </summary>
public enum TCPType
{
    None,
    Gate,
    Watch
}
