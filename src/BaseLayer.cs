/// <summary>
/// Default layer whose Initialize reports success and whose Update, LateUpdate and Finalized do
/// nothing until a subclass overrides them.
/// </summary>
public class BaseLayer : ILayer
{

    public virtual bool Initialize()
    {
        return true;
    }

    public virtual void Update()
    {

    }

    public virtual void LateUpdate()
    {

    }

    public virtual void Finalized()
    {

    }
}
