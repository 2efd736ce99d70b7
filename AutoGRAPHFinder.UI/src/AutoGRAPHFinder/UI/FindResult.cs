using System;
using System.Collections.Generic;

namespace AutoGRAPHFinder.UI
{

	#region class FindResult
	/// <summary>
	/// Result row for one device or group found by the search. It also serves as its own equality
	/// comparer, so rows count as equal when they share device, report interval and source type.
	/// </summary>
	public class FindResult : IEqualityComparer<FindResult>
	{
		#region public FindResult(System.Guid deviceOrGroupUid, AGInterfaces.ReportTimeSpan reportTimeSpanType, AGInterfaces.SourceType sourceType)
		/// <summary>
		/// результат поиска разметок Finder
		/// </summary>
		/// <param name="deviceOrGroupUid">Uid устройства или группы</param>
		/// <param name="reportTimeSpanType">временной интервал, для которого составлялась разметка</param>
		/// <param name="sourceType">источник откуда создавалась разметка</param>
		public FindResult(Guid deviceOrGroupUid, AGInterfaces.ReportTimeSpan reportTimeSpanType, AGInterfaces.SourceType sourceType)
		{
			findId=deviceOrGroupUid;
			reportTimeSpan=reportTimeSpanType;
			this.sourceType=sourceType;			
		}
		#endregion

		/// <summary>
		/// выставленный интервал
		/// </summary>
		public AGInterfaces.ReportTimeSpan reportTimeSpan { get; }
		/// <summary>
		/// тип разметки
		/// </summary>
		public AGInterfaces.SourceType sourceType { get; }

		#region public string findLabel { get; set; }
		/// <summary>
		/// текст найденного элемента
		/// </summary>
		public string findLabel { get; set; }
		#endregion 

		#region public string Text2 { get; set; }
		/// <summary>
		/// Доп.информация
		/// </summary>
		public string Text2 { get; set; }
		#endregion 

		#region public string Text3 { get; set; }
		/// <summary>
		/// Доп.информация
		/// </summary>
		public string Text3 { get; set; }
		#endregion 
		#region public Guid findId { get; }
		/// <summary>
		/// устройство или группа найденного элемента
		/// </summary>
		public System.Guid findId { get; }
		#endregion


		#region public System.Guid Uid 
		/// <summary>
		/// Stays null until first read. The getter then creates a new Guid and keeps it, so every
		/// later read returns the same value unless the setter overwrites it.
		/// </summary>
		Guid? _id;
		/// <summary>
		/// Uid записи
		/// </summary>
		public System.Guid Uid
		{
			get
			{
			if (_id==null)
			_id=System.Guid.NewGuid();
			return _id.Value;
			}
			set
			{
			_id=value;
			}
		}
		#endregion
		
		#region IEqualityComparer
		/// <summary>
		/// Two results are equal only when source type, report interval and device uid all match.
		/// Labels and Uid take no part in the comparison.
		/// </summary>
		public bool Equals(FindResult x, FindResult y)
		{
			if (x.sourceType==y.sourceType)
			if (x.reportTimeSpan==y.reportTimeSpan)
			if (x.findId==y.findId)
			return true;
			else return false;
			else return false;
			else return false;
		}
		public int GetHashCode(FindResult obj)
		{
			// The sum of the three hashes means results equal under Equals always hash alike.
			int hash=obj.findId.GetHashCode()+obj.sourceType.GetHashCode()+obj.reportTimeSpan.GetHashCode();
			return hash;
		}
		#endregion
	}
	#endregion
}
