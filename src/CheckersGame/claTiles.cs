/*
 * Shared static list of board cells, loaded from Setup.txt.
 */
using System.Collections.Generic;

namespace CheckersGame
{
    public class claTiles
    {
        public static List<claTile> Tiles = new List<claTile>();
    }
}
