namespace SelneVex.Enums
{
    /// <summary>
    /// Ordered oldest to newest; later members cover all newer versions.
    /// </summary>
    public enum TWindows
    {
        XP,
        SEVEN,
        EIGHT_OR_MORE
    }
}
