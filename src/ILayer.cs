/// <summary>
/// Layer base that adds only a public parameterless constructor to IMsgPipe.
/// </summary>
public class ILayer : IMsgPipe
{
	public ILayer() { } 
} 
