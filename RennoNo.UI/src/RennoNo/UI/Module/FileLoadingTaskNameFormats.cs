/*
 * Holds the display-name formats for file-loading tasks, such as loading the latest data for all
 * or some devices, for a period, or loading files. Each field is initialized from a string lookup
 * by numeric id and is marked [Translatable]. The three Last* variants start from the same lookup
 * id, so they hold identical text until something replaces them.
 */
using AGInterfaces;

namespace RennoNo.UI.Module
{
    public class FileLoadingTaskNameFormats
    {
        [Translatable]
        public string str_LoadingLastDataForAllDevicesTaskName = StringLookup.cud(30185);
        [Translatable]
        public string str_LoadingLastDataForSomeDevicesTaskNameSingular = StringLookup.cud(30159);
        [Translatable]
        public string str_LoadingLastDataForSomeDevicesTaskNameLast1 = StringLookup.cud(29988);
        [Translatable]
        public string str_LoadingLastDataForSomeDevicesTaskNameLast2_4 = StringLookup.cud(29988);
        [Translatable]
        public string str_LoadingLastDataForSomeDevicesTaskNameLast5_0 = StringLookup.cud(29988);
        [Translatable]
        public string str_LoadingPeriodAllDevicesTaskName = StringLookup.cud(30010);
        [Translatable]
        public string str_LoadingForPeriodTaskName = StringLookup.cud(30065);
        [Translatable]
        public string str_LoadingFilesTaskName = StringLookup.cud(29874);
    }
}
