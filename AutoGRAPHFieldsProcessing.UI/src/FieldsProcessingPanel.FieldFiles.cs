namespace AutoGRAPHFieldsProcessing.UI
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;

    using AGInterfaces;

    public partial class FieldsProcessingPanel
    {
        /// <summary>Shows the progress of the calculation.</summary>
        private void SetProgress(int value)
        {
            pbProgress.EditValue = value;
        }

        /// <summary>
        ///     Writes the picture of a calculated field and its binding file into the module's data
        ///     folder under a new name, which the row keeps; when saving images is on, the picture is
        ///     also copied into the images folder of the settings. A row without a picture is left as it is.
        /// </summary>
        private void RenderReport(ProcessedField field, ElementType divideFactor)
        {
            if (field.FieldImage == null || field.BindingPoints == null || _ProgramDataDirectory == null)
                return;

            Directory.CreateDirectory(_ProgramDataDirectory);

            string filesName = string.Format("{0}_{1}_{2:N}", divideFactor, _pFields.Count, Guid.NewGuid());
            string path = Path.Combine(_ProgramDataDirectory, filesName);

            using (var picture = new Bitmap(field.FieldImage))
                picture.Save(path + ".jpg", ImageFormat.Jpeg);

            File.WriteAllText(path + ".xml",
                ReportProcessor(field.BindingPoints, field.GeofenceName, field.FieldImage.Height, _pFields.Count, filesName + ".jpg"));

            field.FilesName = filesName;

            if (moduleSettings != null && moduleSettings.SaveImages && !string.IsNullOrWhiteSpace(moduleSettings.ImagesFolderPath))
            {
                string folder = shellProvider.GetAbsoluteFileName(shellProvider.UserDataFolder, moduleSettings.ImagesFolderPath, false);
                Directory.CreateDirectory(folder);
                File.Copy(path + ".jpg", Path.Combine(folder, filesName + ".jpg"), true);
            }
        }

        /// <summary>
        ///     Stops a running calculation and deletes the temporary files of the calculated fields
        ///     when the module closes.
        /// </summary>
        internal void CloseSchollyPackage()
        {
            if (outOfMemoryErrorBackgroundWorker.IsBusy)
                outOfMemoryErrorBackgroundWorker.CancelAsync();

            DeleteTemporaryFiles();
        }
    }
}
