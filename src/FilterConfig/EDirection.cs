namespace FilterConfig
{
    /// <summary>
    /// Index of a Configuration's tree and of the file's FilterSet: eIn is the first, shown on the
    /// left as Configuration 1, eOut the second.
    /// </summary>
    public enum EDirection
    {
        eIn = 0,
        eOut = 1
    }
}
