/*
 * Holds one severity level's alert presentation: a background value, a sound file name, whether
 * the tray blinks and a display delay. RuleContainer selects an instance by severity and
 * overwrites every field except ID on updates.
 */
namespace AutoGRAPHMonitor
{
    public class RuleBehavior
    {
        int id;

        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        int bg;

        public int Background
        {
            get { return bg; }
            set { bg = value; }
        }

        string sound;

        public string SoundFile
        {
            get { return sound; }
            set { sound = value; }
        }

        bool blink;

        public bool BlinkTray
        {
            get { return blink; }
            set { blink = value; }
        }

        double showDelay;

        public double ShowDelay
        {
            get { return showDelay; }
            set { showDelay = value; }
        }
    }
}
