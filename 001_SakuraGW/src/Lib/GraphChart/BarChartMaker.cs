/*
 * Turns the series in pointsList into a bar-chart description stored in a BarChartParam: axis
 * lines, value ticks or item separators with numbers, one BarItem per plotted value, and an origin
 * label. makeChart runs a fixed pipeline: copy series 0's bar attribute, reject an unusable value
 * axis, size the areas, derive the conversion ratios, place the plot center and shift, then emit
 * the parts that depend on them. Bars stand vertically or lie horizontally, with one axis carrying
 * values and the other equal-width item slots. Series are placed side by side, stacked, or stacked
 * as percentage shares. remakePoint recomputes only bar end points, writing into bars stored by an
 * earlier build.
 */
using System.Collections.Generic;
using Sakura.GW.Lib.Graph;

namespace Sakura.GW.Lib.GraphChart
{
    /// <summary>
    /// 棒グラフ描画作成処理
    /// </summary>
    public class BarChartMaker : ChartMaker
    {
        /// <summary>反復幅</summary>
        private const double MARGIN_SERIES = 0.5;

        /// <summary>属性</summary>
        private BarAttribute attribute;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BarChartMaker()
        {
            // Gives the field its defaults so it holds defined values until makeChart calls
            // setAttribute, which overwrites use, type, style, width and color.
            attribute.initialize();
        }

        /// <summary>
        /// 棒グラフパラメータ情報を作成する
        /// </summary>
        /// <returns>棒グラフパラメータインタフェース</returns>
        public override IChartParamAccess makeChartParam()
        {
            // The builders in this class cast Chart to BarChartParam, so the parameter object they
            // work on must be of the type created here.
            return new BarChartParam();
        }

        /// <summary>
        /// 棒グラフを作成する
        /// </summary>
        /// <returns>戻り値コード</returns>
        public override RetCode makeChart()
        {
            bool bRet = false;
            // ret starts as false and receives bRet at the end; the two early exits set it to
            // false explicitly.
            RetCode ret = new RetCode(bRet);
            // When the base reports that preparation is incomplete, nothing is built and the
            // result stays false.
            if (isPrepareComplete())
            {   // 準備完了
                // This must run first: checkDataFormat and every later step read attribute, which
                // holds only constructor defaults until this copy.
                if (!setAttribute())
                {
                    ret.Set(false);
                    return ret;
                }

                // データチェック
                if (!checkDataFormat())
                {   // NG
                    ret.Set(false);
                    return ret;
                }

                // Runs after both checks, so a rejected chart never reaches interpolation or area
                // sizing.
                interpolParam();    // 自動入力項パラメータ補間

                // Order matters here. calcRatio needs the plot-area size, and adjustPlotCenter
                // converts the axis midpoint with those ratios. The axis, tick and bar builders
                // below then read the shift and plot center set by adjustPlotCenter.
                calcChartArea();
                calcPlotArea();
                calcRatio();
                adjustPlotCenter();

                // The return values of these four builders are not checked. A builder that stops
                // early, such as makeAdditionalX with a zero tick step, does not keep the bars or
                // the origin label from being built.
                makeAxis();                 // 軸作成
                makeAdditional();           // 補助項目作成
                makeBar();                  // 棒グラフ
                makeStartingPoint();        // 始点
                bRet = true;
            }
            ret.Set(bRet);
            return ret;
        }

        /// <summary>
        /// 棒グラフの点を再作成する(折れ線との組み合わせ時)
        /// </summary>
        /// <returns>戻り値コード</returns>
        public override RetCode remakePoint()
        {
            // Reuses the ratios, plot area and shift left by the last makeChart; none of them is
            // recalculated before the bars are moved.
            return remakeBar();      // 棒グラフ
        }

        /// <summary>
        /// 棒グラフ属性情報設定
        /// <para>棒グラフ描画上の属性情報の設定</para>
        /// </summary>
        /// <returns>True：正常、False：異常</returns>
        private bool setAttribute()
        {
            // Only series 0 is read here. Its orientation, style and width govern the whole chart,
            // and a missing entry makes makeChart fail before anything is built.
            BarAttribute? attr = chartParam.GetBarAttribute(0);
            if (!attr.HasValue)
            {
                return false;
            }
            attribute.use = attr.Value.use;
            attribute.type = attr.Value.type;
            attribute.style = attr.Value.style;
            attribute.width = attr.Value.width;
            attribute.color = attr.Value.color;

            return true;
        }

        /// <summary>
        /// 変換比率計算
        /// </summary>
        protected override void calcRatio()
        {
            // 幅変換比率
            if (attribute.type == BarType.Horizontal)
            {   // 横方向(棒グラフ横向き)
                // Bars lying horizontally make X the value axis, so the ratio is the data span per
                // plot-area width. For example, an axis of -20..80 over a 400-wide plot area gives
                // 100 / 400 = 0.25.
                double width = chartParam.axisX.max - chartParam.axisX.min;
                cnvRatioWidth = width / plotArea.width;
            }
            else
            {   // 縦方向(棒グラフ縦向き)
                // Bars standing vertically make X the item axis, measured in item units. Each item
                // holds its bars plus one unit of gap.
                int nseries = 1;
                if (attribute.style == BarStyle.Parallel)
                {
                    // The side-by-side style reserves one bar width per series inside each item.
                    // All other styles draw every series in a single bar position.
                    nseries = pointsList.Count;
                }
                int nPoints = getPointsListMaxNum();
                // An empty chart is treated as one item, so the width ratio is never zero.
                if (nPoints <= 0) nPoints = 1;
                // Example: 4 items with 3 parallel series of width 1.0 give 4 × (1.0 × 3 + 1.0) =
                // 16 units across the plot width.
                double itemwidth = nPoints * (attribute.width * nseries + 1.0);
                cnvRatioWidth = itemwidth / plotArea.width;
            }
            // 高さ変換比率
            if (attribute.type == BarType.Vertical)
            {   // 縦方向(棒グラフ縦向き)
                // Bars standing vertically make Y the value axis, and the ratio is its data span
                // per plot-area height.
                double height = chartParam.axisY.max - chartParam.axisY.min;
                cnvRatioHeight = height / plotArea.height;
            }
            else
            {   // 横方向(棒グラフ横向き)
                // Bars lying horizontally put the item slots on Y. They are sized exactly as in
                // the X case above, so the slot positions match the separators drawn by
                // makeDelimitY.
                int nseries = 1;
                if (attribute.style == BarStyle.Parallel)
                {
                    nseries = pointsList.Count;
                }
                int nPoints = getPointsListMaxNum();
                if (nPoints <= 0) nPoints = 1;
                double itemheight = nPoints * (attribute.width * nseries + 1.0);
                cnvRatioHeight = itemheight / plotArea.height;
            }

            // The plot center is registered as the conversion point only once both ratios are set.
            setConvertPoint(plotArea.center);
        }

        /// <summary>
        /// プロット中心位置の修正
        /// <para>Excelに依存せず変換中心位置の調整を行う。</para>
        /// <para>依存するパラメータは軸の値だけである。</para>
        /// </summary>
        private void adjustPlotCenter()
        {
            // These defaults place the shift at the low corner of the chart area. Only the value
            // axis component is changed below, so the item axis always keeps the default half-size
            // shift, and the result is stored in shift after the branches.
            double shiftX = -chartArea.width  / 2.0;
            double shiftY = -chartArea.height / 2.0;

            // Half the gap between the chart area and the plot area on each axis. For example, a
            // 400 × 300 chart area with a 360 × 260 plot area gives 20 and 20.
            double subX = (chartArea.width  - plotArea.width)  / 2.0;
            double subY = (chartArea.height - plotArea.height) / 2.0;

            if (attribute.type == BarType.Vertical)
            {   // 縦方向(棒グラフ縦向き)
                // When the value axis starts at 0, the zero line is the low edge, and the plot
                // area moves toward that corner by the gaps.
                if (chartParam.axisY.min == 0)
                {
                    shiftY = -chartArea.height / 2.0;
                    plotArea.center.setXY(chartArea.center.x - subX, chartArea.center.y - subY);
                }
                else if (chartParam.axisY.max == 0)
                {
                    // When the value axis ends at 0, bars grow from the high edge. The shift
                    // points there and the plot area moves toward that edge on Y.
                    shiftY =  chartArea.height / 2.0;
                    plotArea.center.setXY(chartArea.center.x - subX, chartArea.center.y + subY);
                }
                else
                {
                    // When zero lies inside the range, the shift is the negated, converted
                    // midpoint of the range; an axis of -50..150 converts 50 data units. The plot
                    // area then stays centered vertically.
                    shiftY = -convertDouble((chartParam.axisY.max + chartParam.axisY.min) / 2.0, RATIOKIND.Height);
                    plotArea.center.setXY(chartArea.center.x - subX, chartArea.center.y);
                }
            }
            else
            {   // 横方向(棒グラフ横向き)
                // The same three cases apply to horizontal bars, using the X range and moving the
                // plot area along X instead.
                if (chartParam.axisX.min == 0)
                {
                    shiftX = -chartArea.width / 2.0;
                    plotArea.center.setXY(chartArea.center.x - subX, chartArea.center.y - subY);
                }
                else if (chartParam.axisX.max == 0)
                {
                    shiftX =  chartArea.width / 2.0;
                    plotArea.center.setXY(chartArea.center.x + subX, chartArea.center.y - subY);
                }
                else
                {
                    // For a mixed-sign X range, the plot area stays centered horizontally and
                    // moves only by the vertical gap.
                    shiftX = -convertDouble((chartParam.axisX.max + chartParam.axisX.min) / 2.0, RATIOKIND.Width);
                    plotArea.center.setXY(chartArea.center.x, chartArea.center.y - subY);
                }
            }

            // 変換用シフト量
            shift.setXY(shiftX, shiftY);
        }
        
        #region 軸関連
        /// <summary>
        /// 軸作成
        /// </summary>
        /// <returns>True：正常、False：異常</returns>
        private bool makeAxis()
        {
            // Emits one AxisItem per axis. The end points come from getAxisPoint, and the line and
            // title styling is copied from the matching axis parameters.
            BarChartParam param = (BarChartParam)Chart;

            AxisItem axisX = new AxisItem();
            // Where the X axis line sits depends on the orientation and on which end of the value
            // range is zero.
            Point[] pos = getAxisPoint(AXIS.X, attribute.type);
            axisX.Begin = pos[0];
            axisX.End = pos[1];
            axisX.Axis = AXIS.X;
            axisX.ArrowStyle = chartParam.axisX.arrowStyle;
            axisX.LineKind = chartParam.axisX.kind;
            axisX.Thickness = chartParam.axisX.thickness;
            axisX.Color = chartParam.axisX.color;
            axisX.Title = chartParam.axisX.title;
            axisX.TitleSize = chartParam.axisX.titlesize;
            axisX.TitleColor = chartParam.axisX.titlecolor;
            // Title angles are fixed, whatever the orientation: -90 for the X axis and 0 for the Y
            // axis.
            axisX.TitleAngle = -90.0;
            param.setAxis(0, axisX);

            AxisItem axisY = new AxisItem();
            // The Y axis end points follow the same orientation-dependent rules as the X axis.
            Point[] posy = getAxisPoint(AXIS.Y, attribute.type);
            axisY.Begin = posy[0];
            axisY.End = posy[1];
            axisY.Axis = AXIS.Y;
            axisY.LineKind = chartParam.axisY.kind;
            axisY.ArrowStyle = chartParam.axisY.arrowStyle;
            axisY.Thickness = chartParam.axisY.thickness;
            axisY.Color = chartParam.axisY.color;
            axisY.Title = chartParam.axisY.title;
            axisY.TitleSize = chartParam.axisY.titlesize;
            axisY.TitleColor = chartParam.axisY.titlecolor;
            axisY.TitleAngle = 0.0;
            // The Y axis goes into the axis store with the same index 0 used for the X axis.
            param.setAxis(0, axisY);

            return true;
        }

        /// <summary>
        /// 軸の描画始点と描画終点を得る
        /// </summary>
        /// <param name="axis">X軸、Y軸</param>
        /// <param name="type">棒グラフタイプ</param>
        /// <returns>始点点位置記憶領域、終点点位置記憶領域を持つPoint構造体の配列</returns>
        private Point[] getAxisPoint(AXIS axis, BarType type)
        {
            // Both end points start as default points. An axis value other than X or Y matches
            // neither branch and returns them unchanged.
            Point[] ret = new Point[2];
            ret[0] = new Point();
            ret[1] = new Point();

            // ChartMakerで調整したchartAreaを使用する
            if (axis == AXIS.X)
            {
                // For vertical bars, the X axis is the zero line of the Y values: the bottom edge,
                // the top edge, or the shifted line inside the area.
                if (type == BarType.Vertical)
                {
                    if (chartParam.axisY.min == 0)
                    {   // 下端が基準ライン
                        ret[0].setXY(chartArea.center.x - chartArea.width / 2.0,
                                     chartArea.center.y - chartArea.height / 2.0);
                        ret[1].setXY(chartArea.center.x + chartArea.width / 2.0,
                                     chartArea.center.y - chartArea.height / 2.0);
                    }
                    else if (chartParam.axisY.max == 0)
                    {   // 上端が基準ライン
                        ret[0].setXY(chartArea.center.x - chartArea.width / 2.0,
                                     chartArea.center.y + chartArea.height / 2.0);
                        ret[1].setXY(chartArea.center.x + chartArea.width / 2.0,
                                     chartArea.center.y + chartArea.height / 2.0);
                    }
                    else
                    {   // 中央が基準ライン
                        // shift.y from adjustPlotCenter moves the line to where zero falls in a
                        // mixed-sign range, so adjustPlotCenter must already have run.
                        ret[0].setXY(chartArea.center.x - chartArea.width / 2.0,
                                     chartArea.center.y + shift.y);
                        ret[1].setXY(chartArea.center.x + chartArea.width / 2.0,
                                     chartArea.center.y + shift.y);
                    }
                }
                else
                {
                    // For horizontal bars, the X axis is always the bottom edge of the chart area.
                    ret[0].setXY(chartArea.center.x - chartArea.width / 2.0,
                                 chartArea.center.y - chartArea.height / 2.0);
                    ret[1].setXY(chartArea.center.x + chartArea.width / 2.0,
                                 chartArea.center.y - chartArea.height / 2.0);
                }
            }
            else if (axis == AXIS.Y)
            {
                if (type == BarType.Vertical)
                {
                    // For vertical bars, the Y axis is always the left edge of the chart area.
                    ret[0].setXY(chartArea.center.x - chartArea.width / 2.0,
                                 chartArea.center.y - chartArea.height / 2.0);
                    ret[1].setXY(chartArea.center.x - chartArea.width / 2.0,
                                 chartArea.center.y + chartArea.height / 2.0);
                }
                else
                {
                    // For horizontal bars, the Y axis is the zero line of the X values, chosen by
                    // the same three cases as the X axis for vertical bars.
                    if (chartParam.axisX.min == 0)
                    {   // 左端が基準ライン
                        ret[0].setXY(chartArea.center.x - chartArea.width / 2.0,
                                     chartArea.center.y - chartArea.height / 2.0);
                        ret[1].setXY(chartArea.center.x - chartArea.width / 2.0,
                                     chartArea.center.y + chartArea.height / 2.0);
                    }
                    else if (chartParam.axisX.max == 0)
                    {   // 右端が基準ライン
                        ret[0].setXY(chartArea.center.x + chartArea.width / 2.0,
                                     chartArea.center.y - chartArea.height / 2.0);
                        ret[1].setXY(chartArea.center.x + chartArea.width / 2.0,
                                     chartArea.center.y + chartArea.height / 2.0);
                    }
                    else
                    {   // 中央が基準ライン
                        // shift.x places the line at zero inside a mixed-sign X range.
                        ret[0].setXY(chartArea.center.x + shift.x,
                                     chartArea.center.y - chartArea.height / 2.0);
                        ret[1].setXY(chartArea.center.x + shift.x,
                                     chartArea.center.y + chartArea.height / 2.0);
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// 補助項目作成
        /// <para>目盛は、値と長さで指定する</para>
        /// </summary>
        /// <returns>True：正常、False：異常</returns>
        private bool makeAdditional()
        {
            // On the value axis, the ticks carry numbers produced by makeAdditionalX or
            // makeAdditionalY. On the item axis, makeDelimitX or makeDelimitY draws item
            // separators and item numbers instead. Both are gated by the use flag of the first
            // tick set.
            if (chartParam.axisX.additional1.use)
            {
                if (attribute.type == BarType.Horizontal)
                {
                    makeAdditionalX();
                }
                else
                {
                    makeDelimitX();
                }
            }
            // Same choice for the Y axis: value ticks for vertical bars, item separators for
            // horizontal ones.
            if (chartParam.axisY.additional1.use)
            {
                if (attribute.type == BarType.Vertical)
                {
                    makeAdditionalY();
                }
                else
                {
                    makeDelimitY();
                }
            }
            return true;
        }

        /// <summary>
        /// X軸方向の補助項目作成
        /// </summary>
        /// <returns>True：正常、False：異常</returns>
        private bool makeAdditionalX()
        {
            // 基本目盛
            if (chartParam.axisX.carving <= 0) return false;

            // The base point is mapped back into data coordinates, because makeDivAdditional
            // converts and shifts every tick itself.
            Point basePoint = convertCoordRev(chartArea.center);
            // The tick length is given in drawing units and converted back along the height,
            // because X ticks are vertical strokes.
            double size = convertDoubleRev(chartParam.axisX.additional1.length, RATIOKIND.Height);
            double add = chartParam.axisX.carving;
            double maxValue = 0;
            int divRight = 1;
            int divLeft = 1;

            // 右側がある場合を想定
            maxValue = chartParam.axisX.max;
            // Major ticks right of zero. For example, max 100 with carving 25 gives divRight = 4
            // and ticks at 25, 50, 75 and 100. A max below one step draws no major ticks but
            // leaves divRight at 1 for the minor loop.
            if (maxValue >= chartParam.axisX.carving)
            {
                divRight = (int)(maxValue / chartParam.axisX.carving);
                makeDivAdditional(basePoint, add, size, divRight, AXIS.X, ADDITION.First,
                    chartParam.axisX.additional1.color, chartParam.axisX.additional1.thickness, chartParam.axisX.additional1.kind, 
                    chartParam.axisX.additional1.fontsize, chartParam.axisX.additional1.fontcolor);
            }

            // 左側がある場合を想定
            maxValue = System.Math.Abs(chartParam.axisX.min);
            // The left side uses the magnitude of min. For example, min -30 with carving 25 gives
            // divLeft = 1 and one tick at -25.
            if (maxValue >= chartParam.axisX.carving)
            {
                divLeft = (int)(maxValue / chartParam.axisX.carving);
                makeDivAdditional(basePoint, -add, size, divLeft, AXIS.X, ADDITION.First,
                    chartParam.axisX.additional1.color, chartParam.axisX.additional1.thickness, chartParam.axisX.additional1.kind, 
                    chartParam.axisX.additional1.fontsize, chartParam.axisX.additional1.fontcolor);
            }

            // 補助目盛
            if (chartParam.axisX.additional2.use)
            {   // 補助目盛は基本目盛の3倍未満でも可としている
                // At least two divisions are required. When this returns false, the major ticks
                // are already stored.
                if (chartParam.axisX.division < 2) return false;

                // Minor step. For example, carving 25 with division 5 gives 5, and each call below
                // draws division - 1 = 4 ticks between two major ticks.
                double segment = add / chartParam.axisX.division;
                if (System.Math.Abs(segment) <= 0)
                {
                    return false;
                }
                // The minor tick length is converted along the height, the same way as the major
                // length.
                double minorSize = convertDoubleRev(chartParam.axisX.additional2.length, RATIOKIND.Height);

                // 右方向補助目盛
                for (int i = 0; i <= divRight; i++)
                {
                    // The loop starts at the zero point and at each major tick, including the last
                    // one. Minor ticks past the final major tick are therefore also tried, and
                    // makeDivAdditional keeps only those inside the plot area.
                    Point p = new Point(basePoint.x + add * i, basePoint.y, basePoint.z);
                    makeDivAdditional(p, segment, minorSize, chartParam.axisX.division - 1, 
                        AXIS.X, ADDITION.Second, chartParam.axisX.additional2.color, 
                        chartParam.axisX.additional2.thickness, chartParam.axisX.additional2.kind, 
                        chartParam.axisX.additional2.fontsize, chartParam.axisX.additional2.fontcolor);
                }

                // 左方向補助目盛
                for (int j = 0; j <= divLeft; j++)
                {
                    // Mirror of the loop above, stepping left with a negative segment from each
                    // major tick.
                    Point p = new Point(basePoint.x - add * j, basePoint.y, basePoint.z);
                    makeDivAdditional(p, -segment, minorSize, chartParam.axisX.division - 1, 
                        AXIS.X, ADDITION.Second, chartParam.axisX.additional2.color, 
                        chartParam.axisX.additional2.thickness, chartParam.axisX.additional2.kind, 
                        chartParam.axisX.additional2.fontsize, chartParam.axisX.additional2.fontcolor);
                }
            }

            return true;
        }

        /// <summary>
        /// Y軸方向の補助項目作成
        /// </summary>
        /// <returns>True：正常、False：異常</returns>
        private bool makeAdditionalY()
        {
            // 基本目盛
            if (chartParam.axisY.carving <= 0) return false;

            // Works like makeAdditionalX with the axes swapped. The base point is again mapped
            // back into data coordinates before makeDivAdditional converts each tick.
            Point basePoint = convertCoordRev(chartArea.center);
            // The tick length is converted along the width, because Y ticks are horizontal
            // strokes.
            double size = convertDoubleRev(chartParam.axisY.additional1.length, RATIOKIND.Width);
            double add = chartParam.axisY.carving;
            double maxValue = 0;
            int divUp = 1;
            int divDown = 1;

            // 上側がある場合を想定
            maxValue = chartParam.axisY.max;
            // Major ticks above zero. For example, max 150 with carving 50 gives divUp = 3.
            if (maxValue >= chartParam.axisY.carving)
            {
                divUp = (int)(maxValue / chartParam.axisY.carving);
                makeDivAdditional(basePoint, add, size, divUp, AXIS.Y, ADDITION.First,
                    chartParam.axisY.additional1.color, chartParam.axisY.additional1.thickness, chartParam.axisY.additional1.kind, 
                    chartParam.axisY.additional1.fontsize, chartParam.axisY.additional1.fontcolor);
            }

            // 下側がある場合を想定
            maxValue = System.Math.Abs(chartParam.axisY.min);
            // Below zero, the magnitude of min gives the tick count. For example, min -100 with
            // carving 50 gives divDown = 2.
            if (maxValue >= chartParam.axisY.carving)
            {
                divDown = (int)(maxValue / chartParam.axisY.carving);
                makeDivAdditional(basePoint, -add, size, divDown, AXIS.Y, ADDITION.First,
                    chartParam.axisY.additional1.color, chartParam.axisY.additional1.thickness, chartParam.axisY.additional1.kind, 
                    chartParam.axisY.additional1.fontsize, chartParam.axisY.additional1.fontcolor);
            }

            // 補助目盛
            if (chartParam.axisY.additional2.use)
            {   // 補助目盛は基本目盛の3倍未満でも可としている
                // Same rule as the X case: at least two divisions are required, and the major
                // ticks stay stored when this fails.
                if (chartParam.axisY.division < 2) return false;

                double segment = add / chartParam.axisY.division;
                if (System.Math.Abs(segment) <= 0)
                {
                    return false;
                }
                double minorSize = convertDoubleRev(chartParam.axisY.additional2.length, RATIOKIND.Width);

                // 上方向補助目盛
                for (int i = 0; i <= divUp; i++)
                {
                    // Minor ticks above each major tick, from zero up to divUp; makeDivAdditional
                    // drops those outside the plot area.
                    Point p = new Point(basePoint.x, basePoint.y + add * i, basePoint.z);
                    makeDivAdditional(p, segment, minorSize, chartParam.axisY.division - 1, 
                        AXIS.Y, ADDITION.Second, chartParam.axisY.additional2.color, 
                        chartParam.axisY.additional2.thickness, chartParam.axisY.additional2.kind, 
                        chartParam.axisY.additional2.fontsize, chartParam.axisY.additional2.fontcolor);
                }
                // 下方向補助目盛
                for (int j = 0; j <= divDown; j++)
                {
                    // Minor ticks below zero, stepping down with a negative segment.
                    Point p = new Point(basePoint.x, basePoint.y - add * j, basePoint.z);
                    makeDivAdditional(p, -segment, minorSize, chartParam.axisY.division - 1, 
                        AXIS.Y, ADDITION.Second, chartParam.axisY.additional2.color, 
                        chartParam.axisY.additional2.thickness, chartParam.axisY.additional2.kind, 
                        chartParam.axisY.additional2.fontsize, chartParam.axisY.additional2.fontcolor);
                }
            }

            return true;
        }

        /// <summary>
        /// X軸方向の補助項目作成
        /// </summary>
        /// <returns>True：正常、False：異常</returns>
        private bool makeDelimitX()
        {
            // Item separators for vertical bars, whose X axis holds the item slots. The spacing
            // uses the same item width as calcRatio, so the separators fall on slot boundaries.
            BarChartParam param = (BarChartParam)Chart;

            int nPoints = getPointsListMaxNum();
            // An empty chart still gets one separator and the label 1.
            if (nPoints <= 0) nPoints = 1;
            int nseries = 1;
            if (attribute.style == BarStyle.Parallel)
            {
                nseries = pointsList.Count;
            }
            // Item width in item units. For example, width 0.8 with two parallel series gives 0.8
            // × 2 + 1 = 2.6.
            double itemwidth = attribute.width * nseries + 1.0;
            double itemWidthConv = convertDouble(itemwidth, RATIOKIND.Width);

            // Separators sit on the X axis line, which follows the zero line of the Y values.
            Point[] pos = getAxisPoint(AXIS.X, BarType.Vertical);
            Point p1 = new Point();
            Point p2 = new Point();
            Point pt = new Point();
            // The length is used without conversion, so the separator length is in drawing units.
            double delimSize = chartParam.axisX.additional1.length;     // 長さ
            // Separator i closes item i; no separator is drawn at the start of the first item.
            for (int i = 1; i <= nPoints; i++)
            {
                // Positions step from the left end of the axis line by whole converted item
                // widths.
                double item = pos[0].x + i * itemWidthConv;
                p1.setXY(item, pos[0].y + delimSize / 2.0);
                p2.setXY(item, pos[0].y - delimSize / 2.0);

                AdditionalItem additional = new AdditionalItem();
                additional.Axis = AXIS.X;
                additional.Addition = ADDITION.First;
                additional.Begin = p1;
                additional.End = p2;
                additional.Thickness = chartParam.axisX.additional1.thickness;
                additional.LineKind = chartParam.axisX.additional1.kind;
                additional.Color = chartParam.axisX.additional1.color;
                additional.SubSize1 = chartParam.axisX.additional1.fontsize;
                additional.SubColor1 = chartParam.axisX.additional1.fontcolor;
                param.setAdditional(0, additional);

                // Label i is the one-based item number, placed half an item before separator i, in
                // the middle of its slot. When bars point up it sits at the p2 end of the
                // separator; otherwise it sits at the p1 end with the anchor flipped to
                // LowerCenter.
                TEXTARRANGEMENT arrangement = TEXTARRANGEMENT.UpperCenter;

                // The bar direction is judged only by whether the Y maximum is positive.
                if (chartParam.axisY.max > 0)
                {   // 棒グラフは上向き
                    pt.setXY(p1.x - itemWidthConv / 2.0, p2.y);
                }
                else
                {   // 棒グラフは下向き
                    pt.setXY(p1.x - itemWidthConv / 2.0, p1.y);
                    arrangement = TEXTARRANGEMENT.LowerCenter;
                }

                TextItem text = new TextItem();
                text.Point = pt;
                text.Title = i.ToString();
                text.TextType = TEXTTYPE.FreeString;
                text.Arrangement = arrangement;
                text.Color = chartParam.axisX.additional1.fontcolor;
                text.Size = chartParam.axisX.additional1.fontsize;
                param.setText(0, text);
            }

            return true;
        }

        /// <summary>
        /// Y軸方向の補助項目作成
        /// </summary>
        /// <returns>True：正常、False：異常</returns>
        private bool makeDelimitY()
        {
            // Item separators for horizontal bars, placed along the Y axis line at multiples of
            // the converted item height from its first end point.
            BarChartParam param = (BarChartParam)Chart;

            int nPoints = getPointsListMaxNum();
            if (nPoints <= 0) nPoints = 1;
            int nseries = 1;
            if (attribute.style == BarStyle.Parallel)
            {
                nseries = pointsList.Count;
            }
            double itemwidth = attribute.width * nseries + 1.0;
            // The item width converts with the height ratio, because items run along Y.
            double itemWidthConv = convertDouble(itemwidth, RATIOKIND.Height);

            // The Y axis line follows the zero line of the X values, so the separators move with
            // it.
            Point[] pos = getAxisPoint(AXIS.Y, BarType.Horizontal);
            Point p1 = new Point();
            Point p2 = new Point();
            Point pt = new Point();
            double delimSize = chartParam.axisY.additional1.length;
            for (int i = 1; i <= nPoints; i++)
            {
                // For example, with a converted item height of 30, separators for three items sit
                // 30, 60 and 90 above the first end point of the axis line.
                double item = pos[0].y + i * itemWidthConv;
                p1.setXY(pos[0].x + delimSize / 2.0, item);
                p2.setXY(pos[0].x - delimSize / 2.0, item);

                AdditionalItem additional = new AdditionalItem();
                additional.Axis = AXIS.Y;
                additional.Addition = ADDITION.First;
                additional.Begin = p1;
                additional.End = p2;
                additional.Thickness = chartParam.axisY.additional1.thickness;
                additional.LineKind = chartParam.axisY.additional1.kind;
                additional.Color = chartParam.axisY.additional1.color;
                additional.SubSize1 = chartParam.axisY.additional1.fontsize;
                additional.SubColor1 = chartParam.axisY.additional1.fontcolor;
                param.setAdditional(0, additional);

                // When bars point right, the label sits at the p2 end (x minus half the length)
                // anchored MiddleRight; otherwise it sits at the p1 end anchored MiddleLeft. Its y
                // is half an item back from the separator, in the middle of item i.
                TEXTARRANGEMENT arrangement = TEXTARRANGEMENT.MiddleRight;

                if (chartParam.axisX.max > 0)
                {   // 棒グラフが右を指し示す
                    pt.setXY(p2.x, p2.y - itemWidthConv / 2.0);
                }
                else
                {   // 棒グラフが左を指し示す
                    pt.setXY(p1.x, p2.y - itemWidthConv / 2.0);
                    arrangement = TEXTARRANGEMENT.MiddleLeft;
                }

                TextItem text = new TextItem();
                text.Point = pt;
                text.Title = i.ToString();
                text.TextType = TEXTTYPE.FreeString;
                text.Arrangement = arrangement;
                text.Color = chartParam.axisY.additional1.fontcolor;
                text.Size = chartParam.axisY.additional1.fontsize;
                param.setText(0, text);
            }

            return true;
        }

        /// <summary>
        /// 補助項目作成
        /// </summary>
        /// <param name="point">基本座標</param>
        /// <param name="add">加算値</param>
        /// <param name="size">補助線長さ</param>
        /// <param name="div">分割数</param>
        /// <param name="axis">軸</param>
        /// <param name="addition">基本目盛か補助目盛か</param>
        /// <param name="color">色</param>
        /// <param name="thickness">線太さ</param>
        /// <param name="lineKind">線種類</param>
        /// <param name="fontSize">補助項目フォントサイズ</param>
        /// <param name="fontColor">補助項目フォント色</param>
        /// <returns>True:作成、False:未作成</returns>
        private bool makeDivAdditional(Point point, double add, double size, int div, 
            AXIS axis, ADDITION addition, long color, double thickness, int lineKind, double fontSize, long fontColor)
        {
            // AXIS.Nothing draws nothing and reports false.
            if (axis == AXIS.Nothing)
            {
                return false;
            }

            BarChartParam param = (BarChartParam)Chart;
            Point pos1 = new Point();
            Point pos2 = new Point();
            // The label text is the tick's data coordinate on the chosen axis, taken before
            // conversion to drawing units.
            string titleString = "";

            // Draws ticks 1..div, stepping by add from point; point itself gets no tick. A major
            // set always tries at least tick 1, even when div is 0, while a minor set with div 0
            // draws nothing.
            for (int i = 1; i <= div || (addition == ADDITION.First && i == 1); i++)
            {
                switch (axis)
                {
                    case AXIS.X:
                        // An X tick is a vertical stroke at a fixed x, spanning size and centered
                        // on point.y.
                        pos1.setXYZ(point.x + add * i, point.y - size / 2.0, point.z);
                        pos2.setXYZ(point.x + add * i, point.y + size / 2.0, point.z);
                        titleString = pos1.x.ToString();
                        break;
                    case AXIS.Y:
                        // A Y tick is a horizontal stroke at a fixed y, spanning size and centered
                        // on point.x.
                        pos1.setXYZ(point.x - size / 2.0, point.y + add * i, point.z);
                        pos2.setXYZ(point.x + size / 2.0, point.y + add * i, point.z);
                        titleString = pos1.y.ToString();
                        break;
                    case AXIS.Z:
                        break;
                }

                // Both ends are converted and shifted into drawing coordinates before the range
                // check. A tick with either end outside the plot area is dropped silently.
                Point basis1 = shiftCoord(convertCoord(pos1));
                Point basis2 = shiftCoord(convertCoord(pos2));
                if (isPlotArea(basis1, axis) && isPlotArea(basis2, axis))
                {   // プロットエリアの限界点チェック
                    AdditionalItem item = new AdditionalItem();
                    item.Axis = axis;
                    item.Addition = addition;
                    item.Begin = basis1;
                    item.End = basis2;
                    item.Title = titleString;
                    item.Thickness = thickness;
                    item.LineKind = lineKind;
                    item.Color = color;
                    item.SubSize1 = fontSize;
                    item.SubColor1 = fontColor;
                    param.setAdditional(0, item);
                }
            }

            // Returns true even when every tick was dropped.
            return true;
        }

        #endregion

        /// <summary>
        /// 棒グラフ作成
        /// </summary>
        /// <returns>True：正常、False：異常</returns>
        private bool makeBar()
        {
            // attribute comes from series 0. The orientation picks the builder pair, PilingRatio
            // selects percentage stacking, and every other style goes to the common builder, which
            // handles Parallel, Piling and any remaining style.
            if (attribute.use)
            {
                if (attribute.type == BarType.Vertical)
                {
                    if (attribute.style != BarStyle.PilingRatio)
                    {
                        makeBarVertical();          // 積み上げあり
                    }
                    else
                    {
                        makeBarVerticalRatio();     // 積み上げ比率
                    }
                }
                else
                {
                    if (attribute.style != BarStyle.PilingRatio)
                    {
                        makeBarHorizontal();        // 積み上げあり
                    }
                    else
                    {
                        makeBarHorizontalRatio();   // 積み上げ比率
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 棒グラフ作成
        /// </summary>
        /// <returns>戻り値コード</returns>
        private RetCode remakeBar()
        {
            // Only the non-ratio styles can be rebuilt. PilingRatio or a hidden series 0 falls
            // through to the failure result below.
            if (attribute.use)
            {
                if (attribute.type == BarType.Vertical)
                {
                    if (attribute.style != BarStyle.PilingRatio)
                    {
                        return remakeBarVertical();          // 積み上げあり
                    }
                }
                else
                {
                    if (attribute.style != BarStyle.PilingRatio)
                    {
                        return remakeBarHorizontal();        // 積み上げあり
                    }
                }
            }
            return new RetCode(false, "remakeBar::Unknown Style");
        }

        /// <summary>
        /// 棒グラフ作成（縦方向、積み上げ形式）
        /// <para>描画データ格納の仕方は折れ線グラフと同じ</para>
        /// </summary>
        /// <returns>True：正常、False：異常</returns>
        private bool makeBarVertical()
        {
            BarChartParam param = (BarChartParam)Chart;

            // Each visible point becomes one BarItem stored under its series index in point order,
            // which is the order remakeBarVertical later relies on.
            int nPoints = getPointsListMaxNum();
            int nseries = pointsList.Count;
            // Registers a slot for every series, hidden ones included, so seriesIndex can address
            // bars directly.
            param.setSeries(nseries);

            // その系列の中の分割数//※積み上げの場合には、全系列で１本の棒グラフになるように調整
            double itemWidth = 0;
            // Slot width in item units. It matches calcRatio, so converted positions land inside
            // the plot width.
            if (attribute.style == BarStyle.Parallel)
            {   // 系列にそう場合はその形式に合わせ
                itemWidth = attribute.width * nseries + 1.0;
            }
            else
            {
                itemWidth = attribute.width + 1.0;
            }
            // Left edge of the plot area; slot offsets are added to it.
            double areaLower = plotArea.center.x - plotArea.width / 2.0;

            Point p = new Point();
            Point pF = new Point();
            Point pE = new Point();
            List<List<double>> posList = null;
            // Running stack tops per item are kept only for Piling with at least two series; a
            // single series draws as plain bars.
            if (attribute.style == BarStyle.Piling && nseries > 1)
            {
                posList = new List<List<double>>();
                for (int i = 0; i < nPoints; i++)
                {
                    posList.Add(new List<double>());
                }
            }
            int seriesIndex = 0;
            foreach (List<Point> series in pointsList)
            {
                // A null series adds no bars but still advances seriesIndex, so later series keep
                // their attribute index.
                if (series != null)
                {
                    // Each series' own attribute decides visibility, color and spec. A missing
                    // attribute aborts the build, leaving bars for earlier series already stored.
                    BarAttribute? barAttr = chartParam.GetBarAttribute(seriesIndex);
                    if (!barAttr.HasValue)
                    {
                        return false;
                    }
                    // A hidden series still advances seriesIndex, which keeps attribute lookups and bar
                    // storage aligned with the series index. It adds nothing to the stack, so
                    // later series pile as if it were absent.
                    if (!barAttr.Value.use)
                    {   // 描画不要(描画しないだけ)
                        seriesIndex++;
                        continue;
                    }

                    double series_pos = 0;
                    // item counts the points within this series; it indexes posList and the item
                    // slot.
                    int item = 0;
                    foreach (Point point in series)
                    {
                        p.setXY(point.x, point.y);

                        if (posList != null)
                        {   // 積み上げ対応
                            // The first series stacks from zero. Later series start from the
                            // highest earlier top for positive values or the lowest one for
                            // negative values; for example, earlier tops 30 and -10 put a value of
                            // 20 at 30..50.
                            if (seriesIndex > 0)
                            {
                                double xv = getPilingPosition(posList[item], p.x);
                                p.setXY(xv, p.y);
                            }
                            // Records this bar's top so later series stack on it.
                            if (posList.Count > item)
                            {
                                posList[item].Add(p.x);
                            }
                        }

                        // The value is moved into y so it converts along the vertical axis. Only
                        // the converted y is used; the horizontal position comes from the item
                        // slot instead.
                        Point p1 = new Point(p.y, p.x);

                        Point pr = shiftCoord(convertCoord(p1));
                        if (attribute.style == BarStyle.Parallel)
                        {
                            // In Parallel style each series gets its own slot inside the item. In
                            // other styles every series uses slot 0 of a one-series layout, so the
                            // bars overlap or stack in the same place.
                            getSeriesPosition(item, seriesIndex, itemWidth, attribute.width, nseries, out series_pos);
                        }
                        else
                        {
                            // Non-parallel styles use slot 0 of a one-series layout, giving the
                            // bar center (width + 1) × item + 0.5 + width / 2.
                            getSeriesPosition(item, 0, itemWidth, attribute.width, 1, out series_pos);
                        }
                        // The slot center is converted from item units into drawing width. For
                        // example, width 1.0, three parallel series, item 2, series 1 gives 4 × 2
                        // + 0.5 + 1.0 + 0.5 = 10 units.
                        series_pos = convertDouble(series_pos, RATIOKIND.Width);

                        // pF is the bar's value end. pE steps back by this series' own value, so a
                        // stacked bar covers only its own share.
                        pF.setXY(areaLower + series_pos, pr.y);
                        pE.setXY(pF.x, pF.y - convertDouble(point.x, RATIOKIND.Height));

                        // A bar whose slot falls outside the plot width is kept but flagged
                        // invalid. Ends outside the plot height are instead pulled to the nearer
                        // top or bottom edge.
                        bool valid = true;
                        if (!isPlotArea(pF, AXIS.X))
                        {
                            valid = false;
                        }
                        if (!isPlotArea(pF, AXIS.Y))
                        {
                            // Snaps to whichever edge is nearer. For example, with edges at 100
                            // and 400 and pF.y = 450, the distances are 50 and 350, so pF.y
                            // becomes 400.
                            if (System.Math.Abs(plotArea.center.y + plotArea.height / 2.0 - pF.y) >
                                System.Math.Abs(plotArea.center.y - plotArea.height / 2.0 - pF.y))
                            {   // 上側に近い
                                pF.setXY(pF.x, plotArea.center.y - plotArea.height / 2.0);
                            }
                            else
                            {   // 下側に近い
                                pF.setXY(pF.x, plotArea.center.y + plotArea.height / 2.0);
                            }
                        }
                        // The same snap applies to the other end, which leaves the area when the
                        // value runs past the axis range.
                        if (!isPlotArea(pE, AXIS.Y))
                        {   // 値がマイナス
                            if (System.Math.Abs(plotArea.center.y + plotArea.height / 2.0 - pE.y) >
                                System.Math.Abs(plotArea.center.y - plotArea.height / 2.0 - pE.y))
                            {   // 上側に近い
                                pE.setXY(pE.x, plotArea.center.y - plotArea.height / 2.0);
                            }
                            else
                            {   // 下側に近い
                                pE.setXY(pE.x, plotArea.center.y + plotArea.height / 2.0);
                            }
                        }

                        BarItem bar = new BarItem();
                        bar.Valid = valid;
                        bar.Begin = pF;
                        bar.End = pE;
                        // Width is the chart-wide width from series 0, while color and spec come
                        // from this series' own attribute.
                        bar.Width = attribute.width;
                        bar.Depth = 0;
                        bar.Color = barAttr.Value.color;
                        bar.BarSpec = barAttr.Value.type;
                        // The title is the zero-based series index, whereas the ratio builders use
                        // one-based titles.
                        bar.Title = seriesIndex.ToString();
                        param.setBar(seriesIndex, bar);

                        item++;

                        DummyVertex(pF, pE);
                    }
                }
                // seriesIndex advances for every list, null or not, keeping it equal to the list's
                // position in pointsList.
                seriesIndex++;
            }

            return true;
        }
        
        /// <summary>
        /// 棒グラフ作成（縦方向、積み上げ形式）
        /// <para>描画データ格納の仕方は折れ線グラフと同じ</para>
        /// </summary>
        /// <returns>戻り値コード</returns>
        private RetCode remakeBarVertical()
        {
            // Repeats makeBarVertical's geometry but writes into the BarItems that build stored,
            // so the layout rules here must stay identical to that method.
            BarChartParam param = (BarChartParam)Chart;

            int nPoints = getPointsListMaxNum();
            int nseries = pointsList.Count;
            // Sets the series count again with the current number of series lists.
            param.setSeries(nseries);

            // その系列の中の分割数//※積み上げの場合には、全系列で１本の棒グラフになるように調整
            double itemWidth = 0;
            if (attribute.style == BarStyle.Parallel)
            {   // 系列にそう場合はその形式に合わせ
                itemWidth = attribute.width * nseries + 1.0;
            }
            else
            {
                itemWidth = attribute.width + 1.0;
            }
            double areaLower = plotArea.center.x - plotArea.width / 2.0;

            Point p = new Point();
            Point pF = new Point();
            Point pE = new Point();
            List<List<double>> posList = null;
            // Stacking state is rebuilt from scratch, so stacked positions follow the current
            // values of every visible series.
            if (attribute.style == BarStyle.Piling && nseries > 1)
            {
                posList = new List<List<double>>();
                for (int i = 0; i < nPoints; i++)
                {
                    posList.Add(new List<double>());
                }
            }
            int seriesIndex = 0;
            foreach (List<Point> series in pointsList)
            {
                if (series != null)
                {
                    BarAttribute? barAttr = chartParam.GetBarAttribute(seriesIndex);
                    if (!barAttr.HasValue)
                    {
                        return new RetCode(false, string.Format("remakeBarVertical::BarAttr null {0}", seriesIndex));
                    }
                    if (!barAttr.Value.use)
                    {   // 描画不要(描画しないだけ)
                        seriesIndex++;
                        continue;
                    }
                    // Each visible series must have exactly as many points as bars stored for it,
                    // because bars are fetched by series and point index.
                    if (series.Count != param.count(seriesIndex, OBJECTKIND.Bar))
                    {
                        return new RetCode(false, string.Format("remakeBarVertical::Not match points {0}", seriesIndex));
                    }

                    double series_pos = 0;
                    int item = 0;
                    foreach (Point point in series)
                    {
                        p.setXY(point.x, point.y);

                        if (posList != null)
                        {   // 積み上げ対応
                            if (seriesIndex > 0)
                            {
                                double xv = getPilingPosition(posList[item], p.x);
                                p.setXY(xv, p.y);
                            }
                            if (posList.Count > item)
                            {
                                posList[item].Add(p.x);
                            }
                        }

                        Point p1 = new Point(p.y, p.x);

                        Point pr = shiftCoord(convertCoord(p1));
                        if (attribute.style == BarStyle.Parallel)
                        {
                            getSeriesPosition(item, seriesIndex, itemWidth, attribute.width, nseries, out series_pos);
                        }
                        else
                        {
                            getSeriesPosition(item, 0, itemWidth, attribute.width, 1, out series_pos);
                        }
                        series_pos = convertDouble(series_pos, RATIOKIND.Width);

                        // Same slot and value end computation as in makeBarVertical.
                        pF.setXY(areaLower + series_pos, pr.y);
                        pE.setXY(pF.x, pF.y - convertDouble(point.x, RATIOKIND.Height));

                        bool valid = true;
                        if (!isPlotArea(pF, AXIS.X))
                        {
                            valid = false;
                        }
                        // Out-of-height ends snap to the nearer edge exactly as in the first
                        // build.
                        if (!isPlotArea(pF, AXIS.Y))
                        {
                            if (System.Math.Abs(plotArea.center.y + plotArea.height / 2.0 - pF.y) >
                                System.Math.Abs(plotArea.center.y - plotArea.height / 2.0 - pF.y))
                            {   // 上側に近い
                                pF.setXY(pF.x, plotArea.center.y - plotArea.height / 2.0);
                            }
                            else
                            {   // 下側に近い
                                pF.setXY(pF.x, plotArea.center.y + plotArea.height / 2.0);
                            }
                        }
                        if (!isPlotArea(pE, AXIS.Y))
                        {   // 値がマイナス
                            if (System.Math.Abs(plotArea.center.y + plotArea.height / 2.0 - pE.y) >
                                System.Math.Abs(plotArea.center.y - plotArea.height / 2.0 - pE.y))
                            {   // 上側に近い
                                pE.setXY(pE.x, plotArea.center.y - plotArea.height / 2.0);
                            }
                            else
                            {   // 下側に近い
                                pE.setXY(pE.x, plotArea.center.y + plotArea.height / 2.0);
                            }
                        }

                        // Only validity, end points and title are updated; width, depth, color and
                        // spec keep the values from the first build.
                        BarItem bar = param.getBar(seriesIndex, item);
                        bar.Valid = valid;
                        bar.Begin = pF;
                        bar.End = pE;
                        bar.Title = seriesIndex.ToString();
                        item++;

                        DummyVertex(pF, pE);
                    }
                }
                seriesIndex++;
            }

            // Succeeds once every visible series has been updated.
            return new RetCode(true);
        }

        /// <summary>
        /// 棒グラフ作成（横方向、積み上げ形式）
        /// </summary>
        /// <returns>True：正常、False：異常</returns>
        private bool makeBarHorizontal()
        {
            BarChartParam param = (BarChartParam)Chart;

            // Mirror of makeBarVertical with the axes exchanged: values run along X, and item
            // slots run along Y, measured up from the bottom edge.
            int nPoints = getPointsListMaxNum();
            int nseries = pointsList.Count;
            // One slot is registered per series list, hidden ones included, matching the index
            // passed to setBar.
            param.setSeries(nseries);

            // その系列の中の分割数
            double itemWidth = 0;
            // Slot height in item units, matching the Y ratio from calcRatio.
            if (attribute.style == BarStyle.Parallel)
            {
                itemWidth = attribute.width * nseries + 1.0;
            }
            else
            {
                itemWidth = attribute.width + 1.0;
            }
            // Bottom edge of the plot area; slot offsets are added to it.
            double areaLower = plotArea.center.y - plotArea.height / 2.0;

            Point p = new Point();
            Point pF = new Point();
            Point pE = new Point();
            List<List<double>> posList = null;
            if (attribute.style == BarStyle.Piling && nseries > 1)
            {
                posList = new List<List<double>>();
                for (int i = 0; i < nPoints; i++)
                {
                    posList.Add(new List<double>());
                }
            }
            int seriesIndex = 0;
            foreach (List<Point> series in pointsList)
            {
                if (series != null)
                {
                    BarAttribute? barAttr = chartParam.GetBarAttribute(seriesIndex);
                    if (!barAttr.HasValue)
                    {
                        return false;
                    }
                    if (!barAttr.Value.use)
                    {   // 描画不要(描画しないだけ)
                        seriesIndex++;
                        continue;
                    }

                    double series_pos = 0.0;
                    int item = 0;
                    foreach (Point point in series)
                    {
                        p.setXY(point.x, point.y);

                        if (posList != null)
                        {   // 積み上げ対応
                            if (seriesIndex > 0)
                            {
                                // Stacks on the highest or lowest earlier top for this item, as in
                                // the vertical builder.
                                double xv = getPilingPosition(posList[item], p.x);
                                p.setXY(xv, p.y);
                            }
                            if (posList.Count > item)
                            {
                                posList[item].Add(p.x);
                            }
                        }

                        // No swap is needed here: the value is already in x and converts onto the
                        // horizontal axis. Only the converted x is used.
                        Point p1 = shiftCoord(convertCoord(p));

                        if (attribute.style == BarStyle.Parallel)
                        {
                            getSeriesPosition(item, seriesIndex, itemWidth, attribute.width, nseries, out series_pos);
                        }
                        else
                        {
                            getSeriesPosition(item, 0, itemWidth, attribute.width, 1, out series_pos);
                        }
                        // The slot offset converts with the height ratio, because items run along
                        // Y.
                        series_pos = convertDouble(series_pos, RATIOKIND.Height);

                        pF.setXY(p1.x, areaLower + series_pos);
                        // pE steps back along X by this series' own value, so a stacked segment
                        // covers only its own share.
                        pE.setXY(pF.x - convertDouble(point.x, RATIOKIND.Width), pF.y);

                        bool valid = true;
                        // Ends outside the plot width snap to the nearer left or right edge.
                        if (!isPlotArea(pF, AXIS.X))
                        {
                            if (System.Math.Abs(plotArea.center.x + plotArea.width / 2.0 - pF.x) >
                                System.Math.Abs(plotArea.center.x - plotArea.width / 2.0 - pF.x))
                            {   // 左側に近い
                                pF.setXY(plotArea.center.x - plotArea.width / 2.0, pF.y);
                            }
                            else
                            {   // 右側に近い
                                pF.setXY(plotArea.center.x + plotArea.width / 2.0, pF.y);
                            }
                        }
                        // The other end snaps the same way when the value runs past the X range.
                        if (!isPlotArea(pE, AXIS.X))
                        {   // 値がマイナス
                            if (System.Math.Abs(plotArea.center.x + plotArea.width / 2.0 - pE.x) >
                                System.Math.Abs(plotArea.center.x - plotArea.width / 2.0 - pE.x))
                            {   // 左側に近い
                                pE.setXY(plotArea.center.x - plotArea.width / 2.0, pE.y);
                            }
                            else
                            {   // 右側に近い
                                pE.setXY(plotArea.center.x + plotArea.width / 2.0, pE.y);
                            }
                        }
                        // Validity depends only on the slot lying within the plot height.
                        if (!isPlotArea(pF, AXIS.Y))
                        {
                            valid = false;
                        }

                        BarItem bar = new BarItem();
                        bar.Valid = valid;
                        bar.Begin = pF;
                        bar.End = pE;
                        // Bar thickness comes from series 0, and color and spec come from this
                        // series' attribute.
                        bar.Width = attribute.width;
                        bar.Depth = 0;
                        bar.Color = barAttr.Value.color;
                        bar.BarSpec = barAttr.Value.type;
                        bar.Title = seriesIndex.ToString();
                        param.setBar(seriesIndex, bar);

                        item++;

                        DummyVertex(pF, pE);
                    }
                }
                seriesIndex++;
            }

            return true;
        }

        /// <summary>
        /// 棒グラフ作成（横方向、積み上げ形式）
        /// </summary>
        /// <returns>戻り値コード</returns>
        private RetCode remakeBarHorizontal()
        {
            // Horizontal counterpart of remakeBarVertical; its geometry must stay in step with
            // makeBarHorizontal.
            BarChartParam param = (BarChartParam)Chart;

            int nPoints = getPointsListMaxNum();
            int nseries = pointsList.Count;
            param.setSeries(nseries);

            // その系列の中の分割数
            double itemWidth = 0;
            if (attribute.style == BarStyle.Parallel)
            {
                itemWidth = attribute.width * nseries + 1.0;
            }
            else
            {
                itemWidth = attribute.width + 1.0;
            }
            double areaLower = plotArea.center.y - plotArea.height / 2.0;

            Point p = new Point();
            Point pF = new Point();
            Point pE = new Point();
            List<List<double>> posList = null;
            if (attribute.style == BarStyle.Piling && nseries > 1)
            {
                posList = new List<List<double>>();
                for (int i = 0; i < nPoints; i++)
                {
                    posList.Add(new List<double>());
                }
            }
            int seriesIndex = 0;
            foreach (List<Point> series in pointsList)
            {
                if (series != null)
                {
                    BarAttribute? barAttr = chartParam.GetBarAttribute(seriesIndex);
                    if (!barAttr.HasValue)
                    {
                        return new RetCode(false, string.Format("remakeBarHorizontal::BarAttr null {0}", seriesIndex));
                    }
                    if (!barAttr.Value.use)
                    {   // 描画不要(描画しないだけ)
                        seriesIndex++;
                        continue;
                    }
                    // The stored bar count must equal the point count, because bars are fetched by
                    // series and point index.
                    if (series.Count != param.count(seriesIndex, OBJECTKIND.Bar))
                    {
                        return new RetCode(false, string.Format("remakeBarHorizontal::Not match points {0}", seriesIndex));
                    }

                    double series_pos = 0.0;
                    int item = 0;
                    foreach (Point point in series)
                    {
                        p.setXY(point.x, point.y);

                        if (posList != null)
                        {   // 積み上げ対応
                            if (seriesIndex > 0)
                            {
                                double xv = getPilingPosition(posList[item], p.x);
                                p.setXY(xv, p.y);
                            }
                            if (posList.Count > item)
                            {
                                posList[item].Add(p.x);
                            }
                        }

                        Point p1 = shiftCoord(convertCoord(p));

                        if (attribute.style == BarStyle.Parallel)
                        {
                            getSeriesPosition(item, seriesIndex, itemWidth, attribute.width, nseries, out series_pos);
                        }
                        else
                        {
                            getSeriesPosition(item, 0, itemWidth, attribute.width, 1, out series_pos);
                        }
                        series_pos = convertDouble(series_pos, RATIOKIND.Height);

                        // Same slot and value end computation as in makeBarHorizontal.
                        pF.setXY(p1.x, areaLower + series_pos);
                        pE.setXY(pF.x - convertDouble(point.x, RATIOKIND.Width), pF.y);

                        bool valid = true;
                        if (!isPlotArea(pF, AXIS.X))
                        {
                            if (System.Math.Abs(plotArea.center.x + plotArea.width / 2.0 - pF.x) >
                                System.Math.Abs(plotArea.center.x - plotArea.width / 2.0 - pF.x))
                            {   // 左側に近い
                                pF.setXY(plotArea.center.x - plotArea.width / 2.0, pF.y);
                            }
                            else
                            {   // 右側に近い
                                pF.setXY(plotArea.center.x + plotArea.width / 2.0, pF.y);
                            }
                        }
                        if (!isPlotArea(pE, AXIS.X))
                        {   // 値がマイナス
                            if (System.Math.Abs(plotArea.center.x + plotArea.width / 2.0 - pE.x) >
                                System.Math.Abs(plotArea.center.x - plotArea.width / 2.0 - pE.x))
                            {   // 左側に近い
                                pE.setXY(plotArea.center.x - plotArea.width / 2.0, pE.y);
                            }
                            else
                            {   // 右側に近い
                                pE.setXY(plotArea.center.x + plotArea.width / 2.0, pE.y);
                            }
                        }
                        if (!isPlotArea(pF, AXIS.Y))
                        {
                            valid = false;
                        }

                        // Only validity, end points and title change; width, depth, color and spec
                        // keep their first-build values.
                        BarItem bar = param.getBar(seriesIndex, item);
                        bar.Valid = valid;
                        bar.Begin = pF;
                        bar.End = pE;
                        bar.Title = seriesIndex.ToString();

                        item++;

                        DummyVertex(pF, pE);
                    }
                }
                seriesIndex++;
            }

            return new RetCode(true);
        }

        /// <summary>
        /// 棒グラフ作成（縦方向、積み上げ形式による割合）
        /// </summary>
        /// <returns>True：正常、False：異常</returns>
        private bool makeBarVerticalRatio()
        {
            BarChartParam param = (BarChartParam)Chart;

            // Each item becomes one column of percentage shares. All series share slot 0, and each
            // value is stored as a bar under its own series index.
            int nPoints = getPointsListMaxNum();    // データ数
            int nseries = pointsList.Count;
            // One slot is registered per series list; hidden series get none of the bars stored
            // below.
            param.setSeries(nseries);

            // その系列の中の分割数
            // 棒の幅は系列間に等間隔で配置されるため、項目間は系列数は無関係となる
            // ※積み上げの場合には、全系列で１本の棒グラフになるように調整
            double itemWidth = attribute.width + 1.0;
            // Left edge of the plot area; every segment of an item shares the same horizontal
            // position from it.
            double areaLower = plotArea.center.x - plotArea.width / 2.0;

            //--------------------------
            // 棒グラフ描画属性を得る
            //--------------------------
            List<BarAttribute> attrList = chartParam.GetBarAttributeList();
            // One attribute per series is needed so that visibility, color and spec can be read by
            // index.
            if (attrList == null)
            {
                return false;
            }
            if (attrList.Count != nseries)
            {   // 一致していないはありえない
                return false;
            }

            //--------------------------
            // 全データを振り分ける
            //--------------------------
            List<List<double>> posList = new List<List<double>>();
            // Runs parallel to posList: for every value collected, it records the series the value
            // came from.
            List<List<int>> seriesIndexList = new List<List<int>>();     // 値ごとの系列番号
            for (int i = 0; i < nPoints; i++)
            {
                posList.Add(new List<double>());
                seriesIndexList.Add(new List<int>());
            }

            int seriesIndex = 0;
            foreach (List<Point> series in pointsList)
            {
                // Hidden series contribute nothing to the sum, so the visible shares still total
                // 100 percent.
                if (attrList[seriesIndex].use)
                {
                    int dataCount = 0;
                    foreach (Point point in series)
                    {
                        // Values are grouped by their position in each series, so point k of every
                        // visible series joins item k.
                        seriesIndexList[dataCount].Add(seriesIndex);
                        posList[dataCount++].Add(point.x);
                    }
                }
                seriesIndex++;
            }

            //--------------------------
            // シリーズ内の合計を求める
            //--------------------------
            Point p = new Point();
            Point pE = new Point();
            for (int i = 0; i < nPoints; i++)
            {
                double series_pos = 0.0;
                // The slot center is the same for every value in the item.
                getSeriesPosition(i, 0, itemWidth, attribute.width, 1, out series_pos);
                series_pos = convertDouble(series_pos, RATIOKIND.Width);

                //--------------------------
                // 積み上げ形式にのせる
                //--------------------------
                double sum = 0;
                // Magnitudes are summed so that negative values also take a share.
                foreach (double dat in posList[i])
                {
                    sum += System.Math.Abs(dat);
                }

                //--------------------------
                // 積み上げた百分率で描画する
                //--------------------------
                int seriesIndexPos = 0;
                // Separate running tops for the two directions let positive and negative segments
                // grow away from zero independently.
                double minus = 0.0;
                double plus = 0.0;
                foreach (double dat in posList[i])
                {
                    // Each value becomes its share of the sum of absolute values. For [30, -10,
                    // 60] the sum is 100, giving 30, -10 and 60 percent. The positive parts stack
                    // as 0..30 and 30..90, and the negative part runs 0..-10. An item whose values
                    // are all zero gives 0 percent.
                    double val = (sum != 0) ? dat / sum * 100.0 : 0.0;

                    // 積み上げた百分率を求める
                    double stackedVal = 0;
                    // Positive shares stack upward from 0, and the rest, including zero, stack
                    // downward. p is the outer end and pE the inner end of each segment.
                    if (val > 0)
                    {
                        stackedVal = plus + val;
                        // The percentage is placed in y, so it is read against the Y axis range;
                        // ends past that range are snapped to the edge below.
                        p.setXY(0, stackedVal);
                        pE.setXY(0, stackedVal - val);
                        plus = stackedVal;
                    }
                    else
                    {
                        stackedVal = minus + val;
                        p.setXY(0, stackedVal);
                        pE.setXY(0, stackedVal - val);
                        minus = stackedVal;
                    }

                    // After conversion, x is replaced by the slot center.
                    p = shiftCoord(convertCoord(p));
                    p.setXY(areaLower + series_pos, p.y);                  // x位置修正

                    pE = shiftCoord(convertCoord(pE));
                    pE.setXY(areaLower + series_pos, pE.y);                // x位置修正

                    bool valid = true;
                    // A segment is invalid when the slot lies outside the plot width. Ends outside
                    // the plot height snap to the nearer edge, as in makeBarVertical.
                    if (!isPlotArea(p, AXIS.X))
                    {
                        valid = false;
                    }
                    if (!isPlotArea(p, AXIS.Y))
                    {
                        if (System.Math.Abs(plotArea.center.y + plotArea.height / 2.0 - p.y) >
                            System.Math.Abs(plotArea.center.y - plotArea.height / 2.0 - p.y))
                        {   // 上側に近い
                            p.setXY(p.x, plotArea.center.y - plotArea.height / 2.0);
                        }
                        else
                        {   // 下側に近い
                            p.setXY(p.x, plotArea.center.y + plotArea.height / 2.0);
                        }
                    }
                    if (!isPlotArea(pE, AXIS.Y))
                    {   // 値がマイナス
                        if (System.Math.Abs(plotArea.center.y + plotArea.height / 2.0 - pE.y) >
                            System.Math.Abs(plotArea.center.y - plotArea.height / 2.0 - pE.y))
                        {   // 上側に近い
                            pE.setXY(pE.x, plotArea.center.y - plotArea.height / 2.0);
                        }
                        else
                        {   // 下側に近い
                            pE.setXY(pE.x, plotArea.center.y + plotArea.height / 2.0);
                        }
                    }

                    BarItem bar = new BarItem();
                    bar.Valid = valid;
                    bar.Begin = p;
                    bar.End = pE;
                    bar.Width = attribute.width;
                    bar.Depth = 0;
                    // The value's own series gives the attribute and the slot, because hidden
                    // series have no value in posList.
                    seriesIndex = seriesIndexList[i][seriesIndexPos];
                    bar.Color = attrList[seriesIndex].color;
                    bar.BarSpec = attrList[seriesIndex].type;
                    // The title is the one-based series number.
                    bar.Title = (seriesIndex + 1).ToString();
                    param.setBar(seriesIndex, bar);

                    // Moves on to the series of the next value in this item.
                    seriesIndexPos++;

                    DummyVertex(p, pE);
                }
            }

            return true;
        }

        /// <summary>
        /// 棒グラフ作成（横方向、積み上げ形式による割合）
        /// </summary>
        /// <returns>True：正常、False：異常</returns>
        private bool makeBarHorizontalRatio()
        {
            BarChartParam param = (BarChartParam)Chart;

            // Horizontal counterpart of makeBarVerticalRatio: percentages go in x, and each item's
            // slot sets y above the bottom edge.
            int nPoints = getPointsListMaxNum();    // データ数
            int nseries = pointsList.Count;
            param.setSeries(nseries);

            // その系列の中の分割数
            // 棒の幅は系列間に等間隔で配置されるため、項目間は系列数は無関係となる
            // ※積み上げの場合には、全系列で１本の棒グラフになるように調整
            double itemWidth = attribute.width + 1.0;
            // Bottom edge of the plot area, used as the base for each item's y position.
            double areaLower = plotArea.center.y - plotArea.height / 2.0;

            //--------------------------
            // 棒グラフ描画属性を得る
            //--------------------------
            List<BarAttribute> attrList = chartParam.GetBarAttributeList();
            // Same attribute requirements as the vertical ratio builder.
            if (attrList == null)
            {
                return false;
            }
            if (attrList.Count != nseries)
            {   // 一致していないはありえない
                return false;
            }

            //--------------------------
            // 全データを振り分ける
            //--------------------------
            List<List<double>> posList = new List<List<double>>();
            List<List<int>> seriesIndexList = new List<List<int>>();     // 値ごとの系列番号
            for (int i = 0; i < nPoints; i++)
            {
                posList.Add(new List<double>());
                seriesIndexList.Add(new List<int>());
            }

            int seriesIndex = 0;
            foreach (List<Point> series in pointsList)
            {
                // Only visible series feed the per-item values, so their shares total 100 percent.
                if (attrList[seriesIndex].use)
                {
                    int dataCount = 0;
                    foreach (Point point in series)
                    {
                        seriesIndexList[dataCount].Add(seriesIndex);
                        posList[dataCount++].Add(point.x);
                    }
                }
                seriesIndex++;
            }

            //--------------------------
            // シリーズ内の合計を求める
            //--------------------------
            Point p = new Point();
            Point pE = new Point();
            for (int i = 0; i < nPoints; i++)
            {
                double series_pos = 0;
                // Every segment of an item shares slot 0 of a one-series layout.
                getSeriesPosition(i, 0, itemWidth, attribute.width, 1, out series_pos);
                series_pos = convertDouble(series_pos, RATIOKIND.Height);

                //--------------------------
                // 積み上げ形式にのせる
                //--------------------------
                double sum = 0;
                foreach (double dat in posList[i])
                {
                    // Sum of magnitudes, so negative values take their share too.
                    sum += System.Math.Abs(dat);
                }

                //--------------------------
                // 積み上げた百分率で描画する
                //--------------------------
                int seriesIndexPos = 0;
                double minus = 0.0;
                double plus = 0.0;
                foreach (double dat in posList[i])
                {
                    // Each value becomes its percentage of the summed magnitudes; an item whose
                    // values are all zero gives 0 for each.
                    double val = (sum != 0) ? dat / sum * 100.0 : 0.0;

                    // 積み上げた百分率を求める
                    double stackedVal = 0;
                    // Positive shares extend away from 0 on one side and the rest, including zero,
                    // on the other. p is the outer end and pE the inner end.
                    if (val > 0)
                    {
                        stackedVal = plus + val;
                        p.setXY(stackedVal, 0);
                        pE.setXY(stackedVal - val, 0);
                        plus = stackedVal;
                    }
                    else
                    {
                        stackedVal = minus + val;
                        p.setXY(stackedVal, 0);
                        pE.setXY(stackedVal - val, 0);
                        minus = stackedVal;
                    }

                    // After conversion, y is replaced by the slot position.
                    p = shiftCoord(convertCoord(p));
                    p.setXY(p.x, areaLower + series_pos);       // y位置修正

                    pE = shiftCoord(convertCoord(pE));
                    pE.setXY(pE.x, areaLower + series_pos);     // y位置修正

                    bool valid = true;
                    // Ends outside the plot width snap to the nearer side, and validity depends on
                    // the slot lying inside the plot height.
                    if (!isPlotArea(p, AXIS.X))
                    {
                        if (System.Math.Abs(plotArea.center.x + plotArea.width / 2.0 - p.x) >
                            System.Math.Abs(plotArea.center.x - plotArea.width / 2.0 - p.x))
                        {   // 左側に近い
                            p.setXY(plotArea.center.x - plotArea.width / 2.0, p.y);
                        }
                        else
                        {   // 右側に近い
                            p.setXY(plotArea.center.x + plotArea.width / 2.0, p.y);
                        }
                    }
                    if (!isPlotArea(pE, AXIS.X))
                    {   // 値がマイナス
                        if (System.Math.Abs(plotArea.center.x + plotArea.width / 2.0 - pE.x) >
                            System.Math.Abs(plotArea.center.x - plotArea.width / 2.0 - pE.x))
                        {   // 左側に近い
                            pE.setXY(plotArea.center.x - plotArea.width / 2.0, pE.y);
                        }
                        else
                        {   // 右側に近い
                            pE.setXY(plotArea.center.x + plotArea.width / 2.0, pE.y);
                        }
                    }
                    if (!isPlotArea(p, AXIS.Y))
                    {
                        valid = false;
                    }

                    BarItem bar = new BarItem();
                    bar.Valid = valid;
                    bar.Begin = p;
                    bar.End = pE;
                    bar.Width = attribute.width;
                    bar.Depth = 0;
                    // The value's own series gives the attribute and the slot, because hidden
                    // series have no value in posList.
                    seriesIndex = seriesIndexList[i][seriesIndexPos];
                    bar.Color = attrList[seriesIndex].color;
                    bar.BarSpec = attrList[seriesIndex].type;
                    // The title is the one-based series number.
                    bar.Title = (seriesIndex + 1).ToString();
                    param.setBar(seriesIndex, bar);

                    seriesIndexPos++;

                    DummyVertex(p, pE);
                }
            }

            return true;
        }

        /// <summary>
        /// 最大項目数取得
        /// </summary>
        /// <returns>項目数</returns>
        private int getPointsListMaxNum()
        {
            // Length of the longest series. Null series are skipped and no points gives 0, which
            // calcRatio and the separator builders raise to 1.
            int maxCount = 0;
            foreach (List<Point> series in pointsList)
            {
                if (series != null)
                {
                    int count = series.Count;
                    if (maxCount < count)
                    {
                        maxCount = count;
                    }
                }
            }
            return maxCount;
        }

        /// <summary>
        /// 最大項目数取得
        /// </summary>
        /// <param name="max">上限値</param>
        /// <param name="min">下限値</param>
        /// <returns>項目数</returns>
        private int getPointsListMaxNum(double max, double min)
        {
            int maxCount = 0;
            foreach (List<Point> series in pointsList)
            {
                if (series != null)
                {
                    int count = 0;
                    foreach (Point p in series)
                    {
                        if (!(p.x < min - PLOTAREA_ERRMARGIN ||
                              p.x > max + PLOTAREA_ERRMARGIN))
                        {
                            count++;
                        }
                    }
                    if (maxCount < count)
                    {
                        maxCount = count;
                    }
                }
            }
            return maxCount;
        }

        /// <summary>
        /// グラフの位置を計算する
        /// </summary>
        /// <param name="index">項目位置</param>
        /// <param name="series">系列数</param>
        /// <param name="areaWidth">エリア幅</param>
        /// <param name="barWidth">バー幅</param>
        /// <param name="seriesNum">系列数</param>
        /// <param name="pos">位置を返す</param>
        private void getSeriesPosition(int index, int series, double areaWidth, double barWidth, int seriesNum,
            out double pos)
        {
            // 全体の棒グラフの幅
            double sumWidth = barWidth * seriesNum;
            // 左右の余白
            double margin = (areaWidth - sumWidth) / 2.0;
            // 左右の余白がない場合設定
            if (margin <= 0)
            {
                // Only reached when the slot is not wider than its bars. With the slot widths used
                // in this file, (w × n + 1 − w × n) / 2 is always 0.5.
                margin = MARGIN_SERIES;
            }
            // Center of bar number series inside the slot: the margin, then the whole bars before
            // it, then half a bar. For example, width 0.8, series 1 and margin 0.5 give 0.5 + 0.8
            // + 0.4 = 1.7.
            double localPosF = margin + barWidth * series + barWidth / 2.0;
            // Slots are laid end to end from 0, so item 3 with a 2.6-wide slot starts at 7.8.
            pos = areaWidth * index + localPosF;
        }

        /// <summary>
        /// 積み上げの現在の位置を得る
        /// </summary>
        /// <param name="series">点の位置（積み上げまでの数値配列）</param>
        /// <param name="pos">次の出力値(正か負のみ)</param>
        /// <returns>積み上げた値</returns>
        private double getPilingPosition(List<double> series, double pos)
        {
            // Starting at zero means the first value in each direction stacks on the zero line,
            // even when tops exist on the other side.
            double baseValue = 0;
            // Positive values sit on the highest recorded top and negative values under the
            // lowest. For example, tops [30, -10] give 30 + 20 = 50 for 20 and -10 + (-5) = -15
            // for -5.
            foreach (double stackedTop in series)
            {
                // Zero takes the positive branch, so a zero value returns the highest top
                // unchanged.
                if (pos >= 0)
                {   // 正方方向に積み上げ
                    if (stackedTop > baseValue)
                    {   // 大きい場合には大きい方採用
                        baseValue = stackedTop;
                    }
                }
                else
                {   // 負方方向に積み上げ
                    if (stackedTop < baseValue)
                    {   // 小さい場合には小さい方採用
                        baseValue = stackedTop;
                    }
                }
            }
            return baseValue + pos;
        }

        /// <summary>
        /// 始点文字列配置 
        /// </summary>
        /// <returns>True：正常、False：異常</returns>
        private bool makeStartingPoint()
        {
            long color;
            double size;
            // The font comes from the X axis first tick set when it is used, otherwise from the Y
            // one. With neither in use, no origin text is emitted and the method still succeeds.
            if (chartParam.axisX.additional1.use)
            {
                color = chartParam.axisX.additional1.fontcolor;
                size = chartParam.axisX.additional1.fontsize;
            }
            else if (chartParam.axisY.additional1.use)
            {
                color = chartParam.axisY.additional1.fontcolor;
                size = chartParam.axisY.additional1.fontsize;
            }
            else
            {   // 表示は無視する
                return true;
            }

            BarChartParam param = (BarChartParam)Chart;

            // The text is placed at the chart-area center moved by the conversion shift.
            Point center = shiftCoord(chartArea.center);
            TextItem item = new TextItem();
            item.Point = center;
            item.Title = startPoint;
            item.TextType = TEXTTYPE.StartingPoint;
            // The anchor depends on the orientation and the Y range, so the shift and attribute
            // must already be set.
            item.Arrangement = getTextArrangement();
            item.Color = color;
            item.Size = size;
            param.setText(0, item);

            return true;
        }

        /// <summary>
        /// 棒グラフの形状から始点文字列の配置を得る
        /// </summary>
        /// <returns>配置パラメータ</returns>
        private TEXTARRANGEMENT getTextArrangement()
        {
            TEXTARRANGEMENT ret = TEXTARRANGEMENT.nothing;

            if (attribute.type == BarType.Vertical)
            {   // 棒が縦方向
                // Only the Y range is checked, so a vertical chart whose Y axis ends at 0 also
                // gets MiddleRight.
                if (chartParam.axisY.min == 0)
                {   // 底辺が始点
                    ret = TEXTARRANGEMENT.UpperRight;
                }
                else
                {   // 中央が始点
                    ret = TEXTARRANGEMENT.MiddleRight;
                }
            }
            else
            {   // 棒が横方向
                // Horizontal bars always use UpperCenter, whatever the X range.
                ret = TEXTARRANGEMENT.UpperCenter;
            }
            return ret;
        }

        /// <summary>
        /// データフォーマットチェック
        /// <para>棒グラフ用データフォーマットチェック</para>
        /// </summary>
        /// <returns>True：正常、False：異常</returns>
        private bool checkDataFormat()
        {
            // A hidden series 0 stops the whole chart, because its settings drive the layout.
            if (!attribute.use)
            {   // 描画しない（描画不要）
                return false;
            }

            if (attribute.type == BarType.Vertical)
            {   // 縦バーの場合Y軸値が重要
                // Only a value axis of exactly 0..0 is rejected; it has no span for calcRatio to
                // scale.
                if (chartParam.axisY.min == 0 && chartParam.axisY.max == 0)
                {
                    return false;
                }
            }
            else
            {   // 横バーの場合X軸値が重要
                // The same rule applies to the X range when bars lie horizontally.
                if (chartParam.axisX.min == 0 && chartParam.axisX.max == 0)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// ダミー頂点登録
        /// </summary>
        /// <param name="begin">始点座標</param>
        /// <param name="end">終点座標</param>
        private void DummyVertex(Point begin, Point end)
        {
        }
    }
}
