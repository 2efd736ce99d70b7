namespace AutoGRAPHMonitor {
    /// <summary>
    /// Immutable notification text; the file name and data item name are optional and default to
    /// null.
    /// </summary>
    public class PreparedMessage {
        /// <summary>
        /// Тема сообщения
        /// </summary>
        public readonly string Subject;
        /// <summary>
        /// Сообщение
        /// </summary>
        public readonly string Message;
        /// <summary>
        /// Имя файла
        /// </summary>
        public readonly string FileName;
        /// <summary>
        /// Имя параметра в списке вложения
        /// </summary>
        public readonly string DataItemName;
        
        public PreparedMessage(string subject, string message, string fileName = null, string dataItemName = null) {
            Subject = subject;
            Message = message;
            FileName = fileName;
            DataItemName = dataItemName;
        }

        public override string ToString() => $"Subject: {Subject} Message: {Message} FileName: {FileName} DataItemName: {DataItemName}";
    }
}
