/*
 * Holds static 16-byte key and IV arrays for the class LoginClient calls to decrypt received
 * session payloads.
 */
using System.Windows.Forms;
using System.IO.Ports;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using DevExpress.XtraEditors;
using System.Security.Cryptography;
using DevExpress.Utils;

internal static class PacketKeys
{
    private static readonly byte[] key = new byte[16];
    private static readonly byte[] iv = new byte[16];
}
