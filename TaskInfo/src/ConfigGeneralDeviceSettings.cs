using System;

namespace TaskInfo
{
	/// <summary>
	/// Общие настройки прибора
	/// </summary>
	public class ConfigGeneralDeviceSettings
	{
		/// <summary>
		/// Получить параметры из строки
		/// </summary>
		/// <param name="data"></param>
		public ConfigGeneralDeviceSettings(string data)
		{
			try
			{
				string[] splitParam = data.Split(',');
				if (splitParam.Length > 2)
				{
					_passwordSettings = splitParam[1];
					_allowPossibilityDeviceShutdown = bool.Parse(splitParam[2]);

					if (splitParam.Length > 4)
					{
						_isDeletePosts = bool.Parse(splitParam[3]);
						_isDeleteTasks = bool.Parse(splitParam[4]);

						if (splitParam.Length > 6)
						{
							_isAlertIButton = bool.Parse(splitParam[5]);
							_intervalAlertIButton  = Int32.Parse(splitParam[6]);
						}
					}

					_isReady = true;
				}
			}
			catch
			{

			}
		}

		private bool _isReady = false;
		private bool _allowPossibilityDeviceShutdown = false;
		private string _passwordSettings = String.Empty;

		private bool _isDeletePosts = true;
		private bool _isDeleteTasks = true;
		private bool _isAlertIButton = false;
		private int _intervalAlertIButton = 120;

		/// <summary>
		/// Ожидаемый пароль на подтверждение перед сообщением о настройках
		/// </summary>
		public string PasswordSettings
		{
			get { return _passwordSettings; }
		}

		/// <summary>
		/// Признак готовности параметров из ответного сообщения от контрольного устройства
		/// </summary>
		public bool IsReady
		{
			get { return _isReady; }
		}

		/// <summary>
		/// Возможная возможность выключения контрольного устройства
		/// </summary>
		public bool AllowPossibilityDeviceShutdown
		{
			get { return _allowPossibilityDeviceShutdown; }
		}

		/// <summary>
		/// Удалить записи о посылках
		/// </summary>
		public bool IsDeletePosts
		{
			get { return _isDeletePosts; }
		}

		/// <summary>
		/// Удалить задания
		/// </summary>
		public bool IsDeleteTasks
		{
			get { return _isDeleteTasks; }
		}

		/// <summary>
		/// Сигнализировать о наличии жетона Dallas в области считывателя
		/// </summary>
		public bool IsAlertIButton
		{
			get { return _isAlertIButton; }
		}

		/// <summary>
		/// Допустимый интервал отсутствия жетона Dallas
		/// </summary>
		public int IntervalAlertIButton
		{
			get { return _intervalAlertIButton; }
		}
	}
}
