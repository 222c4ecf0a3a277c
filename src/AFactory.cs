/// <summary>
/// Base of the shared object factories reached through Singleton (ObjectFactory).
/// </summary>
public abstract class AFactory
{
}
