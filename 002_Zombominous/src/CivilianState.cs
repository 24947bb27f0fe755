namespace Zombominous
{
    /// <summary>
    /// A civilian waits, or cries for help once hurt.
    /// </summary>
    public enum CivilianState
    {
        Idle,
        CryHelp
    }
}
