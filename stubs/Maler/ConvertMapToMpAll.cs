// Stand-in for the maker's Maler library (vector maps): the conversion settings of a folder's layer files, kept in a
// text file in code page 1251, one layer a line (ConvertMapToMp.ToString): name, figure kind, object kind, label
// column, separated by tabs.
using System;
using System.Collections.Generic;
using System.IO;

namespace Maler
{
    public class ConvertMapToMpAll
    {
        public List<ConvertMapToMp> ConvertMapToMps = new List<ConvertMapToMp>();

        /// <summary>The settings the file holds; none (and no error) where there is no file; an error for a line that can't be read.</summary>
        public static MapToMpResult LoadFromTxt(string path)
        {
            MapToMpResult result = new MapToMpResult();
            if (!File.Exists(path))
                return result;
            try
            {
                ConvertMapToMpAll all = new ConvertMapToMpAll();
                foreach (string line in File.ReadAllLines(path, System.Text.Encoding.GetEncoding(1251)))
                {
                    if (line.Trim().Length == 0)
                        continue;
                    string[] parts = line.Split('\t');
                    all.ConvertMapToMps.Add(new ConvertMapToMp(parts[0], (TypeGeoObject)Enum.Parse(typeof(TypeGeoObject), parts[1]), int.Parse(parts[2]))
                    {
                        IndexLabel = parts.Length > 3 ? int.Parse(parts[3]) : -1
                    });
                }
                result.ConvertMapToMpAll = all;
            }
            catch (Exception ex)
            {
                result.IsError = true;
                result.Message = ex.Message;
            }
            return result;
        }
    }
}
