using DevExpress.Utils;

/// <summary>
/// Элемент подсказки, освобождающий своё изображение
/// </summary>
internal class DisposableToolTipItem : ToolTipItem
{
    public override void Dispose()
    {
        if (Image != null)
            Image.Dispose();
        base.Dispose();
    }
}
