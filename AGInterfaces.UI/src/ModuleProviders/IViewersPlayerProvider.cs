/*
 * Declares how a player reads and sets zero and current times for several sources at once, each
 * keyed by its Guid.
 */
#region

using System;
using System.Collections.Generic;
using AGInterfaces;
using DataLoader;

#endregion

namespace AGInterfaces.UI.ModuleProviders
{
  public interface IViewersPlayerProvider
  {
    Dictionary<Guid, ReportTimeSpanAndZone> GetCurrentTimeSpanAndZone(TimeSpanType type, MultiTimeSpanMode mode);
    DateTime GetZeroUDT(Guid senderTSGuid);
    DateTime GetCurrentUDT(Guid senderTSGuid);
    /// <summary>
    /// Both setters share this parameter list; skipInfo pairs a Guid with a ReportTimeSpanAndType.
    /// </summary>
    void SetZeroEntries(Dictionary<Guid, DateTime> udtDict, bool forceNextTrip, bool canPassFrame,
      Tuple<Guid, ReportTimeSpanAndType> skipInfo);
    void SetCurrentEntries(Dictionary<Guid, DateTime> udtDict, bool forceNextTrip, bool canPassFrame,
      Tuple<Guid, ReportTimeSpanAndType> skipInfo);
  }
}
