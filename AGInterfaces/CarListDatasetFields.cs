namespace AGInterfaces
{
    /// <summary>One row of the classic list of cars a report can bind to.</summary>
    public class CarListDatasetFields
    {
    }
}
