/*
 * Turns loading-log events into display format strings by matching each message's runtime type.
 * Each translator class handles a few event types. On a match it calls SetTranslatedFormatString
 * with one of its public Translatable string fields and returns true; otherwise it leaves the
 * message untouched and returns false. LogMessageTranslator chains several translators and stops
 * at the first that accepts a message, so the order they are passed in decides which one wins.
 * DelegateLogSink is a separate ILogger that forwards every Info message to a supplied delegate.
 */
#region

using AGInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using Settings = RennoNo.Module.Settings;
using DevExpress.XtraGrid.Columns;
using RennoNo.Module;
using RennoNo.UI.Module.Loading;
using LoadingTask = RennoNo.UI.Module.Loading.LoadingTask;

#endregion

/// <summary>
/// Adapts a delegate to ILogger. The constructor does not check the delegate for null, so a null
/// delegate only fails when Info is called.
/// </summary>
internal class DelegateLogSink : ILogger
{
    private readonly Action<RennoNo.UI.Module.LogMessageEventArgsBase> _LogAction;

    public DelegateLogSink(Action<RennoNo.UI.Module.LogMessageEventArgsBase> logAction)
    {
        _LogAction = logAction;
    }

    public virtual void Info(RennoNo.UI.Module.LogMessageEventArgsBase logMessage)
    {
        _LogAction(logMessage);
    }
}

namespace RennoNo.UI.Module
{
    public class LogMessageTranslator : ILogMessageTranslator
    {
        /// <summary>
        /// The order of this array is the order in which Translate tries the translators.
        /// </summary>
        private readonly ILogMessageTranslator[] _translators;

        /// <summary>
        /// ToArray copies the sequence once, so later changes to the source collection do not
        /// change the chain.
        /// </summary>
        public LogMessageTranslator(IEnumerable<ILogMessageTranslator> translators)
        {
            _translators = translators.ToArray();
        }

        /// <summary>
        /// The params array is stored as given, not copied, so a caller that passes its own array
        /// still shares it with this chain.
        /// </summary>
        public LogMessageTranslator(params ILogMessageTranslator[] translators)
        {
            _translators = translators;
        }

        public bool Translate(Module.LogMessageEventArgsBase logMessage)
        {
            // Any short-circuits: once one translator returns true, the rest are not called, so
            // the message is formatted only once. An empty chain returns false.
            return _translators.Any(t => t.Translate(logMessage));
        }
    }

    public class BasicLogMessageTranslator : ILogMessageTranslator
    {
        /// <summary>
        /// Format string with one placeholder. Only the format is handed to the message; nothing
        /// here fills in {0}.
        /// </summary>
        [Translatable]
        public string str_FileLoaded = "Загружен файл {0}";

        [Translatable]
        public string str_StartLoading = "Начата загрузка";
        [Translatable]
        public string str_GettingAccess = "Получение эксклюзивного доступа";
        [Translatable]
        public string str_AccessObtained = "Эксклюзивный доступ получен";

        /// <summary>
        /// Maps four loading-event types to their own strings. The type patterns also match
        /// subclasses of the listed types. A null result marks an unmatched type, so every miss
        /// leaves through the single check below.
        /// </summary>
        public virtual bool Translate(Module.LogMessageEventArgsBase logMessage)
        {
            string translatedStr;

            switch (logMessage)
            {
                case LoadingTask.FileLoadedLogMessageEventArgs _:
                    translatedStr = str_FileLoaded;
                    break;
                case LoadingTask.StartLoadingLogMessageEventArgs _:
                    translatedStr = str_StartLoading;
                    break;
                case LoadingTask.GettingExclusiveAccessLogMessageEventArgs _:
                    translatedStr = str_GettingAccess;
                    break;
                case LoadingTask.ExclusiveAccessObtainedLogMessageEventArgs _:
                    translatedStr = str_AccessObtained;
                    break;
                default:
                    translatedStr = null;
                    break;
            }

            if (translatedStr == null)
                return false;

            logMessage.SetTranslatedFormatString(translatedStr);

            return true;
        }
    }

    public class AttemptFailedLogMessageTranslator : ILogMessageTranslator
    {
        /// <summary>
        /// Contains Environment.NewLine, so the translated text spans two lines.
        /// </summary>
        [Translatable]
        public string str_AttemptFailed = "Не удалось загрузить файл" + Environment.NewLine + "Необходимо еще раз перепровести операцию загрузки";

        public bool Translate(Module.LogMessageEventArgsBase logMessage)
        {
            switch (logMessage)
            {
                case LoadingTask.AttemptFailedLogMessageEventArgs _:
                    logMessage.SetTranslatedFormatString(str_AttemptFailed);
                    return true;
                default:
                    return false;
            }
        }
    }

    public class EmptyFileLoadedLogMessageTranslator : ILogMessageTranslator
    {
        [Translatable]
        public string str_EmptyFileLoaded = "Получен пустой файл с диска {0}";

        public bool Translate(Module.LogMessageEventArgsBase logMessage)
        {
            switch (logMessage)
            {
                case LoadingTask.EmptyFileLoadedLogMessageEventArgs _:
                    logMessage.SetTranslatedFormatString(str_EmptyFileLoaded);
                    return true;
                default:
                    return false;
            }
        }
    }

    public class TaskEndedLogMessageTranslator : ILogMessageTranslator
    {
        [Translatable]
        public string str_LoadedFilesCount = "Количество загруженных файлов {0}";
        [Translatable]
        public string str_LoadingCompleted = "Загрузка завершена";
        [Translatable]
        public string str_LoadingCancelled = "Загрузка отменена";
        [Translatable]
        public string str_LoadingFailed = "Загрузка завершилась неудачей";

        /// <summary>
        /// Matches in two steps. First, TaskEndedLogMessageEventArgs gives access to
        /// LoadedFilesCount; then the same message is matched against three specific end types to
        /// choose the description. A TaskEnded message of any other subtype returns false, and the
        /// count string built for it is discarded.
        /// </summary>
        public virtual bool Translate(Module.LogMessageEventArgsBase logMessage)
        {
            switch (logMessage)
            {
                case LoadingTask.TaskEndedLogMessageEventArgs countEndedLogMessage:
                    // Unlike the other translators, this one fills in its placeholder itself
                    // rather than passing a raw format string.
                    string count = string.Format(str_LoadedFilesCount, countEndedLogMessage.LoadedFilesCount);

                    string descriptionStr;

                    switch (logMessage)
                    {
                        case LoadingTask.TaskCompletedLogMessageEventArgs _:
                            descriptionStr = str_LoadingCompleted;
                            break;
                        case LoadingTask.TaskCancelledLogMessageEventArgs _:
                            descriptionStr = str_LoadingCancelled;
                            break;
                        case LoadingTask.TaskFailedLogMessageEventArgs _:
                            descriptionStr = str_LoadingFailed;
                            break;
                        default: descriptionStr = null;
                            break;
                    }

                    if (descriptionStr == null)
                        return false;

                    // string.Join puts the separator between the two parts. For a completed task
                    // with LoadedFilesCount 3, the result is the completed text, then "... ", then
                    // the count text with 3 substituted.
                    logMessage.SetTranslatedFormatString(string.Join("... ", descriptionStr, count));

                    return true;
                default:
                    return false;
            }
        }
    }

    public partial class FileSizeLogMessageTranslator : ILogMessageTranslator
    {
        /// <summary>
        /// Two placeholders, {0} and {1}; their values come from elsewhere, since only the format
        /// is set here.
        /// </summary>
        [Translatable]
        public string str_FileSizeWarningMessage = "Размер файла {0} превышает {1} Мб";

        [Translatable]
        public string str_CheckFileSizeWarningMessage = "При проверке размера файла {0} произошла ошибка";

        /// <summary>
        /// Follows the same null-as-no-match pattern as BasicLogMessageTranslator.Translate.
        /// </summary>
        public virtual bool Translate(Module.LogMessageEventArgsBase logMessage)
        {
            string translatedStr;

            switch (logMessage)
            {
                case LoadingTask.FileSizeWarningLogMessageEventArgs _:
                    translatedStr = str_FileSizeWarningMessage;
                    break;
                case LoadingTask.CheckFileSizeWarningLogMessageEventArgs _:
                    translatedStr = str_CheckFileSizeWarningMessage;
                    break;
                default:
                    translatedStr = null;
                    break;
            }

            if (translatedStr == null)
                return false;

            logMessage.SetTranslatedFormatString(translatedStr);

            return true;
        }
    }
}
