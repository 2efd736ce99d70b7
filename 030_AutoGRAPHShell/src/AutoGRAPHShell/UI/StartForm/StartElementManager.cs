/*
 * Hosts a chain of start elements one at a time in a content panel, with a navigation strip above
 * it that holds static Back and Home buttons followed by buttons copied from the shown element.
 * Open hides the current element, pushes it onto a stack and shows the new one. Back returns to a
 * stacked element, and Home disposes everything except the bottom of the stack before going back
 * to it. Each change runs inside a layout update, wrapped by a fade animation going forward or a
 * slide-fade going back. CanClose follows the shown element's CanGoBack through its
 * CanGoBackChanged event.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.UI.Properties;

using DevExpress.Utils;
using DevExpress.Utils.Animation;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;

namespace AutoGRAPHShell.UI.StartForm
{
    /// <summary>
    /// Управляющий элемент для стартового окна
    /// </summary>
    public partial class StartElementManager : UserControl
    {
        /// <summary>
        /// Отступы <see cref="SimpleButton"/>
        /// </summary>
        private readonly System.Windows.Forms.Padding buttonPadding = new System.Windows.Forms.Padding(3, 0, 3, 0);
        /// <summary>
        /// Внешние отступы <see cref="SimpleButton"/>
        /// </summary>
        private readonly System.Windows.Forms.Padding buttonMargin = new System.Windows.Forms.Padding(3, 3, 3, 1);
        /// <summary>
        /// Элементы управления, которые являются статическими для данного управляющего элемента
        /// </summary>
        private readonly Control[] staticControls;
        /// <summary>
        /// Стек из предыдущих отображённых элементов
        /// </summary>
        private readonly Stack<StartElementBase> previousElements = new Stack<StartElementBase>();
        /// <summary>
        /// Всплывающая кнопка "Домой"
        /// </summary>
        private readonly SimpleButton homeButton;
        /// <summary>
        /// Всплывающая кнопка "Назад"
        /// </summary>
        private readonly SimpleButton backButton;
        /// <summary>
        /// Текущий отображённый элемент
        /// </summary>
        private StartElementBase currentElement;
        /// <summary>
        /// Кнопки навигации для текущего отображённого элемента
        /// </summary>
        private ManagerNavigationButton[] navigationButtons;
        /// <summary>
        /// Starts true and is changed only through the CanClose setter.
        /// </summary>
        private bool canClose = true;
        /// <summary>
        /// Backing delegate for CanCloseChanged; the accessors below replace it with
        /// compare-exchange loops so that concurrent subscribe and unsubscribe calls do not
        /// overwrite each other.
        /// </summary>
        private EventHandler canCloseChanged;

        private System.ComponentModel.IContainer components;
        private PanelControl contentPanel;
        private LayoutControl layoutControl;
        private LayoutControlGroup layoutControlGroup;
        private LayoutControlItem contentPanelItem;
        private TransitionManager backTransitionManager;
        private TransitionManager forwardTransitionManager;
        private SeparatorControl bordersSeparator;
        private LayoutControlItem bordersItem;
        private System.Windows.Forms.FlowLayoutPanel navigationPanel;
        private SimpleButton buttonHome;
        private SimpleButton buttonBack;
        private SeparatorControl separatorBetweenButtons;
        private LayoutControlItem navigationItem;
        private SeparatorControl separatorButtons;

        /// <summary>
        /// Текущий признак возможности закрытия диалога окна
        /// </summary>
        public bool CanClose
        {
            get => canClose;
            protected set
            {
                // Equal values return early, so setting false twice in a row raises
                // CanCloseChanged only once.
                if (canClose == value)
                {
                    return;
                }

                canClose = value;
                OnCanCloseChanged();
            }
        }

        /// <summary>
        /// Событие изменения свойства <see cref="CanClose"/>
        /// </summary>
        public event EventHandler CanCloseChanged
        {
            add
            {
                EventHandler current;
                EventHandler comparand;

                // Builds the combined delegate from a snapshot and stores it only if the field
                // still holds that snapshot; if another thread changed it in between, the loop
                // retries with the new value.
                do
                {
                    comparand = canCloseChanged;
                    current = comparand + value;
                } while (Interlocked.CompareExchange(ref canCloseChanged, current, comparand) != comparand);
            }
            remove
            {
                EventHandler current;
                EventHandler comparand;

                // Same retry loop as add; subtracting a handler that was never added leaves the
                // delegate unchanged.
                do
                {
                    comparand = canCloseChanged;
                    current = comparand - value;
                } while (Interlocked.CompareExchange(ref canCloseChanged, current, comparand) != comparand);
            }
        }

        /// <summary>
        /// Кнопки навигации для текущего отображённого элемента
        /// </summary>
        private ManagerNavigationButton[] NavigationButtons
        {
            get => navigationButtons;
            // Order matters: the previous element's dynamic buttons are removed first, then the
            // new array is stored and its buttons are built; a null array leaves only the static
            // controls.
            set
            {
                ClearNavigationPanel();
                navigationButtons = value;
                UpdateNavigationButtons(navigationButtons);
            }
        }

        /// <summary>
        /// Значение, указывающее, может ли переход к предыдущему элементу
        /// </summary>
        private bool CanGoBack => currentElement?.CanGoBack ?? false;

        /// <summary>
        /// staticControls is captured right after InitializeComponent, so it holds only the
        /// designer-made home button, back button and two separators; ClearNavigationPanel later
        /// keeps exactly these and removes everything else.
        /// </summary>
        public StartElementManager()
        {
            InitializeComponent();

            staticControls = GetNavigationPanelControls().ToArray();
            homeButton = buttonHome;
            backButton = buttonBack;

            homeButton.Padding = buttonPadding;
            homeButton.Margin = buttonMargin;
            backButton.Padding = buttonPadding;
            backButton.Margin = buttonMargin;
            separatorBetweenButtons.Margin = buttonMargin;
            separatorButtons.Margin = buttonMargin;

            // Width 0 in MinimumSize and MaximumSize puts no limit on width; the height is fixed.
            // With the designer panel height of 36 and a margin of 3 + 1 = 4, the buttons are 32
            // high.
            Size size = new Size(0, GetButtonHeight());

            homeButton.MinimumSize = size;
            homeButton.MaximumSize = size;
            backButton.MinimumSize = size;
            backButton.MaximumSize = size;
            separatorBetweenButtons.MinimumSize = size;
            separatorButtons.MinimumSize = size;

            SetupButton(homeButton);
            SetupButton(backButton);

            homeButton.Click += HomeButtonClick;
            backButton.Click += BackButtonClick;
        }

        /// <summary>
        /// Обработчик загрузки элемента управления
        /// </summary>
        /// <param name="sender">объект, который сгенерировал событие</param>
        /// <param name="e">параметры события</param>
        private void StartElementManagerLoad(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Получить высоту кнопок панели навигации
        /// </summary>
        /// <returns>высота кнопок</returns>
        private int GetButtonHeight()
        {
            // Computed at call time, so buttons created later by CreateButton use the panel's
            // current client height rather than the one from construction.
            return navigationPanel.ClientSize.Height - buttonMargin.Vertical;
        }

        /// <summary>
        /// Обновить видимость и доступность элементов навигации
        /// </summary>
        private void UpdateNavigationVisibility()
        {
            // Null entries do not count, so an array containing only nulls is treated as no
            // buttons.
            ManagerNavigationButton[] buttons = NavigationButtons;
            bool hasButtons = buttons != null && buttons.WhereNotNull().Any();

            // Back appears once the stack holds at least one element, and Home only from two. With
            // one stacked element, only Back is shown and the separator between them stays hidden.
            // With two or more, both are shown with the separator between them.
            backButton.Visible = HasPreviousElements();
            homeButton.Visible = HasSeveralPreviousElements();
            // Both static buttons stay visible but are disabled while the shown element reports
            // that it cannot go back.
            backButton.Enabled = CanGoBack;
            homeButton.Enabled = CanGoBack;

            separatorBetweenButtons.Visible = HasPreviousElements() && HasSeveralPreviousElements();
            // This separator divides the static buttons from the element's own buttons, so it
            // needs at least one of each.
            separatorButtons.Visible = (HasPreviousElements() || HasSeveralPreviousElements()) && hasButtons;

            // With an empty stack and no element buttons, the whole strip and its border line
            // collapse out of the layout.
            bool visible = HasPreviousElements() || HasSeveralPreviousElements() || hasButtons;

            navigationItem.Visibility = visible
                ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always
                : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            bordersItem.Visibility = navigationItem.Visibility;
        }

        /// <summary>
        /// Значение, указывающее, что в стеке больше одного предыдущего элемента
        /// </summary>
        private bool HasSeveralPreviousElements()
        {
            return previousElements.Count > 1;
        }

        /// <summary>
        /// Значение, указывающее, что в стеке есть предыдущие элементы
        /// </summary>
        private bool HasPreviousElements()
        {
            return previousElements.Any();
        }

        /// <summary>
        /// Получить элементы управления панели навигации
        /// </summary>
        /// <returns>набор элементов управления</returns>
        private IEnumerable<Control> GetNavigationPanelControls()
        {
            // Lazy view over the live ControlCollection; callers that remove controls take a
            // ToArray snapshot first.
            return navigationPanel.Controls.OfType<Control>();
        }

        /// <summary>
        /// Открыть стартовый элемент
        /// </summary>
        /// <param name="element">открываемый элемент</param>
        /// <param name="useTransition">флаг, указывающий на необходимость использовать анимацию</param>
        public void Open(StartElementBase element, bool useTransition = true)
        {
            // Runs inside one layout update. A current element is unhooked and pushed, but not
            // disposed, so Back can show it again. The first Open has nothing to push, so the
            // stack stays empty.
            void Action()
            {
                RebuildControls(() =>
                {
                    if (currentElement != null)
                    {
                        CloseElement();
                        previousElements.Push(currentElement);
                    }

                    OpenElement(element);
                    UpdateNavigationVisibility();
                });
            }

            // Translation is applied before the transition captures the old look, so the element
            // is already translated when it appears.
            TranslateExtendersUi.TranslateForm(element);

            // With the transition, StartTransition runs Action between capturing and animating;
            // without it, the swap happens immediately.
            if (useTransition)
            {
                StartTransition(false, Action);
                return;
            }

            Action();
        }

        /// <summary>
        /// Закрыть открытый элемент
        /// </summary>
        /// <param name="dispose">флаг, указывающий, что закрываемый элемент необходимо освободить</param>
        private void CloseElement(bool dispose = false)
        {
            // The element is kept in a local so that it can still be disposed after it has been
            // removed from the panel.
            StartElementBase element = currentElement;

            if (element == null)
            {
                return;
            }

            ClearNavigationPanel();

            contentPanel.Controls.Remove(currentElement);

            // Unsubscribed so that an element waiting on the stack cannot drive navigation;
            // OpenElement subscribes again when it is shown.
            currentElement.CanGoBackChanged -= ChildCanGoBackChanged;
            currentElement.GoToNextElement -= OpenNextElement;

            // Only the Home path passes true; Open keeps the element alive on the stack.
            if (dispose)
            {
                element.Dispose();
            }
        }

        /// <summary>
        /// Отобразить элемент
        /// </summary>
        /// <param name="element">элемент для отображения</param>
        private void OpenElement(StartElementBase element)
        {
            currentElement = element;

            // The setter swaps the strip's dynamic buttons for the element's array before the
            // element is added to the panel.
            NavigationButtons = element.NavigationButtons;

            // Fill docking makes the element take the whole content panel once it is added below.
            element.Dock = DockStyle.Fill;

            element.CanGoBackChanged += ChildCanGoBackChanged;
            element.GoToNextElement += OpenNextElement;

            contentPanel.Controls.Add(currentElement);
        }

        /// <summary>
        /// Очистить панель навигации от кнопок текущего элемента
        /// </summary>
        private void ClearNavigationPanel()
        {
            // Snapshot to an array, because removing controls while enumerating the live
            // collection would change it under the loop.
            Control[] controls = GetNavigationPanelControls().ToArray();

            for (int i = 0; i < controls.Length; i++)
            {
                Control control = controls[i];

                // Static designer controls stay in the panel; only buttons and separators added by
                // UpdateNavigationButtons are removed.
                if (staticControls.Contains(control))
                {
                    continue;
                }

                navigationPanel.Controls.Remove(control);
            }

            // Hidden here because its visibility depends on which buttons exist;
            // UpdateNavigationVisibility sets it again.
            separatorButtons.Visible = false;
        }

        /// <summary>
        /// Отобразить блок навигационных кнопок
        /// </summary>
        /// <param name="buttons">навигационные кнопки</param>
        private void UpdateNavigationButtons(ManagerNavigationButton[] buttons)
        {
            if (buttons == null)
            {
                return;
            }

            IEnumerable<Control> elements = CreateButtons(buttons);
            // A separator is added before every button except the first. Three non-null buttons
            // give button, separator, button, separator, button, appended after the static
            // controls.
            bool flag = true;

            foreach (Control r in elements)
            {
                if (!flag)
                {
                    SeparatorControl separator = CreateSeparator();

                    navigationPanel.Controls.Add(separator);
                }

                navigationPanel.Controls.Add(r);

                flag = false;
            }
        }

        /// <summary>
        /// Получить кнопки
        /// </summary>
        /// <param name="buttons">навигационные кнопки</param>
        /// <returns>набор кнопок</returns>
        private IEnumerable<Control> CreateButtons(ManagerNavigationButton[] buttons)
        {
            // Lazy iterator that skips null entries; each LinkedNavigationButton is created only
            // when the loop in UpdateNavigationButtons asks for it.
            foreach (ManagerNavigationButton button in buttons.WhereNotNull())
            {
                yield return CreateButton(button);
            }
        }

        /// <summary>
        /// Создать разделитель
        /// </summary>
        /// <returns>созданный объект</returns>
        private SeparatorControl CreateSeparator()
        {
            // The designer separator between static and element buttons is the template, so the
            // dynamic separators get the same vertical line, margins and size.
            SeparatorControl value = separatorButtons;

            return new SeparatorControl
            {
                LineOrientation = value.LineOrientation,
                Margin = value.Margin,
                Padding = value.Padding,
                Size = value.Size,
                TabStop = value.TabStop
            };
        }

        /// <summary>
        /// Создать всплывающую кнопку
        /// </summary>
        /// <param name="button">отображаемый элемент</param>
        /// <returns>созданную кнопку</returns>
        private LinkedNavigationButton CreateButton(ManagerNavigationButton button)
        {
            // The height is locked to the same value as the static buttons, while AutoSize lets
            // the width follow the copied text and image.
            LinkedNavigationButton value = new LinkedNavigationButton(button)
            {
                AutoSize = true,
                MinimumSize = new Size(0, GetButtonHeight()),
                MaximumSize = new Size(0, GetButtonHeight()),
            };

            SetupButton(value);

            return value;
        }

        /// <summary>
        /// Начальная настройка кнопки
        /// </summary>
        /// <param name="button">настраиваемая кнопка</param>
        private void SetupButton(SimpleButton button)
        {
            // Gives every navigation button the same flat look and keeps it from taking focus, so
            // a click does not pull focus out of the shown element.
            button.StyleController = null;
            button.ButtonStyle = BorderStyles.UltraFlat;
            button.ShowFocusRectangle = DefaultBoolean.False;
            button.AllowFocus = false;
        }

        /// <summary>
        /// Обработчик изменения возможности перехода к предыдущему элементу
        /// </summary>
        /// <param name="sender">объект, который сгенерировал событие</param>
        /// <param name="e">параметры события</param>
        private void ChildCanGoBackChanged(object sender, EventArgs e)
        {
            // CanGoBack is read from the current element, not from the sender; CanClose follows
            // it, so while the element forbids going back, the window is also marked as not
            // closable.
            UpdateNavigationVisibility();
            CanClose = CanGoBack;
        }

        /// <summary>
        /// Открыть следующий стартовый элемент
        /// </summary>
        /// <param name="sender">объект, который сгенерировал событие</param>
        /// <param name="e">параметры события</param>
        private void OpenNextElement(object sender, StartElementEventArgs e)
        {
            // A request from the element opens the next element with the forward transition and
            // pushes the requester onto the stack.
            Open(e.StartElement);
        }

        /// <summary>
        /// Закрыть текущий и все промежуточные элементы и открыть первый стартовый элемент
        /// </summary>
        private void CloseCurrentAndGoPrevious()
        {
            // Example: with A, B, C stacked and D shown, D is disposed, then C and B are popped
            // and disposed, leaving A. GoPrevious then shows A.
            bool somethingOpen = previousElements.Any();

            if (!somethingOpen)
            {
                return;
            }

            CloseElement(true);

            // Stops at one so that GoPrevious still has the bottom element to return to.
            while (previousElements.Count > 1)
            {
                previousElements.Pop().Dispose();
            }

            GoPrevious();
        }

        /// <summary>
        /// Отобразить предыдущий стартовый элемент
        /// </summary>
        private void GoPrevious()
        {
            // With an empty stack, Back does nothing and no transition starts.
            bool somethingOpen = previousElements.Any();

            if (!somethingOpen)
            {
                return;
            }

            void Action()
            {
                // The swap back runs in a layout update inside the slide-fade transition used for
                // going back.
                RebuildControls(OpenPreviousElement);
            }

            StartTransition(true, Action);
        }

        /// <summary>
        /// Начать анимацию
        /// </summary>
        /// <param name="isBack">флаг, указывающий, является ли анимация переходом назад</param>
        /// <param name="action">действие, выполняемое внутри анимации</param>
        private void StartTransition(bool isBack, Action action)
        {
            // Going back uses the slide-fade manager and going forward the fade manager; both are
            // set up in InitializeComponent on layoutControl.
            TransitionManager manager = isBack ? backTransitionManager : forwardTransitionManager;

            // The manager captures layoutControl's current image, the action rebuilds the
            // controls, and EndTransition animates from the captured image to the new state.
            manager.StartTransition(layoutControl);

            action();

            manager.EndTransition();
        }

        /// <summary>
        /// Выполнить действие, касающееся перерисовки элементов управления
        /// </summary>
        /// <param name="action">выполняемое действие</param>
        private void RebuildControls(Action action)
        {
            try
            {
                // Layout recalculation is suspended while the action adds and removes controls,
                // and the finally block ensures EndUpdate runs even if the action throws;
                // otherwise the layout would stay locked.
                layoutControl.BeginUpdate();
                action();
            }
            finally
            {
                layoutControl.EndUpdate();
            }
        }

        /// <summary>
        /// Обработчик нажатия кнопки "Домой"
        /// </summary>
        /// <param name="sender">объект, который сгенерировал событие</param>
        /// <param name="e">параметры события</param>
        private void HomeButtonClick(object sender, EventArgs e)
        {
            CloseCurrentAndGoPrevious();
        }

        /// <summary>
        /// Обработчик нажатия кнопки "Назад"
        /// </summary>
        /// <param name="sender">объект, который сгенерировал событие</param>
        /// <param name="e">параметры события</param>
        private void BackButtonClick(object sender, EventArgs e)
        {
            GoPrevious();
        }

        /// <summary>
        /// Возбудить событие <see cref="CanCloseChanged"/>
        /// </summary>
        protected virtual void OnCanCloseChanged()
        {
            // When called from another thread, the method runs itself again through a blocking
            // Invoke on the UI thread, so subscribers are always notified on the UI thread.
            if (InvokeRequired)
            {
                Invoke(new Action(OnCanCloseChanged));

                return;
            }

            // The local copy keeps a concurrent unsubscribe from clearing the delegate between the
            // null check and the call.
            EventHandler handler = canCloseChanged;

            handler?.Invoke(this, EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // components owns both transition managers, so they are disposed here as well.
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a 40-pixel navigation item at the top, a 7-pixel border item below it
        /// and the content panel filling the rest. Both strip items start with Visibility Never
        /// until UpdateNavigationVisibility shows them. Both transition managers use 10 frames,
        /// with slide-fade for going back and fade for going forward.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            DevExpress.Utils.Animation.Transition backTransition = new DevExpress.Utils.Animation.Transition();
            DevExpress.Utils.Animation.SlideFadeTransition slideFadeTransition = new DevExpress.Utils.Animation.SlideFadeTransition();
            DevExpress.Utils.Animation.Transition forwardTransition = new DevExpress.Utils.Animation.Transition();
            DevExpress.Utils.Animation.FadeTransition fadeTransition = new DevExpress.Utils.Animation.FadeTransition();
            layoutControl = new LayoutControl();
            navigationPanel = new System.Windows.Forms.FlowLayoutPanel();
            buttonHome = new SimpleButton();
            separatorBetweenButtons = new SeparatorControl();
            buttonBack = new SimpleButton();
            separatorButtons = new SeparatorControl();
            bordersSeparator = new SeparatorControl();
            contentPanel = new PanelControl();
            layoutControlGroup = new LayoutControlGroup();
            contentPanelItem = new LayoutControlItem();
            bordersItem = new LayoutControlItem();
            navigationItem = new LayoutControlItem();
            backTransitionManager = new TransitionManager(components);
            forwardTransitionManager = new TransitionManager(components);
            ((System.ComponentModel.ISupportInitialize)(layoutControl)).BeginInit();
            layoutControl.SuspendLayout();
            navigationPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(separatorBetweenButtons)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(separatorButtons)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bordersSeparator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(contentPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(contentPanelItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bordersItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(navigationItem)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            layoutControl.Controls.Add(navigationPanel);
            layoutControl.Controls.Add(bordersSeparator);
            layoutControl.Controls.Add(contentPanel);
            layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControl.Location = new System.Drawing.Point(0, 0);
            layoutControl.Name = "layoutControl";
            layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(831, 195, 650, 400);
            layoutControl.Root = layoutControlGroup;
            layoutControl.Size = new System.Drawing.Size(516, 474);
            layoutControl.TabIndex = 2;
            // 
            // navigationPanel
            // 
            navigationPanel.Controls.Add(buttonHome);
            navigationPanel.Controls.Add(separatorBetweenButtons);
            navigationPanel.Controls.Add(buttonBack);
            navigationPanel.Controls.Add(separatorButtons);
            navigationPanel.Location = new System.Drawing.Point(2, 2);
            navigationPanel.Name = "navigationPanel";
            navigationPanel.Size = new System.Drawing.Size(512, 36);
            navigationPanel.TabIndex = 0;
            // 
            // buttonHome
            // 
            buttonHome.AutoSize = true;
            buttonHome.ImageOptions.SvgImage = Resources.wrp;
            buttonHome.Location = new System.Drawing.Point(3, 3);
            buttonHome.Name = "buttonHome";
            buttonHome.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            buttonHome.Size = new System.Drawing.Size(69, 30);
            buttonHome.TabIndex = 0;
            buttonHome.Text = "Назад";
            // 
            // separatorBetweenButtons
            // 
            separatorBetweenButtons.LineOrientation = System.Windows.Forms.Orientation.Vertical;
            separatorBetweenButtons.Location = new System.Drawing.Point(76, 3);
            separatorBetweenButtons.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
            separatorBetweenButtons.Name = "separatorBetweenButtons";
            separatorBetweenButtons.Padding = new System.Windows.Forms.Padding(0);
            separatorBetweenButtons.Size = new System.Drawing.Size(2, 23);
            separatorBetweenButtons.TabIndex = 2;
            separatorBetweenButtons.TabStop = false;
            // 
            // buttonBack
            // 
            buttonBack.AutoSize = true;
            buttonBack.ImageOptions.SvgImage = Resources.wrl;
            buttonBack.Location = new System.Drawing.Point(82, 3);
            buttonBack.Name = "buttonBack";
            buttonBack.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            buttonBack.Size = new System.Drawing.Size(64, 30);
            buttonBack.TabIndex = 1;
            buttonBack.Text = "Домой";
            // 
            // separatorButtons
            // 
            separatorButtons.LineOrientation = System.Windows.Forms.Orientation.Vertical;
            separatorButtons.Location = new System.Drawing.Point(150, 3);
            separatorButtons.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
            separatorButtons.Name = "separatorButtons";
            separatorButtons.Padding = new System.Windows.Forms.Padding(0);
            separatorButtons.Size = new System.Drawing.Size(2, 23);
            separatorButtons.TabIndex = 2;
            separatorButtons.TabStop = false;
            // 
            // bordersSeparator
            // 
            bordersSeparator.Location = new System.Drawing.Point(1, 41);
            bordersSeparator.Margin = new System.Windows.Forms.Padding(0);
            bordersSeparator.MinimumSize = new System.Drawing.Size(1, 1);
            bordersSeparator.Name = "bordersSeparator";
            bordersSeparator.Padding = new System.Windows.Forms.Padding(0);
            bordersSeparator.Size = new System.Drawing.Size(514, 5);
            bordersSeparator.TabIndex = 3;
            // 
            // contentPanel
            // 
            contentPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            contentPanel.Location = new System.Drawing.Point(0, 47);
            contentPanel.Margin = new System.Windows.Forms.Padding(0);
            contentPanel.Name = "contentPanel";
            contentPanel.Size = new System.Drawing.Size(516, 427);
            contentPanel.TabIndex = 100;
            // 
            // layoutControlGroup
            // 
            layoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            layoutControlGroup.EnableIndentsWithoutBorders = DefaultBoolean.True;
            layoutControlGroup.GroupBordersVisible = false;
            layoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { contentPanelItem, bordersItem, navigationItem });
            layoutControlGroup.Name = "layoutControlGroup";
            layoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlGroup.Size = new System.Drawing.Size(516, 474);
            layoutControlGroup.TextVisible = false;
            // 
            // contentPanelItem
            // 
            contentPanelItem.Control = contentPanel;
            contentPanelItem.CustomizationFormText = "ContentPanel";
            contentPanelItem.Location = new System.Drawing.Point(0, 47);
            contentPanelItem.Name = "ContentPanel";
            contentPanelItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            contentPanelItem.Size = new System.Drawing.Size(516, 427);
            contentPanelItem.Text = "Панель кнопок";
            contentPanelItem.TextSize = new System.Drawing.Size(0, 0);
            contentPanelItem.TextVisible = false;
            // 
            // bordersItem
            // 
            bordersItem.Control = bordersSeparator;
            bordersItem.CustomizationFormText = "Borders";
            bordersItem.Location = new System.Drawing.Point(0, 40);
            bordersItem.MaxSize = new System.Drawing.Size(0, 7);
            bordersItem.MinSize = new System.Drawing.Size(1, 7);
            bordersItem.Name = "Borders";
            bordersItem.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            bordersItem.Size = new System.Drawing.Size(516, 7);
            bordersItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            bordersItem.Text = "Панель кнопок";
            bordersItem.TextSize = new System.Drawing.Size(0, 0);
            bordersItem.TextVisible = false;
            bordersItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // navigationItem
            // 
            navigationItem.Control = navigationPanel;
            navigationItem.CustomizationFormText = "Navigation";
            navigationItem.Location = new System.Drawing.Point(0, 0);
            navigationItem.MaxSize = new System.Drawing.Size(0, 40);
            navigationItem.MinSize = new System.Drawing.Size(1, 40);
            navigationItem.Name = "Navigation";
            navigationItem.Size = new System.Drawing.Size(516, 40);
            navigationItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            navigationItem.Text = "Панель кнопок";
            navigationItem.TextSize = new System.Drawing.Size(0, 0);
            navigationItem.TextVisible = false;
            navigationItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // backTransitionManager
            // 
            backTransitionManager.FrameCount = 10;
            backTransitionManager.FrameInterval = 100000;
            backTransitionManager.ShowWaitingIndicator = false;
            backTransition.BarWaitingIndicatorProperties.Caption = "";
            backTransition.BarWaitingIndicatorProperties.Description = "";
            backTransition.Control = layoutControl;
            backTransition.LineWaitingIndicatorProperties.AnimationElementCount = 5;
            backTransition.LineWaitingIndicatorProperties.Caption = "";
            backTransition.LineWaitingIndicatorProperties.Description = "";
            backTransition.RingWaitingIndicatorProperties.AnimationElementCount = 5;
            backTransition.RingWaitingIndicatorProperties.Caption = "";
            backTransition.RingWaitingIndicatorProperties.Description = "";
            backTransition.TransitionType = slideFadeTransition;
            backTransition.WaitingIndicatorProperties.Caption = "";
            backTransition.WaitingIndicatorProperties.Description = "";
            backTransitionManager.Transitions.Add(backTransition);
            // 
            // forwardTransitionManager
            // 
            forwardTransitionManager.FrameCount = 10;
            forwardTransitionManager.FrameInterval = 100000;
            forwardTransitionManager.ShowWaitingIndicator = false;
            forwardTransition.BarWaitingIndicatorProperties.Caption = "";
            forwardTransition.BarWaitingIndicatorProperties.Description = "";
            forwardTransition.Control = layoutControl;
            forwardTransition.LineWaitingIndicatorProperties.AnimationElementCount = 5;
            forwardTransition.LineWaitingIndicatorProperties.Caption = "";
            forwardTransition.LineWaitingIndicatorProperties.Description = "";
            forwardTransition.RingWaitingIndicatorProperties.AnimationElementCount = 5;
            forwardTransition.RingWaitingIndicatorProperties.Caption = "";
            forwardTransition.RingWaitingIndicatorProperties.Description = "";
            forwardTransition.TransitionType = fadeTransition;
            forwardTransition.WaitingIndicatorProperties.Caption = "";
            forwardTransition.WaitingIndicatorProperties.Description = "";
            forwardTransitionManager.Transitions.Add(forwardTransition);
            // 
            // StartElementManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(layoutControl);
            this.Name = "StartElementManager";
            this.Size = new System.Drawing.Size(516, 474);
            this.Load += new System.EventHandler(this.StartElementManagerLoad);
            ((System.ComponentModel.ISupportInitialize)(layoutControl)).EndInit();
            layoutControl.ResumeLayout(false);
            navigationPanel.ResumeLayout(false);
            navigationPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(separatorBetweenButtons)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(separatorButtons)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bordersSeparator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(contentPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(contentPanelItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bordersItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(navigationItem)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Кнопка панели навигации, повторяющая состояние навигационной кнопки элемента
        /// </summary>
        private class LinkedNavigationButton : SimpleButton
        {
            /// <summary>
            /// Исходная навигационная кнопка
            /// </summary>
            private readonly ManagerNavigationButton source;

            /// <summary>
            /// The source button is never placed on screen here; this copy mirrors its state and
            /// forwards clicks to it, so the element keeps handling its own button.
            /// </summary>
            public LinkedNavigationButton(ManagerNavigationButton button)
            {
                if (button == null)
                {
                    throw new ArgumentNullException(nameof(button));
                }

                source = button;
                source.PropertyChanged += SourcePropertyChanged;
                UpdateFromSource();
                Click += LinkedButtonClick;
            }

            /// <summary>
            /// Скопировать состояние исходной кнопки
            /// </summary>
            private void UpdateFromSource()
            {
                // Only text, tooltip, enabled state and images are mirrored; other source
                // properties have no effect on the copy.
                Text = source.Text;
                ToolTip = source.ToolTip;
                Enabled = source.Enabled;
                ImageOptions.SvgImage = source.ImageOptions.SvgImage;
                ImageOptions.SvgImageSize = source.ImageOptions.SvgImageSize;
                ImageOptions.Image = source.ImageOptions.Image;
            }

            private void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
            {
                // Every property change, whatever its name, copies the whole state again.
                UpdateFromSource();
            }

            private void LinkedButtonClick(object sender, EventArgs e)
            {
                // PerformClick raises the source button's Click, so the handlers the element
                // attached to its own button run.
                source.PerformClick();
            }
        }
    }
}
