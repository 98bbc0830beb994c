// The message pipe every layer and data type is (ILayer, IData, LSGuideManager derive from it).
public class IMsgPipe
{
}
