using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using AGInterfaces.UI;

namespace JallaDex.UI
{
  public partial class ucModuleCommonPrm: ModuleControl
  {
    #region Значения

    /// <summary>
    /// Параметры окна
    /// </summary>
    setModuleCommon objPrms = new setModuleCommon();

    #endregion

    #region Конструктор

    /// <summary>
    /// Создать окно общих параметров
    /// </summary>
    public ucModuleCommonPrm()
    {
      // The arrays are built after InitializeComponent because the controls must exist first. Load
      // indexes rbMouseWheel by direction + 1, so -1 maps to rbOppositeMove at 0 and 1 maps to
      // rbDirectlyMove at 2. Slot 1 is null, so direction 0 has no button.
      InitializeComponent();

      // Способы зума колесиком мыши по направлению (-1, 0, 1)
      rbMouseWheel = new CheckEdit[] { rbOppositeMove, null, rbDirectlyMove };

      // Виды нумерации
      rbViewNumber = new CheckEdit[] { rbNumberView, rbMarkerView, rbNumberNone };
    }

    #endregion

    #region Делегаты

    #region SetControlSettings

    /// <summary>
    /// Загрузить параметры окна
    /// </summary>
    /// <param name="sender">Объект, генерирующий событие</param>
    /// <param name="e">Параметры окна</param>
    private void ucModuleCommon_SetControlSettings( object sender, ControlSettingsEventArgs e )
    {
      // A missing settings object, or one of another type, is ignored and the current objPrms is
      // kept.
      setModuleCommon parameters = e.SettingsObject as setModuleCommon;

      // Если параметры имеют нулевое значение, то параметры не заполняются,
      // в противном случае объекту приравнивается значение параметров
      if ( parameters == null )
        return;

      // Edits on the page go to this new object built from the passed one, not to the passed
      // object itself.
      objPrms = new setModuleCommon( parameters );
    }

    #endregion

    #region GetControlSettings

    /// <summary>
    /// Сохранить параметры окна
    /// </summary>
    /// <param name="sender">Объект, генерирующий событие</param>
    /// <param name="e">Параметры окна</param>
    private void ucModuleCommon_GetControlSettings( object sender, ControlSettingsEventArgs e )
    {
      // This handler writes the page values into the passed object. A missing object, or one of
      // another type, leaves nothing written.
      setModuleCommon parameters = e.SettingsObject as setModuleCommon;

      // Если параметры имеют нулевое значение, то параметры не заполняются,
      // в противном случае объекту приравнивается значение параметров
      if ( parameters == null )
        return;

      parameters.directionMouseWheel = objPrms.directionMouseWheel;
      parameters.stepVectorZoom = objPrms.stepVectorZoom;
      parameters.viewLookUp = objPrms.viewLookUp;
    }

    #endregion

    #region rbMouseWheel_Click

    /// <summary>
    /// Изменить направление увеличения/уменьшения масштаба отображения
    /// </summary>
    /// <param name="sender">Объект, генерирующий событие</param>
    /// <param name="e">Параметры события</param>
    void rbMouseWheel_Click( object sender, EventArgs e )
    {
      // Properties.Tag holds the boxed int direction, -1 or 1. The control's own string Tag ("1"
      // or "0") is a different value and must not be used for this cast.
      objPrms.directionMouseWheel = (int) ( (CheckEdit) sender ).Properties.Tag;
    }

    #endregion

    #region ucModuleCommon_Load

    /// <summary>
    /// Отобразить параметры органов контроля
    /// </summary>
    /// <param name="sender">Объект, генерирующий событие</param>
    /// <param name="e">Параметры события</param>
    private void ucModuleCommon_Load( object sender, EventArgs e )
    {
      // Отобразить направление зума колесиком мыши
      rbMouseWheel[objPrms.directionMouseWheel + 1].Checked = true;

      // Отобразить шаг изменения масштаба отображения трека
      tbZoom.EditValue = objPrms.stepVectorZoom;

      // Отобразить вид нумерации
      rbViewNumber[(int) objPrms.viewLookUp].Checked = true;
    }

    #endregion

    #region tbZoom_EditValueChanged

    /// <summary>
    /// Изменить шаг изменения масштаба отображения трека
    /// </summary>
    /// <param name="sender">Объект, генерирующий событие</param>
    /// <param name="e">Параметры события</param>
    private void tbZoom_EditValueChanged( object sender, EventArgs e )
    {
      // EditValue is cast as a boxed int. The designer range is 10 to 100 in steps of 10.
      objPrms.stepVectorZoom = (int) ( (ZoomTrackBarControl) sender ).EditValue;
    }

    #endregion

    #region ucModuleCommon_Click

    /// <summary>
    /// Изменить вид нумерации
    /// </summary>
    /// <param name="sender">Объект, генерирующий событие</param>
    /// <param name="e">Параметры события</param>
    private void ucModuleCommon_Click( object sender, EventArgs e )
    {
      // The position in rbViewNumber is the ViewLookUp value: label 0, marker 1, none 2. A sender
      // not in the array gives -1.
      objPrms.viewLookUp = (ViewLookUp) Array.IndexOf<CheckEdit>( rbViewNumber, sender as CheckEdit );
    }

    #endregion

    #endregion
  }
}
