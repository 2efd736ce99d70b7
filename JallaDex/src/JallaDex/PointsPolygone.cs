using KML;
using System.Collections.Generic;

namespace JallaDex
{
	/// <summary>
	/// Plain container for polygon construction results; fields are public and start null until
	/// filled.
	/// </summary>
	public class PointsPolygone
	{
		/// <summary>
		/// Внешние точки основного полигона
		/// </summary>
		public List<KMLSinglePoint> externalPoints;
		/// <summary>
		/// Внутренние точки субполигонов
		/// </summary>
		public List<List<KMLSinglePoint>> internalPoints;
		/// <summary>
		/// Ошибка при построении полигонов
		/// </summary>
		public eErrorConstructionPolygon messageError;
		/// <summary>
		/// Free-text detail that goes with messageError.
		/// </summary>
		public string strError;
	}
}
