namespace VeldaRel
{
    /// <summary>
    /// Which of a device's files the messaging polls: the messages it sent (not asked for) or the answers to those sent to it.
    /// </summary>
    public enum MessageFileType
    {
        NotAsked,
        Answered,
    }
}
