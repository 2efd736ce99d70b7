using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;

using Microsoft.Win32.SafeHandles;

using RennoNo.UI.Module;

internal class WindowsFileCompressor : IFileCompressor {
    #region Constants

    /// <summary>
    /// Control code for FSCTL_SET_COMPRESSION.
    /// </summary>
    private const uint FsctlSetCompression = 0x9C040;

    #endregion

    #region External Methods

    //Comments have been ported from the C++ documentation: http://msdn2.microsoft.com/en-us/library/aa364560.aspx
    [SuppressUnmanagedCodeSecurity]
    [DllImport("kernel32.dll", EntryPoint = "DeviceIoControl", SetLastError = true)]
    // Sets the state of the compression attribute for a file or directory.
    private static extern Boolean DeviceIoControl(
      IntPtr hDevice,  // Handle to the directory or file.
      uint dwIoControlCode,  // FSCTL_SET_COMPRESSION
      ref Int16 lpInBuffer,  // Buffer that contains the new state for the compression attribute.
      UInt32 nInBufferSize,  // Size of the buffer for input.
      IntPtr lpOutBuffer,  // Null because this operation returns no output.
      UInt32 nOutBufferSize, // 0 because lpOutBuffer is null.
      ref UInt32 lpBytesReturned, // Number of bytes returned in output buffer.
      IntPtr lpOverlapped); // Null because we do not override synchronous I/O.

    #endregion

    /// <inheritdoc />
    public int Compress(String filePath, FileCompressionType compressionType) {
        // FileShare.None: the call fails if another handle to the file is open.
        using (var handle = File.Open(filePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None) ) {
            return this.Compress(handle, compressionType);
        }
    }

    /// <inheritdoc />
    public int Compress(FileStream stream, FileCompressionType compressionType) {
        SafeFileHandle handle = stream.SafeFileHandle;

        if(handle == null) {
            throw new Exception($"Unable to open file");
        }

        // The enum value is sent as the 16-bit compression state the control code expects, so its
        // values must match the Windows compression formats.
        var compressionWriteValue = (Int16) compressionType;
        UInt32 bytesReturned = 0;

        if(DeviceIoControl(
               handle.DangerousGetHandle(),
               FsctlSetCompression,
               ref compressionWriteValue,
               2,
               IntPtr.Zero,
               0,
               ref bytesReturned,
               IntPtr.Zero) == false) {
            // Failure is reported as the Win32 error code, not thrown; 0 means success.
            return Marshal.GetLastWin32Error();
        }
        return 0;
    }
}
