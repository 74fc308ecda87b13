/*
 * Names the kinds of shader parameter, with NONE last.
 */
namespace Project_Universe_XNA.Source.Main
{
    enum ShaderParamType
    {
        FLOAT = 0,
        VECTOR2,
        TEXTURE,
        NONE,
    }
}
