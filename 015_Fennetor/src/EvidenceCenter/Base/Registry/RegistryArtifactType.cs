namespace EvidenceCenter.Base.Registry
{
    /// <summary>
    /// Kind of a registry artifact; a registry node's key abstraction subtype holds it as an int.
    /// </summary>
    public enum RegistryArtifactType
    {
        Software,
        Timebomber,
        ExecutionTime,
        EndTime,
        SupportEnd,
        WirelessConfigured,
        TimelineItem,
        UserAssist,
        CachedProgramsList,
        MruItem,
        InstalledComponents,
        Download,
        PortableDevice,
        ActivePorts,
        AppPath,
        ApplicationResetItem,
        BootOptions,
        ClsidEntry,
        ComponentGroup,
        ComputerName,
        ContextMenuHandler,
        FileAssociation,
        FileAttribute,
        Font,
        HardwareKey,
        HardwareProfile,
        IoMassageStore,
        MobileDevice,
        RecoveryConsole,
        RegistryHiveSummary,
        RunProgram,
        SecurityPolicy,
        ServiceComponent,
        SystemConfiguration,
        TypedPath,
        UserProfile
    }
}
