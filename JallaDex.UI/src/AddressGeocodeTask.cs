/*
 * Runs an address search against an online geocoding service on a background worker and hands the
 * matching labelled points back through callbacks. Start packs the path, mode and source name into
 * a GeocodeArgs and launches a ProgressWorker, whose DoWork calls the static Geocode. On
 * completion the worker field is cleared, OnFinished(false) fires and OnCompleted gets the labels,
 * path and error state. Calling Start while a worker exists cancels that run, and the completion
 * handler restarts with the newest args. Two static wrappers load CSV data into a database file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Net;
using AddressBaseAga2;
using GeoClasses;
using TKCommon;

internal sealed class AddressGeocodeTask
{
    #region Constants

    internal const string FileExtension = ".aga2";

    #endregion

    #region Fields

    internal JallaDex.AddressMode Mode;

    /// <summary>
    /// Receives the labels (possibly null), the searched path, the error flag and the error
    /// message.
    /// </summary>
    internal FileListHandler OnCompleted;

    /// <summary>
    /// Raised with true when a fresh run is launched and with false when a run completes without
    /// cancellation.
    /// </summary>
    internal EnabledChangedHandler OnFinished;

    internal AGInterfaces.IAutoGRAPHShell Shell;

    /// <summary>
    /// Non-null while a run is in progress; Start uses this to choose between cancelling and
    /// launching.
    /// </summary>
    private ProgressWorker worker;

    private GeocodeArgs args;

    internal string SourceName = @"source_street_data.db";

    #endregion

    #region Internal Methods

    internal void Start(string path)
    {
        // Replaced before the cancel check so that the restart in BackgroundWorkerCompleted
        // searches the latest path rather than the cancelled one.
        args = new GeocodeArgs(path, Mode, SourceName);

        if (worker != null)
        {
            worker.RequestCancel();

            return;
        }

        OnFinished?.Invoke(true);

        worker = new ProgressWorker();
        worker.WorkerSupportsCancellation = true;
        worker.DoWork += (BackgroundWorkerDoWork);
        worker.RunWorkerCompleted += (BackgroundWorkerCompleted);
        worker.StartWork(args, 0);
    }

    /// <summary>
    /// Detaches the completion handler before cancelling, so the abandoned run neither restarts nor
    /// raises OnFinished or OnCompleted; clearing the field lets the next Start launch a fresh
    /// worker.
    /// </summary>
    internal void Finish()
    {
        if (worker == null)
        {
            return;
        }

        worker.RunWorkerCompleted -= this.BackgroundWorkerCompleted;

        worker.RequestCancel();

        worker = null;
    }

    internal void ReleaseShell()
    {
        Shell = null;
    }

    #endregion

    #region Private methods

    private static WebProxy GetWebProxy(AGInterfaces.IAutoGRAPHShell shell)
    {
        return ((AGInterfaces.UI.IAutoGRAPHShell) shell).ProxyProvider.CreateWebProxy(AGInterfaces.ProxyTarget.InternetMaps);
    }

    /// <summary>
    /// Runs on the worker thread and copies the LabelGroup into the args: groupName carries the
    /// error message, isEnabled the error flag and labels the results.
    /// </summary>
    private void BackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
    {
        GeocodeArgs work = (GeocodeArgs) e.Argument;

        LabelGroup myResultFind = Geocode(Shell, work.Mode, work.City, work.Path);

        work.ErrorMessage = myResultFind.groupName;
        work.HasError = myResultFind.isEnabled;
        work.Results = myResultFind.labels;

        e.Result = work;
    }

    private void BackgroundWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        bool isCancelled = (sender as ProgressWorker).CancellationRequested;

        // A cancel request here means Start was called again, so the old result is dropped and a
        // new worker runs with the current args; OnFinished is not raised, so listeners remain in
        // the busy state.
        if (isCancelled)
        {
            worker = new ProgressWorker();
            worker.DoWork += (BackgroundWorkerDoWork);
            worker.RunWorkerCompleted += (BackgroundWorkerCompleted);
            worker.WorkerSupportsCancellation = true;
            worker.StartWork(args, 0);

            return;
        }

        OnFinished?.Invoke(false);

        worker = null;

        GeocodeArgs result = (GeocodeArgs) e.Result;

        OnCompleted?.Invoke(result.Results, result.Path, result.HasError, result.ErrorMessage);
    }

    #endregion

    #region Static Methods

    /// <summary>
    /// Chooses a geocoder by mode, each given the shell's internet-maps proxy. Any exception is
    /// turned into a LabelGroup with isEnabled true and groupName set to the message. An unknown
    /// mode or a null or empty result gives null labels with no error.
    /// </summary>
    internal static LabelGroup Geocode(AGInterfaces.IAutoGRAPHShell shell, JallaDex.AddressMode mode, string cityRegion, string searchString)
    {
        GeoCoderItem[] geoCoderItems;
        IGeoCoder geoCoder;

        try
        {
            MapPointLabel[] foundObjects = null;

            switch (mode)
            {
                case JallaDex.AddressMode.Yandex:
                    geoCoder = new GeoCodingYandex(GetWebProxy(shell));
                    break;

                case JallaDex.AddressMode.Google:
                    geoCoder = new GeoCodingGoogle(GetWebProxy(shell));
                    break;

                case JallaDex.AddressMode.OpenStreetMaps:
                    geoCoder = new GeoCodingOSM(GetWebProxy(shell));
                    break;

                default:
                    geoCoder = null;
                    break;
            }

            if (geoCoder == null)
            {
                return new LabelGroup { labels = foundObjects };
            }

            var resultGeoCoderItems = geoCoder.Find(cityRegion, searchString);

            if (resultGeoCoderItems == null)
            {
                return new LabelGroup { labels = foundObjects };
            }

            geoCoderItems = resultGeoCoderItems.ToArray();

            if (geoCoderItems == null || geoCoderItems.Length == 0)
            {
                return new LabelGroup { labels = foundObjects };
            }

            List<MapPointLabel> getDatas = new List<MapPointLabel>();

            for (int i = 0; i < geoCoderItems.Length; i++)
            {
                var item = geoCoderItems[i];

                // Items without a point cannot be placed on the map, so they are skipped.
                if (item == null || item.Point == null)
                {
                    continue;
                }

                // Country and city items use only that name; otherwise city and address are
                // joined, e.g. City "Town" and Address "Main 1" give "Town, Main 1", and an empty
                // City gives just "Main 1". Items whose text ends up empty are skipped.
                string address = string.Empty;

                if (item.Kind == GeoCoderKind.Country)
                {
                    address = item.Country;
                }
                else if (item.Kind == GeoCoderKind.City)
                {
                    address = item.City;
                }
                else
                {
                    address =
                        string.IsNullOrEmpty(item.City)
                            ? string.Empty
                            : item.City + @", ";

                    address +=
                        string.IsNullOrEmpty(item.Address)
                            ? string.Empty
                            : item.Address;
                }

                if (string.IsNullOrEmpty(address))
                {
                    continue;
                }

                getDatas.Add(new MapPointLabel(address, item.City,
                    new PointDouble { Latitude = item.Point.Lat, Longitude = item.Point.Lng }));
            }

            // When no item survives, labels stay null rather than an empty array, matching the
            // early returns.
            if (getDatas.Count > 0)
            {
                foundObjects = getDatas.ToArray();
            }

            return new LabelGroup
            {
                labels = foundObjects
            };
        }
        catch (Exception ex)
        {
            return new LabelGroup
            {
                isEnabled = true,
                groupName = ex.Message
            };
        }
    }

    internal static bool LoadCsvFile(string filename, string dataBaseFName, CultureInfo cultureInf)
    {
        // Reads the CSV file and saves it to the database file, parsing with the given culture.
        return BaseLoader.LoadCSVFileAndSave(filename: filename, destFilename: dataBaseFName,
            cultureInfo: cultureInf);
    }

    internal static bool LoadCsvStream(System.IO.Stream stream, string fileName, string dataBaseFName, CultureInfo cultureInf)
    {
        return BaseLoader.LoadCSVFileAndSave(
            stream: stream,
            sourseFilename: fileName,
            destFilename: dataBaseFName,
            cultureInfo: cultureInf);
    }

    #endregion

    #region Nested types

    private class GeocodeArgs
    {
        internal string Path;

        internal MapPointLabel[] Results;

        internal bool HasError;

        internal string ErrorMessage;

        internal JallaDex.AddressMode Mode;

        /// <summary>
        /// This default is replaced by the constructor's city argument.
        /// </summary>
        internal string City = ResourceStringTable.GetString(16382);

        internal GeocodeArgs(string path, JallaDex.AddressMode mode, string city)
        {
            Path = path;
            City = city;
            Mode = mode;
        }
    }

    #endregion
}
