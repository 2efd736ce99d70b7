// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraRichEdit
{
    /// <summary>Options of a rich text editor: zooming, rulers and scroll bars.</summary>
    public partial class RichEditControlOptions
    {
        public BehaviorOptions Behavior { get; } = new BehaviorOptions();
        public VisibilityOptions<RichEditRulerVisibility> HorizontalRuler { get; } = new VisibilityOptions<RichEditRulerVisibility>();
        public VisibilityOptions<RichEditRulerVisibility> VerticalRuler { get; } = new VisibilityOptions<RichEditRulerVisibility>();
        public VisibilityOptions<RichEditScrollbarVisibility> HorizontalScrollbar { get; } = new VisibilityOptions<RichEditScrollbarVisibility>();
        public VisibilityOptions<RichEditScrollbarVisibility> VerticalScrollbar { get; } = new VisibilityOptions<RichEditScrollbarVisibility>();
        public FieldOptions Fields { get; } = new FieldOptions();
        public RichEditMailMergeOptions MailMerge { get; } = new RichEditMailMergeOptions();

        /// <summary>Raised when an option that changes how the editor looks is set.</summary>
        internal event System.EventHandler Changed;

        internal RichEditControlOptions()
        {
            HorizontalScrollbar.Changed += (s, e) => Changed?.Invoke(this, e);
            VerticalScrollbar.Changed += (s, e) => Changed?.Invoke(this, e);
        }

        public class BehaviorOptions
        {
            public DocumentCapability Zooming { get; set; }
            public float MaxZoomFactor { get; set; }
            public float MinZoomFactor { get; set; }
        }

        public class VisibilityOptions<T>
        {
            private T visibility;

            internal event System.EventHandler Changed;

            public T Visibility
            {
                get { return visibility; }
                set { visibility = value; Changed?.Invoke(this, System.EventArgs.Empty); }
            }
        }
    }
}
