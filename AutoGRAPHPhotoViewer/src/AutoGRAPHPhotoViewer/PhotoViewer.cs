/*
 * The shell reaches PhotoViewer through IAutoGRAPHModule, yet most of its members have empty
 * bodies or return null. Its only concrete output is a fresh ElmIndSettings, which it offers for
 * system-level form settings. ElmIndSettings holds a list of CameraInfo entries, each giving a
 * camera number, bounds and rotation, plus two display flags that start as true.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

using AGInterfaces;

namespace AutoGRAPHPhotoViewer
{
    /// <summary>
    /// Handles Photos.
    /// </summary>
    [ModuleInfo("Photos", "Basic", "Module for working with photos", "PhotoViewer", false)]
    public class PhotoViewer : IViewer, IAutoGRAPHModule
    {
        void IAutoGRAPHModule.Initialize(IAutoGRAPHShell shellProvider)
        { }
        /// <summary>
        /// IDeviceSelector, IGeoFenceSelector, ITripsSelector and IViewersPlayer each get a pair of
        /// empty strings, and any other type gets null.
        /// </summary>
        Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type type)
        {
            if (type == typeof(IDeviceSelector)) return new Tuple<string, string>("", "");
            if (type == typeof(IGeoFenceSelector)) return new Tuple<string, string>("", "");
            if (type == typeof(ITripsSelector)) return new Tuple<string, string>("", "");

            if (type == typeof(IViewersPlayer)) return new Tuple<string, string>("", "");
            return null;
        }
        /// <summary>
        /// Only the combination of SettingsType.Form with ElementType.System yields an object: a
        /// one-element array holding a new ElmIndSettings, built anew on each call. Every other
        /// combination ends at the final return null.
        /// </summary>
        IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(IAutoGRAPHShell shellProvider, SettingsType wantedSettings, ElementType wantedType)
        {
            switch (wantedSettings)
            {
                case SettingsType.Form:
                    switch (wantedType)
                    {
                        case ElementType.System:
                            return new IAutoGRAPHSettings[] { new ElmIndSettings() };

                        default:
                            break;
                    }
                    break;

                default:
                    break;
            }
            return null;
        }
        /// <summary>
        /// Builds the result with false and the same settingsObject reference it was given,
        /// whatever the current settings text or sender.
        /// </summary>
        SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(IAutoGRAPHShell shellProvider, object settingsObject, List<string> currentSettingsAsText, Guid senderGuid)
        {
            return new SettingsValidateResult(false, settingsObject);
        }
        void IAutoGRAPHModule.FireChanges(IAutoGRAPHShell shellProvider, SettingsType wantedSettings, ElementType wantedType, PrevSettingsDelegates prevSettingsDelegates, Guid senderGuid)
        { }
        void IAutoGRAPHModule.ImportSettings(ElementType moduleTypes, string strDepData, Dictionary<string, string> secDepData, object shellSettings, object systemSettings, ref object settingsFormSettings, ref object settingsModulesSettings, ref object peselSettings, ref object playerSettings, int pointerToFile)
        { }
        void IAutoGRAPHModule.Close(IAutoGRAPHShell shellProvider)
        { }
        IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(IAutoGRAPHShell shellProvider, Guid senderGuid)
        {
            return null;
        }
        /// <summary>
        /// This member is public virtual with an empty body, so a subclass can override it to react
        /// to source changes.
        /// </summary>
        public virtual void InvalidSources(IAutoGRAPHShell shellProvider, SourceChangeType changeType, Guid senderGuid)
        { }
    }
    /// <summary>
    /// Descriptions and Image always return null. The constructor starts CamerasInfos as an empty
    /// list, so it is non-null unless a caller assigns null.
    /// </summary>
    public sealed class ElmIndSettings : IAutoGRAPHSettings
    {
        public string[] Descriptions => null;
        public Image Image => null;
        public List<CameraInfo> CamerasInfos
        {
            get; set;
        }
        public bool ShowCameraNum
        {
            get; set;
        }
        public bool ShowTimeAndOffset
        {
            get; set;
        }
        public ElmIndSettings()
        {
            CamerasInfos = new List<CameraInfo>();
            ShowCameraNum = true;
            ShowTimeAndOffset = true;
        }
    }
    public sealed class CameraInfo
    {
        public int CameraNum
        {
            get; set;
        }
        public Rectangle Bounds
        {
            get; set;
        }
        public int Rotation
        {
            get; set;
        }
        /// <summary>
        /// Leaves CameraNum and Rotation at 0 and Bounds as an all-zero Rectangle.
        /// </summary>
        public CameraInfo()
        { }
        public CameraInfo(int cameraNum, Rectangle bounds, int rotation)
        {
            CameraNum = cameraNum;
            Bounds = bounds;
            Rotation = rotation;
        }
    }
}
