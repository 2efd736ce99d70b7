/*
 * Declares a player that sets its zero and current entries by time and starts or stops playback
 * through the shell.
 */
using System;
using System.Reflection;

namespace AGInterfaces.UI
{
    [Obfuscation(Exclude = true)]
    public interface IViewersPlayer : IAutoGRAPHModule, AGInterfaces.IViewersPlayer
    {
        void SetZeroEntry(IAutoGRAPHShell shellProvider, DateTime udt, Guid senderTSGuid);
        void SetCurrentEntry(IAutoGRAPHShell shellProvider, DateTime udt, Guid senderTSGuid);

        void Play(IAutoGRAPHShell shellProvider, bool bySettingStartPlaying);

        void Stop(IAutoGRAPHShell shellProvider);
    }
}
