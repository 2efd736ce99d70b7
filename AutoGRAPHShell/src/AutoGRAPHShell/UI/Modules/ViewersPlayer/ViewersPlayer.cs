/*
 * Keeps several viewers' timeline positions in step. When one viewer's zero or current position
 * moves, its offset from that viewer's initial time is added to every other viewer's initial time,
 * clamped to that viewer's span, and sent back to the shell's viewers in one batch. The spans live
 * in rtsDict, which is rebuilt from the shell whenever the viewer group, the viewers or the time
 * span settings change, and is handed to the first panel that GetMyPanels returns. Play, Stop and
 * Close drive playback on that same panel.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.Modules.ViewersPlayer;
using AGInterfaces.UI;

namespace AutoGRAPHShell.UI.Modules.ViewersPlayer
{
    /// <summary>
    /// Player module that keeps the viewers' positions in step.
    /// </summary>
    public sealed class ViewersPlayer : AutoGRAPHShell.Modules.ViewersPlayer.ViewersPlayer, IViewersPlayer, AGInterfaces.UI.IAutoGRAPHModule
    {
        /// <inheritdoc />
        void AGInterfaces.UI.IAutoGRAPHModule.ServerLog(AGInterfaces.UI.IAutoGRAPHShell shellProvider, AGInterfaces.UI.ServerLog srvLog, HostSetting setting, Guid tdeGuid)
        {
    
        }

        /// <inheritdoc />
        public ModuleControl[] GetModuleControls(AGInterfaces.UI.IAutoGRAPHShell shellProvider, SettingsType type, ElementType element,
            ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
        {
            switch (type)
            {
                case SettingsType.Panel:
                    // The panel's callbacks send span selection to prStart, which sets zero
                    // entries, and position changes to prLazyStart, which sets current entries. A
                    // close request rebuilds the spans. The panel therefore moves the other
                    // viewers without touching rtsDict itself.
                    return new ModuleControl[]
                    {
                        new ViewersPlayerPanel()
                        {
                            Shell = shellProvider,
                            SpanSelected = this.prStart,
                            PositionChanged = this.prLazyStart,
                            CloseRequested = this.updateCurrTimeSpans
                        }
                    };
                case SettingsType.Individual: // the module's own settings, as the options window asks them
                    switch (element)
                    {
                        // Only the module's own options have an individual option sheet. Every other
                        // element, and every other settings type, gets null.
                        case ElementType.Options:
                            return new ModuleControl[] { new ViewersPlayerModIndOptSheet() };
                        default:
                            return null;
                    }
                    
                default:
                    return null;
            }
        }

        /// <inheritdoc />
        public override void InvalidSources(AGInterfaces.IAutoGRAPHShell shellProvider, SourceChangeType changeType, Guid senderTSGuid, bool playerSync, bool posAlreadyRestored, bool canPlay)
        {
            // Change types other than the two viewer cases are ignored.
            switch (changeType)
            {
                case SourceChangeType.ViewersGroupChanged:
                    // A group change only rebuilds the spans and moves no positions.
                    this.updateCurrTimeSpans(shellProvider);
                    break;
                case SourceChangeType.ViewersChanged:
                    // The spans are rebuilt first so that the entries set below are computed
                    // against the new set of viewers.
                    this.updateCurrTimeSpans(shellProvider);
                    // When playerSync is true the current position is left as it is, and only the
                    // zero position below is propagated.
                    if (!playerSync)
                    {
                        DateTime currentUDT = ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).Viewers.GetCurrentUDT(senderTSGuid);
                        // DateTime.MinValue from the shell means the sender has no current time,
                        // so nothing is moved.
                        if (currentUDT != DateTime.MinValue)
                        {
                            setCurrentEntry((AGInterfaces.UI.IAutoGRAPHShell)shellProvider, currentUDT, senderTSGuid, true, false, canPlay);
                        }
                    }
                    DateTime zeroUDT = ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).Viewers.GetZeroUDT(senderTSGuid);
                    if (zeroUDT != DateTime.MinValue)
                    {
                        // The zero entry is always reapplied after a viewers change, and passes
                        // posAlreadyRestored through to decide whether the sender itself is
                        // excluded.
                        setZeroEntry((AGInterfaces.UI.IAutoGRAPHShell)shellProvider, zeroUDT, senderTSGuid, true, false, posAlreadyRestored, canPlay);
                    }
                    break;
            }
        }

        /// <inheritdoc />
        public override void Close(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
            // The base class closes first, and then the panel's playback is stopped rather than
            // paused.
            base.Close(shellProvider);
            ModuleControl[] modControls = ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).GetMyPanels();
            // Only the first panel is checked, so GetMyPanels must return at least one element.
            if (modControls[0] is ViewersPlayerPanel)
            {
                (modControls[0] as ViewersPlayerPanel).StopPlayback();
            }
        }

        /// <inheritdoc />
        public override void FireChanges(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType types, ElementType element,
            PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            base.FireChanges(shellProvider, types, element, previousSettings, senderGuid);
            // HasFlag is used because types can combine several setting flags. Other setting
            // changes leave the spans alone.
            if (types.HasFlag(SettingsType.TimeSpanResolution) || types.HasFlag(SettingsType.TimeSpanInheritanceType))
            {
                updateCurrTimeSpans(shellProvider);
            }
        }

        /// <summary>
        /// Moves every other viewer's zero entry by delta from its own initial time and sends all
        /// of them in one SetZeroEntries call. The dts, posRestored and se arguments are passed
        /// through unchanged.
        /// </summary>
        private void prStart(AGInterfaces.IAutoGRAPHShell shellProvider, TimeSpan delta, Guid guid, bool dts, bool posRestored, Tuple<Guid, ReportTimeSpanAndType> se)
        {
            Dictionary<Guid, DateTime> servedSet = new Dictionary<Guid, DateTime>();
            // The viewer with the given guid is skipped, and so are viewers with no span. Passing
            // Guid.Empty skips none of the real viewers.
            foreach (var g in rtsDict.Where(e => e.Key != guid && e.Value != null))
            {
                // The new time is clamped to the viewer's span. For example, initDateTime 10:00
                // plus a 5-minute delta gives 10:05, which becomes 10:03 if the span ends at
                // 10:03.
                DateTime postPlayed = g.Value.initDateTime.Add(delta);
                if (postPlayed < g.Value.span.startDateTime) postPlayed = g.Value.span.startDateTime;
                else if (postPlayed > g.Value.span.endDateTime) postPlayed = g.Value.span.endDateTime;
                servedSet.Add(g.Key, postPlayed);
            }
            // No call reaches the shell when no other viewer qualifies.
            if (servedSet.Count > 0)
            {
                ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).Viewers.SetZeroEntries(servedSet, dts, posRestored, se);
            }
        }

        /// <summary>
        /// Same clamping as prStart, but the results are sent as current entries through
        /// SetCurrentEntries.
        /// </summary>
        private void prLazyStart(AGInterfaces.IAutoGRAPHShell shellProvider, TimeSpan delta, Guid guid, bool dts, bool posRestored, Tuple<Guid, ReportTimeSpanAndType> se)
        {
            Dictionary<Guid, DateTime> servedSet = new Dictionary<Guid, DateTime>();
            foreach (var g in rtsDict.Where(e => e.Key != guid && e.Value != null))
            {
                DateTime postPlayed = g.Value.initDateTime.Add(delta);
                if (postPlayed < g.Value.span.startDateTime) postPlayed = g.Value.span.startDateTime;
                else if (postPlayed > g.Value.span.endDateTime) postPlayed = g.Value.span.endDateTime;
                servedSet.Add(g.Key, postPlayed);
            }
            if (servedSet.Count > 0)
            {
                ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).Viewers.SetCurrentEntries(servedSet, dts, posRestored, se);
            }
        }

        /// <summary>
        /// Refreshes the current time spans and passes them to the panel.
        /// </summary>
        /// <param name="shellProvider">The IAutoGRAPHShell instance.</param>
        public void updateCurrTimeSpans(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
            ModuleControl[] modControls = ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).GetMyPanels();
            if (modControls[0] is ViewersPlayerPanel panel)
            {
                // rtsDict is replaced as a whole, using the panel's current range and multi mode.
                // The same dictionary is then given to the panel, so the module and the panel work
                // from one set of spans.
                this.rtsDict = ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).Viewers.GetCurrentTimeSpanAndZone(panel.PlayerRange, panel.MultiMode);
                (modControls[0] as ViewersPlayerPanel).SetTripZones(this.rtsDict);
            }
        }

        /// <summary>
        /// Starts the playing.
        /// </summary>
        /// <param name="shellProvider">The IAutoGRAPHShell instance.</param>
        /// <param name="bySettingStartPlaying">Should it start playing by setting start playing.</param>
        public void Play(AGInterfaces.UI.IAutoGRAPHShell shellProvider, bool bySettingStartPlaying)
        {
            // The individual settings come back as an array, and the first element is cast to
            // ModIndSettings. A false startPlaying blocks only the settings-driven start, while a
            // direct call always resumes.
            if (bySettingStartPlaying && !((ModIndSettings)((AGInterfaces.IAutoGRAPHShell)shellProvider).GetMySettings(SettingsType.ModuleIndividual, ElementType.TimeSpan)[0]).startPlaying)
            {
                return;
            }

            ModuleControl[] modControls = shellProvider.GetMyPanels();

            if (modControls[0] is ViewersPlayerPanel)
            {
                (modControls[0] as ViewersPlayerPanel).ResumePlayback();
            }
        }

        /// <summary>
        /// Stops the plaing.
        /// </summary>
        /// <param name="shellProvider">The IAutoGRAPHShell instance.</param>
        public void Stop(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
        {
            // This pauses playback so it can later be resumed by Play. Close uses StopPlayback
            // instead.
            ModuleControl[] modControls = shellProvider.GetMyPanels();
            if (modControls[0] is ViewersPlayerPanel)
            {
                (modControls[0] as ViewersPlayerPanel).PausePlayback();
            }
        }

        /// <summary>
        /// Sets the zero entry.
        /// </summary>
        /// <param name="shellProvider">The IAutoGRAPHShell instance.</param>
        /// <param name="udt">User datetime.</param>
        /// <param name="senderTSGuid">Sender's TimeSpan Guid.</param>
        /// <param name="forceNextTrip">if set to <c>true</c> [force next trip].</param>
        /// <param name="canPassFrame">Are these data can be passed to another ViewerPlayerPanel.</param>
        /// <param name="posAlreadyRestored">if set to <c>true</c> [pos already restored].</param>
        /// <param name="canPlay">if set to <c>true</c> [can play].</param>
        public void setZeroEntry(AGInterfaces.UI.IAutoGRAPHShell shellProvider, DateTime udt, Guid senderTSGuid, bool forceNextTrip, bool canPassFrame, bool posAlreadyRestored, bool canPlay)
        {
            if (shellProvider.GetMyPanels()[0] is ViewersPlayerPanel panel)
            {
                // The panel is positioned for the sender first, and only then are the other
                // viewers shifted.
                panel.SetTripPosition(udt, rtsDict, senderTSGuid, canPlay);
                // One entry is enough here because, when posAlreadyRestored is false, the sender
                // itself is included in the update.
                if (rtsDict != null && rtsDict.Count >= 1)
                {
                    // If the sender is not in rtsDict, trSel stays null and no other viewer is
                    // moved.
                    rtsDict.TryGetValue(senderTSGuid, out var trSel);
                    if (trSel != null)
                    {
                        // The delta is the sender's new time minus its initial time; for example,
                        // 12:10 minus 12:00 is 10 minutes. The dts flag is true only when
                        // forceNextTrip is set and the panel range is Frame. canPassFrame is sent
                        // as the posRestored argument.
                        prStart(shellProvider, udt - trSel.initDateTime, posAlreadyRestored ? senderTSGuid : Guid.Empty, forceNextTrip && panel.PlayerRange == TimeSpanType.Frame, canPassFrame, null);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the current entry.
        /// </summary>
        /// <param name="shellProvider">The IAutoGRAPHShell instance.</param>
        /// <param name="udt">User datetime.</param>
        /// <param name="senderTSGuid">Sender's TimeSpan Guid.</param>
        /// <param name="forceNextTrip">if set to <c>true</c> [force next trip].</param>
        /// <param name="canPassFrame">Are these data can be passed to another ViewerPlayerPanel.</param>
        /// <param name="canPlay">if set to <c>true</c> [can play].</param>
        public void setCurrentEntry(AGInterfaces.UI.IAutoGRAPHShell shellProvider, DateTime udt, Guid senderTSGuid, bool forceNextTrip, bool canPassFrame, bool canPlay)
        {
            if (shellProvider.GetMyPanels()[0] is ViewersPlayerPanel panel)
            {
                panel.SetTripStartOffset(udt, rtsDict, senderTSGuid, canPlay);
                // More than one entry is needed because prLazyStart always excludes the sender, so
                // a single entry would leave nothing to update.
                if (rtsDict != null && rtsDict.Count > 1)
                {
                    rtsDict.TryGetValue(senderTSGuid, out var trSel);
                    if (trSel != null)
                    {
                        // Unlike setZeroEntry, the sender is always excluded here, whatever its
                        // restore state.
                        prLazyStart(shellProvider, udt - trSel.initDateTime, senderTSGuid, forceNextTrip && panel.PlayerRange == TimeSpanType.Frame, canPassFrame, null);
                    }
                }
            }
        }

        /// <inheritdoc />
        public void SetZeroEntry(AGInterfaces.UI.IAutoGRAPHShell shellProvider, DateTime udt, Guid senderTSGuid)
        {
            // The interface call never forces the next trip or passes the frame. It treats the
            // position as already restored, which excludes the sender, and allows playback.
            setZeroEntry(shellProvider, udt, senderTSGuid, false, false, true, true);
        }

        /// <inheritdoc />
        public void SetCurrentEntry(AGInterfaces.UI.IAutoGRAPHShell shellProvider, DateTime udt, Guid senderTSGuid)
        {
            // Uses the same defaults as SetZeroEntry: no forced next trip, no frame passing, and
            // playback allowed.
            setCurrentEntry(shellProvider, udt, senderTSGuid, false, false, true);
        }
    }
}
