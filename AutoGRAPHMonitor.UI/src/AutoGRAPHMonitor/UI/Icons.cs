/*
 * Plays audio files through a per-path cache of NAudio output devices and readers, and defines
 * data holders for the monitor UI: element items with their images, parameter items, and a
 * container that looks parameters up by name. AudioPlayerCache guards its pool with one lock, so
 * GetPlayer and DisposeAll do not interleave, and a path whose sound is still playing reuses its
 * running device instead of starting again. The UI types take their values from the shell's
 * element and parameter descriptions when they are constructed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Threading;
using NAudio.Wave;

class AudioPlayerCache
{
    private readonly AGInterfaces.IAutoGRAPHShell shell;
    private readonly Object key = new Object();
    /// <summary>
    /// Maps a file path to the output device and reader last used for it; entries stay until
    /// DisposeAll clears the whole pool.
    /// </summary>
    private readonly Dictionary<string, PlayerEntry> pool = new Dictionary<string, PlayerEntry>();

    internal AudioPlayerCache(AGInterfaces.IAutoGRAPHShell shell)
        => this.shell = shell;

    internal void DisposeAll()
    {
        // Taking the same lock as GetPlayer keeps a player from being started while the pool is
        // being torn down.
        lock (key)
        {
            foreach (KeyValuePair<string, PlayerEntry> i in pool)
            {
                i.Value.FileReader.Dispose();
                i.Value.Output.Stop();
                i.Value.Output.Dispose();
            }
            pool.Clear();
        }
    }

    /// <summary>
    /// Starts the file at path and returns its output device, or null if the file does not exist. A
    /// path that is already playing gets its running device back without a restart, so repeated
    /// calls for one sound do not overlap it with itself.
    /// </summary>
    internal WaveOutEvent GetPlayer(string path)
    {
        if (!File.Exists(path))
            return null;

        lock (key)
        {
            PlayerEntry a;
            if (pool.TryGetValue(path, out a))
            {
                if (a.Output.PlaybackState == PlaybackState.Playing)
                    return a.Output;

                // A stopped or paused entry gets a fresh reader, so playback starts again from the
                // beginning; the old reader is disposed first.
                a.FileReader.Dispose();
                a.FileReader = new AudioFileReader(path);
            }
            else pool.Add(path, a = new PlayerEntry
            {
                Output = new WaveOutEvent(),
                FileReader = new AudioFileReader(path)
            });

            // Init runs for both new and reused entries because the reader has just been created
            // in either case.
            a.Output.Init(a.FileReader);
            a.Output.Play();

            return a.Output;
        }
    }

    /// <summary>
    /// Blocks the calling thread, polling every 100 ms, until the device returned by GetPlayer
    /// stops playing; it returns at once if the file is missing. If the path was already playing,
    /// this waits for that earlier playback to end.
    /// </summary>
    internal void PlayAndWait(string path)
    {
        WaveOutEvent i = this.GetPlayer(path);

        while (i != null)
        {
            if (i.PlaybackState == PlaybackState.Playing)
                Thread.Sleep(100); else
                return;
        }
    }

}

class PlayerEntry
{
    internal AudioFileReader FileReader;
    internal WaveOutEvent Output;
}

namespace AutoGRAPHMonitor.UI
{
    public class ElementItem
    {
        Guid _ID;
        string _Name;
        int _ImageID;
        string _ImageName;

        public readonly System.Drawing.Image ImageBig, ImageSmall;
        int _ImageHue;

        public Guid ID
        {
            get => this._ID;
            protected set => this._ID = value;
        }
        /// <summary>
        /// Empty when there is no source info or the source has no parent.
        /// </summary>
        public Guid ParentID => From?.Parent?.GUID ?? Guid.Empty;
        public string Name
        {
            get => this._Name;
            protected set => this._Name = value;
        }
        public int ImageID
        {
            get => this._ImageID;
            set => this._ImageID = value;
        }
        public string ImageName
        {
            get => this._ImageName;
            set => this._ImageName = value;
        }
        public int ImageHue
        {
            get => this._ImageHue;
            set => this._ImageHue = value;
        }

        public int SerialNo;

        public readonly AGInterfaces.GroupOrElementInfo From;

        /// <summary>
        /// With ei null, only ID, From and Name are set and the images stay null; the second
        /// constructor relies on this and then uses one image for both sizes.
        /// </summary>
        public ElementItem(AGInterfaces.GroupOrElementInfo from, ElementImage ei)
        {
            this.ID = from.GUID;
            this.From = from;
            this.Name = from.Name;

            if (ei != null)
            {
                this.ImageName = ei.ImageName;
                this.ImageBig = ei.ImageBig;
                this.ImageHue = ei.ImageHue;
                this.ImageSmall = ei.ImageSmall;
            }
        }
        public ElementItem(AGInterfaces.GroupOrElementInfo from, string imageName, int imageHue, System.Drawing.Image img) : this(from, null)
        {
            this.ImageName = imageName;
            this.ImageHue = imageHue;
            this.ImageBig = this.ImageSmall = img;
        }
    }
    public class ElementImage
    {
        public readonly string ImageName;
        public readonly int ImageHue;
        public readonly System.Drawing.Image ImageBig;
        public readonly System.Drawing.Image ImageSmall;

        public ElementImage(
            string imageName,
            int imageHue,
            System.Drawing.Image imageBig,
            System.Drawing.Image imageSmall
            )
        {
            this.ImageName = imageName;
            this.ImageHue = imageHue;
            this.ImageBig = imageBig;
            this.ImageSmall = imageSmall;
        }
    }

    public class ParmItem
    {
        string _ID;
        string _ParentID;
        string _Name;

        readonly string _Type;
        readonly string _Unit;

        internal readonly bool isOutputParm;

        public readonly AGInterfaces.DevPrmInfo parm;

        public string ID
        {
            get => this._ID;
            set => this._ID = value;
        }
        public string ParentID
        {
            get => this._ParentID;
            set => this._ParentID = value;
        }
        public string Name
        {
            get => this._Name;
            set => this._Name = value;
        }
        public string Type => this._Type;
        public string Unit => this._Unit;
        /// <summary>
        /// Picks between two resource strings depending on whether the item was created as the
        /// parameter itself.
        /// </summary>
        public string Kind => this.isOutputParm ? StringResourceCache.LookupString(15635) : StringResourceCache.LookupString(15633);

        internal ParmItem(AGInterfaces.DevPrmInfo parm, bool isPrmItSelf)
        {
            this.parm = parm;

            // A null parm leaves Type, Unit and the output flag at their defaults.
            if (parm == null) return;
            {
                this._Type = parm.returnType.ToString();
                this.isOutputParm = isPrmItSelf;
                this._Unit = parm.unit;
            }
        }
    }
    public class TreeParametersContainer
    {
        public readonly Dictionary<string, ParmItem> ParmsTabular;
        public readonly Dictionary<string, ParmItem> ParmsFinal;
        public readonly ParmItem[] TreeNodes;

        internal TreeParametersContainer(
            Dictionary<string, ParmItem> tabular,
            Dictionary<string, ParmItem> final,
            IEnumerable<ParmItem> treeNodes = null
            )
        {
            this.ParmsTabular = tabular;
            this.ParmsFinal = final;
            // TreeNodes stays null, not empty, when no nodes are given.
            this.TreeNodes = treeNodes != null ? System.Linq.Enumerable.ToArray(treeNodes) : null;
        }

        /// <summary>
        /// Returns null when name is not a key of ParmsTabular.
        /// </summary>
        public AGInterfaces.DevPrmInfo FindTabular(string name)
        {
            ParmItem t;
            if (!ParmsTabular.TryGetValue(name, out t))
                return null;

            return t.parm;
        }
        public AGInterfaces.DevPrmInfo FindFinal(string name)
        {
            // Scans the values one by one and matches on the name of each parameter viewed as a
            // group info; the dictionary keys are not used for this lookup.
            ParmItem res = System.Linq.Enumerable.FirstOrDefault(ParmsFinal.Values, t => ((AGInterfaces.DevPrmsGroupInfo)t.parm).name == name);

            if (res == null) return null;
            {
                return res.parm;
            }
        }
    }
}
