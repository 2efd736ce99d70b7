// Stand-in for the DevExpress waiting-indicator options of a transition (a plain replacement): plain properties.
namespace DevExpress.Utils.Animation
{
    public class WaitingIndicatorProperties
    {
        public string Caption { get; set; }
        public string Description { get; set; }
        public int AnimationElementCount { get; set; }
    }
}
