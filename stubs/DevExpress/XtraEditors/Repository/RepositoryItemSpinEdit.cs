// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        /// <summary>When false the editor keeps whole numbers only.</summary>
        public bool IsFloatValue { get; set; } = true;
        /// <summary>Zero for both bounds means no limit.</summary>
        public decimal MaxValue { get; set; }
        public decimal MinValue { get; set; }
        /// <summary>The step of the Up/Down keys.</summary>
        public decimal Increment { get; set; } = 1m;
        public DevExpress.Utils.FormatInfo DisplayFormat { get; } = new DevExpress.Utils.FormatInfo();
        public DevExpress.Utils.FormatInfo EditFormat { get; } = new DevExpress.Utils.FormatInfo();

        /// <summary>Takes the item's settings, its bounds, step, length and whether it takes null too.</summary>
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (!(item is RepositoryItemSpinEdit source))
                return;
            IsFloatValue = source.IsFloatValue;
            MaxValue = source.MaxValue;
            MinValue = source.MinValue;
            Increment = source.Increment;
            MaxLength = source.MaxLength;
            AllowNullInput = source.AllowNullInput;
        }
    }
}
