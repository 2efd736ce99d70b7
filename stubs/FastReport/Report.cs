// Stand-in for FastReport (reporting engine), plain: a report keeps its template file (name, data sources,
// parameters, styles, script references) and the data registered on it; no engine lays out pages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace FastReport
{
    public class Report : Base, IDisposable
    {
        /// <summary>The designer editing this report, or null when none is open (none is, in the stand-in).</summary>
        public Design.Designer Designer { get; set; }

        /// <summary>The preview control a prepared report shows in.</summary>
        public Preview.PreviewControl Preview { get; set; }

        public StyleCollection Styles { get; } = new StyleCollection();
        public Data.Dictionary Dictionary { get; } = new Data.Dictionary();
        public ReportInfo ReportInfo { get; } = new ReportInfo();
        public List<Base> Pages { get; } = new List<Base>();
        public Data.ParameterCollection Parameters { get; } = new Data.ParameterCollection();
        public string[] ReferencedAssemblies { get; set; } = { "System.dll", "System.Drawing.dll", "System.Windows.Forms.dll", "System.Data.dll", "System.Xml.dll" };
        public Language ScriptLanguage { get; set; }
        public string ScriptText { get; set; } = string.Empty;
        public bool ConvertNulls { get; set; } = true;
        public string FileName { get; set; } = string.Empty;

        /// <summary>Whether the preview refreshes the report on its own (never, here).</summary>
        public bool NeedRefresh { get; set; }

        /// <summary>The template text the report was made from in a designer file.</summary>
        public string ReportResourceString { get; set; }

        /// <summary>What the last preparation produced; null before one.</summary>
        public Preview.PreparedPages PreparedPages { get; private set; }

        /// <summary>Lets go of what the last preparation produced.</summary>
        public void Dispose() => PreparedPages = null;

        public bool HasDialogs => Pages.OfType<Dialog.DialogPage>().Any();

        /// <summary>True when the last preparation was stopped by Abort.</summary>
        public bool Aborted { get; private set; }

        /// <summary>True while Prepare runs.</summary>
        public bool IsRunning { get; private set; }

        private bool abortRequested;

        /// <summary>The objects of the report: its pages and every band and object on them.</summary>
        public IEnumerable<Base> AllObjects
        {
            get
            {
                foreach (var page in Pages)
                {
                    yield return page;
                    if (!(page is ReportPage reportPage))
                        continue;
                    var bands = new List<BandBase> { reportPage.ReportTitle, reportPage.PageHeader, reportPage.PageFooter };
                    bands.AddRange(reportPage.Bands);
                    foreach (var band in Walk(bands.Where(b => b != null)))
                    {
                        yield return band;
                        foreach (var item in band.Objects)
                            yield return item;
                    }
                }
            }
        }

        private static IEnumerable<BandBase> Walk(IEnumerable<BandBase> bands)
        {
            foreach (var band in bands)
            {
                yield return band;
                var inner = new List<BandBase> { band.Child };
                if (band is GroupHeaderBand group)
                    inner.AddRange(new BandBase[] { group.NestedGroup, group.Data, group.GroupFooter });
                foreach (var child in Walk(inner.Where(b => b != null)))
                    yield return child;
            }
        }

        public Base FindObject(string name) => AllObjects.FirstOrDefault(o => o.Name == name);

        /// <summary>Applies the report's styles to its objects by their style names.</summary>
        public void ApplyStyles()
        {
            foreach (var component in AllObjects.OfType<ReportComponentBase>())
            {
                int index = component.Style == null ? -1 : Styles.IndexOf(component.Style);
                if (index >= 0)
                    component.ApplyStyle(Styles[index]);
            }
        }

        /// <summary>Registers the data under the name as an enabled data source (an existing one takes the new rows).</summary>
        public void RegisterData(IEnumerable data, string name)
        {
            var source = GetDataSource(name);
            if (source == null)
            {
                source = new Data.DataSourceBase { Name = name, Enabled = true };
                Dictionary.DataSources.Add(source);
            }
            source.SetData(data);
        }

        public Data.DataSourceBase GetDataSource(string name) => Dictionary.FindDataSource(name);

        public void SetParameterValue(string name, object value)
        {
            var parameter = Parameters.FindByName(name);
            if (parameter == null)
                Parameters.Add(parameter = new Data.Parameter { Name = name });
            parameter.Value = value;
        }

        public Data.Parameter GetParameter(string name) => Parameters.FindByName(name);

        public object GetParameterValue(string name) => Parameters.FindByName(name)?.Value;

        /// <summary>Empties the report: pages, data, parameters, styles and description.</summary>
        public void Clear()
        {
            PreparedPages = null;
            Pages.Clear();
            Dictionary.DataSources.Clear();
            Parameters.Clear();
            Styles.Clear();
            ReportInfo.Name = string.Empty;
            ScriptText = string.Empty;
        }

        public bool Prepare() => Prepare(false);

        /// <summary>
        /// "Prepares" the report: the data sources are read once (each walked to its end); no pages are laid out.
        /// Returns false when Abort was called.
        /// </summary>
        public bool Prepare(bool append)
        {
            IsRunning = true;
            Aborted = false;
            try
            {
                foreach (var source in Dictionary.DataSources.Where(s => s.Enabled))
                {
                    source.Init();
                    while (source.HasMoreRows && !abortRequested)
                        source.Next();
                }
                Aborted = abortRequested;
                if (!Aborted)
                {
                    PreparedPages = new Preview.PreparedPages(Dictionary.DataSources.Count(d => d.Enabled));
                    Preview?.Show(this);
                }
                return !Aborted;
            }
            finally
            {
                abortRequested = false;
                IsRunning = false;
            }
        }

        /// <summary>Shows the prepared report in its preview control, or in a window of its own without one.</summary>
        public void ShowPrepared()
        {
            if (Preview != null)
            {
                Preview.Show(this);
                return;
            }
            using (var form = new System.Windows.Forms.Form { Text = ReportInfo.Name })
            {
                var preview = new Preview.PreviewControl { Dock = System.Windows.Forms.DockStyle.Fill };
                form.Controls.Add(preview);
                preview.Show(this);
                form.ShowDialog();
            }
        }

        /// <summary>Runs the report script's method of that name; the stand-in runs no script.</summary>
        public void InvokeEvent(string name, object[] args)
        {
        }

        public bool Design() => Design(true);

        /// <summary>
        /// The report's designer, plain: a window with the template's text; OK takes the edited text (and saves it to
        /// the report's file when it has one). Returns whether the template was changed.
        /// </summary>
        public bool Design(bool modal)
        {
            var text = SaveToString();
            using (var form = new System.Windows.Forms.Form { Text = ReportInfo.Name, Width = 640, Height = 480 })
            {
                var box = new System.Windows.Forms.TextBox { Multiline = true, ScrollBars = System.Windows.Forms.ScrollBars.Both, Dock = System.Windows.Forms.DockStyle.Fill, Text = text };
                var ok = new System.Windows.Forms.Button { Text = "OK", DialogResult = System.Windows.Forms.DialogResult.OK, Dock = System.Windows.Forms.DockStyle.Bottom };
                form.Controls.Add(box);
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                if (form.ShowDialog() != System.Windows.Forms.DialogResult.OK || box.Text == text)
                    return false;
                string fileName = FileName;
                LoadFromString(box.Text);
                FileName = fileName;
                if (!string.IsNullOrEmpty(FileName))
                    Save(FileName);
                return true;
            }
        }

        public string SaveToString()
        {
            using (var stream = new MemoryStream())
            {
                Save(stream);
                return System.Text.Encoding.UTF8.GetString(stream.ToArray()).TrimStart('\uFEFF');
            }
        }

        /// <summary>Loads the template from its text (as Save writes it); a text that is no template throws FormatException.</summary>
        public void LoadFromString(string text)
        {
            XElement root;
            try
            {
                root = XElement.Parse(text);
            }
            catch (System.Xml.XmlException e)
            {
                throw new FormatException(e.Message, e);
            }
            using (var stream = new MemoryStream())
            {
                root.Save(stream);
                stream.Position = 0;
                Load(stream);
            }
        }

        public void Abort()
        {
            if (IsRunning)
                abortRequested = true;
        }

        /// <summary>Writes the report's data tables to the file through the export.</summary>
        public void Export(Export.ExportBase export, string fileName)
        {
            using (var stream = new FileStream(fileName, FileMode.Create))
                export.Export(this, stream);
        }

        public void Export(Export.ExportBase export, Stream stream) => export.Export(this, stream);

        /// <summary>Saves the template: description, script, references, data sources, parameters and styles.</summary>
        public void Save(string fileName)
        {
            using (var stream = new FileStream(fileName, FileMode.Create))
                Save(stream);
            FileName = fileName;
        }

        public void Save(Stream stream)
        {
            var styles = new MemoryStream();
            Styles.Save(styles);
            new XElement("Report",
                new XAttribute("ScriptLanguage", ScriptLanguage),
                new XAttribute("ReportInfo.Name", ReportInfo.Name ?? string.Empty),
                new XAttribute("ReportInfo.Description", ReportInfo.Description ?? string.Empty),
                new XAttribute("ReferencedAssemblies", string.Join(",", ReferencedAssemblies ?? new string[0])),
                new XElement("ScriptText", ScriptText ?? string.Empty),
                new XElement("Dictionary",
                    Dictionary.DataSources.Select(s => new XElement("DataSource", new XAttribute("Name", s.Name ?? string.Empty),
                        new XAttribute("Enabled", s.Enabled))),
                    Parameters.Select(p => new XElement("Parameter", new XAttribute("Name", p.Name ?? string.Empty),
                        new XAttribute("Value", p.Value?.ToString() ?? string.Empty)))),
                XElement.Parse(System.Text.Encoding.UTF8.GetString(styles.ToArray()).TrimStart('\uFEFF'))).Save(stream);
        }

        /// <summary>Loads a template saved by Save: the report is cleared first.</summary>
        public void Load(string fileName)
        {
            using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                Load(stream);
            FileName = fileName;
        }

        public void Load(Stream stream)
        {
            Clear();
            var root = XElement.Load(stream);
            if (root.Name != "Report")
                throw new FormatException("Not a report template.");
            ScriptLanguage = (Language)Enum.Parse(typeof(Language), (string)root.Attribute("ScriptLanguage") ?? "CSharp");
            ReportInfo.Name = (string)root.Attribute("ReportInfo.Name") ?? string.Empty;
            ReportInfo.Description = (string)root.Attribute("ReportInfo.Description") ?? string.Empty;
            var references = (string)root.Attribute("ReferencedAssemblies");
            if (references != null)
                ReferencedAssemblies = references.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            ScriptText = (string)root.Element("ScriptText") ?? string.Empty;
            var dictionary = root.Element("Dictionary");
            if (dictionary != null)
            {
                foreach (var e in dictionary.Elements("DataSource"))
                    Dictionary.DataSources.Add(new Data.DataSourceBase { Name = (string)e.Attribute("Name"), Enabled = (bool?)e.Attribute("Enabled") ?? true });
                foreach (var e in dictionary.Elements("Parameter"))
                    Parameters.Add(new Data.Parameter { Name = (string)e.Attribute("Name"), Value = (string)e.Attribute("Value") });
            }
            var styles = root.Element("Styles");
            if (styles != null)
            {
                var styleStream = new MemoryStream();
                styles.Save(styleStream);
                styleStream.Position = 0;
                Styles.Load(styleStream);
            }
        }
    }
}
