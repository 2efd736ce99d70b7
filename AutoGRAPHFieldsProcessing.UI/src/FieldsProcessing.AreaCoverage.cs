using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;
using KML;

namespace AutoGRAPHFieldsProcessing.UI
{
    public partial class FieldsProcessing
    {
        /// <summary>
        /// Симуляция маневра: последовательная проверка треугольных секторов между начальным и конечным курсом.
        /// </summary>
        /// <returns>
        /// Истина, если хотя бы один сектор задел необработанные ячейки.
        /// </returns>
        /// <param name="stepsCount">Количество промежуточных шагов.</param>
        /// <param name="sensArr">Список линий пересечений.</param>
        /// <param name="matrix">Матрица флагов.</param>
        /// <param name="currPos">Вершина сектора.</param>
        /// <param name="prevPoints">Точки области на предыдущем проходе.</param>
        /// <param name="realCurse">Текущий курс.</param>
        /// <param name="addCurse">Угол поворота.</param>
        /// <param name="sidewaysStep">Расстояние от вершины до края сектора.</param>
        private bool SimulateTriangleManeuver(double stepsCount, IList<int[]> sensArr, Matrix matrix, AreaPoint currPos, IList<AreaPoint> prevPoints,
                        double realCurse, double addCurse, double sidewaysStep, double sensBound, double radarRange)
        {
            // Every sector is filled even after a hit, so this flag is only collected and never
            // ends the loop early. Otherwise later sectors would leave their cells uncounted.
            var isInters = false;

            var points = new AreaPoint[3];
            points[0] = currPos;

            // The slot for the fixed side depends on the turn direction, so the vertices keep the
            // same order for both left and right turns.
            int i = 1, k = 2;
            if (addCurse >= 0)
            {
                i = 2;
                k = 1;
            }
            points[i] = prevPoints[i];
            points[i].CalculatePointCoordinates(currPos, sensBound, radarRange);
            // Intermediate rays only, from 1 to stepsCount - 1. The last sector is closed against
            // the previous pass's point after the loop. For example, stepsCount = 4 and addCurse =
            // π/2 give rays at realCurse - π/8, -π/4 and -3π/8, then a fourth sector that ends on
            // prevPoints.
            for (var j = 1; j < stepsCount; j++)
            {
                var leftCurse = realCurse - addCurse * j / stepsCount;
                var sin_angle = Math.Sin(leftCurse);
                var cos_angle = Math.Cos(leftCurse);
                points[k] = new AreaPoint(currPos.X + cos_angle * sidewaysStep, currPos.Y + sin_angle * sidewaysStep);
                points[k].CalculatePointCoordinates(currPos, sensBound, radarRange);
                if (SensIntters(sensArr, matrix, points, 3))
                {
                    isInters = true;
                }

                // The new ray becomes the trailing edge of the next sector, so neighbouring
                // sectors share an edge and the sweep has no gaps between steps.
                points[i] = points[k];
            }
            points[k] = addCurse >= 0 ? prevPoints[1] : prevPoints[2];
            points[k].CalculatePointCoordinates(currPos, sensBound, radarRange);
            if (SensIntters(sensArr, matrix, points, 3))
            {
                isInters = true;
            }
            return isInters;
        }

        /// <summary>
        /// Симуляция маневра: последовательная проверка четырехугольных секторов между начальным и конечным курсом.
        /// </summary>
        /// <returns>
        /// Истина, если хотя бы один сектор задел необработанные ячейки.
        /// </returns>
        /// <param name="stepsCount">Количество промежуточных шагов.</param>
        /// <param name="sensArr">Список линий пересечений.</param>
        /// <param name="matrix">Матрица флагов.</param>
        /// <param name="currPos">Центр поворота.</param>
        /// <param name="prevPoints">Точки области на предыдущем проходе.</param>
        /// <param name="realCurse">Текущий курс.</param>
        /// <param name="addCurse">Угол поворота.</param>
        /// <param name="sidewaysStep">Расстояние до одной границы сектора.</param>
        /// <param name="outerStep">Расстояние до другой границы сектора.</param>
        private bool SimulateQuadrangleManeuver(double stepsCount, IList<int[]> sensArr, Matrix matrix, AreaPoint currPos, IList<AreaPoint> prevPoints, double realCurse,
                        double addCurse, double sidewaysStep, double outerStep, double sensBound, double radarRange)
        {
            // As in the triangle case, every band is filled and a hit only sets the flag.
            var isInters = false;
            var points = new AreaPoint[4];

            // For negative turns the vertex slots are mirrored, 0↔3 and 1↔2, so the quadrangle
            // keeps a consistent vertex order.
            int i = 0, j = 1, k = 2, m = 3;
            if (addCurse < 0)
            {
                i = 3;
                j = 2;
                k = 1;
                m = 0;
            }
            points[j] = prevPoints[j];
            points[j].CalculatePointCoordinates(currPos, sensBound, radarRange);
            points[k] = prevPoints[k];
            points[k].CalculatePointCoordinates(currPos, sensBound, radarRange);
            // Each step fills the band between the inner ray (sidewaysStep) and the outer ray
            // (outerStep) at the same angle. Afterwards the new edge is carried forward as the
            // next band's start edge.
            for (var step = 1; step < stepsCount; step++)
            {
                var leftCurse = realCurse - addCurse * step / stepsCount;
                var sin_angle = Math.Sin(leftCurse);
                var cos_angle = Math.Cos(leftCurse);
                points[i] = new AreaPoint(currPos.X + cos_angle * outerStep, currPos.Y + sin_angle * outerStep);
                points[i].CalculatePointCoordinates(currPos, sensBound, radarRange);

                points[m] = new AreaPoint(currPos.X + cos_angle * sidewaysStep, currPos.Y + sin_angle * sidewaysStep);
                points[m].CalculatePointCoordinates(currPos, sensBound, radarRange);
                if (SensIntters(sensArr, matrix, points, 4))
                {
                    isInters = true;
                }

                points[j] = points[i];
                points[k] = points[m];
            }
            // The final band ends on the previous pass's own points, so the sweep reaches exactly
            // the end position.
            points[i] = prevPoints[i];
            points[i].CalculatePointCoordinates(currPos, sensBound, radarRange);
            points[m] = prevPoints[m];
            points[m].CalculatePointCoordinates(currPos, sensBound, radarRange);
            if (SensIntters(sensArr, matrix, points, 4))
            {
                isInters = true;
            }
            return isInters;
        }

        /// <summary>
        /// Заполнение матрицы флагов по выпуклой фигуре.
        /// </summary>
        /// <returns>
        /// Истина, если фигура задела ячейки с признаком 0x80.
        /// </returns>
        /// <param name="sensArr">Список линий пересечений.</param>
        /// <param name="matrix">Матрица флагов.</param>
        /// <param name="points">Вершины фигуры.</param>
        /// <param name="count">Количество вершин.</param>
        private static bool SensIntters(IList<int[]> sensArr, Matrix matrix, IList<AreaPoint> points, int count)
        {
            var range = CalcAnArrFillRange(sensArr, null, points, count, matrix.Height);
            if (range.Max < 0)
            {
                return false;
            }

            var isRangeInters = false;
            for (var i = range.Min; i < range.Max; i++)
            {
                // Crossings may fall outside the grid, so they are clamped to 0..Width. The end
                // stays exclusive.
                var x = sensArr[0][i];
                if (x < 0)
                {
                    x = 0;
                }
                var x1 = sensArr[1][i];
                if (x1 > matrix.Width)
                {
                    x1 = matrix.Width;
                }
                if (Fill(x, x1, matrix, i))
                {
                    isRangeInters = true;
                }
            }
            return isRangeInters;
        }

        /// <summary>
        /// Заполнение матрицы флагов по произвольной фигуре (несколько пересечений в строке).
        /// </summary>
        /// <returns>
        /// Истина, если фигура задела ячейки с признаком 0x80.
        /// </returns>
        /// <param name="sensArr">Список линий пересечений.</param>
        /// <param name="matrix">Матрица флагов.</param>
        /// <param name="points">Вершины фигуры.</param>
        /// <param name="count">Количество вершин.</param>
        private static bool SensIntters2(IList<int[]> sensArr, Matrix matrix, IList<AreaPoint> points, int count)
        {
            // A new per-row crossing counter is made on each call, so counts never carry over
            // between figures.
            var rowsCount = new byte[matrix.Height];
            var range = CalcAnArrFillRange(sensArr, rowsCount, points, count, matrix.Height);
            var isRangeInters = false;
            for (var row = range.Min; row < range.Max; row++)
            {
                int n = rowsCount[row];
                // The crossings of this row are sorted in ascending x, so pairs can be taken left
                // to right.
                for (var i = 0; i < n - 1; i++)
                {
                    for (var j = i + 1; j < n; j++)
                    {
                        if (sensArr[i][row] > sensArr[j][row])
                        {
                            Swap(ref sensArr[i][row], ref sensArr[j][row]);
                        }
                    }
                }

                // Crossings are paired in even–odd order: cells from the 1st to the 2nd, from the
                // 3rd to the 4th, and so on. If the count is odd, the last crossing stays unpaired
                // and is ignored.
                for (int left = 0, right = 1; right < n; left += 2, right += 2)
                {
                    var x = sensArr[left][row];
                    if (x < 0)
                    {
                        x = 0;
                    }
                    var x1 = sensArr[right][row];
                    if (x1 > matrix.Width)
                    {
                        x1 = matrix.Width;
                    }
                    if (Fill(x, x1, matrix, row))
                    {
                        isRangeInters = true;
                    }
                }
            }
            return isRangeInters;
        }

        private void GenerateAreaForGoodType(IEnumerable<AreaPoint> points, int count)
        {
            // The same new Guid serves as both the id and the name of the polygon. Only the first
            // count points become vertices.
            var guid = Guid.NewGuid();
            var polygon = new KMLPolygon(guid, guid.ToString(), tabStyle, points.Take(count).Select(x => new KMLSinglePoint(x)).ToArray());
            polygons.Add(polygon);
        }

        /// <summary>
        /// Заполнить строку матрицы флагов.
        /// </summary>
        /// <returns>
        /// Истина, если в строке были ячейки с признаком 0x80.
        /// </returns>
        /// <param name="x">Начало отрезка.</param>
        /// <param name="x1">Конец отрезка (не включительно).</param>
        /// <param name="matrix">Матрица флагов.</param>
        /// <param name="row">Номер строки в матрице.</param>
        private static bool Fill(int x, int x1, Matrix matrix, int row)
        {
            var isEnable = false;
            for (var i = x; i < x1; i++)
            {
                var b = matrix.Bytes[i, row];

                //Младшие 6 бит - счетчик проходов.
                if ((b & 0x3F) != 63)
                {
                    // The counter is raised only below 63. Without that check, 63 + 1 would carry
                    // into bit 0x40, which FillAffectedRows uses as a separate mark.
                    b = (byte)(b + 1);
                    matrix.Bytes[i, row] = b;
                    if ((b & 0x80) != 0)
                    {
                        isEnable = true;
                        // Counted only for cells flagged 0x80. For example, 0x80 becomes 0x81 with
                        // n = 1, which counts as covered once. 0x81 becomes 0x82 with n = 2, which
                        // counts as an overlap and raises OverCntrMax to at least 2.
                        var n = b & 0x3F;
                        if (n != 0)
                        {
                            if (n <= 1)
                            {
                                matrix.ComplCntr++;
                            }
                            else
                            {
                                // OverCntr grows once per cell, on its second pass. OverCntrMax
                                // keeps the highest pass count seen, up to 63.
                                if (n == 2) matrix.OverCntr++;

                                if (matrix.OverCntrMax < n) matrix.OverCntrMax = n;
                            }
                        }
                    }
                }
            }
            return isEnable;
        }

        /// <summary>
        /// Обработка агрегатов, отмеченных в маске.
        /// </summary>
        /// <returns>
        /// Истина, если хотя бы один агрегат задел необработанные ячейки.
        /// </returns>
        /// <param name="sensArr">Список линий пересечений.</param>
        /// <param name="unitsMask">Битовая маска агрегатов.</param>
        /// <param name="matrix">Матрица флагов.</param>
        /// <param name="units">Список агрегатов.</param>
        /// <param name="points">Точки позиции.</param>
        /// <param name="realCourse">Текущий курс.</param>
        /// <param name="addCourse">Угол поворота.</param>
        private bool CreateFigureInInspectArea(IList<int[]> sensArr, int unitsMask, Matrix matrix, IList<Unit> units, IList<AreaPoint> points,
                                               double realCourse, double addCourse)
        {
            // When the third point is null, the first two points are used. Otherwise points 1 and
            // 2 are used.
            int i = 1, j = 2;
            if (points[2] == null)
            {
                i = 0;
                j = 1;
            }
            var bClosed = false;
            // Bit m of the mask selects units[m]. The bit moves one place left per unit.
            var numSide = 1;
            for (var m = 0; m < units.Count; m++)
            {
                var curUnit = units[m];
                // The call happens only for selected units. The result is collected without
                // stopping, so every selected unit is processed.
                if ((unitsMask & numSide) != 0 && cg(sensArr, matrix, curUnit, points[i], points[j], realCourse, addCourse))
                {
                    bClosed = true;
                }
                numSide <<= 1;
            }
            return bClosed;
        }

        /// <summary>
        /// Разметка направления отрезка треугольными метками через каждые 100 единиц.
        /// </summary>
        /// <returns>
        /// Пройденное вдоль отрезка расстояние.
        /// </returns>
        /// <param name="sensArr">Список линий пересечений.</param>
        /// <param name="bytes">Матрица флагов.</param>
        /// <param name="length">Длина отрезка.</param>
        /// <param name="distance">Начальное смещение метки.</param>
        /// <param name="a1">Начало отрезка.</param>
        /// <param name="a2">Конец отрезка.</param>
        private static double MarkLineDirection(IList<int[]> sensArr, byte[,] bytes, double length, double distance, AreaPoint a1, AreaPoint a2)
        {
            double sngStep;
            // A vertical segment is handled here, which avoids dividing by zero in the Atan below.
            if (a1.X.Equals(a2.X))
            {
                sngStep = a1.Y < a2.Y ? -Math.PI / 2 : Math.PI / 2;
            }
            else
            {
                sngStep = Math.Atan((a2.Y - a1.Y) / (a1.X - a2.X));
                // Atan only returns angles within ±π/2, so segments running toward smaller X are
                // turned by π to get the full direction.
                if (a1.X > a2.X)
                {
                    sngStep += Math.PI; // коррекция тригонометрической функции
                }
            }

            // Each arrowhead edge is 8 units long and lies 30° off the line direction.
            const double sngTHDelta = Math.PI / 6;
            var passed = 0d;
            // The mark position is measured back from a2, so distance = length sits at a1. Marks
            // are placed at distance, distance - 100, … while the value stays ≥ 0. For example,
            // 250 gives marks at 250, 150 and 50, and the method returns 300. A negative start
            // gives no marks and returns 0.
            while (distance >= 0)
            {
                var y = a2.Y - (a2.Y - a1.Y) * distance / length; // текущее значение y
                var x = a2.X - (a2.X - a1.X) * distance / length; // текущее значение x
                var points = new[]
                             {
                                 new AreaPoint(x, y),                            // первая точка контура
                                 new AreaPoint(x                                 // вторая точка контура
                                               - 8 * Math.Cos(sngStep + sngTHDelta),
                                               y + 8 * Math.Sin(sngStep + sngTHDelta)),
                                 new AreaPoint(x                                 // третья точка контура
                                               - 8 * Math.Cos(sngStep - sngTHDelta),
                                               y + 8 * Math.Sin(sngStep - sngTHDelta))
                             };
                FillAffectedRows(sensArr, bytes, points, 3);
                distance -= 100;
                passed += 100; // наращивание
            }
            return passed;
        }

        #region FillAffectedRow

        /// <summary>
        /// Заполнить ячейки в строках, принадлежащие фигуре (бит 6).
        /// </summary>
        /// <param name="sensArr">Список линий пересечений.</param>
        /// <param name="bytes">Матрица флагов.</param>
        /// <param name="points">Вершины фигуры.</param>
        /// <param name="count">Количество вершин.</param>
        private static void FillAffectedRows(IList<int[]> sensArr, byte[,] bytes, IList<AreaPoint> points, int count)
        {
            // Dimension 0 is X (columns) and dimension 1 is Y (rows), matching bytes[x, row].
            var mWidth = bytes.GetLength(0);
            var mHeight = bytes.GetLength(1);
            var range = CalcAnArrFillRange(sensArr, null, points, count, mHeight);
            for (var i1 = range.Min; i1 < range.Max; i1++)
            {
                var x = sensArr[0][i1];
                if (x < 0)
                {
                    x = 0;
                }
                var x1 = sensArr[1][i1];
                if (x1 > mWidth)
                {
                    x1 = mWidth;
                }
                //Нужно закрасить указанную строку: от x до x1.
                for (var i = x; i < x1; i++)
                {
                    // Only bit 6 is set with OR, so the pass counter and bit 0x80 stay unchanged.
                    bytes[i, i1] |= 64;
                }
            }
        }

        #endregion

        /// <summary>
        /// Вычислить интервал строк, занимаемых фигурой, и линии пересечений её границ.
        /// </summary>
        /// <param name="sensArr">Список линий пересечений.</param>
        /// <param name="sensBitArr">Количество пересечений по строкам (может отсутствовать).</param>
        /// <param name="points">Вершины фигуры.</param>
        /// <param name="count">Количество вершин.</param>
        /// <param name="mHeight">Высота матрицы флагов.</param>
        private static Range CalcAnArrFillRange(IList<int[]> sensArr, IList<byte> sensBitArr, IList<AreaPoint> points, int count, int mHeight)
        {
            // The edges are walked from the last vertex backwards. The walk starts with previous =
            // points[0], so the first edge is points[count-1]→points[0] and the outline closes.
            var previous = points[0].ToPoint();
            var range = new Range(previous.Y, previous.Y);
            for (var k = count - 1; k >= 0; k--)
            {
                var current = points[k].ToPoint();
                if (sensBitArr == null)
                {
                    TraceEdge(mHeight, sensArr, current, previous);
                }
                else
                {
                    AddEdgePoints(mHeight, sensBitArr, sensArr, current, previous);
                }

                range.Extend(current.Y);
                previous = current;
            }

            range.Restrict(0, mHeight);
            return range;
        }
    }
}
