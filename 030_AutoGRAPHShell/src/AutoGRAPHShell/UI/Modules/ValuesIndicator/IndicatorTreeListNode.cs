/*
 * Represents one indicator row in a tree list, either a group or a value, carrying its format,
 * unit and numeric range. When the range is valid the node builds a leveled progress bar editor
 * for its cell once, in the constructor. The bar's style depends on the group name and on whether
 * the range goes below zero. IsSame compares only the descriptive fields, so two nodes with
 * different current values or display text can still match. The favorites flag is kept for value
 * nodes only.
 */
namespace AutoGRAPHShell.UI.Modules.ValuesIndicator {
  internal sealed class IndicatorTreeListNode : AGInterfaces.CustomTreeListNode {
    private object val;
    public System.Drawing.Image[] images;
    public int[] imageHues;
    private readonly string format;
    private readonly string str_Error;
    private readonly string unit;
    public readonly double Min;
    public readonly double Max;
    private readonly AGInterfaces.IAutoGRAPHShell _shellProvider;
    public readonly DevExpress.XtraEditors.Repository.RepositoryItem CellEditItem;
    private bool _favorites;

    public string DisplayText { get; set; }

    /// <summary>
    /// False when Min equals or exceeds Max, or when either is NaN, because every comparison with
    /// NaN is false. In that case CellEditItem stays null.
    /// </summary>
    public bool CanShowAsProgressBar { get { return Min < Max; } }

    public IndicatorTreeListNode(AGInterfaces.IAutoGRAPHShell shellProvider, string groupName, string name, string alias, string groupDescription, string description, bool isGroup, string format, string unit, string str_Error, double min, double max, int ID, int ParentID) : base(groupName, name, alias, groupDescription, description, isGroup, ID, ParentID) {
      _shellProvider = shellProvider;
      this.format = format;
      this.unit = unit;
      this.str_Error = str_Error;
      Min = min;
      Max = max;
      // This is the only assignment of the readonly CellEditItem, so a node's editor style is
      // fixed for its lifetime.
      if (CanShowAsProgressBar) CellEditItem = CreateProgressBarRepositoryItem();
    }

    /// <summary>
    /// Cases are checked in order. First an exact "Temperatures" group, then an exact "FuelLevels"
    /// group or any name containing "Tank" (case-sensitive), and otherwise the sign of Min. For
    /// example, group "Tank2" with range 0 to 500 gets the fuel bar, while a null group with range
    /// -10 to 10 gets the double-sided bar.
    /// </summary>
    private DevExpress.XtraEditors.Repository.RepositoryItem CreateProgressBarRepositoryItem() {
      RepositoryItemLeveledProgressBar edit_item;
      if (groupName != null) {
        if (groupName == "Temperatures") {
          edit_item = new RepositoryItemLeveledProgressBar();
          edit_item.Maximum = 1000;
          edit_item.Name = "temperatureProgressBar";
          edit_item.PercentView = false;
          edit_item.ShowTitle = true;
          edit_item.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
          edit_item.Segments = new LeveledProgressBarSegment[] { new LeveledProgressBarSegment(System.Drawing.Color.Aqua, 3), new LeveledProgressBarSegment(System.Drawing.Color.LightGray, 3), new LeveledProgressBarSegment(System.Drawing.Color.OrangeRed, 3) };
          edit_item.DoubleSided = false;
          return edit_item;
        } else if (groupName == "FuelLevels" || groupName.Contains("Tank")) {
          edit_item = new RepositoryItemLeveledProgressBar();
          edit_item.Maximum = 1000;
          edit_item.Name = "fuelLevelProgressBar";
          edit_item.PercentView = false;
          edit_item.ShowTitle = true;
          edit_item.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
          edit_item.Segments = new LeveledProgressBarSegment[] { new LeveledProgressBarSegment(System.Drawing.Color.OrangeRed, 1), new LeveledProgressBarSegment(System.Drawing.Color.Yellow, 3), new LeveledProgressBarSegment(System.Drawing.Color.FromArgb(0, 255, 0), 4) };
          edit_item.DoubleSided = false;
          return edit_item;
        }
      }
      // Only this branch is double-sided and copies the node's range into the bar. The named-group
      // branches above take precedence even when Min is negative.
      if (Min < 0) {
        edit_item = new RepositoryItemLeveledProgressBar();
        edit_item.Maximum = 1000;
        edit_item.Name = "verticalSpeedProgress";
        edit_item.PercentView = false;
        edit_item.ShowTitle = true;
        edit_item.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
        edit_item.Segments = new LeveledProgressBarSegment[] { new LeveledProgressBarSegment(System.Drawing.Color.FromArgb(0, 255, 0), 2), new LeveledProgressBarSegment(System.Drawing.Color.Yellow, 2), new LeveledProgressBarSegment(System.Drawing.Color.OrangeRed, 1) };
        edit_item.DoubleSided = true;
        // The cast truncates toward zero, so a Min of -12.7 becomes -12 and a Max of 99.9 becomes
        // 99.
        edit_item.Min = (int)Min;
        edit_item.Max = (int)Max;
        return edit_item;
      } else {
        edit_item = new RepositoryItemLeveledProgressBar();
        edit_item.Maximum = 1000;
        edit_item.Name = "speedAndOtherProgressBar";
        edit_item.PercentView = false;
        edit_item.ShowTitle = true;
        edit_item.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
        edit_item.Segments = new LeveledProgressBarSegment[] { new LeveledProgressBarSegment(System.Drawing.Color.FromArgb(0, 255, 0), 3), new LeveledProgressBarSegment(System.Drawing.Color.Yellow, 3), new LeveledProgressBarSegment(System.Drawing.Color.OrangeRed, 3) };
        edit_item.DoubleSided = false;
        return edit_item;
      }
    }

    public object Value => val;

    /// <summary>
    /// Returns false for null or for any node that is not an IndicatorTreeListNode. string.Compare
    /// treats two null strings as equal, so null descriptions, formats or units match each other.
    /// </summary>
    public override bool IsSame(AGInterfaces.CustomTreeListNode anotherNode) {
      var n = anotherNode as IndicatorTreeListNode;
      if (n == null) return false;
      return groupName == n.groupName && name == n.name && isGroup == n.isGroup && string.Compare(Description, n.Description) == 0 &&
        string.Compare(format, n.format) == 0 && string.Compare(unit, n.unit) == 0 && Min == n.Min && Max == n.Max && ID == n.ID && ParentID == n.ParentID;
    }

    /// <summary>
    /// Always null for group nodes. The setter ignores groups and null values, so assigning null
    /// never clears a value node's flag.
    /// </summary>
    public bool? Favorites {
      get {
        if (isGroup) return null;
        return _favorites;
      }
      set {
        if (isGroup) return;
        if (value.HasValue) _favorites = value.Value;
      }
    }
  }
}
