// Stand-in for FastReport (reporting engine): the common base of report objects.
namespace FastReport
{
    public class Base
    {
        public string Name { get; set; }

        public Base Parent { get; set; }

        public bool Visible { get; set; } = true;

        /// <summary>The report this object belongs to (walks up the parents).</summary>
        public Report Report
        {
            get
            {
                for (Base item = this; item != null; item = item.Parent)
                    if (item is Report report)
                        return report;
                return null;
            }
        }

        public virtual void Serialize(Utils.FRWriter writer)
        {
            writer.WriteStr("Name", Name);
        }

        public virtual void Deserialize(Utils.FRReader reader)
        {
            Name = reader.ReadStr("Name");
        }
    }
}
