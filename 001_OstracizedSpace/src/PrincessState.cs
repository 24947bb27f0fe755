namespace OstracizedSpace
{
    /// <summary>
    /// What the princess is doing; Princess.MovePrincess plays one clip per state.
    /// </summary>
    public enum PrincessState
    {
        None,
        Throw,
        RunLeft,
        RunRight,
        RunLeftThrow,
        Jump,
        Die
    }
}
