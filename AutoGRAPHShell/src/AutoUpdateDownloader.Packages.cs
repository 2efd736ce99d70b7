using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using AGInterfaces;
using AutoGRAPHShell.UI.Classes.AutoUpdater;

/// <summary>
/// The package sizes and dates of the http update source (030's AppUpdateDownloader.DownloadPackages,
/// which 031's copy lacks).
/// </summary>
internal sealed partial class AutoUpdateDownloader
{
	/// <summary>
	/// Asks the server for each package's size and date (HEAD requests, all at once); a package the server
	/// cannot give keeps the error.
	/// </summary>
	internal override void ApplyPackages(VersionApplicationPackage[] packages)
	{
		List<WaitHandle> waitHandles = new List<WaitHandle>();

		foreach (VersionApplicationPackage package in packages)
		{
			HttpWebRequest request = ((AGInterfaces.UI.IAutoGRAPHShell)Shell).ProxyProvider.CreateWebRequest(ProxyTarget.AutoUpdate, GetDownloadPath(package.href));
			request.Method = "HEAD";

			waitHandles.Add(request.BeginGetResponse(ar =>
			{
				var state = (Tuple<HttpWebRequest, VersionApplicationPackage>)ar.AsyncState;
				HttpWebResponse response = null;
				try
				{
					response = (HttpWebResponse)state.Item1.EndGetResponse(ar);
					string lastModified = response.Headers[HttpResponseHeader.LastModified];
					if (!string.IsNullOrEmpty(lastModified))
						state.Item2.LastModified = DateTime.Parse(lastModified);
					state.Item2.Length = (int)response.ContentLength;
				}
				catch (Exception ex)
				{
					state.Item2.RemoteFileError = ex;
				}
				finally
				{
					response?.Close();
				}
			}, Tuple.Create(request, package)).AsyncWaitHandle);
		}

		foreach (WaitHandle waitHandle in waitHandles)
			waitHandle.WaitOne();
	}
}
