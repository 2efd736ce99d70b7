/*
 * A received file message; the factory puts the file in Text.
 */
namespace VeldaRel.UI
{
    public class ReceivedFile : ChatMessage {
    }
}
