/*
 * Deserializes an ElementsStore from a stream that the base class splits into one byte buffer per
 * file, decoding the buffers in parallel batches with either the MessagePack or the
 * SharpSerializer portion loader, chosen by a base-class flag. Progress goes to the splash window
 * when one exists and otherwise to the supplied progress sink. If a batch throws before any buffer
 * has decoded to null, every buffer is decoded again one by one on the calling thread, and a null
 * result in either pass aborts the load. The decoded parts are merged into one ElementsStore.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using DryIoc;
using MsgPack.Serialization;

namespace AutoGRAPHShell.UI.Classes.Storage
{
    public class StorageHelper : AutoGRAPHShell.Classes.Storage.StorageHelper
    {
        /// <summary>
        /// Serializer for ElementsStore, built once per instance from the SerializationContext
        /// registered in the container.
        /// </summary>
        protected MessagePackSerializer<ElementsStore> MsgPackSerializer;

        public StorageHelper()
        {
            // Resolving through a scope built from the container's current scope takes the context
            // from whatever scope is active when the helper is constructed.
            MsgPackSerializer = MessagePackSerializer.Get<ElementsStore>(GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<SerializationContext>());
        }

        public override ElementsStore ToElementsStore(Stream fs, IProgressStatus progressStatus, ref bool recompiling, List<string> recompLog)
        {
            int filesCount;
            byte[][] buffers = base.GetBuffs(fs, out filesCount);
            if (progressStatus == null)
            {
                // A stub sink lets the rest of the method report progress without null checks.
                progressStatus = new ProgressStatusStub();
            }
            if (global::AppStartup.SplashWindow != null)
            {
                global::AppStartup.SplashWindow.maxProgress = filesCount;
            }
            else
            {
                progressStatus.Max = filesCount;
            }
            ElementsStore[] stores = new ElementsStore[filesCount];
            LoadPortionMethod loadPortion;
            if (_isMsgPackDeserialization)
            {
                loadPortion = new LoadPortionMethod(base.LoadPortionByMsgPack);
            }
            else
            {
                loadPortion = new LoadPortionMethod(base.LoadPortionBySharpSerializer);
            }
            bool failed = false;
            try
            {
                int index = 0;
                while (index < filesCount)
                {
                    // A batch holds at most one task per processor, e.g. 10 buffers on 4
                    // processors run as batches of 4, 4 and 2.
                    int batchSize = filesCount - index;
                    if (batchSize > Environment.ProcessorCount)
                    {
                        batchSize = Environment.ProcessorCount;
                    }
                    Task<ElementsStore>[] tasks = new Task<ElementsStore>[batchSize];
                    for (int k = 0; k < tasks.Length; k++)
                    {
                        // The buffer is passed as task state instead of being captured, because
                        // the for-loop variable k is shared across iterations and index is
                        // advanced below, so a closure could read the wrong buffer.
                        tasks[k] = Task.Factory.StartNew(bytes => loadPortion((byte[])bytes), (object)buffers[index + k]);
                    }
                    int taskIndex = 0;
                    while (taskIndex < tasks.Length)
                    {
                        Task<ElementsStore> task = tasks[taskIndex];
                        // Results are collected in start order, and index advances together with
                        // taskIndex, so stores[index] lines up with the buffer that task was
                        // given.
                        task.Wait();
                        if (task.IsFaulted)
                        {
                            throw new Exception(StringResolver.Decode("", 57836) + task.Exception?.InnerExceptions.FirstOrDefault());
                        }
                        ElementsStore result = task.Result;
                        if (result != null)
                        {
                            stores[index] = result;
                        }
                        else
                        {
                            // A null result is only recorded here, so the rest of the batch is
                            // still awaited before the load is aborted.
                            failed = true;
                        }
                        taskIndex++;
                        index++;
                    }
                    if (failed)
                    {
                        throw new Exception(StringResolver.Decode("", 60334));
                    }
                    if (global::AppStartup.SplashWindow != null)
                    {
                        global::AppStartup.SplashWindow.Progress = index;
                    }
                    else
                    {
                        progressStatus.Value = index;
                    }
                }
            }
            catch (Exception ex)
            {
                // A null-result failure is rethrown as is. Any other error, such as a faulted
                // task, falls through to the sequential retry.
                if (failed)
                {
                    throw ex;
                }
                if (global::AppStartup.SplashWindow != null)
                {
                    global::AppStartup.SplashWindow.Progress = 0;
                }
                else
                {
                    progressStatus.Value = 0;
                }
                if (recompLog != null)
                {
                    recompLog.Add(StringResolver.Decode("", 61402));
                }
                // The retry decodes every buffer again from the first, overwriting results from
                // batches that had already succeeded.
                for (int j = 0; j < filesCount; j++)
                {
                    ElementsStore store = loadPortion(buffers[j]);
                    if (store != null)
                    {
                        stores[j] = store;
                    }
                    else
                    {
                        throw new Exception(StringResolver.Decode("", 60334));
                    }
                    if (global::AppStartup.SplashWindow != null)
                    {
                        global::AppStartup.SplashWindow.Progress = j;
                    }
                    else
                    {
                        progressStatus.Value = j;
                    }
                }
            }
            // Data loaded through the SharpSerializer path is flagged for recompiling and noted in
            // the log.
            if (!_isMsgPackDeserialization)
            {
                recompiling = true;
                recompLog?.Add(StringResolver.Decode("", 62042));
            }
            return new ElementsStore(stores);
        }
    }
}
