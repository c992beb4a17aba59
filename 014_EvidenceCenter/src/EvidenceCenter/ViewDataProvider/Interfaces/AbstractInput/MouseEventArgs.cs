/*
 * Immutable mouse event data: the button, click count, position and wheel delta are set once in
 * the constructor and exposed through read-only properties.
 */
using System;

namespace EvidenceCenter.ViewDataProvider.Interfaces.AbstractInput
{
    public class MouseEventArgs : EventArgs
    {
        private readonly MouseButtons button;
        private readonly int clicks;
        private readonly int x, y;
        private readonly int delta;

        public MouseEventArgs(MouseButtons button, int clicks, int x, int y, int delta)
        {
            this.button = button;
            this.clicks = clicks;
            this.x      = x;
            this.y      = y;
            this.delta  = delta;
        }

        public MouseButtons Button { get { return button; } }

        public int Clicks { get { return clicks; } }

        public int X { get { return x; } }

        public int Y { get { return y; } }

        public int Delta { get { return delta; } }

        /// <summary>
        /// Builds a new Pair from X and Y on every read instead of storing one.
        /// </summary>
        public Pair<int, int> Location { get { return new Pair<int, int>(x, y); } }
    }
}
