namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// A row of the tree of parameters a task condition can watch: its number and its parent's
    /// (-1 for a heading), the device parameter group it lies in, its caption, the parameter's name
    /// (empty for a heading) and its kind.
    /// </summary>
    public class TaskParameterItem
    {
        public TaskParameterItem(int id, int parentId, DeviceParametersGroup group, string caption, string name, TaskParameterType parameterType)
        {
            ID = id;
            ParentID = parentId;
            Group = group;
            Caption = caption;
            Name = name;
            ParameterType = parameterType;
        }

        public int ID { get; set; }

        public int ParentID { get; set; }

        public DeviceParametersGroup Group { get; set; }

        public string Caption { get; set; }

        public string Name { get; set; }

        public TaskParameterType ParameterType { get; set; }
    }
}
