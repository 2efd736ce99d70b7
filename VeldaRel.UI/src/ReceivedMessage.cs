/*
 * A received text message; it adds nothing to ChatMessage but its type.
 */
namespace VeldaRel.UI {
    public class ReceivedMessage : ChatMessage
    {
    }
}
