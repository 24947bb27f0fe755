namespace OstracizedSpace
{
    /// <summary>
    /// The avatar animations, in the order of the animations array they index.
    /// </summary>
    public enum AnimationType
    {
        GunIdle,
        Idle,
        GunRun,
        Climb,
        CraneIdle,
        JumpUP,
        JumpInBetween,
        JumpLanding
    }
}
