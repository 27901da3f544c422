/*
 * Shared static list of all checkers, emptied by SetupGame.
 */
using System.Collections.Generic;

namespace CheckersGame
{
    public class claCheckers
    {
        public static List<claChecker> Checkers = new List<claChecker>();
    }
}
