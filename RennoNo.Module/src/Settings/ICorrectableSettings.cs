namespace RennoNo.Module.Settings
{
    /// <summary>
    /// Settings that can check their values and bring wrong ones back into range.
    /// </summary>
    public interface ICorrectableSettings
    {
        bool IsCorrect();

        void Correct();
    }
}
