// Stand-in for FastReport (reporting engine): a group header: a condition, nested groups or its data band, and its footer.
namespace FastReport
{
    public class GroupHeaderBand : BandBase
    {
        public string Condition { get; set; }
        public SortOrder SortOrder { get; set; } = SortOrder.Ascending;
        public bool KeepWithData { get; set; }
        public GroupFooterBand GroupFooter { get; set; }
        public GroupHeaderBand NestedGroup { get; set; }
        public DataBand Data { get; set; }

        /// <summary>A nested group becomes this group's inner group.</summary>
        public void AddChild(Base child)
        {
            if (child is GroupHeaderBand group)
                NestedGroup = group;
            else if (child is DataBand data)
                Data = data;
            child.Parent = this;
        }
    }
}
