namespace Zombominous
{
    /// <summary>
    /// The layout of a game: Adventure uses the two towers A and B, Wipeout all four buildings.
    /// </summary>
    public enum GameTheme
    {
        Adventure,
        Wipeout
    }
}
