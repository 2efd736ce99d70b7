namespace AutoGRAPHShell.UI.SchemesSynchronization
{
    /// <summary>
    /// Предоставляет пути к схемам и рабочим столам, которые устанавливаются вручную. При этом путь к папке, где лежит эта схема или рабочий стол, должен быть доступен из этой программы.
    /// </summary>
    public class ManualFullSchemeFileNameGenerator : FullSchemeFileNameGenerator
    {
		private readonly string schemesDir;

		private readonly string desktopDir;

		/// <summary>
		/// Предоставляет пути к схемам и рабочим столам, которые устанавливаются вручную. При этом путь к папке, где лежит эта схема или рабочий стол, должен быть доступен из этой программы.
		/// </summary>
		/// <param name="path">Путь к схеме или рабочему столу.</param>
		public ManualFullSchemeFileNameGenerator(string path) : this(path, path)
        {
        }

		/// <summary>
		/// Предоставляет пути к схемам и рабочим столам, которые устанавливаются вручную. При этом путь к папке, где лежит эта схема или рабочий стол, должен быть доступен из этой программы.
		/// </summary>
		/// <param name="schemesDir">Путь к схеме.</param>
		/// <param name="desktopDir">Путь к рабочему столу.</param>
		public ManualFullSchemeFileNameGenerator(string schemesDir, string desktopDir)
        {
            this.schemesDir = schemesDir;
            this.desktopDir = desktopDir;
        }

		/// <inheritdoc /> 
		public override string SchemesDir
        {
            get { return schemesDir; }
        }

		/// <inheritdoc />
		public override string DesktopDir
        {
            get { return desktopDir; }
        }
    }
}
