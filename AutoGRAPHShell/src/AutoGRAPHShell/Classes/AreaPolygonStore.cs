/*
 * Keeps area map files in the configured area folder: each area is saved as a text ".map" binding
 * file plus a raster image, and files that current results no longer reference are removed. Save
 * builds both paths from the area node's name, writes the binding text and the image, frees the
 * bitmap and returns both paths. DeleteUnusedAreaMaps checks every file in the same folder against
 * the map and image names held by either the by-area results or the trip results, depending on
 * areaMode, and deletes the rest. Most failures are logged and end in a null result or a skipped
 * file.
 */
using AGInterfaces;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;

namespace AutoGRAPHShell.Classes
{
    public class AreaPolygonStore : IAreaPolygonStore
    {
        /// <summary>
        /// A file is kept only if a stored map or image name equals its full path exactly,
        /// case-sensitively. Directory.GetFiles returns paths joined to the folder, which is the
        /// same form Save returns.
        /// </summary>
        public void DeleteUnusedAreaMaps(DataArrays arrays)
        {
            if (Directory.Exists(arrays.computeInfo.areaFolder))
            {
                try
                {
                    var allFiles = Directory.GetFiles(arrays.computeInfo.areaFolder);
                    var deleted = new List<string>();

                    // Despite its name, ignoreFiles holds the files to delete: those matching no
                    // entry. If the chosen collection is null, nothing is deleted. If it is empty,
                    // All is true for every file, so the whole folder is cleared.
                    var ignoreFiles = arrays.computeInfo.areaMode
                        ? (arrays.completedAreasByArea != null ? allFiles.Where(f => arrays.completedAreasByArea.All(area => string.Compare(f, area.MapFileName) != 0 && string.Compare(f, area.ImgFileName) != 0)).ToArray() : null)
                        : (arrays.tripsInfo != null ? allFiles.Where(f => arrays.tripsInfo.All(area => string.Compare(f, area.areaMapFileName) != 0 && string.Compare(f, area.areaImgFileName) != 0)).ToArray() : null);

                    if (ignoreFiles != null)
                    {
                        var files = ignoreFiles;
                        for (int i = 0; i < files.Length; i++)
                        {
                            string file = files[i];
                            try
                            {
                                // A failed delete is logged and the loop goes on, so one locked
                                // file does not stop the others from being removed.
                                File.Delete(file);
                                deleted.Add(file);
                            }
                            catch (Exception ex)
                            {
                                GlobalSettings.LogError("Не удаётся удалить файл " + ex.Message);
                            }
                        }
                    }
                    // deletedAreaFiles is assigned only when at least one file was removed;
                    // otherwise any earlier value is left as it was.
                    if (deleted.Any())
                        arrays.deletedAreaFiles = deleted.ToArray();
                }
                catch(Exception ex)
                {
                    GlobalSettings.LogError("error while DeleteUnusedAreaMaps " + ex.Message);
                }
            }
        }

        // Сохранить информацию о районе..
        public AreaPolygonSaveResult Save(IAutoGRAPHShell shellProvider, Guid areaGuid, InitComputeInfo computeInfo, AreaInfo areaInfo, int? id)
        {
            // A missing format returns null at once, without logging.
            if (computeInfo.areaImageFormat == null)
                return null;

            if (!string.IsNullOrWhiteSpace(computeInfo.areaFolder))
            {
                var area_info = shellProvider.GetElementNodeInfo(ElementType.Area, areaGuid);
                if (area_info != null)
                {
                    // If creating the folder fails, the save is skipped and the method falls
                    // through to return null.
                    var dir_exists = true;
                    if (!Directory.Exists(computeInfo.areaFolder))
                    {
                        try
                        {
                            Directory.CreateDirectory(computeInfo.areaFolder);
                        }
                        catch (Exception ex)
                        {
                            dir_exists = false;
                            shellProvider.Logger.LogError("Не удаётся создать дирректорию в " + ex.Message);
                        }
                    }
                    if (dir_exists)
                    {
                        string file_ext = null;
                        var file_format = computeInfo.areaImageFormat;

                        // Only Bmp, Png and Gif get an extension; any other format leaves file_ext
                        // null and is logged below.
                        switch (file_format)
                        {
                            // поддержка изображений Bmp
                            case ImageFormat _ when file_format == ImageFormat.Bmp:
                                file_ext = ".bmp";
                                break;

                            // поддержка изображений Png
                            case ImageFormat _ when file_format == ImageFormat.Png:
                                file_ext = ".png";
                                break;

                            // поддержка изображений Gif
                            case ImageFormat _ when file_format == ImageFormat.Gif:
                                file_ext = ".gif";
                                break;

                        }


                        if (file_ext != null)
                        {
                            try
                            {
                                if (areaInfo.BmpImage != null)
                                {


                                    // A one-based prefix is added when id is set, e.g. id 0 and
                                    // name "North" give "1. (b)_North", so the files become "1.
                                    // (b)_North.map" and "1. (b)_North.png" for Png.
                                    var name = id.HasValue ? (id.Value + 1) + ". (b)_" + area_info.Name : area_info.Name;

                                    var file_name = name;
                                    var file_path_without_ext = Path.Combine(computeInfo.areaFolder, file_name);
                                    var map_file = file_path_without_ext + ".map";
                                    var img_file = file_path_without_ext + file_ext;

                                    // The binding text names the image by file name only, not by
                                    // full path, and uses the bitmap size, so it must be built
                                    // before the bitmap is disposed.
                                    var map_text = computeInfo.initInfo.AreaCalculation.CreateBindingFileText(areaInfo.BindingPoints, file_name, areaInfo.BmpImage.Size, file_name + file_ext);
                                    try
                                    {
                                        // The map text is written as Windows-1251.
                                        File.WriteAllText(map_file, map_text, Encoding.GetEncoding(1251));
                                    }
                                    catch (Exception ex)
                                    {
                                        shellProvider.Logger.LogError("Не удаётся сохранить map-файл области " + ex.Message);
                                    }



                                    // The map write and the image save each have their own try, so
                                    // the image is still saved when the map write fails. The
                                    // result below is returned even if either write failed.
                                    try
                                    {
                                        areaInfo.BmpImage.Save(img_file, file_format);

                                    }
                                    catch (Exception ex)
                                    {
                                        shellProvider.Logger.LogError("Не удаётся сохранить изображение области " + ex.Message);
                                    }
                                    // The bitmap is disposed and cleared after saving, so calling
                                    // Save again with the same areaInfo logs a missing image and
                                    // returns null.
                                    areaInfo.BmpImage.Dispose();
                                    areaInfo.BmpImage = null; 
                                    // Only 32-bit processes force a full collection, wait for
                                    // finalizers and collect again.
                                    if (!Environment.Is64BitProcess)
                                    {
                                        GC.Collect();
                                        GC.WaitForPendingFinalizers();
                                        GC.Collect();
                                    }

                                    var res = new AreaPolygonSaveResult(map_file, img_file);
                                    return res;
                                }
                                else
                                {
                                    shellProvider.Logger.LogError("Не найдено изображение области. Сохранение невозможно");
                                }
                            }
                            catch (Exception ex)
                            {
                                shellProvider.Logger.LogError("Не удаётся сохранить изображение области " + ex.Message + " для области " + area_info.Name);
                            }
                        }
                        else
                        {
                            shellProvider.Logger.LogError("Параметры не содержат формат файлов изображений областей. Приостановка вычислений");
                        }

                    }
                }
                else
                {
                    shellProvider.Logger.LogError("Область не найдена в коллекции областей, возможно, она удалена. Сохранение невозможно");
                }
            }
            else
            {
                shellProvider.Logger.LogWarn("Ошибка параметров при сохранении изображения области.");
            }


            // Every path that does not reach the result above ends here, so callers must treat
            // null as meaning no files were recorded.
            return null;
        }
    }
}
