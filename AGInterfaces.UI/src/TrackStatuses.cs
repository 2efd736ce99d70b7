/*
 * A UI variant of track statuses that adds an images array and passes all constructor values to
 * the base.
 */
using System;
using System.Drawing;

namespace AGInterfaces.UI; 

[Serializable]
public sealed class TrackStatuses : global::AGInterfaces.TrackStatuses
{
    public Image[] images;
    
    public TrackStatuses(bool onState, string description, Color color, string[] imageNames, Alignment2D imageAlignment, StatusPoint[] statuses, TimeSpan totalDuration, double totalDistance)
		: base(onState, description, color, imageNames, imageAlignment, statuses, totalDuration, totalDistance)
	{
	}
}
