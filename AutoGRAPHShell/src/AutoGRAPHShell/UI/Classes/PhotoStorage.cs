/*
 * Reads camera photos from a folder tree under the configured photo root, laid out as serial
 * number, year, year-month and day. GetPhoto builds the day folder for one timestamp and returns
 * the bytes of the first file matching its time and camera, or null. EnumPhotoFiles walks each day
 * between two UTC times, skipping missing years or months, and keeps files whose parsed time falls
 * strictly inside the range.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AGInterfaces;
using AutoGRAPHShell.Classes;

namespace AutoGRAPHShell.UI.Classes
{
  public class PhotoStorage : AutoGRAPHShell.Classes.PhotoStorage
  {
    public PhotoStorage(GlobalSettings globalSettings) : base(globalSettings)
    {
    }

    public override byte[] GetPhoto(int serialNo, DateTime photoUDT,
      int cameraNum)
    {
      string basePhotoDir = this.getPhotoFolder;
      if (!string.IsNullOrWhiteSpace(basePhotoDir))
      {
        try
        {
          // The serial number is used as the folder name directly, with no SerialNoFormat applied.
          string photoFilePath = string.Format(@"{0}\{1}\{2:yyyy}\{2:yyyyMM}\{2:dd}",
            basePhotoDir, serialNo, photoUDT);

          if (Directory.Exists(photoFilePath))
          {
            // The pattern is the six-digit time, then the camera number padded to two digits
            // (camera 3 gives "03"); only the first match is read.
            FileInfo photoFileInf = new DirectoryInfo(photoFilePath).GetFiles(
              string.Format(@"{0:HHmmss}*{1:00}*.*", photoUDT, cameraNum),
              SearchOption.TopDirectoryOnly).FirstOrDefault();
            if (photoFileInf != null)
              return File.ReadAllBytes(photoFileInf.FullName);
          }
        }
        catch (Exception ex)
        {
          // Any exception is logged by message only and falls through to the null return.
          GlobalSettings.LogError(ex.Message);
        }
      }

      return null;
    }

    public override List<PhotoInfo> EnumPhotoFiles(int serialNo, DateTime sdUTC,
      DateTime edUTC, string SerialNoFormat)
    {
      List<PhotoInfo> resList = new List<PhotoInfo>();

      string photoDir = this.getPhotoFolder;
      if (string.IsNullOrEmpty(photoDir) || serialNo == 0)
        return resList;

      string baseDir = Path.Combine(photoDir, string.Format(SerialNoFormat, serialNo));
      // An empty or reversed range returns the empty list.
      if(!Directory.Exists(baseDir) || edUTC <= sdUTC)
        return resList;

      List<FileInfo> photoFilesInf = new List<FileInfo>();

      // Days are walked by date only, so partial first and last days are scanned; exact times are
      // filtered afterwards.
      DateTime cd = sdUTC.Date;
      DateTime ed = edUTC.Date;

      int prevYear = 0;
      int prevMonth = 0;
      string yearSubDir = null;
      string monthSubDir = null;
      
      while (cd <= ed)
      {
        // The null check forces the first pass; resetting prevMonth makes the month folder be
        // rebuilt in each new year.
        if (cd.Year != prevYear || yearSubDir == null)
        {
          yearSubDir = Path.Combine(baseDir, $"{cd:yyyy}");
          prevYear = cd.Year;
          prevMonth = 0;
          if (!Directory.Exists(yearSubDir))
          {
            // A missing year folder jumps straight to January 1 of the next year.
            cd = new DateTime(cd.Year, 1, 1).AddYears(1);
            continue;
          }
        }

        if (cd.Month != prevMonth || monthSubDir == null)
        {
          monthSubDir = Path.Combine(yearSubDir, $"{cd:yyyyMM}");
          prevMonth = cd.Month;
          if (!Directory.Exists(monthSubDir))
          {
            // A missing month folder jumps to the first day of the next month.
            cd = new DateTime(cd.Year, cd.Month, 1).AddMonths(1);
            continue;
          }
        }
        
        string dayDir = Path.Combine(monthSubDir, $"{cd:dd}");
        if (Directory.Exists(dayDir))
        {
          DirectoryInfo photoDayDirInf = new DirectoryInfo(dayDir);
          photoFilesInf.AddRange(photoDayDirInf.GetFiles(@"*.*",
            SearchOption.TopDirectoryOnly));
        }

        cd = cd.AddDays(1);
      }

      try
      {
        // Names that ParsePhotoFileName cannot turn into a PhotoInfo are dropped, and photos
        // exactly at sdUTC or edUTC are excluded.
        resList.AddRange(from e in photoFilesInf
            select PhotoInfo.ParsePhotoFileName(e.Name, e.FullName, serialNo)
          into photoInf
            where photoInf != null && photoInf.DT > sdUTC && photoInf.DT < edUTC
            select photoInf);
      }
      catch
      {
        // ignored
      }

      return resList;

    }

  }
}
