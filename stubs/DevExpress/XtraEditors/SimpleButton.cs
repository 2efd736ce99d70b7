// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public class SimpleButton : Button
    {
        /// <summary>UltraFlat draws the button flat, without a 3D frame.</summary>
        public DevExpress.XtraEditors.Controls.BorderStyles ButtonStyle
        {
            get { return buttonStyle; }
            set
            {
                buttonStyle = value;
                FlatStyle = value == DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat || value == DevExpress.XtraEditors.Controls.BorderStyles.Flat
                    || value == DevExpress.XtraEditors.Controls.BorderStyles.NoBorder ? FlatStyle.Flat : FlatStyle.Standard;
            }
        }

        private DevExpress.XtraEditors.Controls.BorderStyles buttonStyle;

        /// <summary>False: no dotted focus frame is drawn on the focused button.</summary>
        public DefaultBoolean ShowFocusRectangle { get; set; }

        protected override bool ShowFocusCues => ShowFocusRectangle != DefaultBoolean.False && base.ShowFocusCues;

        /// <summary>Kept, not handed to the text: DevExpress draws the text centred in the button's bounds (Mono's Button drew it
        /// inside the padding and cut it, "Canc" for Cancel with 7 px a side).</summary>
        public new Padding Padding { get; set; }

        public DefaultBoolean AllowGlyphSkinning { get; set; }
        public bool AutoWidthInLayoutControl { get; set; }
        public IStyleController StyleController { get; set; }

        /// <summary>When off, the button takes no focus (clicking it leaves the focus where it was).</summary>
        public bool AllowFocus
        {
            get { return GetStyle(ControlStyles.Selectable); }
            set { SetStyle(ControlStyles.Selectable, value); TabStop = value; }
        }

        private readonly System.Windows.Forms.ToolTip toolTipControl = new System.Windows.Forms.ToolTip();
        private string toolTip;
        private SimpleButtonImageOptions imageOptions;

        /// <summary>The button's picture and where it stands against the text.</summary>
        public SimpleButtonImageOptions ImageOptions => imageOptions ?? (imageOptions = new SimpleButtonImageOptions(this));

        /// <summary>Font and text colour of the button, in force where the options say so.</summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        protected override void OnPaint(PaintEventArgs pevent)
        {
            if (Appearance.Options.UseFont && !Equals(Font, Appearance.Font))
                Font = Appearance.Font;
            if (Appearance.Options.UseForeColor && ForeColor != Appearance.ForeColor)
                ForeColor = Appearance.ForeColor;
            base.OnPaint(pevent);
        }

        public string ToolTip
        {
            get { return toolTip; }
            set
            {
                toolTip = value;
                toolTipControl.SetToolTip(this, value);
            }
        }

        /// <summary>The icon the button's tooltip shows.</summary>
        public ToolTipIconType ToolTipIconType
        {
            get { return toolTipIconType; }
            set
            {
                toolTipIconType = value;
                switch (value)
                {
                    case ToolTipIconType.Error:
                    case ToolTipIconType.Hand:
                        toolTipControl.ToolTipIcon = ToolTipIcon.Error;
                        break;
                    case ToolTipIconType.Warning:
                    case ToolTipIconType.Exclamation:
                        toolTipControl.ToolTipIcon = ToolTipIcon.Warning;
                        break;
                    case ToolTipIconType.Information:
                    case ToolTipIconType.Asterisk:
                        toolTipControl.ToolTipIcon = ToolTipIcon.Info;
                        break;
                    default:
                        toolTipControl.ToolTipIcon = ToolTipIcon.None;
                        break;
                }
            }
        }

        private ToolTipIconType toolTipIconType;
    }
}
