/*
 * Holds a single flag, IsTaskGroup, behind IAutoGRAPHSettings. The constructor sets it false, and
 * Descriptions returns a new one-caption array on every read.
 */
using AGInterfaces;

namespace JallaDex
{
	public sealed class setModuleMapsDevice : IAutoGRAPHSettings
	{
		private bool _isTaskGroup;
		string[] IAutoGRAPHSettings.Descriptions
		{
			get
			{
				return
					new string[]
					{
						"Параметры задачи",
					}
				;
			}
		}

		public setModuleMapsDevice()
		{
			IsTaskGroup = false;
		}
		/// <summary>
		/// Признак задачи
		/// </summary>
		public bool IsTaskGroup
		{
			get
			{
				return _isTaskGroup;
			}
			set
			{
				_isTaskGroup = value;
			}
		}
	}
}
