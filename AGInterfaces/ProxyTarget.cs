namespace AGInterfaces
{
    /// <summary>
    /// Kind of connection a proxy setting applies to.
    /// </summary>
    public enum ProxyTarget
    {
        Server,
        DataLoader,
        Internet,
        Other,
        GitRepositoryFileLink,
        TCP,
        AGPans,
        SyncServer,
        LoadFrom,
        Command,
        Authorization,
        Files,
        InternetMaps,
        ReferenceMapData,
        Server1,
        MapDownload,
        Messages,
        proxy,
        AutoGRAPH51,
        LocalNetwork,
        HTTP,
        HTTPS,
        FTP,
        NetBIOS,
        Remote,
        LoginForm,
        Download,
        Internal,
        AutoUpdate,
        gromada,
        gpp,
        updateAgControls,
        powersoft,
        autoGRAPH,
        setupEmail,
        Devices2,
        RemoteSupport,
        SchemeUpload,
        UserManager
    }
}
