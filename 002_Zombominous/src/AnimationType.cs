namespace Zombominous
{
    /// <summary>
    /// The avatar animations, in the order of the animations array they index (the slots
    /// LoadAvatarAnimations fills, 0 to 13).
    /// </summary>
    public enum AnimationType
    {
        GunIdle,
        GunRun,
        Climb,
        CraneIdle,
        CraneClimb,
        FallDown,
        JumpUP,
        JumpInBetween,
        JumpLanding,
        SwingBat,
        SwingBatRun,
        BatIdle,
        BatRun,
        BatHitFast
    }
}
