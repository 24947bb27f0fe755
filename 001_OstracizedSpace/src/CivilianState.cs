namespace OstracizedSpace
{
    /// <summary>
    /// A civilian waits, throws a rock, or falls down dead.
    /// </summary>
    public enum CivilianState
    {
        Idle,
        Throw,
        Die
    }
}
