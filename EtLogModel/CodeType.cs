/*
 * Names three barcode symbologies: GS1-128, Code 128 and EAN-13.
 */
namespace EtLogModel
{
    public enum CodeType
    {
        GS1_128,
        Code128,
        EAN13
    }
}
