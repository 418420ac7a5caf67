// The MultiPlayer scene: the online match.
public static partial class Scenes
{
    static void MultiPlayer()
    {
    }
}
