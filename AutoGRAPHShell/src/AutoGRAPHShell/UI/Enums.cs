/*
 * Small UI enums for import mode, popup severity, rename form mode and certificate trust
 * decisions.
 */
namespace AutoGRAPHShell.UI
{
    public enum ImportMode
    {
        /// <summary>
        /// Numbering starts at 1, so default(ImportMode), which is 0, matches no named member.
        /// </summary>
        Accessible = 1,
        FromFiles = 2
    }

    public enum PopupType
    {
        Info,
        Warning,
        Error
    }

    public enum SchemeRenameFormTypeEnum
    {
        SaveAs,
        Rename
    }

    public enum TrustCertificateResult
    {
        Rejected,
        TemporarilyTrusted,
        Trusted
    }
}
