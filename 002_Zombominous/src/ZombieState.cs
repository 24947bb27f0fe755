namespace Zombominous
{
    /// <summary>
    /// What a zombie is doing. None is hidden and waiting; Dead and LyingDead end its turn.
    /// </summary>
    public enum ZombieState
    {
        None,
        Walk,
        Attack,
        BackTrack,
        HurtDown,
        HurtUp,
        OnLadder,
        HangBefore,
        Hang,
        Hide,
        Jump,
        LyingDead,
        Dead
    }
}
