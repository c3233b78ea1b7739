// Where a popup button sits in a custom popup layout.
using System;
using System.Drawing;

namespace GmailNotifierPro
{
    [Serializable]
    public class ControlLayoutSettings
    {
        public Point Location;

        public ControlLayoutSettings()
        {
        }

        public ControlLayoutSettings(Point location)
        {
            Location = location;
        }

        public ControlLayoutSettings Clone()
        {
            return new ControlLayoutSettings(Location);
        }
    }
}
