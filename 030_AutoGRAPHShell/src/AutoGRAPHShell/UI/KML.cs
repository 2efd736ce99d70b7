/*
 * Holds the settings for a KML import as plain get/set properties, with starting values set in the
 * constructor, and pairs a PropAG name with a PropKML name for each mapped property; no property
 * checks or converts the value it is given.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Timers;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;

namespace AutoGRAPHShell.UI
{
		public class KMLImportOptions
		{
				bool useDefaultProps;
				public bool UseDefaultProps
				{
						get { return useDefaultProps; }
						set { useDefaultProps = value; }
				}

				bool useDefaultColors;
				public bool UseDefaultColors
				{
						get { return useDefaultColors; }
						set { useDefaultColors = value; }
				}

				string fieldName;
				public string FieldName
				{
						get { return fieldName; }
						set { fieldName = value; }
				}

				string fieldAddress;
				public string FieldAddress
				{
						get { return fieldAddress; }
						set { fieldAddress = value; }
				}
				Color lineColor;
				public Color LineColor
				{
						get { return lineColor; }
						set { lineColor = value; }
				}

				Color fillColor;
				public Color FillColor
				{
						get { return fillColor; }
						set { fillColor = value; }
				}

				/// <summary>
				/// Held as a plain int, and nothing here limits it to a range.
				/// </summary>
				int fillAlfa;
				public int FillAlfa
				{
						get { return fillAlfa; }
						set { fillAlfa = value; }
				}

				int lineWidth;
				public int LineWidth
				{
						get { return lineWidth; }
						set { lineWidth = value; }
				}
				/// <summary>
				/// Both flags start true, so they stay on unless a caller clears them; FieldAddress
				/// starts null, while FieldName starts as "Name".
				/// </summary>
				public KMLImportOptions()
				{
						UseDefaultProps = UseDefaultColors = true;
						FieldName = "Name"; 
						FieldAddress = null;
						LineColor = Color.Black;
						FillColor = Color.Pink;
						FillAlfa = 127;
						LineWidth = 1;
				}
		}


		public class KMLImportOptionsItem
		{
				string propAG;
				string propKML;
				public string PropAG
				{
						get { return propAG; }
						set { propAG = value; }
				}
				public string PropKML
				{
						get { return propKML; }
						set { propKML = value; }
				}
				/// <summary>
				/// Stores both names as given, with no check for null or duplicate pairs.
				/// </summary>
				public KMLImportOptionsItem(string AG, string KML)
				{
						PropAG = AG;
						PropKML = KML;
				}
		}
	}
