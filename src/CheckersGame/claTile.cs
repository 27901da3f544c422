/*
 * One board cell: its coordinates, its occupancy flag and its square colour.
 */
using System.Drawing;

namespace CheckersGame
{
    public class claTile
    {
        public Point Cord { get; set; }
        public bool Checker { get; set; }
        public bool Color { get; set; }
    }
}
