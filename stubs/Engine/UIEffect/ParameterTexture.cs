// Stand-in for UIEffect's ParameterTexture: only named as a type by src/UIEffect/IParameterTexture.
namespace UIEffect
{
    public class ParameterTexture
    {
    }
}
