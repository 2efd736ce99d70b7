using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text;
using DevExpress.Utils;
using DevExpress.XtraCharts;
using AGInterfaces;
using AGInterfaces.Classes;
using AGInterfaces.Extenders;
using AGInterfaces.UI.ModuleProviders;

/// <summary>
/// Построитель графиков быстрой отрисовки: наносит точки данных на координатную плоскость, настраивает оси,
/// панели, полосы и подсказки.
/// </summary>
internal partial class SwiftPlotChartBuilder : ChartBuilderBase
{
    #region Поля
    /// <summary>
    /// Наибольший промежуток времени, который ещё можно отложить от минимальной даты.
    /// </summary>
    private static readonly TimeSpan maxTimeOffset;

    /// <summary>
    /// Шрифт подсказок.
    /// </summary>
    private static readonly Font hintFont;

    /// <summary>
    /// Перо линий, связывающих подсказку с точками графиков.
    /// </summary>
    private static readonly Pen hintLinePen;

    /// <summary>
    /// Кисть заливки подсказки.
    /// </summary>
    private static readonly Brush hintFillBrush;

    /// <summary>
    /// Перо рамки подсказки.
    /// </summary>
    private static readonly Pen hintBorderPen;

    /// <summary>
    /// Кисть текста подсказки.
    /// </summary>
    private static readonly Brush hintTextBrush;

    /// <summary>
    /// Половина размера маркера точки.
    /// </summary>
    private const int MarkerRadius = 4;

    /// <summary>
    /// Размер маркера точки.
    /// </summary>
    private const int MarkerSize = 8;

    /// <summary>
    /// Начальный угол заливки маркера.
    /// </summary>
    private const int StartAngle = 0;

    /// <summary>
    /// Смещение конца линии подсказки.
    /// </summary>
    private const int LineOffset = 4;

    /// <summary>
    /// Отступ подсказки от оси.
    /// </summary>
    private const int AxisIndent = 20;

    /// <summary>
    /// Внутренний отступ текста подсказки.
    /// </summary>
    private const int TextPadding = 3;

    /// <summary>
    /// Суммарный внутренний отступ подсказки.
    /// </summary>
    private const int BoxPadding = 6;

    /// <summary>
    /// Функция, получающая ссылку на экземпляр графического компонента ввода, связанного с именем канала.
    /// </summary>
    private readonly Func<string, Series> getSeriesByName;

    /// <summary>
    /// Основная панель диаграммы.
    /// </summary>
    private XYDiagramPaneBase defaultPane;

    /// <summary>
    /// Координатная плоскость.
    /// </summary>
    private SwiftPlotDiagram diagram;

    /// <summary>
    /// Маркер, утверждающий необходимость отображать подписи точек.
    /// </summary>
    private bool showPointLabels;

    /// <summary>
    /// Маркер, утверждающий необходимость отображать подписи полос состояний.
    /// </summary>
    private bool showCaptions;

    /// <summary>
    /// Маркер, утверждающий необходимость смешивать цвета графиков с цветами оформления.
    /// </summary>
    private bool mixColors;

    /// <summary>
    /// Маркер, передаваемый при вычислении нижней границы осей значений.
    /// </summary>
    private bool useDateAxis;

    /// <summary>
    /// Часовой пояс, используемый для подсветки на графиках точек выбранного момента времени.
    /// </summary>
    private TimeZoneInfo viewTimeZone;

    /// <summary>
    /// Контейнер добавленных панелей, нуждающихся в удалении при переинициализации.
    /// </summary>
    private readonly List<XYDiagramPaneBase> diagramPanes = new List<XYDiagramPaneBase>();

    /// <summary>
    /// Контейнер добавленных дополнительных осей Y, нуждающихся в удалении при переинициализации.
    /// </summary>
    private readonly List<SwiftPlotDiagramSecondaryAxisY> secondaryAxesY =
        new List<SwiftPlotDiagramSecondaryAxisY>();

    /// <summary>
    /// Все зарегистрированные графики.
    /// </summary>
    private readonly HashSet<ChartSeries> registeredStreams = new HashSet<ChartSeries>();

    /// <summary>
    /// Панели полос состояний, привязанные к графикам.
    /// </summary>
    private readonly Dictionary<ChartSeries, SwitchStatusPanel> sensors =
        new Dictionary<ChartSeries, SwitchStatusPanel>();
    #endregion

    #region Свойства
    /// <summary>
    /// Основная панель диаграммы.
    /// </summary>
    private XYDiagramPaneBase TimedDiagramPane
    {
        get { return defaultPane; }
        set { defaultPane = value; }
    }
    #endregion

    /// <summary>
    /// Конструктор.
    /// </summary>
    /// <param name="getSeriesByName">Функция, получающая ссылку на экземпляр графического компонента ввода,
    /// связанного с именем канала.</param>
    internal SwiftPlotChartBuilder(Func<string, Series> getSeriesByName)
    {
        this.getSeriesByName = getSeriesByName;
    }

    #region Методы
    /// <summary>
    /// Задаёт часовой пояс, используемый для подсветки на графиках точек выбранного момента времени.
    /// </summary>
    /// <param name="value">Часовой пояс.</param>
    public void SetTimeZone(TimeZoneInfo value)
    {
        viewTimeZone = value;
    }

    /// <summary>
    /// Задаёт маркер, отвечающий за отображение подписей точек.
    /// </summary>
    /// <param name="value">Значение маркера.</param>
    public void SetShowPointLabels(bool value)
    {
        showPointLabels = value;
    }

    /// <summary>
    /// Задаёт маркер, отвечающий за отображение подписей полос состояний.
    /// </summary>
    /// <param name="value">Значение маркера.</param>
    public void SetShowCaptions(bool value)
    {
        showCaptions = value;
    }

    /// <summary>
    /// Задаёт маркер, отвечающий за смешивание цветов графиков с цветами оформления.
    /// </summary>
    /// <param name="value">Значение маркера.</param>
    public void SetMixColors(bool value)
    {
        mixColors = value;
    }

    /// <summary>
    /// Задаёт маркер, передаваемый при вычислении нижней границы осей значений.
    /// </summary>
    /// <param name="value">Значение маркера.</param>
    public void SetUseDateAxis(bool value)
    {
        useDateAxis = value;
    }

    /// <summary>
    /// Убирает панели полос состояний, привязанные к графикам.
    /// </summary>
    public void ClearAxisBindings()
    {
        sensors.Clear();
    }

    /// <summary>
    /// Проверяет, готов ли построитель к отрисовке.
    /// </summary>
    /// <returns>Истина, если есть графики, основная панель и координатная плоскость.</returns>
    public bool CanDraw()
    {
        return registeredStreams.Any() && TimedDiagramPane != null && diagram != null;
    }

    /// <summary>
    /// Находит график по имени канала.
    /// </summary>
    /// <param name="name">Имя канала.</param>
    /// <returns>График или null.</returns>
    private ChartSeries FindSeries(string name)
    {
        return registeredStreams.FirstOrDefault(series => series.ChartInfo.name.Equals(name));
    }

    /// <summary>
    /// Убирает график с указанным именем канала.
    /// </summary>
    /// <param name="name">Имя канала.</param>
    public void RemoveSeriesEntry(string name)
    {
        ChartSeries series = FindSeries(name);
        if (series == null)
            return;

        registeredStreams.Remove(series);
    }

    /// <summary>
    /// Регистрирует график и создаёт для него серию.
    /// </summary>
    /// <param name="chartInfo">Описание графика.</param>
    /// <param name="graphArrays">Данные, необходимые для нанесения точек на координатную плоскость.</param>
    /// <returns>Новая серия, готовая для добавления в компонент графического ввода.</returns>
    public Series BuildSeries(DevPrmChartInfo chartInfo, GraphArrays graphArrays)
    {
        SeriesPoint[] points;
        ScaleType valueScaleType;
        // если значения - промежутки времени
        TimeSpan[] timeOrdinates = graphArrays.ordinate as TimeSpan[];
        // Time-span ordinates are plotted on a DateTime value scale by offsetting them from
        // DateTime.MinValue; all other ordinate types go on a numeric scale.
        if (timeOrdinates != null)
        {
            DateTime[] timestamps = ToMinValueDateTimes(graphArrays.ordinate);
            ChartSeries stream = new ChartSeries(chartInfo, graphArrays, timestamps);
            registeredStreams.Add(stream);
            // The break threshold matches the abscissa type: DateTime.MinValue for time abscissas
            // and double.MinValue for numeric ones.
            points = stream.AbscissKind == AbscissType.DateTime
                ? CreateSeriesPoints((DateTime[])graphArrays.absciss, timestamps, DateTime.MinValue,
                    chartInfo.chartType)
                : CreateSeriesPoints((double[])graphArrays.absciss, timestamps, double.MinValue,
                    chartInfo.chartType);
            valueScaleType = ScaleType.DateTime;
        }
        else
        {
            // преобразовать значения ординат к числам
            double[] ordinates = ToAbsValues(graphArrays.ordinate);
            ChartSeries stream = new ChartSeries(chartInfo, graphArrays, ordinates);
            registeredStreams.Add(stream);
            points = stream.AbscissKind == AbscissType.DateTime
                ? CreateSeriesPoints((DateTime[])graphArrays.absciss, ordinates, DateTime.MinValue,
                    chartInfo.chartType)
                : CreateSeriesPoints((double[])graphArrays.absciss, ordinates, double.MinValue,
                    chartInfo.chartType);
            valueScaleType = ScaleType.Numerical;
        }

        // A zero or negative thickness from the description falls back to one pixel.
        int thickness = chartInfo.lineThickness > 0 ? chartInfo.lineThickness : 1;
        // Only the Continuous and Fast kinds are drawn smoothed, while the stepped Slow and
        // Discrete kinds keep sharp corners.
        bool antialiasing = chartInfo.chartType == ChartType.Continuous || chartInfo.chartType == ChartType.Fast;
        return Create(chartInfo.name, points, valueScaleType, thickness, antialiasing);
    }

    /// <summary>
    /// Преобразует значения к числам.
    /// </summary>
    /// <param name="values">Исходные значения.</param>
    /// <returns>Числовые значения.</returns>
    private static double[] ToAbsValues(Array values)
    {
        double[] result = new double[values.Length];
        // An empty input returns an empty array before any type check is made.
        if (values.Length <= 0)
            return result;

        TimeSpan[] spans = values as TimeSpan[];
        if (spans != null)
        {
            for (int i = 0; i < spans.Length; i++)
                result[i] = spans[i].TotalSeconds;
        }
        else if (values is bool[])
        {
            bool[] flags = (bool[])values;
            for (int i = 0; i < flags.Length; i++)
                result[i] = flags[i] ? 1d : 0d;
        }
        else if (values is Guid[])
        {
            Guid[] ids = (Guid[])values;
            for (int i = 0; i < ids.Length; i++)
                result[i] = ids[i] == Guid.Empty ? 0d : 1d;
        }
        else if (values is Quadro<Guid>[])
        {
            Quadro<Guid>[] quadros = (Quadro<Guid>[])values;
            for (int i = 0; i < quadros.Length; i++)
                result[i] = quadros[i].IsEmpty ? 0d : 1d;
        }
        else
            values.CopyTo(result, 0);

        return result;
    }

    /// <summary>
    /// Преобразует значения к датам, откладывая промежутки времени от минимальной даты.
    /// </summary>
    /// <param name="values">Исходные значения.</param>
    /// <returns>Значения в виде дат.</returns>
    private static DateTime[] ToMinValueDateTimes(Array values)
    {
        DateTime[] result = new DateTime[values.Length];
        if (values.Length <= 0)
            return result;

        TimeSpan[] spans = values as TimeSpan[];
        if (spans != null)
        {
            for (int i = 0; i < spans.Length; i++)
                result[i] = ToMinValueDateTime(spans[i]);
        }
        else
            values.CopyTo(result, 0);

        return result;
    }

    /// <summary>
    /// Откладывает промежуток времени от минимальной даты.
    /// </summary>
    /// <param name="span">Промежуток времени.</param>
    /// <returns>Дата.</returns>
    private static DateTime ToMinValueDateTime(TimeSpan span)
    {
        // Spans at or beyond maxTimeOffset would overflow DateTime.MinValue.Add, so they map to
        // DateTime.MaxValue instead of throwing.
        if (!(span < maxTimeOffset))
            return DateTime.MaxValue;

        // Negative spans cannot be added to DateTime.MinValue and are pinned to it; other spans
        // become MinValue + span, so a 90-second span becomes 00:01:30 on the first day.
        return !(span < TimeSpan.Zero) ? DateTime.MinValue.Add(span) : DateTime.MinValue;
    }

    /// <summary>
    /// Создаёт серию быстрой отрисовки.
    /// </summary>
    /// <param name="name">Имя серии.</param>
    /// <param name="points">Точки серии.</param>
    /// <param name="valueScaleType">Тип шкалы значений.</param>
    /// <param name="thickness">Толщина линии.</param>
    /// <param name="antialiasing">Использовать ли сглаживание.</param>
    /// <returns>Серия.</returns>
    private static Series Create(string name, SeriesPoint[] points, ScaleType valueScaleType, int thickness,
        bool antialiasing)
    {
        Series series = new Series(name, ViewType.SwiftPlot);
        series.ValueScaleType = valueScaleType;
        series.Points.AddRange(points);
        SwiftPlotSeriesView view = (SwiftPlotSeriesView)series.View;
        view.Antialiasing = antialiasing;
        view.LineStyle.Thickness = thickness;
        return series;
    }

    /// <summary>
    /// Задаёт пригодную для типа графика цепочку точек на координатной плоскости.
    /// </summary>
    /// <typeparam name="TOrdinate">Тип абсцисс точек на координатной плоскости.</typeparam>
    /// <typeparam name="TAbscissa">Тип ординат точек на координатной плоскости.</typeparam>
    /// <param name="abscissValues">Значения абсцисс точек на координатной плоскости.</param>
    /// <param name="ordinateValues">Значения ординат точек на координатной плоскости.</param>
    /// <param name="discreteThreshold">Пороговое значение абсциссы, обозначающее разрыв.</param>
    /// <param name="typeOfSeries">Тип графика.</param>
    /// <returns>Описание точек, нанесённых на координатную плоскость.</returns>
    private static SeriesPoint[] CreateSeriesPoints<TOrdinate, TAbscissa>(TOrdinate[] abscissValues,
        TAbscissa[] ordinateValues, TOrdinate discreteThreshold, ChartType typeOfSeries)
    {
        switch (typeOfSeries)
        {
            case ChartType.Continuous:
            case ChartType.Fast:
                return WhenRecordedTransitionsExistsHandler(abscissValues, ordinateValues, discreteThreshold);

            case ChartType.Slow:
                return WhenNoAdditionalMomentExistsHandler(abscissValues, ordinateValues, discreteThreshold);

            case ChartType.Discrete:
                return WhenOrdinatesChangesOnlyAfterLongTimeExistsHandler(abscissValues, ordinateValues,
                    discreteThreshold);

            default:
                // неопределенные анализируемые данные
                return new SeriesPoint[0];
        }
    }

    /// <summary>
    /// Выполняет заполнение серии точек на координатной плоскости по одной точке на каждое значение.
    /// </summary>
    /// <typeparam name="TOrdinate">Тип абсцисс точек на координатной плоскости.</typeparam>
    /// <typeparam name="TAbscissa">Тип ординат точек на координатной плоскости.</typeparam>
    /// <param name="abscissValues">Значения абсцисс точек на координатной плоскости.</param>
    /// <param name="ordinateValues">Значения ординат точек на координатной плоскости.</param>
    /// <param name="discreteThreshold">Пороговое значение абсциссы, обозначающее разрыв.</param>
    /// <returns>Описание точек, нанесённых на координатную плоскость.</returns>
    private static SeriesPoint[] WhenRecordedTransitionsExistsHandler<TOrdinate, TAbscissa>(
        TOrdinate[] abscissValues, TAbscissa[] ordinateValues, TOrdinate discreteThreshold)
    {
        SeriesPoint[] points = new SeriesPoint[abscissValues.Length];
        for (int i = 0; i < abscissValues.Length; i++)
        {
            // A break point reuses the previous abscissa and has no value; a break at the very
            // first position keeps its own abscissa.
            points[i] = EqualityComparer<TOrdinate>.Default.Equals(abscissValues[i], discreteThreshold)
                // если значение абсциссы равно пороговому
                ? new SeriesPoint(abscissValues[i == 0 ? i : i - 1])
                // иначе записать на координатную плоскость абсциссу и поставить в соответствие ей ординату
                : new SeriesPoint(abscissValues[i], ordinateValues[i]);
        }

        return points;
    }

    /// <summary>
    /// Выполняет заполнение серии точек на координатной плоскости ступенями, идя от начала к концу.
    /// </summary>
    /// <typeparam name="TOrdinate">Тип абсцисс точек на координатной плоскости.</typeparam>
    /// <typeparam name="TAbscissa">Тип ординат точек на координатной плоскости.</typeparam>
    /// <param name="abscissValues">Значения абсцисс точек на координатной плоскости.</param>
    /// <param name="ordinateValues">Значения ординат точек на координатной плоскости.</param>
    /// <param name="discreteThreshold">Пороговое значение абсциссы, обозначающее разрыв.</param>
    /// <returns>Описание точек, нанесённых на координатную плоскость.</returns>
    private static SeriesPoint[] WhenNoAdditionalMomentExistsHandler<TOrdinate, TAbscissa>(
        TOrdinate[] abscissValues, TAbscissa[] ordinateValues, TOrdinate discreteThreshold)
    {
        if (abscissValues.Length == 0)
            return new SeriesPoint[0];

        int previous = 0;
        if (abscissValues.Length < 2)
            return new[] { new SeriesPoint(abscissValues[previous], ordinateValues[previous]) };

        // Two points per transition plus the first point: N values give 1 + 2(N-1) slots, e.g. 4
        // values give 7 points, so the step rises vertically at each new abscissa.
        SeriesPoint[] points = new SeriesPoint[1 + (abscissValues.Length - 1 << 1)];
        int index = 0;
        points[index++] = new SeriesPoint(abscissValues[previous], ordinateValues[previous]);
        for (int i = previous + 1; i < abscissValues.Length; i++)
        {
            if (EqualityComparer<TOrdinate>.Default.Equals(abscissValues[i], discreteThreshold))
            {
                // если значение абсциссы равно пороговому
                points[index++] = new SeriesPoint(abscissValues[previous]);
                points[index++] = new SeriesPoint(abscissValues[previous]);
            }
            else
            {
                // иначе записать на координатную плоскость абсциссу и поставить в соответствие ей ординату
                points[index++] = new SeriesPoint(abscissValues[i], ordinateValues[previous]);
                points[index++] = new SeriesPoint(abscissValues[i], ordinateValues[i]);
                // previous advances only on real samples, so after a break the next step starts
                // from the last real value, not from the break.
                previous = i;
            }
        }

        return points;
    }

    /// <summary>
    /// Выполняет заполнение серии точек на координатной плоскости ступенями, идя от конца к началу.
    /// </summary>
    /// <typeparam name="TOrdinate">Тип абсцисс точек на координатной плоскости.</typeparam>
    /// <typeparam name="TAbscissa">Тип ординат точек на координатной плоскости.</typeparam>
    /// <param name="abscissValues">Значения абсцисс точек на координатной плоскости.</param>
    /// <param name="ordinateValues">Значения ординат точек на координатной плоскости.</param>
    /// <param name="discreteThreshold">Пороговое значение абсциссы, обозначающее разрыв.</param>
    /// <returns>Описание точек, нанесённых на координатную плоскость.</returns>
    private static SeriesPoint[] WhenOrdinatesChangesOnlyAfterLongTimeExistsHandler<TOrdinate, TAbscissa>(
        TOrdinate[] abscissValues, TAbscissa[] ordinateValues, TOrdinate discreteThreshold)
    {
        if (abscissValues.Length == 0)
            return new SeriesPoint[0];

        int previous = abscissValues.Length - 1;
        if (abscissValues.Length < 2)
            return new[] { new SeriesPoint(abscissValues[previous], ordinateValues[previous]) };

        // Same size as the forward builder, 1 + 2(N-1), but it is filled from the end, so the
        // first slot written is the last one.
        SeriesPoint[] points = new SeriesPoint[(abscissValues.Length - 1 << 1) + 1];
        int index = points.Length;
        points[--index] = new SeriesPoint(abscissValues[previous], ordinateValues[previous]);
        for (int i = previous - 1; i >= 0; i--)
        {
            if (EqualityComparer<TOrdinate>.Default.Equals(abscissValues[i], discreteThreshold))
            {
                // если значение абсциссы равно пороговому
                points[--index] = new SeriesPoint(abscissValues[previous]);
                points[--index] = new SeriesPoint(abscissValues[previous]);
            }
            else
            {
                // иначе записать на координатную плоскость абсциссу и поставить в соответствие ей ординату
                points[--index] = new SeriesPoint(abscissValues[i], ordinateValues[previous]);
                points[--index] = new SeriesPoint(abscissValues[i], ordinateValues[i]);
                previous = i;
            }
        }

        return points;
    }

    /// <summary>
    /// Назначает цвета графикам и их осям.
    /// </summary>
    /// <param name="colors">Цвета оформления.</param>
    /// <param name="defaultColor">Цвет графика, если он не задан в описании.</param>
    internal void ApplySeriesColors(ChartSkinColors colors, Color defaultColor)
    {
        // Streams are walked in reverse set order; each one gets its own colour, so the order only
        // decides which stream is coloured first.
        foreach (ChartSeries stream in registeredStreams.Reverse())
        {
            Series series = getSeriesByName(stream.ChartInfo.name);
            if (series == null)
                continue;

            // A graph colour of 0 means none is set, so the supplied default is used.
            Color baseColor = stream.ChartInfo.graphColor != 0
                ? Color.FromArgb(stream.ChartInfo.graphColor)
                : defaultColor;
            // Two blends are made. The line and axis use the skin foreground mix, while the stored
            // stream colour, used for markers and labels, uses the base foreground mix.
            Color foreColor = mixColors
                ? ColorExtenders.mixedColor(colors.ForegroundColor, baseColor, colors.MixRatio)
                : baseColor;
            Color seriesColor = mixColors
                ? ColorExtenders.mixedColor(colors.BaseForeColor, baseColor, colors.MixRatio)
                : baseColor;

            // The stream colour is stored before the view check, so markers get a colour even when
            // the series view is not a swift plot.
            stream.SetColor(seriesColor);
            SwiftPlotSeriesView view = series.View as SwiftPlotSeriesView;
            if (view == null)
                continue;

            view.Color = foreColor;
            view.AxisY.Color = foreColor;
            view.AxisY.Label.TextColor = foreColor;
            view.AxisY.Title.TextColor = foreColor;
        }
    }

    /// <summary>
    /// Убирает все зарегистрированные графики.
    /// </summary>
    public void ClearSeriesEntries()
    {
        registeredStreams.Clear();
    }

    /// <summary>
    /// Проверяет, видна ли хотя бы одна панель.
    /// </summary>
    /// <returns>Истина, если видна основная или добавленная панель.</returns>
    internal bool HasVisiblePanes()
    {
        return TimedDiagramPane.Visible || diagramPanes.Any(pane => pane.Visible);
    }

    /// <summary>
    /// Убирает добавленные дополнительные оси Y.
    /// </summary>
    internal void RemoveSecondaryAxes()
    {
        foreach (SwiftPlotDiagramSecondaryAxisY axis in secondaryAxesY)
            diagram.SecondaryAxesY.Remove(axis);

        secondaryAxesY.Clear();
    }

    /// <summary>
    /// Убирает добавленные панели.
    /// </summary>
    internal void RemovePanes()
    {
        foreach (XYDiagramPaneBase pane in diagramPanes)
            diagram.Panes.Remove(pane);

        diagramPanes.Clear();
    }

    /// <summary>
    /// Задаёт координатную плоскость, если она ещё не задана.
    /// </summary>
    /// <param name="value">Координатная плоскость.</param>
    public void SetDiagram(SwiftPlotDiagram value)
    {
        // The first diagram is kept, so later calls do not replace it or its default pane.
        if (diagram == null)
            diagram = value;

        if (TimedDiagramPane != null)
            return;

        // The main pane comes from the value passed in, so value must not be null on the first
        // call.
        TimedDiagramPane = value.DefaultPane;
    }

    /// <summary>
    /// Настраивает основную ось Y по графикам без собственной оси.
    /// </summary>
    /// <param name="length">Длина оси в пикселях для подбора шага сетки.</param>
    internal void ConfigureYAxes(int length)
    {
        SwiftPlotDiagramAxisY axis = diagram.AxisY;
        // Only streams without their own label share the main Y axis; labelled streams get
        // secondary axes.
        ChartSeries[] streams = registeredStreams.Where(stream => !stream.HasLabel).ToArray();
        if (!streams.Any())
        {
            axis.GridLines.Visible = false;
            // With no streams on the main axis, its grid and axis are hidden so empty scales are
            // not drawn.
            axis.Visibility = DefaultBoolean.False;
            return;
        }

        axis.GridLines.Visible = true;
        axis.Visibility = DefaultBoolean.True;
        string title = FormatAxisTitle(streams.Select(stream => stream.ChartInfo).ToArray().FirstOrDefault());
        AxisTitle axisTitle = axis.Title;
        axis.Name = title;
        axisTitle.Text = title;
        axis.Title.Visibility = DefaultBoolean.True;
        // Tag 1 marks an axis on which every stream is a time span. ConfigureAxisRange and
        // DrawPointLabels then use time values instead of numbers on it.
        axis.Tag = streams.All(stream => stream.UsesTimeSpan) ? (object)1 : null;
        ConfigureAxisRange(axis, streams, useDateAxis, length);
    }

    /// <summary>
    /// Составляет заголовок оси из описания и единицы измерения.
    /// </summary>
    /// <param name="chartInfo">Описание графика.</param>
    /// <returns>Заголовок оси.</returns>
    private static string FormatAxisTitle(DevPrmChartInfo chartInfo)
    {
        if (chartInfo == null)
            return string.Empty;

        string title = chartInfo.description;
        if (!string.IsNullOrWhiteSpace(chartInfo.unit))
            title = title + ResourceLookup.GetString(7012) + chartInfo.unit;

        return title;
    }

    /// <summary>
    /// Настраивает диапазон и шаг сетки оси по графикам.
    /// </summary>
    /// <param name="axis">Ось.</param>
    /// <param name="streams">Графики, привязанные к оси.</param>
    /// <param name="useDateAxis">Маркер для вычисления нижней границы.</param>
    /// <param name="length">Длина оси в пикселях.</param>
    private static void ConfigureAxisRange(AxisBase axis, ChartSeries[] streams, bool useDateAxis, int length)
    {
        // A null Tag selects a numeric range built from the non-time-span streams; otherwise a
        // DateTime range is built from the time-span streams.
        if (axis.Tag == null)
        {
            streams = streams.Where(stream => !stream.UsesTimeSpan).ToArray();
            // With no matching streams, both bounds fall back to zero, so the range collapses to
            // 0..0.
            double min = streams.Any() ? streams.Select(stream => stream.ResolveMinValue(useDateAxis)).Min() : 0d;
            double max = streams.Any() ? streams.Select(stream => stream.ResolveMaxValue()).Max() : 0d;
            // Bounds arrive in either order from the streams, so they are swapped so that
            // SetMinMaxValues always gets min <= max.
            if (max < min)
            {
                double swap = min;
                min = max;
                max = swap;
            }

            double range = max - min;
            axis.WholeRange.AlwaysShowZeroLevel = true;
            axis.WholeRange.SetMinMaxValues(min, max);
            // Adds a side margin of 1% of the range on each end; a zero range gives no margin.
            axis.WholeRange.SideMarginsValue = range * 0.01;
            // A zero or negative pixel length leaves the grid step unchanged and avoids dividing
            // by zero.
            if (length <= 0)
                return;

            // The value range covered by 100 pixels, e.g. range 500 over 1000 px gives 50. The
            // chosen step is the largest table entry whose Interval is not above this.
            double interval = 100d * range / length;
            int low = 0;
            int high = SwiftPlotChart.NumericGridSteps.Length - 1;
            // Binary search for the last step with Interval <= interval. It rounds middle up so
            // that low = middle always moves forward, and it assumes NumericGridSteps is sorted by
            // Interval ascending.
            while (low < high)
            {
                int middle = low + high + 1 >> 1;
                if (interval < SwiftPlotChart.NumericGridSteps[middle].Interval)
                    high = middle - 1;
                else
                    low = middle;
            }

            // If interval is below every entry, low stays 0 and the smallest step is used.
            var step = SwiftPlotChart.NumericGridSteps[low];
            NumericScaleOptions options = axis.NumericScaleOptions;
            options.GridAlignment = step.GridAlignment;
            options.GridSpacing = step.GridSpacing;
            options.GridOffset = 0d;
            axis.MinorCount = step.MinorCount;
        }
        else
        {
            streams = streams.Where(stream => stream.UsesTimeSpan).ToArray();
            DateTime min = streams.Any() ? streams.Select(stream => stream.GetMinTime()).Min() : DateTime.MinValue;
            DateTime max = streams.Any() ? streams.Select(stream => stream.GetMaxTime()).Max() : DateTime.MinValue;
            if (max < min)
            {
                DateTime swap = min;
                min = max;
                max = swap;
            }

            TimeSpan range = max - min;
            axis.WholeRange.AlwaysShowZeroLevel = true;
            axis.WholeRange.SetMinMaxValues(min, max);
            if (length <= 0)
                return;

            // Seconds covered by 60 pixels, e.g. a 1-hour range over 600 px gives 360. The
            // DateTime table is searched the same way and must also be sorted ascending.
            double interval = 60d * range.TotalSeconds / length;
            int low = 0;
            int high = SwiftPlotChart.DateTimeGridSteps.Length - 1;
            while (low < high)
            {
                int middle = low + high + 1 >> 1;
                if (interval < SwiftPlotChart.DateTimeGridSteps[middle].Interval)
                    high = middle - 1;
                else
                    low = middle;
            }

            var step = SwiftPlotChart.DateTimeGridSteps[low];
            DateTimeScaleOptions options = axis.DateTimeScaleOptions;
            options.GridAlignment = step.GridAlignment;
            options.GridSpacing = step.GridSpacing;
            options.GridOffset = 0d;
            axis.MinorCount = step.MinorCount;
        }
    }

    /// <summary>
    /// Обновляет видимость панелей по наличию графиков на них.
    /// </summary>
    internal void UpdatePaneVisibility()
    {
        // The main pane is shown only while some stream has no title of its own; titled streams
        // live on named panes.
        TimedDiagramPane.Visible = registeredStreams.Any(stream => !stream.HasTitle);
        foreach (XYDiagramPaneBase pane in diagram.Panes)
            pane.Visible = registeredStreams.Any(stream => pane.Name == stream.Title);
    }

    /// <summary>
    /// Находит панель по имени или создаёт новую.
    /// </summary>
    /// <param name="name">Имя панели.</param>
    /// <returns>Панель.</returns>
    private XYDiagramPane GetOrCreatePane(string name)
    {
        XYDiagramPane pane = diagram.Panes.GetPaneByName(name);
        if (pane != null)
            return pane;

        pane = new XYDiagramPane(name);
        diagramPanes.Add(pane);
        // A new pane is inserted before the last pane in the collection.
        diagram.Panes.Insert(diagram.Panes.Count - 1, pane);
        return pane;
    }

    /// <summary>
    /// Возвращает ось Y, к которой привязан график.
    /// </summary>
    /// <param name="diagram">Координатная плоскость.</param>
    /// <param name="stream">График.</param>
    /// <returns>Ось Y.</returns>
    private static Axis2D FindSeriesAxisY(SwiftPlotDiagram diagram, ChartSeries stream)
    {
        if (!stream.HasLabel)
            return diagram.AxisY;

        // A labelled stream looks up its secondary axis by legend text; this returns null if no
        // such axis exists yet.
        return diagram.FindAxisYByName(stream.LegendText);
    }

    /// <summary>
    /// Возвращает панель, на которой расположен график.
    /// </summary>
    /// <param name="diagram">Координатная плоскость.</param>
    /// <param name="stream">График.</param>
    /// <returns>Панель.</returns>
    private static XYDiagramPaneBase FindDiagramPane(SwiftPlotDiagram diagram, ChartSeries stream)
    {
        if (!stream.HasTitle)
            return diagram.DefaultPane;

        // This returns null if the titled pane has not been created.
        return diagram.FindPaneByName(stream.Title);
    }

    /// <summary>
    /// Оставляет ось X видимой только на нижней панели.
    /// </summary>
    internal void SyncXAxisPanes()
    {
        SwiftPlotDiagramAxisX axisX = diagram.AxisX;
        // With no added panes, the X axis follows the main pane's visibility. Otherwise it is
        // shown only on the last added pane, which is treated as the bottom one.
        if (!diagramPanes.Any())
        {
            SetAxisVisibility(TimedDiagramPane, axisX, TimedDiagramPane.Visible);
            return;
        }

        SetAxisVisibility(TimedDiagramPane, axisX, false);
        for (int i = 0; i < diagramPanes.Count - 1; i++)
            SetAxisVisibility(diagramPanes[i], axisX, false);

        SetAxisVisibility(diagramPanes.LastOrDefault(), axisX, true);
    }

    /// <summary>
    /// Задаёт видимость оси на видимой панели.
    /// </summary>
    /// <param name="pane">Панель.</param>
    /// <param name="axis">Ось.</param>
    /// <param name="visible">Видимость оси.</param>
    private static void SetAxisVisibility(XYDiagramPaneBase pane, Axis2D axis, bool visible)
    {
        // Hidden panes are skipped. A visibility change would have no visible effect there.
        if (!pane.Visible)
            return;

        // Visibility is set only when it changes, so an unchanged pane is not touched.
        if (axis.GetVisibilityInPane(pane) != visible)
            axis.SetVisibilityInPane(visible, pane);
    }

    /// <summary>
    /// Привязывает графики с собственными осями к дополнительным осям Y и настраивает эти оси.
    /// </summary>
    /// <param name="length">Длина оси в пикселях для подбора шага сетки.</param>
    internal void AssignSecondaryAxes(int length)
    {
        bool hasMainAxisSeries = registeredStreams.Any(stream => !stream.HasLabel);
        // The first labelled axis on each pane goes near, with grid lines; later ones on the same
        // pane go far with no grid, so the grids do not overlap.
        HashSet<string> nearPanes = new HashSet<string>();
        foreach (ChartSeries stream in registeredStreams.Where(stream => stream.HasLabel))
        {
            bool alignNear = false;
            if (stream.HasTitle)
            {
                if (!nearPanes.Contains(stream.Title))
                {
                    alignNear = true;
                    nearPanes.Add(stream.Title);
                }
            }
            else if (!hasMainAxisSeries)
            {
                if (!nearPanes.Contains(TimedDiagramPane.Name))
                {
                    alignNear = true;
                    nearPanes.Add(TimedDiagramPane.Name);
                }
            }

            // The axis is fetched or created even if the series is missing, so its range is still
            // set up in the loop below.
            SwiftPlotDiagramSecondaryAxisY axis = GetOrCreateSecondaryAxis(stream, alignNear);
            Series series = getSeriesByName(stream.ChartInfo.name);
            if (series == null)
                continue;

            ((SwiftPlotSeriesView)series.View).AxisY = axis;
        }

        // Ranges are set once per distinct axis name, over every stream sharing that axis, after
        // all series are bound.
        foreach (string axisName in registeredStreams.Where(stream => stream.HasLabel)
                     .Select(stream => stream.LegendText).Distinct())
        {
            Axis2D axis = diagram.FindAxisYByName(axisName);
            ChartSeries[] streams = registeredStreams.Where(stream => stream.LegendText == axisName).ToArray();
            axis.Tag = streams.All(stream => stream.UsesTimeSpan) ? (object)1 : null;
            ConfigureAxisRange(axis, streams, useDateAxis, length);
        }
    }

    /// <summary>
    /// Находит дополнительную ось Y графика или создаёт новую.
    /// </summary>
    /// <param name="stream">График.</param>
    /// <param name="alignNear">Расположить ли ось у ближнего края и показать её сетку.</param>
    /// <returns>Дополнительная ось Y.</returns>
    private SwiftPlotDiagramSecondaryAxisY GetOrCreateSecondaryAxis(ChartSeries stream, bool alignNear)
    {
        // An axis with this legend text is reused, so its original near/far placement from first
        // creation is kept.
        SwiftPlotDiagramSecondaryAxisY axis = diagram.SecondaryAxesY.GetAxisByName(stream.LegendText);
        if (axis != null)
            return axis;

        axis = new SwiftPlotDiagramSecondaryAxisY(stream.LegendText);
        secondaryAxesY.Add(axis);
        axis.WholeRange.AutoSideMargins = false;
        axis.VisualRange.AutoSideMargins = false;
        axis.VisualRange.Auto = true;
        // New axes are made visible in the main pane.
        axis.SetVisibilityInPane(true, TimedDiagramPane);
        axis.Visibility = DefaultBoolean.True;
        if (alignNear)
        {
            axis.Alignment = AxisAlignment.Near;
            axis.GridLines.Visible = true;
        }
        else
        {
            axis.Alignment = AxisAlignment.Far;
            axis.GridLines.Visible = false;
        }

        axis.Title.Text = stream.Label + (string.IsNullOrEmpty(stream.Unit)
            ? string.Empty
            : ResourceLookup.GetString(7009) + stream.Unit);
        axis.Title.Visibility = DefaultBoolean.True;
        diagram.SecondaryAxesY.Add(axis);
        return axis;
    }

    /// <summary>
    /// Добавляет полосы и разграничительные линии для всех графиков, у которых они заданы.
    /// </summary>
    internal void AddStripesForAllSeries()
    {
        foreach (ChartSeries stream in registeredStreams.Where(stream => stream.ChartInfo.stripes != null))
            AddStripes(stream);
    }

    /// <summary>
    /// Добавляет на ось графика полосы и разграничительные линии.
    /// </summary>
    /// <param name="stream">График.</param>
    private void AddStripes(ChartSeries stream)
    {
        Axis2D axis = FindSeriesAxisY(diagram, stream);
        // Stripes are skipped for missing or hidden axes, because they would have nothing to be
        // drawn against.
        if (axis == null || axis.Visibility == DefaultBoolean.False)
            return;

        foreach (DisplaySettingsStripe stripe in stream.ChartInfo.stripes
                     .Where(stripe => stripe.ValueFrom.HasValue || stripe.ValueTo.HasValue))
        {
            double from = stripe.ValueFrom.HasValue ? stripe.ValueFrom.Value : ToStripeBound(axis.WholeRange.MinValue);
            double to = stripe.ValueTo.HasValue ? stripe.ValueTo.Value : ToStripeBound(axis.WholeRange.MaxValue);
            // Bounds are sorted so that the strip and its lines run from low to high.
            if (to < from)
            {
                double swap = to;
                to = from;
                from = swap;
            }

            Color color = Color.FromArgb(stripe.FillColor);
            if (stripe.ShowLines)
            {
                ConstantLine lineFrom = new ConstantLine(stripe.Name + ResourceLookup.GetString(7010), from);
                ApplyConstantLineStyle(lineFrom, color);
                axis.ConstantLines.Add(lineFrom);
                ConstantLine lineTo = new ConstantLine(stripe.Name + ResourceLookup.GetString(7001), to);
                ApplyConstantLineStyle(lineTo, color);
                axis.ConstantLines.Add(lineTo);
            }

            // Opacity is given in percent and inverted to alpha: 0 gives 255 (opaque), 100 gives
            // 0, and 25 gives 191.
            int alpha = (int)(255d * ((100d - stripe.Opacity) / 100d));
            // When the stripe has zero width there is no strip area to fill, so a two-pixel line
            // is drawn instead.
            if (to == from)
            {
                ConstantLine line = new ConstantLine(ResourceLookup.GetString(6996));
                line.Title.Visible = false;
                line.Title.Alignment = ConstantLineTitleAlignment.Far;
                line.LineStyle.Thickness = 2;
                line.AxisValue = from;
                line.Color = Color.FromArgb(alpha, color);
                axis.ConstantLines.Add(line);
                continue;
            }

            Strip strip = new Strip(stripe.Name, from, to);
            strip.Color = Color.FromArgb(alpha, color);
            // A negative hatch style means solid fill. With hatching, the strip colour is cleared
            // and the stripe colour draws the hatch lines.
            if (stripe.HatchStyle >= 0)
            {
                strip.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Hatch;
                HatchFillOptions options = (HatchFillOptions)strip.FillStyle.Options;
                options.HatchStyle = (HatchStyle)stripe.HatchStyle;
                options.Color2 = color;
                strip.Color = Color.Transparent;
            }
            else
                strip.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Solid;

            axis.Strips.Add(strip);
        }
    }

    /// <summary>
    /// Переводит границу диапазона оси в число; даты переводятся в секунды от минимальной даты.
    /// </summary>
    /// <param name="limit">Граница диапазона оси.</param>
    /// <returns>Числовое значение границы.</returns>
    private static double ToStripeBound(object limit)
    {
        return limit is DateTime ? ((DateTime)limit - DateTime.MinValue).TotalSeconds : (double)limit;
    }

    /// <summary>
    /// Убирает со всех осей Y разграничительные линии и полосы.
    /// </summary>
    internal void ClearConstantLinesAndStrips()
    {
        foreach (Axis2D axis in diagram.GetAllAxesY())
        {
            axis.ConstantLines.Clear();
            axis.Strips.Clear();
        }
    }

    /// <summary>
    /// Возвращает наибольшую ширину подписи графика.
    /// </summary>
    /// <param name="g">Графический контекст.</param>
    /// <param name="font">Шрифт подписей.</param>
    /// <returns>Наибольшая ширина подписи.</returns>
    internal float MeasureMaxSeriesWidth(Graphics g, Font font)
    {
        if (!registeredStreams.Any())
            return 0f;

        return registeredStreams.Max(stream => stream.MeasureCaptionWidth(g, font));
    }

    /// <summary>
    /// Составляет подпись точки графика под указателем.
    /// </summary>
    /// <param name="series">Серия.</param>
    /// <param name="coords">Координаты указателя на диаграмме.</param>
    /// <param name="g">Графический контекст.</param>
    /// <param name="font">Шрифт подписи.</param>
    /// <param name="maxWidth">Наибольшая ширина подписи графика.</param>
    /// <param name="spaceWidth">Ширина пробела.</param>
    /// <param name="formatters">Форматировщики значений.</param>
    /// <param name="parameters">Значения параметров на выбранный момент.</param>
    /// <returns>Подпись точки.</returns>
    internal string FormatPointLabel(Series series, DiagramCoordinates coords, Graphics g, Font font, float maxWidth,
        float spaceWidth, IDataViewerFormatters formatters, SortedDictionary<string, object> parameters)
    {
        ChartSeries stream = FindSeries(series.Name);
        // A series with a single point gets no label.
        if (stream == null || series.Points.Count == 1)
            return string.Empty;

        SeriesPoint point = ChartExtensions.FindPointAt(series.Points, coords);
        // No label is produced when the pointer lies outside the series' argument range.
        if (!ChartExtensions.IsWithinScaleRange(point, series.Points, coords.ArgumentScaleType,
                coords.DateTimeArgument, coords.NumericalArgument))
            return string.Empty;

        string caption = stream.Caption;
        float captionWidth = stream.MeasureCaptionWidth(g, font);
        // The caption is padded with spaces up to maxWidth so the values line up: a 40 px
        // shortfall with a 4 px space gives 10 spaces. spaceWidth must be nonzero.
        string padding = new string(' ', (int)Math.Round((double)((maxWidth - captionWidth) / spaceWidth)));
        double value = 0d;
        string segmentText;
        // For these kinds the value shown comes from the recorded parameter at that moment, not
        // from the plotted point, because the stepped points repeat values.
        if (stream.ChartKind == ChartType.Continuous || stream.ChartKind == ChartType.Fast ||
            stream.ChartKind == ChartType.Slow || stream.ChartKind == ChartType.Discrete)
        {
            segmentText = FormatSegmentStatus(coords, stream);
            object parameter;
            if (parameters != null &&
                parameters.TryGetValue(series.Name + ResourceLookup.GetString(6994), out parameter))
            {
                // A switch parameter is unwrapped to its inner value before the type checks.
                if (parameter is SwitchPrm)
                    parameter = ((SwitchPrm)parameter).value;
                if (parameter is bool || parameter is byte || parameter is int || parameter is long ||
                    parameter is double)
                    value = Convert.ToDouble(parameter);
                else if (parameter is TimeSpan)
                    value = ((TimeSpan)parameter).TotalSeconds;
            }
        }
        else
        {
            segmentText = string.Empty;
            value = point.Values[0];
        }

        string unit = string.IsNullOrEmpty(stream.ChartInfo.unit)
            ? string.Empty
            : ResourceLookup.GetString(6843) + stream.ChartInfo.unit;
        string text;
        try
        {
            text = string.Format(ResourceLookup.GetString(6984), caption, padding,
                stream.UsesTimeSpan
                    ? formatters.ToCustomString(TimeSpan.FromSeconds(ClampSeconds(value)), stream.ChartInfo.format)
                    : formatters.ToCustomString(value, stream.ChartInfo.format),
                unit, segmentText);
        }
        catch (FormatException)
        {
            text = string.Format(ResourceLookup.GetString(6984), caption, padding,
                stream.UsesTimeSpan
                    ? TimeSpan.FromSeconds(ClampSeconds(value)).ToString()
                    : value.ToString(),
                unit, segmentText);
        }

        Color color = stream.Color;
        // The text is wrapped with the stream's RGB colour through a resource format.
        return string.Format(ResourceLookup.GetString(6837), color.R, color.G, color.B, text);
    }

    /// <summary>
    /// Ограничивает число секунд диапазоном промежутка времени.
    /// </summary>
    /// <param name="seconds">Число секунд.</param>
    /// <returns>Число секунд в допустимом диапазоне.</returns>
    private static double ClampSeconds(double seconds)
    {
        // Returns a value one second inside the TimeSpan limits. The negated comparisons also send
        // NaN to the minimum, since NaN compares false.
        if (!(seconds > TimeSpan.MinValue.TotalSeconds))
            return TimeSpan.MinValue.TotalSeconds + 1d;

        if (!(seconds < TimeSpan.MaxValue.TotalSeconds))
            return TimeSpan.MaxValue.TotalSeconds - 1d;

        return seconds;
    }

    /// <summary>
    /// Составляет описание состояния участка графика под указателем.
    /// </summary>
    /// <param name="coords">Координаты указателя на диаграмме.</param>
    /// <param name="stream">График.</param>
    /// <returns>Описание состояния или null.</returns>
    private static string FormatSegmentStatus(DiagramCoordinates coords, ChartSeries stream)
    {
        ChartSegment segment = coords.ArgumentScaleType == ScaleType.DateTime
            ? stream.FindSegmentByTime(coords.DateTimeArgument)
            : stream.FindSegmentByValue(coords.NumericalArgument);
        if (segment != null)
            return string.Format(ResourceLookup.GetString(6810), segment.StatusInfo.description);

        // A null result means the pointer is over no segment; string.Format then shows it as empty
        // text.
        return null;
    }

    /// <summary>
    /// Отрисовывает полосы состояний графиков, имеющих участки.
    /// </summary>
    /// <param name="g">Графический контекст.</param>
    internal void DrawAxisBindings(Graphics g)
    {
        foreach (ChartSeries stream in registeredStreams.Where(stream => stream.Segments.Any()))
        {
            SwitchStatusPanel panel;
            // A status panel is built once per stream and cached in sensors until
            // ClearAxisBindings is called.
            if (sensors.ContainsKey(stream))
                panel = sensors[stream];
            else
            {
                Axis2D axis = FindSeriesAxisY(diagram, stream);
                if (axis == null)
                    continue;

                // If a stream has no title, or its pane is missing, the panel goes on the default
                // pane.
                XYDiagramPaneBase pane = diagram.FindPaneByName(stream.Title);
                if (pane == null)
                    pane = diagram.DefaultPane;

                sensors.Add(stream, panel = new SwitchStatusPanel(diagram, pane, axis, stream.Segments,
                    stream.IsEnabled));
            }

            panel.Draw(g, hintFont, showCaptions, showPointLabels);
        }
    }

    /// <summary>
    /// Отмечает на графиках точки выбранного момента и выводит подсказку с их значениями.
    /// </summary>
    /// <param name="g">Графические возможности для отрисовки.</param>
    /// <param name="markerX">Координата X отмечаемых точек.</param>
    /// <param name="scaleType">Формат отображения шкалы.</param>
    /// <param name="dateMoment">Выбранный момент времени.</param>
    /// <param name="valueMoment">Выбранное значение на оси абсцисс.</param>
    /// <param name="minLeft">Левая граница размещения подсказки.</param>
    /// <param name="maxRight">Правая граница размещения подсказки.</param>
    /// <param name="viewArea">Область, в которой размещается подсказка.</param>
    /// <param name="preferLeft">Пробовать ли сначала разместить подсказку слева.</param>
    /// <param name="formatters">Форматировщики значений.</param>
    /// <param name="shell">Оболочка приложения.</param>
    /// <param name="toDateTime">Функция, переводящая значение на оси абсцисс во время.</param>
    /// <returns>Прямоугольник, занятый подсказкой.</returns>
    internal RectangleF DrawPointLabels(Graphics g, int markerX, ScaleType scaleType, DateTime dateMoment,
        double valueMoment, int minLeft, int maxRight, RectangleF viewArea, bool preferLeft,
        IDataViewerFormatters formatters, IAutoGRAPHShell shell, Func<double, PositionType, DateTime> toDateTime)
    {
        // Without a time zone nothing is drawn, because the header time cannot be converted from
        // UTC.
        if (viewTimeZone == null)
            return RectangleF.Empty;

        StringBuilder sb = new StringBuilder();
        sb.AppendLine(scaleType == ScaleType.DateTime
            ? TimeZoneInfo.ConvertTimeFromUtc(dateMoment, viewTimeZone).ToString(ResourceLookup.GetString(6800))
            : formatters.ToCustomString(valueMoment, (string)null));

        // A large sentinel value, so that the first marker Y always replaces it.
        int hintLinesTop = 100000000;
        List<int> hintLines = new List<int>();
        // The parameters are read once for the selected moment; a numeric argument is first
        // converted to time at the start of the position.
        SortedDictionary<string, object> parameters = ((IViewerProvider)shell.Viewer).GetParams(
            scaleType == ScaleType.DateTime ? dateMoment : toDateTime(valueMoment, PositionType.Begin), false, null);

        foreach (ChartSeries stream in registeredStreams)
        {
            Series series = getSeriesByName(stream.ChartInfo.name);
            if (series == null)
                continue;

            SeriesPoint p = ChartExtensions.FindPointAt(series.Points, scaleType, dateMoment, valueMoment);
            if (!ChartExtensions.IsWithinScaleRange(p, series.Points, scaleType, dateMoment, valueMoment))
                continue;

            double val = 0d;
            DateTime timeValue = DateTime.MinValue;
            if (stream.ChartKind == ChartType.Continuous || stream.ChartKind == ChartType.Fast ||
                stream.ChartKind == ChartType.Slow || stream.ChartKind == ChartType.Discrete)
            {
                object v;
                if (parameters != null &&
                    parameters.TryGetValue(series.Name + ResourceLookup.GetString(6905), out v))
                {
                    if (v is SwitchPrm)
                        v = ((SwitchPrm)v).value;
                    if (v is bool || v is byte || v is int || v is long || v is double)
                        val = Convert.ToDouble(v);
                    else if (v is TimeSpan)
                    {
                        TimeSpan span = (TimeSpan)v;
                        val = span.TotalSeconds;
                        // A time-span value is also kept as a DateTime, because time axes are
                        // placed by DateTime.
                        timeValue = ToMinValueDateTime(span);
                    }
                }
            }
            else
                val = p.Values[0];

            Axis2D axisY = FindSeriesAxisY(diagram, stream);
            string unit = string.IsNullOrEmpty(stream.ChartInfo.unit)
                ? string.Empty
                : ResourceLookup.GetString(6891) + stream.ChartInfo.unit;
            try
            {
                sb.AppendLine(string.Format(ResourceLookup.GetString(6903), stream.Caption,
                    stream.UsesTimeSpan
                        ? formatters.ToCustomString(TimeSpan.FromSeconds(ClampSeconds(val)), stream.ChartInfo.format)
                        : formatters.ToCustomString(val, stream.ChartInfo.format),
                    unit));
            }
            catch (FormatException)
            {
                sb.AppendLine(string.Format(ResourceLookup.GetString(6903), stream.Caption,
                    stream.UsesTimeSpan
                        ? TimeSpan.FromSeconds(ClampSeconds(val)).ToString()
                        : val.ToString(),
                    unit));
            }

            XYDiagramPaneBase pane = FindDiagramPane(diagram, stream);

            Point point;
            // On numeric axes the value is clamped to the whole range, so the marker stays inside
            // the pane.
            if (axisY.Tag == null)
            {
                double ttt = val;

                if (ttt > axisY.WholeRange.MaxValueInternal)
                    ttt = axisY.WholeRange.MaxValueInternal;
                else if (ttt < axisY.WholeRange.MinValueInternal)
                    ttt = axisY.WholeRange.MinValueInternal;

                point = series.ActualArgumentScaleType == ScaleType.DateTime
                    ? ChartExtensions.ConvertToControlCoordinates(diagram, p.DateTimeArgument, ttt, axisY, pane).Point
                    : ChartExtensions.ConvertToControlCoordinates(diagram, p.NumericalArgument, ttt, axisY, pane).Point;
            }
            else
            {
                DateTime ttt = timeValue;
                point = series.ActualArgumentScaleType == ScaleType.DateTime
                    ? ChartExtensions.ConvertToControlCoordinates(diagram, p.DateTimeArgument, ttt, axisY, pane).Point
                    : ChartExtensions.ConvertToControlCoordinates(diagram, p.NumericalArgument, ttt, axisY, pane).Point;
            }

            // Points that could not be mapped to control coordinates get no marker or hint line.
            if (!point.IsEmpty)
            {
                // Markers are drawn at markerX rather than at the point's own X, so every marker
                // lines up on the cursor line.
                g.FillPie(stream.Brush,
                    new Rectangle(markerX - MarkerRadius, point.Y - MarkerRadius, MarkerSize, MarkerSize),
                    StartAngle, 360f);
                if (point.Y < hintLinesTop)
                    hintLinesTop = point.Y;

                hintLines.Add(point.Y);
            }
        }

        // Smoothing is set after the markers are drawn, so only the hint box and its lines are
        // smoothed.
        g.SmoothingMode = SmoothingMode.HighQuality;

        int mainTextY = GetVerticalShift(hintLinesTop, viewArea);

        // With no marked points, no hint is drawn and an empty rectangle is returned.
        return !hintLines.Any()
            ? RectangleF.Empty
            : ArrangeHint(g, markerX, hintLines, sb.ToString(), mainTextY, minLeft, maxRight, preferLeft);
    }

    /// <summary>
    /// Возвращает координату Y для вывода подсказки.
    /// </summary>
    /// <param name="hintLinesTop">Наивысшая отмеченная точка.</param>
    /// <param name="viewArea">Область, в которой размещается подсказка.</param>
    /// <returns>Координата Y подсказки.</returns>
    private static int GetVerticalShift(int hintLinesTop, RectangleF viewArea)
    {
        if (viewArea.IsEmpty)
            return hintLinesTop;

        // The hint stays at the top marker unless that marker is within 3 px of the view area's
        // top edge or below it.
        if (hintLinesTop + 3 <= viewArea.Top)
            return hintLinesTop;

        // Otherwise it is placed at the area's top when there is room above, and if not, below the
        // area.
        if (viewArea.Top - viewArea.Height > 3f)
            return (int)viewArea.Top;

        return (int)(viewArea.Bottom + viewArea.Height * 2f + 0.5);
    }

    /// <summary>
    /// Размещает подсказку слева или справа от отмеченных точек, а если не вышло - у левой границы.
    /// </summary>
    /// <param name="g">Графические возможности для отрисовки.</param>
    /// <param name="markerX">Координата X отмеченных точек.</param>
    /// <param name="hintLines">Координаты Y отмеченных точек.</param>
    /// <param name="text">Текст подсказки.</param>
    /// <param name="mainTextY">Координата Y подсказки.</param>
    /// <param name="minLeft">Левая граница размещения подсказки.</param>
    /// <param name="maxRight">Правая граница размещения подсказки.</param>
    /// <param name="preferLeft">Пробовать ли сначала разместить подсказку слева.</param>
    /// <returns>Прямоугольник, занятый подсказкой.</returns>
    private static RectangleF ArrangeHint(Graphics g, int markerX, List<int> hintLines, string text,
        int mainTextY, int minLeft, int maxRight, bool preferLeft)
    {
        RectangleF hintMark;
        if (preferLeft)
        {
            // Both placements are tried in the preferred order; each one returns its rectangle
            // even on failure. The left-edge placement always succeeds and is the last resort.
            if (!PlaceLeft(g, markerX, mainTextY, text, hintLines, minLeft, out hintMark) &&
                !PlaceRight(g, markerX, mainTextY, text, hintLines, maxRight, out hintMark))
                PlaceAtLeftEdge(g, markerX, mainTextY, text, hintLines, minLeft, maxRight, out hintMark);
        }
        else
        {
            if (!PlaceRight(g, markerX, mainTextY, text, hintLines, maxRight, out hintMark) &&
                !PlaceLeft(g, markerX, mainTextY, text, hintLines, minLeft, out hintMark))
                PlaceAtLeftEdge(g, markerX, mainTextY, text, hintLines, minLeft, maxRight, out hintMark);
        }

        return hintMark;
    }

    /// <summary>
    /// Размещает подсказку у левой границы.
    /// </summary>
    /// <param name="g">Графические возможности для отрисовки.</param>
    /// <param name="markerX">Координата X отмеченных точек.</param>
    /// <param name="mainTextY">Координата Y подсказки.</param>
    /// <param name="text">Текст подсказки.</param>
    /// <param name="hintLines">Координаты Y отмеченных точек.</param>
    /// <param name="minLeft">Левая граница размещения подсказки.</param>
    /// <param name="maxRight">Правая граница размещения подсказки.</param>
    /// <param name="hintMark">Прямоугольник, занятый подсказкой.</param>
    /// <returns>Истина.</returns>
    private static bool PlaceAtLeftEdge(Graphics g, int markerX, int mainTextY, string text,
        IEnumerable<int> hintLines, int minLeft, int maxRight, out RectangleF hintMark)
    {
        SizeF size = g.MeasureString(text, hintFont);
        int left = minLeft + AxisIndent + TextPadding;
        RectangleF bounds = GetHintBounds(mainTextY, size, left);
        hintMark = bounds;
        foreach (int hintLine in hintLines)
        {
            // Negative Y values are skipped so that no connector is drawn to points above the
            // control.
            if (hintLine >= 0)
                g.DrawLine(hintLinePen, bounds.Right, bounds.Bottom, markerX, hintLine);
        }

        DrawHintBox(g, bounds, text);
        return true;
    }

    /// <summary>
    /// Размещает подсказку слева от отмеченных точек.
    /// </summary>
    /// <param name="g">Графические возможности для отрисовки.</param>
    /// <param name="markerX">Координата X отмеченных точек.</param>
    /// <param name="mainTextY">Координата Y подсказки.</param>
    /// <param name="text">Текст подсказки.</param>
    /// <param name="hintLines">Координаты Y отмеченных точек.</param>
    /// <param name="minLeft">Левая граница размещения подсказки.</param>
    /// <param name="hintMark">Прямоугольник, занятый подсказкой.</param>
    /// <returns>Истина, если подсказка уместилась.</returns>
    private static bool PlaceLeft(Graphics g, int markerX, int mainTextY, string text,
        IEnumerable<int> hintLines, int minLeft, out RectangleF hintMark)
    {
        SizeF size = g.MeasureString(text, hintFont);
        float left = markerX - size.Width - AxisIndent - TextPadding;
        RectangleF bounds = GetHintBounds(mainTextY, size, left);
        hintMark = bounds;
        // Fails without drawing if the box would cross the left limit.
        if (left < minLeft)
            return false;

        DrawHintBox(g, bounds, text);
        foreach (int hintLine in hintLines)
        {
            if (hintLine >= 0)
                g.DrawLine(hintLinePen, bounds.Right, bounds.Bottom, markerX, hintLine);
        }

        return true;
    }

    /// <summary>
    /// Размещает подсказку справа от отмеченных точек.
    /// </summary>
    /// <param name="g">Графические возможности для отрисовки.</param>
    /// <param name="markerX">Координата X отмеченных точек.</param>
    /// <param name="mainTextY">Координата Y подсказки.</param>
    /// <param name="text">Текст подсказки.</param>
    /// <param name="hintLines">Координаты Y отмеченных точек.</param>
    /// <param name="maxRight">Правая граница размещения подсказки.</param>
    /// <param name="hintMark">Прямоугольник, занятый подсказкой.</param>
    /// <returns>Истина, если подсказка уместилась.</returns>
    private static bool PlaceRight(Graphics g, int markerX, int mainTextY, string text,
        IEnumerable<int> hintLines, int maxRight, out RectangleF hintMark)
    {
        SizeF size = g.MeasureString(text, hintFont);
        int left = markerX + AxisIndent + TextPadding;
        RectangleF bounds = GetHintBounds(mainTextY, size, left);
        hintMark = bounds;
        // Fails if the box, including its padding, would go past the right limit.
        if (left + size.Width + BoxPadding > maxRight)
            return false;

        DrawHintBox(g, bounds, text);
        foreach (int hintLine in hintLines)
            g.DrawLine(hintLinePen, bounds.Left, bounds.Bottom, markerX + LineOffset, hintLine);

        return true;
    }

    /// <summary>
    /// Вычисляет прямоугольник подсказки.
    /// </summary>
    /// <param name="mainTextY">Координата Y подсказки.</param>
    /// <param name="size">Размер текста подсказки.</param>
    /// <param name="left">Левый край подсказки.</param>
    /// <returns>Прямоугольник подсказки.</returns>
    private static RectangleF GetHintBounds(int mainTextY, SizeF size, float left)
    {
        // The box sits above mainTextY by its height plus the indent, but never above TextPadding
        // from the top.
        float top = mainTextY - size.Height - AxisIndent - TextPadding;
        if (top < TextPadding)
            top = TextPadding;

        return new RectangleF(left, top, size.Width + BoxPadding, size.Height + BoxPadding);
    }

    /// <summary>
    /// Рисует рамку подсказки с текстом.
    /// </summary>
    /// <param name="g">Графические возможности для отрисовки.</param>
    /// <param name="hintMark">Прямоугольник подсказки.</param>
    /// <param name="text">Текст подсказки.</param>
    private static void DrawHintBox(Graphics g, RectangleF hintMark, string text)
    {
        g.FillRectangle(hintFillBrush, hintMark);
        g.DrawRectangle(hintBorderPen, hintMark.Location.X, hintMark.Location.Y, hintMark.Width,
            hintMark.Height);
        g.DrawString(text, hintFont, hintTextBrush, hintMark.Location.X + TextPadding,
            hintMark.Location.Y + TextPadding);
    }

    /// <summary>
    /// Передаёт попадание указателя в ячейку полосы состояний на отрисовку этой ячейке.
    /// </summary>
    /// <param name="g">Графические возможности для отрисовки.</param>
    /// <param name="point">Положение указателя.</param>
    /// <param name="arrangeMainText">Обратный вызов для размещения подсказки.</param>
    internal void NotifyPointerHit(Graphics g, Point point,
        Func<Graphics, int, ScaleType, DateTime, double, int, int, RectangleF, bool, RectangleF> arrangeMainText)
    {
        DiagramCoordinates coords = diagram.PointToDiagram(point);
        // Pointer hits outside the diagram are ignored.
        if (coords.IsEmpty)
            return;

        if (!registeredStreams.Any())
            return;

        foreach (KeyValuePair<ChartSeries, SwitchStatusPanel> pair in sensors)
        {
            SwitchStatusCell cell = pair.Value.FindCellAt(point);
            if (cell != null)
                cell.Draw(diagram, g, TimedDiagramPane, coords, point, arrangeMainText);
        }
    }
    #endregion
}
