// Plain stand-in for the maker's ServerProtocol: the kinds of the sections a scheme is stored in
// (the scheme's own file, its info file and security, and one section per kind of element). Only the
// names the code uses (some callers name the element sections in Russian: graphs, arrays, data, files;
// the scheme's file and info file go by several names, kept as aliases at the end); Unknown is the default.
namespace ServerProtocol.Universal.Version5.SchemeItems
{
    public enum SectionType
    {
        Unknown,
        Undefined,
        Common,
        SchemeContent,
        InfoContent,
        InformationCommon,
        Security,
        SecurityContent,
        Settings,
        Devices,
        DeviceSection,
        DevicesConfiguration,
        DevProfilesContents,
        VirtualDevicesSection,
        Drivers,
        Triggers,
        Schedulers,
        Conditions,
        Formulas,
        Formula,
        Expressions,
        Selectors,
        Variable,
        Tags,
        Items,
        Elements,
        Object,
        Folder,
        Array,
        Blocks,
        Canal,
        Analog,
        Digitals,
        Input,
        Output,
        FluidCategory,
        FluidsAssignment,
        Report,
        Maps,
        Messages,
        Shortcut,
        DataSources,
        GroupIndicators,
        JournalsContent,
        SensorsArchivesContent,
        SensorsCurrentDataContent,
        SchemeAnalogOscillogrammElements,
        SchemeAnalogSpectrumElements,
        SchemeControlEventsJournals,
        SchemeInformationJournalsElements,
        SchemeMeterJournals,
        RootSection,
        ProjectSection,
        DiagramSection,
        FileSection,
        SkinSection,
        TemplateSection,
        UserSection,
        Графики,
        Массивы,
        Данные,
        Файлы,

        // The scheme's own file and its info file under the other names the callers give them.
        Scheme = Common,
        SchemeStore = Common,
        Info = InformationCommon,
        SchemeFile = InformationCommon,
        SchemeInfo = InformationCommon,

        // The scheme's element kinds under the names the scheme's file name generator stores them by
        // (implements in .implements.agd files; tasks and geofences one file per element in their folders;
        // the rights window names the geofences' section Geofences).
        Implements = Triggers,
        Tasks = Schedulers,
        GeoFences = Conditions,
        Geofences = Conditions,

        // The five element sections (one file per element) under the names the scheme items storage
        // syncs them by: the scheme storage's tasks, geofences, devices, drivers and implements.
        Sounding = Tasks,
        Retest = GeoFences,
        Exploration = Devices,
        InfoElement = Drivers,
        Image = Implements,
    }
}
