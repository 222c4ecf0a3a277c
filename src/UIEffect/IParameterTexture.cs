/*
 * Requires a settable parameter index and a read-only ParameterTexture reference.
 */
namespace UIEffect
{
    public interface IParameterTexture
    {
        int ParameterIndex { get; set; }

        ParameterTexture ParamTex { get; }
    }
}
