/*
 * Holds one checker's cell, its side, its king flag and its forward row step.
 */
using System.Drawing;

namespace CheckersGame
{
    public class claChecker
    {
        public Point Cord { get; set; }
        public bool Color { get; set; }
        public bool King { get; set; }
        public int Direction { get; set; }
    }
}
