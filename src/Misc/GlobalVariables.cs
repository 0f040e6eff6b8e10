/*
 * Two process-wide static flags, GameEnded and GameJustStarted, that any code can read and set.
 */
namespace Misc
{
    public static class GlobalVariables
    {
        public static bool GameEnded;
        public static bool GameJustStarted;
    }
}
