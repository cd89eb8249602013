namespace EtLogModel
{
    /// <summary>
    /// Units for a life period. Here none is last, so it is not the default value.
    /// </summary>
    public enum LifeUnit
    {
        days,
        weeks,
        months,
        none
    }
}
