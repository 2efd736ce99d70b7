namespace AGInterfaces
{
    /// <summary>
    /// Settings that mend themselves after they were copied from another element.
    /// </summary>
    public interface ICopySettingsHandler
    {
        void Update();
    }
}
