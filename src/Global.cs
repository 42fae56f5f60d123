// The level's state that every script reads and sets.
public static class Global
{
    /// <summary>
    /// These are statics, so they keep their values across Load; the tests reset them by hand.
    /// </summary>
    public static bool attackOnPlayer;
    public static bool isSucess;
    public static bool isPause;
    public static bool gun1, gun2, gun3, gun4;
}
