namespace VeldaRel
{
    /// <summary>
    /// What went wrong in the messaging with the driver displays (ErrorEventArgs.Error).
    /// </summary>
    public enum ErrorType
    {
        /// <summary>No device is chosen, or its server is not known.</summary>
        NullDevice,
        /// <summary>No connection is made to the device's server.</summary>
        LoaderNotFound,
        /// <summary>The server did not answer a list, a fetch or a write of files.</summary>
        FileList,
        /// <summary>A received file could not be saved.</summary>
        SaveFile,
        /// <summary>Files could not be deleted from the server.</summary>
        FileDeleting,
        /// <summary>A file to send could not be read.</summary>
        BytesReadingError,
        /// <summary>A message to a navigator could not be written.</summary>
        XmlSerializerError,
        /// <summary>A message from a navigator could not be read.</summary>
        XmlSerializerErrorInLoad,
    }
}
