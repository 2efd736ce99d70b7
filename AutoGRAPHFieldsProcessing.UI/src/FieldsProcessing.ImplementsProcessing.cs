/*
 * Turns each geofence's implement track points into ProcessedField results, yielded lazily one at
 * a time. Both methods look up the polygon with df and build its grid data with CreateTab. They
 * keep the untouched byte matrix, and each unit of work gets a fresh clone with cleared counters
 * before ProcessTrack draws its tracks onto it. That unit is a device in the first method, and one
 * implement of a device in the second. UpdateFieldImage then turns the filled matrix into a result
 * tagged with the geofence name and the device the pass covered, and cancellation is checked after
 * every track and before each yield.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Linq;
using KML;
using System.Windows.Forms;
using AGInterfaces;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;


namespace AutoGRAPHFieldsProcessing.UI
{
    public partial class FieldsProcessing
    {
        /// <summary>
        /// коллекция обработанных полигонов
        /// </summary>
        /// <param name="geoFenceImplements_cln">коллекция используемых полигонов</param>
        /// <param name="licenseOverhop">параметр перекрытия</param>
        /// <param name="licenseBinaryDifference">признак бинарной разницы</param>
        /// <param name="cancellationToken">токен отмены</param>
        /// <param name="Rp">отчёт о прогрессе</param>
        public IEnumerable<ProcessedField> ProcessingFieldsBasicDevicesImplements(ICollection<GeoFenceImplements> geoFenceImplements_cln, int licenseOverhop, bool licenseBinaryDifference, CancellationToken cancellationToken, ReportProgress Rp)
        {
            // The 80 progress units are shared evenly between geofences, so with 4 geofences each
            // gets 20. An empty collection never enters the loop, so the double division by zero
            // (infinity) is never used.
            double WeightProgress = 80 / (double)geoFenceImplements_cln.Count;
            // Counts finished geofences and is passed by value to ProcessTrack; a geofence skipped
            // by the null-polygon continue does not advance it.
            int statusBarPb_progress = 0;


            foreach (GeoFenceImplements geoFenceImplements in geoFenceImplements_cln)
            {
                KMLPolygon geoFencePolygon = df(geoFenceImplements.Guid);
                if (geoFencePolygon == null)
                    continue;



                var ofgeofenceData = CreateTab(geoFencePolygon);


                // A missing matrix ends the whole enumeration, not just this geofence, so later
                // geofences yield nothing.
                if (ofgeofenceData.Matrix == null)
                {
                    yield break;
                }



                DeviceImplements[] deviceImplements = geoFenceImplements.GetDevicesImplements();


                // Holds the matrix as CreateTab built it; every device pass works on a clone, so
                // this array stays untouched and can be copied again for the next device.
                byte[,] byteArr = ofgeofenceData.Matrix.Bytes;


                // Total points across all devices and implements of this geofence, paired with
                // countCyclePoints for progress. For example, devices with 100 and 50 points give
                // 150, and the second device's first track starts at 100.
                int implementTrackPoints = deviceImplements.SelectMany(o => o.Implements).SelectMany(p => p.TrackPoints).Count();
                int countCyclePoints = 0;

                // Each device is drawn on its own copy of the matrix, so each yielded result shows
                // only that device's coverage.
                foreach (DeviceImplements deviceImplementsIterator in deviceImplements)
                {
                    // восстановление байт-массива в БД

                    ofgeofenceData.Matrix.Bytes = (byte[,])byteArr.Clone();


                    // сброс данных в БД

                    ofgeofenceData.Matrix.ComplCntr = 0;
                    // The counters are cleared together with the bytes so totals from the previous
                    // device do not carry into this device's result.
                    ofgeofenceData.Matrix.OverCntr = 0;
                    ofgeofenceData.Matrix.OverCntrMax = 0;

                    dm();



                    foreach (ImplementTrackPoints implementTrackPoints1 in deviceImplementsIterator.Implements)
                    {
                        SetUnitsScale(implementTrackPoints1.Units, ofgeofenceData.Scale.Factor);

                        // The progress values are passed by value. countCyclePoints is advanced
                        // only after the call, so ProcessTrack sees the count of points done before this
                        // implement.
                        ProcessTrack(implementTrackPoints1, ofgeofenceData, licenseOverhop, licenseBinaryDifference,
                            WeightProgress, statusBarPb_progress, implementTrackPoints, countCyclePoints, cancellationToken, Rp);


                        countCyclePoints += implementTrackPoints1.TrackPoints.Length;

                        // Checked after each track, so a cancelled run yields no result for the
                        // device being drawn.
                        if (cancellationToken.IsCancellationRequested)
                            yield break;
                    }

                    // Repeated entries for one implement collapse to the first of each
                    // ImplementId, in first-seen order, so IDs A, A, B become the first A and B.
                    // This replaces the array on the device object taken from the input, so the
                    // caller's data changes too.
                    if (deviceImplementsIterator.Implements.Length > 1)
                        deviceImplementsIterator.Implements = deviceImplementsIterator.Implements.GroupBy(x => x.ImplementId).Select(x => x.FirstOrDefault()).ToArray();

                    ProcessedField processedFieldSingle = UpdateFieldImage(ofgeofenceData, licenseBinaryDifference);


                    // The result lists only this device, not every device of the geofence.
                    processedFieldSingle.DevicesImplements = new DeviceImplements[]{deviceImplementsIterator};

                    processedFieldSingle.GeofenceName = geoFencePolygon.Name;

                    if (cancellationToken.IsCancellationRequested)
                        yield break;


                    // Nothing in this method runs until the caller enumerates, and stopping
                    // enumeration early leaves the remaining devices and geofences unprocessed.
                    yield return processedFieldSingle;
                }

                statusBarPb_progress += 1;
            }
        }




        /// <summary>
        /// коллекция обработанных полигонов имплементов
        /// </summary>
        /// <param name="geoFenceImplements_cln">коллекция используемых полигонов</param>
        /// <param name="licenseOverhop">параметр перекрытия</param>
        /// <param name="licenseBinaryDifference">признак бинарной разницы</param>
        /// <param name="cancellationToken">токен отмены</param>
        /// <param name="ro">отчёт о прогрессе</param>
        public IEnumerable<ProcessedField> ProcessingFieldsImplements(ICollection<GeoFenceImplements> geoFenceImplements_cln, 
            int licenseOverhop, bool licenseBinaryDifference, CancellationToken cancellationToken, ReportProgress ro)
        {
            // Same even split of 80 progress units per geofence as in the per-device method.
            double WeightProgress = 80 / (double)geoFenceImplements_cln.Count;
            int statusBarPb_progress = 0;



            foreach (GeoFenceImplements geoFenceImplements in geoFenceImplements_cln)
            {
                KMLPolygon geoFencePolygon = df(geoFenceImplements.Guid);
                if (geoFencePolygon == null)
                    continue;



                var ofgeofenceData = CreateTab(geoFencePolygon);


                // As above, a missing matrix ends the whole enumeration rather than skipping one
                // geofence.
                if (ofgeofenceData.Matrix == null)
                {
                    yield break;
                }





                DeviceImplements[] deviceImplements = geoFenceImplements.GetDevicesImplements();


                // Source for the fresh clones, here restored once per implement group instead of
                // once per device.
                byte[,] byteArr = ofgeofenceData.Matrix.Bytes;


                int implementTrackPoints = deviceImplements.SelectMany(o => o.Implements).SelectMany(p => p.TrackPoints).Count();
                int countCyclePoints = 0;


                foreach (DeviceImplements deviceImplementsIterator in deviceImplements)
                {
                    // Groups keep first-seen order of ImplementId. All tracks of one implement on
                    // this device are drawn together on a fresh matrix, so one result is yielded
                    // per device and implement pair.
                    foreach (IGrouping<Guid, ImplementTrackPoints> implementTrackPoints_2 in deviceImplementsIterator.Implements.GroupBy(x => x.ImplementId))
                    {
                        // восстановление байт-массива в БД

                        ofgeofenceData.Matrix.Bytes = (byte[,])byteArr.Clone();



                        // сброс данных в БД

                        ofgeofenceData.Matrix.ComplCntr = 0;
                        ofgeofenceData.Matrix.OverCntr = 0;
                        ofgeofenceData.Matrix.OverCntrMax = 0;

                        dm();




                        foreach (ImplementTrackPoints implementTrackPoints_3 in implementTrackPoints_2)
                        {
                            SetUnitsScale(implementTrackPoints_3.Units, ofgeofenceData.Scale.Factor);

                            ProcessTrack(implementTrackPoints_3, ofgeofenceData, licenseOverhop, licenseBinaryDifference,
                                WeightProgress, statusBarPb_progress, implementTrackPoints, countCyclePoints, cancellationToken, ro);




                            // The progress count keeps accumulating across groups and devices
                            // within the geofence, while the matrix is reset for each group.
                            countCyclePoints += implementTrackPoints_3.TrackPoints.Length;

                            if (cancellationToken.IsCancellationRequested)
                                yield break;
                        }


                        // A new device object is built instead of reusing the input one, so each
                        // result lists a single implement and the input device's Implements array
                        // is left unchanged.
                        DeviceImplements deviceImplementsSingle = new DeviceImplements();

                        deviceImplementsSingle.Guid = deviceImplementsIterator.Guid;
                        deviceImplementsSingle.DeviceName = deviceImplementsIterator.DeviceName;
                        deviceImplementsSingle.DeviceRegNumber = deviceImplementsIterator.DeviceRegNumber;
                        deviceImplementsSingle.DeviceSerialNo = deviceImplementsIterator.DeviceSerialNo;
                        deviceImplementsSingle.GeoFenceTime = deviceImplementsIterator.GeoFenceTime;
                        // Only the group's first track entry is kept, although all of the group's
                        // tracks were drawn on the matrix.
                        deviceImplementsSingle.Implements = new ImplementTrackPoints[] { implementTrackPoints_2.FirstOrDefault() };




                        ProcessedField processedFieldSingle = UpdateFieldImage(ofgeofenceData, licenseBinaryDifference);

                        processedFieldSingle.DevicesImplements = new DeviceImplements[] { deviceImplementsSingle };
                        processedFieldSingle.GeofenceName = geoFencePolygon.Name;

                        if (cancellationToken.IsCancellationRequested)
                            yield break;


                        // Yielded lazily, one per implement group; abandoning enumeration here
                        // skips the remaining groups, devices and geofences.
                        yield return processedFieldSingle;
                    }
                }

                statusBarPb_progress += 1;
            }
        }
    }
}
