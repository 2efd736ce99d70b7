/*
 * A sent file message; the factory stores the file in Text.
 */
namespace VeldaRel.UI
{
    public class SentFile : ChatMessage {
    }
}
