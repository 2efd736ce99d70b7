/*
 * Turns a stream into one ElementsStore. GetBuffs splits it into len byte buffers, and each buffer
 * is deserialized with MsgPack or SharpSerializer as chosen by _isMsgPackDeserialization. Buffers
 * are handled in batches of at most Environment.ProcessorCount tasks, and progress goes to the
 * splash screen when one exists and to progressStatus otherwise. If a task faults, every buffer is
 * deserialized again on one thread, but a null result is rethrown instead. Results are combined in
 * buffer order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Classes.Storage;
using AutoGRAPHShell.Extenders;
using DryIoc;
using MsgPack.Serialization;

namespace AutoGRAPHShell.UI.Classes.Storage
{
    public class StorageHelper : global::AutoGRAPHShell.Classes.Storage.StorageHelper
    {
        protected MessagePackSerializer<ElementsStore> MsgPackSerializer;

        public StorageHelper()
        {
            MsgPackSerializer = MessagePackSerializer.Get<ElementsStore>(GlobalSettings.Container.Resolve<SerializationContext>());
        }

        public override ElementsStore ToElementsStore(Stream fs, IProgressStatus progressStatus, ref bool recompiling, List<string> recompLog)
        {
            byte[][] data = GetBuffs(fs, out int len);

            // A null status is replaced with a stub so the progress calls below need no null
            // checks.
            progressStatus = progressStatus ?? new ProgressStatusStub();

            if (AppState.SplashScreen != null) AppState.SplashScreen.progressMaximum = len;
            else progressStatus.Max = len;
            var el = new ElementsStore[len];
            LoadPortionMethod loadPortionMethod = _isMsgPackDeserialization ? (LoadPortionMethod)LoadPortionByMsgPack : LoadPortionBySharpSerializer;
            var isError = false;
            try
            {
                // With len 10 and 4 processors, takedAmount is 4, 4, then 2, and the batches start
                // at i = 0, 4 and 8.
                for (int i = 0, takedAmount; i < len; i += takedAmount)
                {
                    takedAmount = len - i;
                    if (takedAmount > Environment.ProcessorCount) takedAmount = Environment.ProcessorCount;
                    var threads = new Task<ElementsStore>[takedAmount];
                    for (int i1 = 0; i1 < threads.Length; i1++)
                    {
                        // The buffer is passed as task state, so each task gets its own element
                        // rather than reading the loop variables as they change.
                        threads[i1] = Task.Factory.StartNew(o => loadPortionMethod((byte[])o), data[i + i1]);
                    }
                    int j;
                    for (j = 0; j < threads.Length; j++)
                    {
                        var task = threads[j];
                        task.Wait();
                        if (task.IsFaulted)
                        {
                            var msg = "Ошибка при получении данных с одного из потоков: ";
                            var firstExc = task.Exception?.InnerExceptions.FirstOrDefault();
                            var exc = new Exception(msg + firstExc);
                            throw exc;
                        }
                        var result = task.Result;
                        if (result != null) el[i + j] = result;
                        else isError = true;
                    }
                    // Thrown only after every task in the batch has been awaited, and the catch
                    // rethrows it because isError is set.
                    if (isError) throw new Exception("В одном из потоков произошла ошибка или он вернул null!");

                    if (AppState.SplashScreen != null) AppState.SplashScreen.ProgressValue = i + j;
                    else progressStatus.Value = i + j;
                }
            }
            catch (Exception e)
            {
                if (isError)
                {
                    throw e;
                }
                // The fallback restarts from the first buffer, so buffers that were already loaded
                // are deserialized again.
                if (AppState.SplashScreen != null) AppState.SplashScreen.ProgressValue = 0;
                else progressStatus.Value = 0;
                recompLog?.Add("Ошибка при многопоточной десериализации, запуск однопоточной! \r\n");
                for (int i = 0; i < len; i++)
                {
                    ElementsStore result = loadPortionMethod(data[i]);
                    if (result != null) el[i] = result;
                    else throw new Exception("В одном из потоков произошла ошибка или он вернул null!");

                    if (AppState.SplashScreen != null) AppState.SplashScreen.ProgressValue = i;
                    else progressStatus.Value = i;
                }
            }

            // перекомпиляция базы на MsgPack
            if (!_isMsgPackDeserialization)
            {
                // Set through ref so the caller learns the store was not read as MsgPack.
                recompiling = true;
                recompLog?.Add("\r\nПроизводится перезапись базы аварийных событий \r\n");
            }

            return new ElementsStore(el);
        }
    }
}
