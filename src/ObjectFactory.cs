/// <summary>
/// Exposes one shared ObjectFactory through Singleton, adding nothing to AFactory.
/// </summary>
public class ObjectFactory : AFactory
{
    public static ObjectFactory Instance
    {
        get
        {
            return Singleton<ObjectFactory>.Instance;
        }
    }
}
