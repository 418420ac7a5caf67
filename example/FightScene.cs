// The Theme1-Theme4 scenes (one builder): the fight.
public static partial class Scenes
{
    static void Theme()
    {
    }
}
