/*
 * Positions one named, untitled, solid red line on the X axis of a swift-plot diagram. The line is
 * created and added on first use, and reused after that.
 */
using DevExpress.XtraCharts;
using System;

static class ConstantLineHelper
{
    const string ZeroEntryLineName = "ZeroEntryLine";

    internal static void SetAxisValue( SwiftPlotDiagram diagram, DateTime value )
    {
         // AxisValue takes an object, so the DateTime is boxed.
         GetZeroEntryLine( diagram ).AxisValue = ( object )value;
    }
    internal static void SetAxisValue( SwiftPlotDiagram diagram, Double value )
    {
         GetZeroEntryLine( diagram ).AxisValue = ( object )value;
    }

    static ConstantLine GetZeroEntryLine( SwiftPlotDiagram diagram )
    {
        // Finding the line by name means repeated calls move the same line instead of adding new
        // ones.
        ConstantLine line = ((Axis2D)diagram.AxisX).ConstantLines.GetConstantLineByName( "ZeroEntryLine" );

        if ( line == null )
        {
            line = new ConstantLine( "ZeroEntryLine" );

            line.Title.Visible = false;

            line.Color = System.Drawing.Color.Red;

            line.LineStyle.Thickness = 2;

            line.LineStyle.DashStyle = DashStyle.Solid;

            ((Axis2D)diagram.AxisX).ConstantLines.Add( line );
        }

        return line;
    }
}
