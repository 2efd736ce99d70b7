using System;

namespace AGInterfaces.Classes
{
    /// <summary>
    /// A message the server holds for a user: its text (RTF), whether it is important, whether it
    /// must stay until it closes by itself (Modal: no OK button), and how long it is shown.
    /// </summary>
    [Serializable]
    public class Msg
    {
        public int Id { get; set; }
        public string Text { get; set; }
        public bool Important { get; set; }
        public bool Modal { get; set; }
        public TimeSpan Duration { get; set; }
    }
}
