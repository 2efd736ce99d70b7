/*
 * Translate takes one log message and returns a bool result.
 */
namespace RennoNo.UI.Module
{
	public interface ILogMessageTranslator
	{
		bool Translate(LogMessageEventArgsBase logMessage);
	}
}
