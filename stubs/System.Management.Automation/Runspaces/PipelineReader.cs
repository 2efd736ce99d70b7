// Stand-in for System.Management.Automation (PipelineReader): what a pipeline wrote to one of its streams.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace System.Management.Automation.Runspaces
{
    public class PipelineReader<T>
    {
        private readonly Queue<T> items = new Queue<T>();

        internal void Write(T item)
        {
            lock (items)
                items.Enqueue(item);
        }

        public Collection<T> ReadToEnd()
        {
            lock (items)
            {
                var result = new Collection<T>(new List<T>(items));
                items.Clear();
                return result;
            }
        }
    }
}
