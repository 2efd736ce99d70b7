/*
 * Saves an area's bitmap and a ".map" binding file into a configured folder, and deletes files in
 * that folder that no computed area or trip still names. Save builds both file names from the area
 * element's name, optionally prefixed with id + 1, and writes the two files. It then disposes the
 * bitmap and returns both paths. DeleteUnusedAreaMaps checks every file in the same folder against
 * the map and image file names stored on completed areas (area mode) or on trips (otherwise). It
 * records the paths it deleted back onto the arrays.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using AGInterfaces;

namespace AutoGRAPHShell.Classes
{
    public class AreaPolygonStore : IAreaPolygonStore
    {
        /// <summary>
        /// Errors are logged, not thrown, both for the whole pass and for each file.
        /// </summary>
        public void DeleteUnusedAreaMaps(DataArrays arrays)
        {
            var areaFolder = arrays.computeInfo.areaFolder;
            // A missing folder means there is nothing to clean up.
            if (!Directory.Exists(areaFolder))
            {
                return;
            }

            try
            {
                var filesInFolder = Directory.GetFiles(areaFolder);
                var deletedFiles = new List<string>();
                string[] unusedFiles;
                // A null reference list skips deletion entirely, while an empty list marks every
                // file as unused, because All over an empty sequence is true.
                if (arrays.computeInfo.areaMode)
                {
                    // A file is kept only if its path, exactly as Directory.GetFiles returns it,
                    // compares equal to a stored map or image file name as a whole string.
                    unusedFiles = arrays.completedAreasByArea != null
                        ? filesInFolder.Where(file => arrays.completedAreasByArea.All(implement =>
                            string.Compare(file, implement.MapFileName) != 0 &&
                            string.Compare(file, implement.ImgFileName) != 0)).ToArray()
                        : null;
                }
                else
                {
                    unusedFiles = arrays.tripsInfo != null
                        ? filesInFolder.Where(file => arrays.tripsInfo.All(trip =>
                            string.Compare(file, trip.areaMapFileName) != 0 &&
                            string.Compare(file, trip.areaImgFileName) != 0)).ToArray()
                        : null;
                }

                if (unusedFiles != null)
                {
                    for (var index = 0; index < unusedFiles.Length; index++)
                    {
                        var file = unusedFiles[index];
                        // Each deletion has its own try block, so a file that cannot be deleted
                        // does not stop the rest.
                        try
                        {
                            File.Delete(file);
                            deletedFiles.Add(file);
                        }
                        catch (Exception e)
                        {
                            GlobalSettings.LogError("Ошибка при удалении устаревшей карты для режима  " + e.Message);
                        }
                    }
                }

                // The field is assigned only when something was deleted, so otherwise it keeps its
                // earlier value.
                if (deletedFiles.Any())
                {
                    arrays.deletedAreaFiles = deletedFiles.ToArray();
                }
            }
            catch (Exception e)
            {
                GlobalSettings.LogError("Ошибка при удалении устаревшей карты для режима " + e.Message);
            }
        }

        /// <summary>
        /// Returns null when the format, folder, area element or bitmap is missing, or when the
        /// folder cannot be created.
        /// </summary>
        public AreaPolygonSaveResult Save(IAutoGRAPHShell shellProvider, Guid areaGuid, InitComputeInfo computeInfo, AreaInfo areaInfo,
            int? id)
        {
            var format = computeInfo.areaImageFormat;
            // A null image format turns saving off without logging anything.
            if (format == null)
            {
                return null;
            }

            if (string.IsNullOrWhiteSpace(computeInfo.areaFolder))
            {
                shellProvider.Logger.LogWarn("areaFolder is null");
                return null;
            }

            var area = shellProvider.GetElementNodeInfo(ElementType.Area, areaGuid);
            if (area == null)
            {
                shellProvider.Logger.LogError("Cannot handle bmp image of area: element info not found");
                return null;
            }

            var createFolder = true;
            if (!Directory.Exists(computeInfo.areaFolder))
            {
                try
                {
                    Directory.CreateDirectory(computeInfo.areaFolder);
                }
                catch (Exception e)
                {
                    createFolder = false;
                    shellProvider.Logger.LogError("Cannot create dir: " + e.Message);
                }
            }

            if (!createFolder)
            {
                return null;
            }

            // Only BMP, PNG and GIF have a suffix; any other format is rejected before anything is
            // written.
            string postFileType;
            if (format == ImageFormat.Bmp)
            {
                postFileType = ".img.bmp";
            }
            else if (format == ImageFormat.Png)
            {
                postFileType = ".img.png";
            }
            else if (format == ImageFormat.Gif)
            {
                postFileType = ".img.gif";
            }
            else
            {
                shellProvider.Logger.LogError("Cannot handle image: unexpected format ");
                return null;
            }

            try
            {
                if (areaInfo.BmpImage == null)
                {
                    shellProvider.Logger.LogError("Cannot save null bitmap");
                    return null;
                }

                string mapFileName;
                // For id 0 and an area named "Field" saved as PNG, this gives "1_Field", so the
                // files are "1_Field.map" and "1_Field.img.png".
                if (id != null)
                {
                    mapFileName = (id + 1) + "_" + area.Name;
                }
                else
                {
                    mapFileName = area.Name;
                }

                var baseName = Path.Combine(computeInfo.areaFolder, mapFileName);
                var baseMapFileName = baseName + ".map";
                var baseImgFileName = baseName + postFileType;

                // The binding text receives the bitmap size and the image file name without the
                // folder.
                var baseMapFileText =
                    computeInfo.initInfo.AreaCalculation.CreateBindingFileText(areaInfo.BindingPoints, mapFileName, areaInfo.BmpImage.Size,
                        mapFileName + postFileType);

                // The map and image writes are in separate try blocks, so a failure in one is
                // logged and does not prevent the other.
                try
                {
                    File.WriteAllText(baseMapFileName, baseMapFileText, System.Text.Encoding.GetEncoding(1251));
                }
                catch (Exception e)
                {
                    shellProvider.Logger.LogError("Cannot save gir map file: " + e.Message);
                }

                try
                {
                    areaInfo.BmpImage.Save(baseImgFileName, format);
                }
                catch (Exception e)
                {
                    shellProvider.Logger.LogError("Cannot save image: " + e.Message);
                }

                // The caller's bitmap is disposed and cleared once saving has been tried, whatever
                // the outcome. In a 32-bit process, two full collections around a wait for
                // finalizers release the bitmap's memory right away.
                areaInfo.BmpImage.Dispose();
                areaInfo.BmpImage = null;
                if (!Environment.Is64BitProcess)
                {
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                    GC.Collect();
                }

                var result = new AreaPolygonSaveResult(baseMapFileName, baseImgFileName);
                return result;
            }
            catch (Exception e)
            {
                shellProvider.Logger.LogError("Cannot save image: " + e.Message + " area: " + area.Name);
            }

            return null;
        }
    }
}
