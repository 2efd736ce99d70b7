namespace AutoGRAPHFieldsProcessing.UI
{
    public partial class FieldsProcessing
    {
    }
}
