/*
 * Lists horizontal alignment options, with none alongside left, center and right.
 */
namespace EtLogModel
{
    public enum AlignX
    {
        none,
        left,
        center,
        right
    }
}
