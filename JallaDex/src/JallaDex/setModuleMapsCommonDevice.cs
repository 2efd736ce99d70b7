/*
 * Holds three hint template strings, templatHintCar, templatHintTrack and templatHintStages, as an
 * IAutoGRAPHSettings module with a one-caption Descriptions. The constructor sets each template to
 * String.Empty so none starts null. The setters store null or any text unchanged.
 */
using System;
using AGInterfaces;


namespace JallaDex
{
	public sealed class setModuleMapsCommonDevice : IAutoGRAPHSettings
	{
		private string _templatHintCar;
		private string _templatHintTrack;
		private string _templatHintStages;

		/// <summary>
		/// Builds a new one-element array on every read.
		/// </summary>
		string[] IAutoGRAPHSettings.Descriptions
		{
			get
			{
				return
					new string[]
					{
						"Параметры Маршрутизации",
					}
				;
			}
		}

		public setModuleMapsCommonDevice()
		{
			templatHintCar = String.Empty;
			templatHintStages = String.Empty;
			templatHintTrack = String.Empty;
		}
		/// <summary>
		/// Шаблон подсказки об машине
		/// </summary>
		public string templatHintCar
		{
			get
			{
				return _templatHintCar;
			}
			set
			{
				_templatHintCar = value;
			}
		}
		/// <summary>
		/// Шаблон подсказки о треке
		/// </summary>
		public string templatHintTrack
		{
			get
			{
				return _templatHintTrack;
			}
			set
			{
				_templatHintTrack = value;
			}
		}
		/// <summary>
		/// Шаблон подсказки о стоянке
		/// </summary>
		public string templatHintStages
		{
			get
			{
				return _templatHintStages;
			}
			set
			{
				_templatHintStages = value;
			}
		}
	}
}
