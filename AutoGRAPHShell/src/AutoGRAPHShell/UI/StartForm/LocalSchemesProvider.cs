using System;
using System.Collections.ObjectModel;
using AGInterfaces;


namespace AutoGRAPHShell.UI.StartForm
{
    /// <summary>
    /// Предоставляет список схем, находящихся на ПК.
    /// </summary>
    public class LocalSchemesProvider
    {
        private readonly ReadOnlyCollection<AGScheme> _schemes;
        private readonly ReadOnlyCollection<Guid> _recentlyUsedSchemesIds;

        /// <summary>
        /// Возвращает список схем, находящихся на ПК.
        /// </summary>
        public ReadOnlyCollection<AGScheme> Schemes
        {
            get { return _schemes; }
        }
        
        /// <summary>
        /// Возвращает список последних открытых схем.
        /// </summary>
        public ReadOnlyCollection<Guid> RecentlyUsedSchemesIds
        {
            get { return _recentlyUsedSchemesIds; }
        }

        /// <summary>
        /// Конструктор по умолчанию.
        /// </summary>
        public LocalSchemesProvider ()
        {
            // ReadOnlyCollection wraps the list without copying it, so later in-place changes to
            // includedSchemes show through.
            _schemes = new ReadOnlyCollection<AGScheme>(AppState.AppSettings.includedSchemes);
            _recentlyUsedSchemesIds = new ReadOnlyCollection<Guid>(AppState.MainWindow.RecentlyUsedSchemes);
        }

        /// <summary>
        /// Обновляет список схем, находящихся на ПК.
        /// </summary>
        public void Update()
        {
            // Schemes keeps the wrapper made in the constructor. It shows the refresh only if
            // includedSchemes is changed in place, not if it is replaced with a new list.
            AppState.AppSettings.RefreshLocalSchemesList();
        }
    }
}
