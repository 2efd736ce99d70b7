using RennoNo.UI.Module;

/// <summary>
/// Interface de service de gestion des messages de log.
/// </summary>
internal interface ILogger
{
    /// <summary>
    /// Enregistre le message d'information.
    /// </summary>
    void Info(LogMessageEventArgsBase args);
}
