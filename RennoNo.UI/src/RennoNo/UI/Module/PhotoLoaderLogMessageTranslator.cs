/*
 * Chooses the format text for each photo loader log message by the message's runtime type and
 * hands it over through SetTranslatedFormatString. The texts are public fields marked
 * Translatable, each filled from StringLookup.cud when the object is built, so a caller can
 * replace them before translating. Translate returns true when it set a format. It returns false
 * when the type has no case here or the chosen field is null, and the message is then left
 * unchanged. Translate is virtual, so a subclass may handle more types.
 */
using AGInterfaces;

namespace RennoNo.UI.Module
{
    public class PhotoLoaderLogMessageTranslator : ILogMessageTranslator
    {
        /// <summary>
        /// Each field starts from StringLookup.cud with a fixed key, and as public writable fields
        /// they can be changed per instance.
        /// </summary>
        [Translatable] public string str_NoSelectedDevices = StringLookup.cud(32634);
        [Translatable] public string str_NoAvailableServersOrNoRights = StringLookup.cud(32598);
        [Translatable] public string str_NoServersSupportingPhoto = StringLookup.cud(32389);
        [Translatable] public string str_ChoosePhotosToLoad = StringLookup.cud(32409);
        [Translatable] public string str_RequestingPhotoList = StringLookup.cud(32507);
        [Translatable] public string str_PhotoListLoaded = StringLookup.cud(32469);
        [Translatable] public string str_LoadingPhotos = StringLookup.cud(32266);
        [Translatable] public string str_PhotosLoaded = StringLookup.cud(32353);
        [Translatable] public string str_OperationWasCanceled = StringLookup.cud(32327);
        [Translatable] public string str_OperationCompleted = StringLookup.cud(32350);
        [Translatable] public string str_ConnectionMissing = StringLookup.cud(32170);
        [Translatable] public string str_ErrorHasOccured = StringLookup.cud(32146);

        public virtual bool Translate(LogMessageEventArgsBase logMessage)
        {
            // This stays null unless one of the cases below matches.
            string messageFormat = null;
            // The type patterns test the runtime type, and each message class here is sealed, so
            // at most one case matches and the order of the cases has no effect.
            switch (logMessage)
            {
                case NoSelectedDevicesLogMessageEventArgs _:
                    messageFormat = str_NoSelectedDevices;
                    break;
                case NoAvailableServersLogMessageEventArgs _:
                    messageFormat = str_NoAvailableServersOrNoRights;
                    break;
                case NoServersSupportingPhotoLogMessageEventArgs _:
                    messageFormat = str_NoServersSupportingPhoto;
                    break;
                case NoSelectedPhotoLogMessageEventArgs _:
                    messageFormat = str_ChoosePhotosToLoad;
                    break;
                case RequestingPhotoListLogMessageEventArgs _:
                    messageFormat = str_RequestingPhotoList;
                    break;
                case PhotoListLoadedLogMessageEventArgs _:
                    messageFormat = str_PhotoListLoaded;
                    break;
                case DownloadingPhotosLogMessageEventArgs _:
                    messageFormat = str_LoadingPhotos;
                    break;
                case PhotosDownloadedLogMessageEventArgs _:
                    messageFormat = str_PhotosLoaded;
                    break;
                case OperationCancelledLogMessageEventArgs _:
                    messageFormat = str_OperationWasCanceled;
                    break;
                case OperationCompletedLogMessageEventArgs _:
                    messageFormat = str_OperationCompleted;
                    break;
                case DeviceConnectionMissingLogMessageEventArgs _:
                    messageFormat = str_ConnectionMissing;
                    break;
                case ErrorHasOccuredLogMessageEventArgs _:
                    messageFormat = str_ErrorHasOccured;
                    break;
            }
            // A null here means no case matched or the matched field had been set to null, and the
            // message is then not touched.
            if (messageFormat == null)
            {
                return false;
            }
            // For example, a PhotoListLoadedLogMessageEventArgs receives str_PhotoListLoaded here.
            logMessage.SetTranslatedFormatString(messageFormat);
            return true;
        }
    }
}
