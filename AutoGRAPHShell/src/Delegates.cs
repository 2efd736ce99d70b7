/*
 * Global internal delegates: a package filter given a major, minor and build triple, a completion
 * callback with success and error, and a plain notifier.
 */
using System;
using AutoGRAPHShell.UI.Classes.AutoUpdater;

internal delegate bool VersionPackageFilter(VersionApplicationPackage package, int major, int minor, int build);

internal delegate void OperationCompletedHandler(bool success, Exception error);

internal delegate void NotifyDelegate();
