using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// What the device selector asks the handler for its viewers: the device's routes, the bands of a grid of its
    /// parameters and the columns of a stage (a run of records) of its arrays.
    /// </summary>
    public partial class DeviceDataHandler
    {
        /// <summary>The routes stored for the device (SetDevPrmsRoutes); empty when it has none.</summary>
        public virtual DevPrmsRouteInfo[] GetDevPrmsRouteInfoArray(IAutoGRAPHShell shellProvider, Guid guid)
        {
            List<DevPrmsRouteInfo> routes;
            return devPrmsRoutes.TryGetValue(guid, out routes) ? routes.ToArray() : new DevPrmsRouteInfo[0];
        }

        /// <summary>
        /// A band per group (its parameters the bands below it) and per parameter outside groups; each parameter's
        /// width is its column width scaled so that all of them fill columnsWidth, a group's the sum of its parameters'.
        /// </summary>
        public virtual AGBandInfo[] GetDevPrmBands(IAutoGRAPHShell shellProvider, DevPrmsGroupInfo[] devPrmsGroupInfoArray, float columnsWidth)
        {
            if (devPrmsGroupInfoArray == null)
                return new AGBandInfo[0];
            DevPrmsGroupInfo[] groups = devPrmsGroupInfoArray.Where(g => g != null).ToArray();
            IEnumerable<DevPrmInfo> prms = groups.SelectMany(g => g is DevPrmInfo single ? new[] { single } : (g.devPrmInfoArray ?? new DevPrmInfo[0]).Where(p => p != null));
            float total = prms.Sum(p => (float)Math.Max(p.columnWidth, 0));
            float scale = total > 0 ? columnsWidth / total : 0;
            Func<DevPrmInfo, AGBandInfo> prmBand = p => new AGBandInfo { name = p.name, caption = p.caption, width = Math.Max(p.columnWidth, 0) * scale };
            var bands = new List<AGBandInfo>();
            foreach (DevPrmsGroupInfo group in groups)
            {
                if (group is DevPrmInfo prm)
                {
                    bands.Add(prmBand(prm));
                    continue;
                }
                AGBandInfo[] children = (group.devPrmInfoArray ?? new DevPrmInfo[0]).Where(p => p != null).Select(prmBand).ToArray();
                bands.Add(new AGBandInfo { name = group.name, caption = group.caption, width = children.Sum(c => c.width), children = children });
            }
            return bands.ToArray();
        }

        /// <summary>
        /// The tabular columns of the arrays from record startPos to record endPos (both kept within the records);
        /// null when the arrays have no columns or the run holds no record. With findUsingValues, a record whose value
        /// the file didn't set (its flags, in the column after the parameter's, lack Setted) takes the value in use: the
        /// last one set at or before it.
        /// </summary>
        public virtual Array[] GetStageArray(IAutoGRAPHShell shellProvider, int startPos, int endPos, DataArrays arrays, bool findUsingValues)
        {
            if (arrays?.tabular == null)
                return null;
            int count = arrays.tabular.Where(c => c != null).Select(c => c.Length).DefaultIfEmpty(0).Max();
            startPos = Math.Max(startPos, 0);
            endPos = Math.Min(endPos, count - 1);
            if (endPos < startPos)
                return null;
            int length = endPos - startPos + 1;
            var stage = new Array[arrays.tabular.Length];
            for (int i = 0; i < arrays.tabular.Length; i++)
            {
                Array column = arrays.tabular[i];
                if (column == null || column.Length < endPos + 1)
                    continue;
                stage[i] = Array.CreateInstance(column.GetType().GetElementType(), length);
                Array.Copy(column, startPos, stage[i], 0, length);
            }
            if (!findUsingValues)
                return stage;
            IEnumerable<DevPrmInfo> prms = (arrays.tabularPrmsGroupInfoArray ?? new DevPrmsGroupInfo[0]).Where(g => g != null)
                .SelectMany(g => g is DevPrmInfo single ? new[] { single } : (g.devPrmInfoArray ?? new DevPrmInfo[0]).Where(p => p != null));
            foreach (DevPrmInfo prm in prms)
            {
                int index = prm.creationIndex;
                if (index < 0 || index + 1 >= arrays.tabular.Length || stage[index] == null || stage[index + 1] == null)
                    continue;
                Array values = arrays.tabular[index];
                Array flags = arrays.tabular[index + 1];
                int lastSet = -1;
                for (int pos = startPos; pos >= 0; pos--)
                {
                    if (IsSetted(flags, pos))
                    {
                        lastSet = pos;
                        break;
                    }
                }
                for (int k = 0; k < length; k++)
                {
                    int pos = startPos + k;
                    if (IsSetted(flags, pos))
                        lastSet = pos;
                    else if (lastSet >= 0)
                        stage[index].SetValue(values.GetValue(lastSet), k);
                }
            }
            return stage;
        }

        private static bool IsSetted(Array flags, int pos)
        {
            object flag = flags.GetValue(pos);
            return flag != null && (Convert.ToInt32(flag) & (int)ValueUpdateType.Setted) != 0;
        }

        DevPrmsRouteInfo[] AGInterfaces.IDeviceDataHandler.GetDevPrmsRouteInfoArray(AGInterfaces.IAutoGRAPHShell shellProvider, Guid guid)
            => GetDevPrmsRouteInfoArray((IAutoGRAPHShell)shellProvider, guid);

        AGBandInfo[] AGInterfaces.IDeviceDataHandler.GetDevPrmBands(AGInterfaces.IAutoGRAPHShell shellProvider, DevPrmsGroupInfo[] devPrmsGroupInfoArray, float columnsWidth)
            => GetDevPrmBands((IAutoGRAPHShell)shellProvider, devPrmsGroupInfoArray, columnsWidth);

        Array[] AGInterfaces.IDeviceDataHandler.GetStageArray(AGInterfaces.IAutoGRAPHShell shellProvider, int startPos, int endPos, DataArrays arrays, bool findUsingValues)
            => GetStageArray((IAutoGRAPHShell)shellProvider, startPos, endPos, arrays, findUsingValues);
    }
}
