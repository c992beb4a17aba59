/*
 * Data run markers. Filler and Sparse have separate bits, and None is zero.
 */
namespace Fennetor.IO.Handles
{
    public enum DataRunFlag
    {
        None = 0,
        Filler =   0x00000001,
        Sparse =   0x00000002
    }
}
