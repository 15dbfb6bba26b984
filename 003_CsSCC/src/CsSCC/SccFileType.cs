/*
 * Names file content kinds, with Auto at zero as the default value.
 */
namespace CsSCC
{
    public enum SccFileType
    {
        Auto   =  0x0,
        Text   =  0x1,
        Binary =  0x2
    }
}
