using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Design;
using DevExpress.Utils.Drawing;
using System;

namespace AGInterfaces.UI.Dx
{
    /// <summary>
    /// Класс контекста палитр цветов
    /// </summary>
    public class SvgPalettes 
    {
        private readonly ContainerUserLookAndFeel _lookAndFeel;

        /// <summary>
        /// Without a look-and-feel nothing is subscribed, and both palettes stay null until
        /// UpdateFrom is called.
        /// </summary>
        public SvgPalettes()
        {
        }

        /// <summary>Инициализирует новый экземпляр класса <see cref="SvgPalettes" /></summary>
        /// <param name="lookAndFeel">Схема LookAndFeel, по которой обновляются палитры.</param>
        /// <exception cref="T:System.ArgumentNullException">Параметр <paramref name="lookAndFeel" /> равен <see langword="null" />.</exception>
        public SvgPalettes(ContainerUserLookAndFeel lookAndFeel)
        {
            if (lookAndFeel == null)
            {
                throw new ArgumentNullException("lookAndFeel");
            }
            // The StyleChanged handler is never removed, so the look-and-feel keeps this object
            // reachable for as long as it lives.
            _lookAndFeel = lookAndFeel;
            ((UserLookAndFeel)_lookAndFeel).StyleChanged += new EventHandler(LookAndFeel_StyleChanged);
            // Initial sync so the palettes are set before the first style change.
            UpdateFrom((ISkinProvider)_lookAndFeel);
        }

        /// <summary>Получает SVG-палитра для нормального состояния контрола, основанного на текущей схеме LookAndFeel.</summary>
        /// <returns>Объект, реализующий <see cref="T:DevExpress.Utils.Design.ISvgPaletteProvider" /> интерфейс.</returns>
        public ISvgPaletteProvider Normal { get; protected set; }

        /// <summary>Obtains an SVG palette for the Disabled state of a control that is bound to an instance of this class and a skin belonging to the <see cref="P:DevExpress.Skins.CommonSkins.Skins" /> collection registered in the application.</summary>
        /// <returns>An object that implements the <see cref="T:DevExpress.Utils.Design.ISvgPaletteProvider" /> interface.</returns>
        public ISvgPaletteProvider Disabled { get; protected set; }

        /// <summary>Updates palettes using the specified skin for a normal and disabled control state.</summary>
        /// <param name="skin">Скин, из которого берутся палитры; при null палитры сбрасываются.</param>
        public void UpdateFrom(Skin skin)
        {
            // A null skin resets both palettes to null.
            if (skin != null)
            {
                Normal = skin.SvgPalettes[ObjectState.Normal];
                Disabled = skin.SvgPalettes[ObjectState.Disabled];
            }
            else
            {
                Normal = null;
                Disabled = null;
            }
        }

        /// <summary>Обновления текущих палитр из палитр определенного источника.</summary>
        /// <param name="skinProvider">Источник скина, из которого берутся палитры.</param>
        public void UpdateFrom(ISkinProvider skinProvider)
        {
            UpdateFrom(CommonSkins.GetSkin(skinProvider));
        }

        private void LookAndFeel_StyleChanged(object sender, EventArgs e)
        {
            ISkinProvider obj;
            // A sender that is not an ISkinProvider leaves the palettes unchanged.
            if ((obj = sender as ISkinProvider) != null)
            {
                Skin skin = CommonSkins.GetSkin(obj);
                UpdateFrom(skin);
            }
        }
    }
}
