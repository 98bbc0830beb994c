/// <summary>
/// Message-pipe type that adds nothing but a public parameterless constructor.
/// </summary>
public class IData : IMsgPipe
{
    public IData() { }
}
