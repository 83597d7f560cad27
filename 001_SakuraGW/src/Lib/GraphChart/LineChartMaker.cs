/*
 * Builds a line chart's drawable items (axes, tick marks, vertices, connecting lines and an origin
 * label) from the axis settings and point series held by the Graph.ChartMaker base, and stores
 * each one in the LineChartParam exposed as Chart. makeChart runs a fixed pipeline: it checks the
 * axis ranges, sizes the chart and plot areas, and derives the data-to-image ratios. It then emits
 * axes, ticks, vertices, lines and the origin text in that order, and each later step reads state
 * that an earlier one set: chartArea, imageLimit, the conversion ratios and the stored vertices.
 * Tick placement depends on imageLimit. The All layout ticks both sides of the centre, while the
 * partial layouts step in one signed direction and add the mirrored side only for some
 * two-quadrant layouts. remakePoint reuses the vertex and line items that makeChart stored and
 * rewrites their positions and validity in place instead of creating new ones.
 */
using System;

namespace Sakura.GW.Lib.GraphChart
{
    /// <summary>
    /// Every method that stores or reads items casts Chart to LineChartParam, so Chart must hold
    /// that type, such as the object makeChartParam returns.
    /// </summary>
    public class LineChartMaker: Graph.ChartMaker
    {
        /// <summary>
        /// コンストラクタ<br/>
        /// </summary>
        public LineChartMaker()
            : base()
        {

        }

        /// <summary>
        /// 自グラフ用のchartparamを作るためのメソッド
        /// </summary>
        /// <returns>グラフパラメータ</returns>
        public override Graph.IChartParamAccess makeChartParam()
        {
            // Returns a new LineChartParam, the type every other method here casts Chart to; any
            // other type would make those explicit casts throw InvalidCastException.
            return new LineChartParam();
        }

        /// <summary>
        /// 実際にチャートを作るメソッド<br/>
        /// </summary>
        /// <returns>true:描き終わった<br/>
        /// false:途中で座礁, graphErrと理由</returns>
        public override Graph.RetCode makeChart()
        {
            // The result starts as false and becomes true only after the whole pipeline below has
            // run.
            bool isSuccess = false;
            Graph.RetCode result = new Graph.RetCode(isSuccess);

            // When isPrepareComplete reports false, none of the steps run and the result stays
            // false.
            if (isPrepareComplete())
            {
                // Axis ranges are checked before any geometry is computed, because an axis whose
                // min and max are both 0 would give calcRatio a zero numerator.
                if (!checkDataFormat())
                {
                    result.Set(false);
                    return result;
                }

                // Order matters. calcRatio reads the plotArea that calcPlotArea sets, the axis and
                // tick builders read chartArea from calcChartArea and convert through the ratios
                // from calcRatio, and makeLine reads the vertex items that makeVertex stores, so
                // makeLine has nothing to connect if it runs earlier.
                interpolParam();
                calcChartArea();
                calcPlotArea();
                calcRatio();
                adjustImageLimit();
                makeAxis();
                makeAdditional();
                makeVertex();
                makeLine();
                makeStartingPoint();
                // The boolean results of the individual steps are not examined; success here means
                // only that the sequence ran to its end.
                isSuccess = true;
            }
            result.Set(isSuccess);
            return result;
        }

        /// <summary>
        /// 座標変換の再構築など、軸線の長さなどを再構築する。
        /// </summary>
        public override Graph.RetCode remakePoint()
        {
            // Only vertex and line items are refreshed; the axes, ticks and origin text stored by
            // makeChart keep their earlier positions.
            bool isSuccess = false;
            Graph.RetCode result = new Graph.RetCode(isSuccess);

            // Lines are rebuilt from the stored vertex positions, so remakeLine runs only after
            // remakeVertex has refreshed them. A vertex failure, such as a count mismatch, leaves
            // the lines untouched and returns false.
            if (remakeVertex())
            {
                isSuccess = remakeLine();
            }
            result.Set(isSuccess);
            return result;
        }

        /// <summary>
        /// チャートエリアを作る。
        /// </summary>
        protected override void calcChartArea()
        {
            // The centre is the middle of the graph rectangle: with graphLeftBottom (10, 20),
            // graphWidth 600 and graphHeight 400 it is (310, 220).
            chartArea.center = new Point(
                    graphLeftBottom.x + (graphWidth / 2),
                    graphLeftBottom.y + (graphHeight / 2));
            // Each side uses the configured axis length capped at the graph size. An axisX.length
            // of 800 with graphWidth 600 gives a width of 600; a shorter length is kept as it is.
            chartArea.width = chartParam.axisX.length;
            if (chartArea.width > graphWidth)
            {
                chartArea.width = graphWidth;
            }
            chartArea.height = chartParam.axisY.length;
            if (chartArea.height > graphHeight)
            {
                chartArea.height = graphHeight;
            }
        }

        /// <summary>
        /// 出力イメージ座標との比率を求める。
        /// </summary>
        protected override void calcRatio()
        {
            // X Axisは中心が Imageの中心
            // Y Axisは設定された length の中心が Imageの中心
            double maxX = Math.Max(
                Math.Abs(chartParam.axisX.min),
                Math.Abs(chartParam.axisX.max));
            // cnvRatioWidth is data units per image unit over half the plot width, taken from the
            // larger end of the range so both sides fit. Min -50, max 100 and plotArea.width 400
            // give 100 / 200 = 0.5.
            cnvRatioWidth = maxX / (plotArea.width / 2);

            double maxY = Math.Max(
                Math.Abs(chartParam.axisY.min),
                Math.Abs(chartParam.axisY.max));
            // Built the same way as the X ratio: min -30, max 60 and plotArea.height 240 give 60 /
            // 120 = 0.5. Because the larger magnitude is used, a range of -10 to 100 still spreads
            // 100 units over each half of the plot height.
            cnvRatioHeight = maxY / (plotArea.height / 2);
            // The plot area's centre is handed to setConvertPoint after both ratios are set; every
            // later convertCoord, convertCoordRev and convertDoubleRev call in makeChart comes
            // after this point.
            setConvertPoint(plotArea.center);
        }

        /// <summary>
        /// 座標軸を作る<br/>
        /// 矢印が重複すると表現できない、なのでおよそこのような配慮をしなければならない。
        /// </summary>
        /// <returns>true:success <br/>
        /// false:なんらかの原因で失敗</returns>
        private bool makeAxis()
        {
            // Both axis items below are stored under index 0 of the LineChartParam.
            LineChartParam chart = (LineChartParam)Chart;

            // An axis whose use flag is off produces no item at all.
            if (chartParam.axisX.use)
            {
                Graph.AxisItem ax = new Graph.AxisItem();
                Point[] axpoint = getAxisPoint(Graph.AXIS.X);

                ax.Axis = Graph.AXIS.X;
                ax.ArrowStyle = chartParam.axisX.arrowStyle;
                ax.LineKind = chartParam.axisX.kind;
                ax.Thickness = chartParam.axisX.thickness;
                ax.Color = chartParam.axisX.color;
                ax.Title = chartParam.axisX.title;
                ax.TitleSize = chartParam.axisX.titlesize;
                ax.TitleColor = chartParam.axisX.titlecolor;
                // The X title is turned -90 by default and 90 when the axis is reversed below.
                ax.TitleAngle = -90;
                // For layouts that use the second or third quadrant, the axis is stored with Begin
                // and End swapped, so it runs from pts[1] to pts[0].
                if (imageLimit == Graph.ImageLimit.Second ||
                    imageLimit == Graph.ImageLimit.Third ||
                    imageLimit == Graph.ImageLimit.SecondThird)
                {
                    ax.Begin = axpoint[1];
                    ax.End = axpoint[0];
                    ax.TitleAngle = 90;
                }
                else
                {
                    ax.Begin = axpoint[0];
                    ax.End = axpoint[1];
                }
                chart.setAxis(0, ax);
            }

            if (chartParam.axisY.use)
            {
                Graph.AxisItem ax = new Graph.AxisItem();
                Point[] axpoint = getAxisPoint(Graph.AXIS.Y);

                ax.Axis = Graph.AXIS.Y;
                ax.ArrowStyle = chartParam.axisY.arrowStyle;
                ax.LineKind = chartParam.axisY.kind;
                ax.Thickness = chartParam.axisY.thickness;
                ax.Color = chartParam.axisY.color;
                ax.Title = chartParam.axisY.title;
                ax.TitleSize = chartParam.axisY.titlesize;
                ax.TitleColor = chartParam.axisY.titlecolor;
                // The Y title starts at 0 and becomes 180 when the axis is reversed below.
                ax.TitleAngle = 0;
                // Layouts that use the third or fourth quadrant reverse the Y axis in the same
                // way, so it runs from pts[1] to pts[0].
                if (imageLimit == Graph.ImageLimit.Third ||
                    imageLimit == Graph.ImageLimit.Fourth ||
                    imageLimit == Graph.ImageLimit.ThirdFourth)
                {
                    ax.Begin = axpoint[1];
                    ax.End = axpoint[0];
                    ax.TitleAngle = 180;
                }
                else
                {
                    ax.Begin = axpoint[0];
                    ax.End = axpoint[1];
                }
                chart.setAxis(0, ax);
            }
            // Always returns true, and makeChart does not look at the value.
            return true;
        }

        /// <summary>
        /// 座標軸のベクトルをもとめる
        /// </summary>
        private Point[] getAxisPoint(Graph.AXIS axis)
        {
            // Returns the two ends of an axis in chart-area coordinates, with pts[0] on the
            // lower-coordinate side. With centre (310, 220), width 600 and height 400, the X axis
            // for All runs (10, 220)-(610, 220) and for First runs (10, 20)-(610, 20).
            Point[] pts = new Point[2];

            pts[0] = new Point();
            pts[1] = new Point();
            // The X axis is always horizontal, and imageLimit only chooses its y. The centre line
            // is used for All, SecondThird and FirstFourth. center.y - height/2 is used for First,
            // Second and FirstSecond, and center.y + height/2 for Third, Fourth and ThirdFourth.
            if (axis == Graph.AXIS.X)
            {
                switch (imageLimit)
                {
                    case Graph.ImageLimit.All:
                    case Graph.ImageLimit.SecondThird:
                    case Graph.ImageLimit.FirstFourth:
                        pts[0].setXY(
                            chartArea.center.x - (chartArea.width / 2),
                            chartArea.center.y);
                        pts[1].setXY(
                            chartArea.center.x + (chartArea.width / 2),
                            chartArea.center.y);
                        break;
                    case Graph.ImageLimit.First:
                    case Graph.ImageLimit.Second:
                    case Graph.ImageLimit.FirstSecond:
                        pts[0].setXY(
                            chartArea.center.x - (chartArea.width / 2),
                            chartArea.center.y - (chartArea.height / 2));
                        pts[1].setXY(
                            chartArea.center.x + (chartArea.width / 2),
                            chartArea.center.y - (chartArea.height / 2));
                        break;
                    case Graph.ImageLimit.Third:
                    case Graph.ImageLimit.Fourth:
                    case Graph.ImageLimit.ThirdFourth:
                        pts[0].setXY(
                            chartArea.center.x - (chartArea.width / 2),
                            chartArea.center.y + (chartArea.height / 2));
                        pts[1].setXY(
                            chartArea.center.x + (chartArea.width / 2),
                            chartArea.center.y + (chartArea.height / 2));
                        break;
                }
            }
            else if (axis == Graph.AXIS.Y)
            {
                // The Y axis is always vertical, and imageLimit chooses its x. The centre is used
                // for All, FirstSecond and ThirdFourth, center.x - width/2 for First, Fourth and
                // FirstFourth, and center.x + width/2 for the Second and Third layouts. With the
                // example area, First gives (10, 20)-(10, 420).
                switch (imageLimit)
                {
                    case Graph.ImageLimit.All:
                    case Graph.ImageLimit.FirstSecond:
                    case Graph.ImageLimit.ThirdFourth:
                        pts[0].setXY(
                            chartArea.center.x,
                            chartArea.center.y - (chartArea.height / 2));
                        pts[1].setXY(
                            chartArea.center.x,
                            chartArea.center.y + (chartArea.height / 2));
                        break;
                    case Graph.ImageLimit.First:
                    case Graph.ImageLimit.Fourth:
                    case Graph.ImageLimit.FirstFourth:
                        pts[0].setXY(
                            chartArea.center.x - (chartArea.width / 2),
                            chartArea.center.y - (chartArea.height / 2));
                        pts[1].setXY(
                            chartArea.center.x - (chartArea.width / 2),
                            chartArea.center.y + (chartArea.height / 2));
                        break;
                    case Graph.ImageLimit.Second:
                    case Graph.ImageLimit.Third:
                    case Graph.ImageLimit.SecondThird:
                        pts[0].setXY(
                            chartArea.center.x + (chartArea.width / 2),
                            chartArea.center.y - (chartArea.height / 2));
                        pts[1].setXY(
                            chartArea.center.x + (chartArea.width / 2),
                            chartArea.center.y + (chartArea.height / 2));
                        break;
                }
            }
            // An axis other than X or Y, or an unlisted imageLimit, leaves both points as new
            // Point() made them.
            return pts;
        }

        /// <summary>
        /// 目盛り線を作る。<br/>
        /// </summary>
        /// <returns>true:成功<br/>
        /// false:なんらかの理由で失敗</returns>
        private bool makeAdditional()
        {
            // Only additional1.use gates each axis. The additional2 ticks are reached only through
            // these calls, so turning additional1 off also suppresses the finer ticks for that
            // axis.
            if (chartParam.axisX.additional1.use)
            {
                makeAdditionalX();
            }
            if (chartParam.axisY.additional1.use)
            {
                makeAdditionalY();
            }
            // Returns true whatever the per-axis builders report.
            return true;
        }

        /// <summary>
        /// X軸目盛り線作り
        /// </summary>
        /// <returns>true:成功<br/>
        /// false:なんらかの理由で失敗</returns>
        private bool makeAdditionalX()
        {
            // All goes to makeAdditionalXAll; every other value, including an unlisted one, falls
            // through to makeAdditionalXPart.
            switch (imageLimit)
            {
                case Graph.ImageLimit.All:
                    makeAdditionalXAll();
                    break;
                case Graph.ImageLimit.First:
                case Graph.ImageLimit.Second:
                case Graph.ImageLimit.Third:
                case Graph.ImageLimit.Fourth:
                case Graph.ImageLimit.FirstSecond:
                case Graph.ImageLimit.SecondThird:
                case Graph.ImageLimit.ThirdFourth:
                case Graph.ImageLimit.FirstFourth:
                default:
                    makeAdditionalXPart();
                    break;
            }

            return true;
        }

        /// <summary>
        /// X軸目盛り線を作る。<br/>
        /// 全画面(ImageLimit.All)用<br/>
        /// </summary>
        /// <returns>true:成功<br/>
        /// false:なんらかの理由で失敗</returns>
        private bool makeAdditionalXAll()
        {
            // 刻み幅が0以下なら作らない
            if (chartParam.axisX.carving <= 0)
            {
                return false;
            }

            // 一番の基準となるチャートエリアの中心
            Point center = convertCoordRev(chartArea.center);
            // X軸の両端のうち大きい方をとる
            double crit = Math.Max(
                Math.Abs(chartParam.axisX.min),
                Math.Abs(chartParam.axisX.max));
            // div defaults to 1, so when the range is smaller than carving the finer-tick loops
            // below still cover one block on each side, even though no first-level ticks are
            // drawn.
            int div = 1;
            // A tick runs across its axis, so an X tick's length goes through convertDoubleRev
            // with the Height ratio, while the Y builders use Width.
            double addlen = convertDoubleRev(
                chartParam.axisX.additional1.length,
                Graph.ChartMaker.RATIOKIND.Height);

            // 刻み幅よりもX軸が大きいときだけ目盛り打ち
            if (crit >= chartParam.axisX.carving)
            {
                // div is the number of whole carving steps inside the larger end. crit 100 with
                // carving 30 gives 3, placing ticks at ±30, ±60 and ±90; the leftover 10 gets no
                // tick.
                div = (int)(crit / chartParam.axisX.carving);
                // 基準点から左右に目盛りを打つので正と負の目盛りを打つようにする。
                // 正の方
                makeDivAdditional(
                    center,
                    chartParam.axisX.carving,
                    addlen,
                    div,
                    Graph.AXIS.X,
                    Graph.ADDITION.First,
                    chartParam.axisX.additional1.color,
                    chartParam.axisX.additional1.thickness,
                    chartParam.axisX.additional1.kind,
                    chartParam.axisX.additional1.fontsize,
                    chartParam.axisX.additional1.fontcolor);
                // 負の方
                makeDivAdditional(
                    center,
                    -chartParam.axisX.carving,
                    addlen,
                    div,
                    Graph.AXIS.X,
                    Graph.ADDITION.First,
                    chartParam.axisX.additional1.color,
                    chartParam.axisX.additional1.thickness,
                    chartParam.axisX.additional1.kind,
                    chartParam.axisX.additional1.fontsize,
                    chartParam.axisX.additional1.fontcolor);
            }

            // 補助画線を描く、刻み幅よりも大きい場合だけ刻み幅の刻みの倍数の目盛りで描く
            if (chartParam.axisX.additional2.use)
            {
                // Finer ticks need at least two subdivisions; returning here leaves the
                // first-level ticks already stored.
                if (chartParam.axisX.division < 2)
                {
                    return false;
                }

                // rg is the finer step. Carving 20 with division 4 gives 5, and each block then
                // gets division - 1 = 3 ticks at +5, +10 and +15 from its start, so no finer tick
                // lands on a first-level tick.
                double rg = chartParam.axisX.carving / chartParam.axisX.division;
                // A zero step would stack every finer tick on its block start, so the pass stops
                // instead.
                if (rg <= 0)
                {
                    return false;
                }

                // Finer ticks have their own length, converted with the Height ratio for the same
                // reason as addlen.
                double len = convertDoubleRev(
                    chartParam.axisX.additional2.length,
                    Graph.ChartMaker.RATIOKIND.Height);
                // Blocks start at the centre (i = 0) and at each first-level tick up to div, so
                // the block beyond the last first-level tick is filled too. makeDivAdditional
                // keeps only the ticks whose ends pass isPlotArea.
                for (int i = 0; i <= div; i++)
                {
                    Point ct = new Point(
                        center.x + (chartParam.axisX.carving * i),
                        center.y,
                        center.z);
                    makeDivAdditional(
                        ct,
                        rg,
                        len,
                        chartParam.axisX.division - 1,
                        Graph.AXIS.X,
                        Graph.ADDITION.Second,
                        chartParam.axisX.additional2.color,
                        chartParam.axisX.additional2.thickness,
                        chartParam.axisX.additional2.kind,
                        chartParam.axisX.additional2.fontsize,
                        chartParam.axisX.additional2.fontcolor);
                }
                // The mirrored loop walks left from the centre with a negated step, giving the
                // negative half the same pattern.
                for (int i = 0; i <= div; i++)
                {
                    Point ct = new Point(
                        center.x - (chartParam.axisX.carving * i),
                        center.y,
                        center.z);
                    makeDivAdditional(
                        ct,
                        -rg,
                        len,
                        chartParam.axisX.division - 1,
                        Graph.AXIS.X,
                        Graph.ADDITION.Second,
                        chartParam.axisX.additional2.color,
                        chartParam.axisX.additional2.thickness,
                        chartParam.axisX.additional2.kind,
                        chartParam.axisX.additional2.fontsize,
                        chartParam.axisX.additional2.fontcolor);
                }
            }
            return true;
        }

        /// <summary>
        /// X軸目盛り線を作る。<br/>
        /// 部分画面用<br/>
        /// </summary>
        /// <returns>true:成功<br/>
        /// false:なんらかの理由で失敗</returns>
        private bool makeAdditionalXPart()
        {
            // 刻み幅が0以下なら作らない
            if (chartParam.axisX.carving <= 0)
            {
                return false;
            }

            // 一番の基準となるチャートエリアの中心
            Point center = convertCoordRev(chartArea.center);
            // X軸の両端のうち大きい方をとる
            double crit = Math.Max(
                Math.Abs(chartParam.axisX.min),
                Math.Abs(chartParam.axisX.max));
            // div follows the same rule as in makeAdditionalXAll: 1 by default, replaced by the
            // whole-step count when the range is at least one carving.
            int div = 1;
            double addlen = convertDoubleRev(
                chartParam.axisX.additional1.length,
                Graph.ChartMaker.RATIOKIND.Height);
            // 刻みの幅 正のときと負のときがある
            double ax = 0;
            // ax carries the direction. It is +carving for First, Fourth, FirstSecond, ThirdFourth
            // and FirstFourth, and -carving for Second, Third and SecondThird, so with carving 20
            // a Second layout ticks at -20, -40 and so on from the centre.
            if (imageLimit == Graph.ImageLimit.First ||
                imageLimit == Graph.ImageLimit.Fourth ||
                imageLimit == Graph.ImageLimit.FirstSecond ||
                imageLimit == Graph.ImageLimit.ThirdFourth ||
                imageLimit == Graph.ImageLimit.FirstFourth)
            {
                ax = chartParam.axisX.carving;
            }
            else
            {
                ax = -chartParam.axisX.carving;
            }

            // 刻み幅よりもX軸が大きいときだけ目盛り打ち
            if (crit >= chartParam.axisX.carving)
            {
                // Same truncating count as the full-screen case: crit 100 with carving 30 gives 3
                // steps in the ax direction.
                div = (int)(crit / chartParam.axisX.carving);
                // 基準点から左右に目盛りを打つので正と負の目盛りを打つようにする。
                // 正の方
                makeDivAdditional(
                    center,
                    ax,
                    addlen,
                    div,
                    Graph.AXIS.X,
                    Graph.ADDITION.First,
                    chartParam.axisX.additional1.color,
                    chartParam.axisX.additional1.thickness,
                    chartParam.axisX.additional1.kind,
                    chartParam.axisX.additional1.fontsize,
                    chartParam.axisX.additional1.fontcolor);
                // 1,2 または 3,4 Quadrantの場合には，
                // x軸の負の方も描く。
                if (imageLimit == Graph.ImageLimit.FirstSecond ||
                    imageLimit == Graph.ImageLimit.ThirdFourth)
                {
                    // Only FirstSecond and ThirdFourth add this second run, stepping by -ax from
                    // the centre.
                    makeDivAdditional(
                        center,
                        -ax,
                        addlen,
                        div,
                        Graph.AXIS.X,
                        Graph.ADDITION.First,
                        chartParam.axisX.additional1.color,
                        chartParam.axisX.additional1.thickness,
                        chartParam.axisX.additional1.kind,
                        chartParam.axisX.additional1.fontsize,
                        chartParam.axisX.additional1.fontcolor);
                }
            }

            // 補助画線を描く、刻み幅よりも大きい場合だけ刻み幅の刻みの倍数の目盛りで描く
            if (chartParam.axisX.additional2.use)
            {
                // As in the full-screen case, fewer than two divisions ends the pass after the
                // first-level ticks.
                if (chartParam.axisX.division < 2)
                {
                    return false;
                }

                // rg keeps the sign of ax: ax -20 with division 4 gives -5, so the finer ticks run
                // the same way as the first-level ones.
                double rg = ax / chartParam.axisX.division;
                // Math.Abs is needed because rg may be negative here; only a zero step is
                // rejected.
                if (Math.Abs(rg) <= 0)
                {
                    return false;
                }

                double len = convertDoubleRev(
                    chartParam.axisX.additional2.length,
                    Graph.ChartMaker.RATIOKIND.Height);
                // Each block starts at center.x + ax * i for i from 0 to div, following the ax
                // direction.
                for (int i = 0; i <= div; i++)
                {
                    Point ct = new Point(
                        center.x + (ax * i),
                        center.y,
                        center.z);
                    makeDivAdditional(
                        ct,
                        rg,
                        len,
                        chartParam.axisX.division - 1,
                        Graph.AXIS.X,
                        Graph.ADDITION.Second,
                        chartParam.axisX.additional2.color,
                        chartParam.axisX.additional2.thickness,
                        chartParam.axisX.additional2.kind,
                        chartParam.axisX.additional2.fontsize,
                        chartParam.axisX.additional2.fontcolor);
                }
                // The same two layouts that got mirrored first-level ticks also get finer-tick
                // blocks placed across the centre at center.x - ax * i.
                if (imageLimit == Graph.ImageLimit.FirstSecond ||
                    imageLimit == Graph.ImageLimit.ThirdFourth)
                {
                    for (int i = 0; i <= div; i++)
                    {
                        Point ct = new Point(
                            center.x - (ax * i),
                            center.y,
                            center.z);
                        makeDivAdditional(
                            ct,
                            rg,
                            len,
                            chartParam.axisX.division - 1,
                            Graph.AXIS.X,
                            Graph.ADDITION.Second,
                            chartParam.axisX.additional2.color,
                            chartParam.axisX.additional2.thickness,
                            chartParam.axisX.additional2.kind,
                            chartParam.axisX.additional2.fontsize,
                            chartParam.axisX.additional2.fontcolor);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Y軸目盛り線を作る
        /// </summary>
        /// <returns>true:成功<br/>
        /// false:なんらかの理由で失敗</returns>
        private bool makeAdditionalY()
        {
            // All goes to makeAdditionalYAll; every other value, including an unlisted one, falls
            // through to makeAdditionalYPart.
            switch (imageLimit)
            {
                case Graph.ImageLimit.All:
                    makeAdditionalYAll();
                    break;
                case Graph.ImageLimit.First:
                case Graph.ImageLimit.Second:
                case Graph.ImageLimit.Third:
                case Graph.ImageLimit.Fourth:
                case Graph.ImageLimit.FirstSecond:
                case Graph.ImageLimit.SecondThird:
                case Graph.ImageLimit.ThirdFourth:
                case Graph.ImageLimit.FirstFourth:
                default:
                    makeAdditionalYPart();
                    break;
            }
            return true;
        }

        /// <summary>
        /// Y軸目盛り線を作る。<br/>
        /// 全画面(ImageLimit.All)用<br/>
        /// </summary>
        /// <returns>true:成功<br/>
        /// false:なんらかの理由で失敗</returns>
        private bool makeAdditionalYAll()
        {
            // 刻み幅が0以下なら作らない
            if (chartParam.axisY.carving <= 0)
            {
                return false;
            }

            // 一番の基準となるチャートエリアの中心
            Point center = convertCoordRev(chartArea.center);
            // Y軸の両端のうち大きい方をとる
            double crit = Math.Max(
                Math.Abs(chartParam.axisY.min),
                Math.Abs(chartParam.axisY.max));
            // div defaults to 1 so the finer-tick loops still cover one block each way when the Y
            // range is smaller than carving.
            int div = 1;
            // A Y tick is horizontal, so its length is converted with the Width ratio.
            double addlen = convertDoubleRev(
                chartParam.axisY.additional1.length,
                Graph.ChartMaker.RATIOKIND.Width);

            // 刻み幅よりもY軸が大きいときだけ目盛り打ち
            if (crit >= chartParam.axisY.carving)
            {
                // crit 60 with carving 25 gives div 2, so ticks fall at ±25 and ±50 and the
                // leftover 10 gets none.
                div = (int)(crit / chartParam.axisY.carving);
                // 基準点から上下に目盛りを打つので正と負の目盛りを打つようにする。
                // 正の方
                makeDivAdditional(
                    center,
                    chartParam.axisY.carving,
                    addlen,
                    div,
                    Graph.AXIS.Y,
                    Graph.ADDITION.First,
                    chartParam.axisY.additional1.color,
                    chartParam.axisY.additional1.thickness,
                    chartParam.axisY.additional1.kind,
                    chartParam.axisY.additional1.fontsize,
                    chartParam.axisY.additional1.fontcolor);
                // 負の方
                makeDivAdditional(
                    center,
                    -chartParam.axisY.carving,
                    addlen,
                    div,
                    Graph.AXIS.Y,
                    Graph.ADDITION.First,
                    chartParam.axisY.additional1.color,
                    chartParam.axisY.additional1.thickness,
                    chartParam.axisY.additional1.kind,
                    chartParam.axisY.additional1.fontsize,
                    chartParam.axisY.additional1.fontcolor);
            }

            // 補助画線を描く、刻み幅よりも大きい場合だけ刻み幅の刻みの倍数の目盛りで描く
            if (chartParam.axisY.additional2.use)
            {
                // Fewer than two divisions ends the pass after the first-level Y ticks.
                if (chartParam.axisY.division < 2)
                {
                    return false;
                }

                // Carving 25 with division 5 gives rg 5 and four finer ticks per block at +5, +10,
                // +15 and +20.
                double rg = chartParam.axisY.carving / chartParam.axisY.division;
                if (rg <= 0)
                {
                    return false;
                }

                double len = convertDoubleRev(
                    chartParam.axisY.additional2.length,
                    Graph.ChartMaker.RATIOKIND.Width);
                // Blocks start at the centre and at each first-level tick upward; the out-of-area
                // ones are dropped by makeDivAdditional.
                for (int i = 0; i <= div; i++)
                {
                    Point ct = new Point(
                        center.x,
                        center.y + (chartParam.axisY.carving * i),
                        center.z);
                    makeDivAdditional(
                        ct,
                        rg,
                        len,
                        chartParam.axisY.division - 1,
                        Graph.AXIS.Y,
                        Graph.ADDITION.Second,
                        chartParam.axisY.additional2.color,
                        chartParam.axisY.additional2.thickness,
                        chartParam.axisY.additional2.kind,
                        chartParam.axisY.additional2.fontsize,
                        chartParam.axisY.additional2.fontcolor);
                }
                // The downward loop negates the step so the lower half repeats the same pattern.
                for (int i = 0; i <= div; i++)
                {
                    Point ct = new Point(
                        center.x,
                        center.y - (chartParam.axisY.carving * i),
                        center.z);
                    makeDivAdditional(
                        ct,
                        -rg,
                        len,
                        chartParam.axisY.division - 1,
                        Graph.AXIS.Y,
                        Graph.ADDITION.Second,
                        chartParam.axisY.additional2.color,
                        chartParam.axisY.additional2.thickness,
                        chartParam.axisY.additional2.kind,
                        chartParam.axisY.additional2.fontsize,
                        chartParam.axisY.additional2.fontcolor);
                }
            }
            return true;
        }

        /// <summary>
        /// Y軸目盛り線を作る。<br/>
        /// 部分画面用<br/>
        /// </summary>
        /// <returns>true:成功<br/>
        /// false:なんらかの理由で失敗</returns>
        private bool makeAdditionalYPart()
        {
            // 刻み幅が0以下なら作らない
            if (chartParam.axisY.carving <= 0)
            {
                return false;
            }

            // 一番の基準となるチャートエリアの中心
            Point center = convertCoordRev(chartArea.center);
            // Y軸の両端のうち大きい方をとる
            double crit = Math.Max(
                Math.Abs(chartParam.axisY.min),
                Math.Abs(chartParam.axisY.max));
            // div follows the same rule as the other builders.
            int div = 1;
            double addlen = convertDoubleRev(
                chartParam.axisY.additional1.length,
                Graph.ChartMaker.RATIOKIND.Width);
            // 刻みの幅 正のときと負のときがある
            double ax = 0;
            // ax is +carving for First, Second, FirstSecond, SecondThird and FirstFourth, and
            // -carving for Third, Fourth and ThirdFourth.
            if (imageLimit == Graph.ImageLimit.First ||
                imageLimit == Graph.ImageLimit.Second ||
                imageLimit == Graph.ImageLimit.FirstSecond ||
                imageLimit == Graph.ImageLimit.SecondThird ||
                imageLimit == Graph.ImageLimit.FirstFourth)
            {
                ax = chartParam.axisY.carving;
            }
            else
            {
                ax = -chartParam.axisY.carving;
            }

            // 刻み幅よりもY軸が大きいときだけ目盛り打ち
            if (crit >= chartParam.axisY.carving)
            {
                // The whole-step count in the ax direction, truncated as in the full-screen case.
                div = (int)(crit / chartParam.axisY.carving);
                // 基準点から上下に目盛りを打つので正と負の目盛りを打つようにする。
                // 正の方
                makeDivAdditional(
                    center,
                    ax,
                    addlen,
                    div,
                    Graph.AXIS.Y,
                    Graph.ADDITION.First,
                    chartParam.axisY.additional1.color,
                    chartParam.axisY.additional1.thickness,
                    chartParam.axisY.additional1.kind,
                    chartParam.axisY.additional1.fontsize,
                    chartParam.axisY.additional1.fontcolor);
                // 2,3 または 1,4 Quadrantの場合には，
                // y軸の負の方も描く。
                if (imageLimit == Graph.ImageLimit.SecondThird ||
                    imageLimit == Graph.ImageLimit.FirstFourth)
                {
                    // Only SecondThird and FirstFourth add this second run, stepping by -ax from
                    // the centre.
                    makeDivAdditional(
                        center,
                        -ax,
                        addlen,
                        div,
                        Graph.AXIS.Y,
                        Graph.ADDITION.First,
                        chartParam.axisY.additional1.color,
                        chartParam.axisY.additional1.thickness,
                        chartParam.axisY.additional1.kind,
                        chartParam.axisY.additional1.fontsize,
                        chartParam.axisY.additional1.fontcolor);
                }
            }

            // 補助画線を描く、刻み幅よりも大きい場合だけ刻み幅の刻みの倍数の目盛りで描く
            if (chartParam.axisY.additional2.use)
            {
                // Fewer than two divisions ends the pass after the first-level ticks.
                if (chartParam.axisY.division < 2)
                {
                    return false;
                }

                // rg keeps the sign of ax, so ax -25 with division 5 gives -5.
                double rg = ax / chartParam.axisY.division;
                // Only a zero step is rejected; a negative rg is expected here.
                if (Math.Abs(rg) <= 0)
                {
                    return false;
                }

                double len = convertDoubleRev(
                    chartParam.axisY.additional2.length,
                    Graph.ChartMaker.RATIOKIND.Width);
                // Blocks start at center.y + ax * i for i from 0 to div.
                for (int i = 0; i <= div; i++)
                {
                    Point ct = new Point(
                        center.x,
                        center.y + (ax * i),
                        center.z);
                    makeDivAdditional(
                        ct,
                        rg,
                        len,
                        chartParam.axisY.division - 1,
                        Graph.AXIS.Y,
                        Graph.ADDITION.Second,
                        chartParam.axisY.additional2.color,
                        chartParam.axisY.additional2.thickness,
                        chartParam.axisY.additional2.kind,
                        chartParam.axisY.additional2.fontsize,
                        chartParam.axisY.additional2.fontcolor);
                }
                // For the two layouts mirrored above, finer-tick blocks are also placed at
                // center.y - ax * i.
                if (imageLimit == Graph.ImageLimit.SecondThird ||
                    imageLimit == Graph.ImageLimit.FirstFourth)
                {
                    for (int i = 0; i <= div; i++)
                    {
                        Point ct = new Point(
                            center.x,
                            center.y - (ax * i),
                            center.z);
                        makeDivAdditional(
                            ct,
                            rg,
                            len,
                            chartParam.axisY.division - 1,
                            Graph.AXIS.Y,
                            Graph.ADDITION.Second,
                            chartParam.axisY.additional2.color,
                            chartParam.axisY.additional2.thickness,
                            chartParam.axisY.additional2.kind,
                            chartParam.axisY.additional2.fontsize,
                            chartParam.axisY.additional2.fontcolor);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Z軸目盛り線を作る
        /// </summary>
        /// <returns>true:成功<br/>
        /// false:なんらかの理由で失敗</returns>
        private bool makeAdditionalZ()
        {
            return true;
        }

        /// <summary>
        /// X軸, Y軸, Z軸のいずれかに沿って、刻みを入れていくメソッド
        /// </summary>
        private bool makeDivAdditional(
            Point point,
            double add,
            double size,
            int div,
            Graph.AXIS axis,
            Graph.ADDITION addition,
            long color,
            double thickness,
            int lineKind,
            double fontSize,
            long fontColor)
        {
            // AXIS.Nothing has no direction to step along, so nothing is drawn.
            if (axis == Graph.AXIS.Nothing)
            {
                return false;
            }

            // Every stored tick goes under index 0 of the LineChartParam.
            LineChartParam chart = (LineChartParam)Chart;
            Point start = new Point();
            Point end = new Point();
            string title = "";
            // Ticks go at point + add * i for i = 1..div, never at i = 0, so the starting point
            // itself gets no tick. The extra clause forces one pass for ADDITION.First even when
            // div is below 1: div 0 still gives a First tick at point + add, while Second with div
            // 0 gives none.
            for (int i = 1; (i <= div) || (addition == Graph.ADDITION.First && i == 1); i++)
            {
                switch (axis)
                {
                    case Graph.AXIS.X:
                        // An X tick is vertical, spanning size/2 either side of point.y at the
                        // same x. Its label is the x value before conversion, so point.x 0 and add
                        // 20 give "20" at i = 1.
                        start.setXYZ(point.x + (add * i), point.y - (size / 2), point.z);
                        end.setXYZ(point.x + (add * i), point.y + (size / 2), point.z);
                        title = start.x.ToString();
                        break;
                    case Graph.AXIS.Y:
                        // A Y tick is horizontal, spanning size/2 either side of point.x, and is
                        // labelled with its unconverted y.
                        start.setXYZ(point.x - (size / 2), point.y + (add * i), point.z);
                        end.setXYZ(point.x + (size / 2), point.y + (add * i), point.z);
                        title = start.y.ToString();
                        break;
                    case Graph.AXIS.Z:
                        break;
                }
                // Both ends go through convertCoord and then shiftCoord, the same chain makeVertex
                // applies to data points, so ticks and vertices share one coordinate space.
                Point begin = shiftCoord(convertCoord(start));
                Point finish = shiftCoord(convertCoord(end));
                // A tick is stored only when both ends pass isPlotArea for this axis. This is what
                // trims the loops that run past the end of the range.
                if (isPlotArea(begin, axis) && isPlotArea(finish, axis))
                {
                    Graph.AdditionalItem item = new Graph.AdditionalItem();
                    item.Axis = axis;
                    item.Addition = addition;
                    item.Begin = begin;
                    item.End = finish;
                    item.Title = title;
                    item.Thickness = thickness;
                    item.LineKind = lineKind;
                    item.Color = color;
                    // SubSize1 and SubColor1 carry the label's font size and colour.
                    item.SubSize1 = fontSize;
                    item.SubColor1 = fontColor;

                    chart.setAdditional(0, item);
                }
            }
            // Returns true even when some or all ticks were dropped.
            return true;
        }

        /// <summary>
        /// 点をつくる
        /// </summary>
        /// <returns>true:成功<br/>
        /// false:なんらかの理由で失敗</returns>
        private bool makeVertex()
        {
            // Vertices are stored per series under the series' position in pointsList.
            LineChartParam chart = (LineChartParam)Chart;

            int index = 0;
            // pointsList holds one list per series, and index is the series number used for both
            // GetPointAttribute and setVertex.
            foreach (System.Collections.Generic.List<Point> list in pointsList)
            {
                // A null series stores nothing but still advances index at the bottom, which keeps
                // later series aligned with their attributes.
                if (list != null)
                {
                    Graph.PointAttribute? attr = chartParam.GetPointAttribute(index);
                    // A missing attribute stops the whole pass with false; vertices already stored
                    // for earlier series remain in Chart.
                    if (!attr.HasValue)
                    {
                        return false;
                    }
                    // A series whose attribute has use off gets no vertices, and therefore no
                    // lines from makeLine.
                    if (!attr.Value.use)
                    {
                        index++;
                        continue;
                    }
                    foreach (Point pt in list)
                    {
                        // Data points go through convertCoord and then shiftCoord before the area
                        // check.
                        Point point = shiftCoord(convertCoord(pt));
                        Graph.VertexItem item = new Graph.VertexItem();
                        // 表示範囲にあるかどうか
                        if (!isPlotArea(point))
                        {
                            // Out-of-area points are still stored, only marked invalid, so each
                            // stored series keeps one vertex per data point; remakeVertex checks
                            // that count.
                            item.Valid = false;
                        }
                        item.Point = point;
                        // 座標を名前にしておく
                        item.Title =
                            string.Format(
                                "{0},{1}",
                                pt.x,
                                pt.y);
                        // Shape, size and colour come from the series attribute, so all vertices
                        // in a series look alike.
                        item.Shape = attr.Value.shape;
                        item.Size = attr.Value.size;
                        item.Color = attr.Value.color;

                        // Vertices are stored in list order, and remakeVertex, makeLine and
                        // remakeLine read them back by that position.
                        chart.setVertex(index, item);

                    }
                }
                index++;
            }
            return true;
        }

        /// <summary>
        /// 点を再描画する。
        /// </summary>
        /// <returns>true:成功<br/>
        /// false:なんらかの理由で失敗</returns>
        private bool remakeVertex()
        {
            // Reuses the vertex items makeVertex stored, matching them to points by series and
            // position.
            LineChartParam chart = (LineChartParam)Chart;

            int index = 0;
            foreach (System.Collections.Generic.List<Point> list in pointsList)
            {
                if (list != null)
                {
                    Graph.PointAttribute? attr = chartParam.GetPointAttribute(index);
                    if (!attr.HasValue)
                    {
                        return false;
                    }
                    if (!attr.Value.use)
                    {
                        index++;
                        continue;
                    }
                    // The stored vertex count must equal the series length. makeVertex ensures
                    // this by storing every point, so if a series changes size after makeChart the
                    // pass fails and remakePoint skips the lines.
                    if (list.Count != chart.count(index, Graph.OBJECTKIND.Vertex))
                    {
                        return false;
                    }
                    // no is the point's position within its series, used to fetch the matching
                    // stored vertex.
                    int no = 0;
                    foreach (Point pt in list)
                    {
                        Point point = shiftCoord(convertCoord(pt));
                        Graph.VertexItem item = chart.getVertex(index, no);
                        if (item != null)
                        {
                            // A point now outside the area is only marked invalid; its stored
                            // Point and Title keep their previous values.
                            if (!isPlotArea(point))
                            {
                                item.Valid = false;
                                no++;
                                continue;
                            }
                            // In-area points are marked valid again, so a vertex that was out of
                            // range and came back becomes visible.
                            item.Valid = true;
                            item.Point = point;
                            item.Title =
                                string.Format(
                                    "{0},{1}",
                                    pt.x,
                                    pt.y);
                        }
                        else
                        {
                            // A missing stored vertex ends the pass with false.
                            return false;
                        }
                        no++;
                    }
                }
                index++;
            }
            return true;
        }

        /// <summary>
        /// 点を結ぶ線を作る
        /// </summary>
        /// <returns>true:成功<br/>
        /// false:なんらかの理由で失敗</returns>
        private bool makeLine()
        {
            // Lines are stored per series, one for each neighbouring pair of stored vertices.
            LineChartParam chart = (LineChartParam)Chart;
            Point prevPoint = new Point();
            // The first vertex of a series never draws a line, so these starting values are never
            // used in a line.
            bool prevValid = false;

            int index = 0;
            // Every series is walked; a series with no stored vertices (its points are off) just
            // gives no lines.
            int cnt = chart.count(index, Graph.OBJECTKIND.Vertex);
            // Series are walked by index up to pointsList.Count, with the same attribute lookup as
            // makeVertex.
            while (index < pointsList.Count)
            {
                Graph.PointAttribute? attr = chartParam.GetPointAttribute(index);
                if (!attr.HasValue)
                {
                    // A missing attribute stops the pass; lines already stored for earlier series
                    // stay.
                    return false;
                }
                // Skipped series advance index, and cnt is refreshed for the next series.
                if (!attr.Value.use || !attr.Value.lineUse)
                {
                    index++;
                    cnt = chart.count(index, Graph.OBJECTKIND.Vertex);
                    continue;
                }
                // A series with n stored vertices gives n - 1 lines, and line i joins vertex i - 1
                // to vertex i.
                for (int i = 0; i < cnt; i++)
                {
                    Graph.VertexItem vert = chart.getVertex(index, i);
                    if (vert == null)
                    {
                        // A missing vertex ends this series early; the next series is still
                        // processed.
                        break;
                    }
                    if (i > 0)
                    {
                        Graph.LineItem item = new Graph.LineItem();
                        // A line is valid only when both ends are, so one out-of-area vertex hides
                        // both lines that touch it.
                        item.Valid = prevValid && vert.Valid;
                        item.Begin = prevPoint;
                        item.End = vert.Point;
                        item.Thickness = attr.Value.lineThickness;
                        item.Color = attr.Value.lineColor;
                        // Labels count vertices from 1: the line from vertex 0 to vertex 1 (i = 1)
                        // is titled 連結線：1-2.
                        item.Title =
                            string.Format("連結線：{0}-{1}",
                                i,
                                i + 1);

                        // Lines are stored in pair order, so remakeLine can find the line for pair
                        // (i - 1, i) at position i - 1.
                        chart.setLine(index, item);
                    }
                    // prevPoint and prevValid carry into the next series, but i starts at 0 there and the
                    // first vertex draws no line, so they never join two series.
                    prevPoint = vert.Point;
                    prevValid = vert.Valid;
                }
                index++;
                // The vertex count for the next series is read here, before the loop test, so the
                // for loop always uses the current series' count.
                cnt = chart.count(index, Graph.OBJECTKIND.Vertex);
            }
            return true;
        }
        /// <summary>
        /// 点を結ぶ線を再描画する
        /// </summary>
        /// <returns>true:成功<br/>
        /// false:なんらかの理由で失敗</returns>
        private bool remakeLine()
        {
            // Updates, in place, the line items makeLine stored, using the same walk so the
            // positions match.
            LineChartParam chart = (LineChartParam)Chart;
            Point prevPoint = new Point();
            bool prevValid = false;

            int index = 0;
            // cnt is the vertex count for series 0 and is refreshed each time index advances.
            int cnt = chart.count(index, Graph.OBJECTKIND.Vertex);
            while (index < pointsList.Count)
            {
                Graph.PointAttribute? attr = chartParam.GetPointAttribute(index);
                if (!attr.HasValue)
                {
                    return false;
                }
                // The skip rule must match makeLine's, or the pair positions would point at
                // another series' lines.
                if (!attr.Value.use || !attr.Value.lineUse)
                {
                    index++;
                    cnt = chart.count(index, Graph.OBJECTKIND.Vertex);
                    continue;
                }
                for (int i = 0; i < cnt; i++)
                {
                    Graph.VertexItem vert = chart.getVertex(index, i);
                    if (vert == null)
                    {
                        break;
                    }
                    if (i > 0)
                    {
                        // Line i - 1 is the one makeLine stored for pair (i - 1, i). Only
                        // validity, ends and title are rewritten; thickness and colour stay as
                        // makeLine set them.
                        Graph.LineItem item = chart.getLine(index, i - 1);
                        item.Valid = prevValid && vert.Valid;
                        item.Begin = prevPoint;
                        item.End = vert.Point;
                        item.Title =
                            string.Format("連結線：{0}-{1}",
                                i,
                                i + 1);
                    }
                    // The vertex just read becomes the start of the next pair in this series.
                    prevPoint = vert.Point;
                    prevValid = vert.Valid;
                }
                index++;
                cnt = chart.count(index, Graph.OBJECTKIND.Vertex);
            }
            return true;
        }

        /// <summary>
        /// 原点にStartingPointという文字を添える
        /// </summary>
        /// <returns>true:成功<br/>
        /// false:なんらかの理由で失敗</returns>
        private bool makeStartingPoint()
        {
            long backColor;
            double fontSize;
            // Font colour and size come from the X axis's first-level ticks when those are on, and
            // otherwise from the Y axis's. With neither on, no origin text is stored and the
            // method still returns true.
            if (chartParam.axisX.additional1.use)
            {
                backColor = chartParam.axisX.additional1.fontcolor;
                fontSize = chartParam.axisX.additional1.fontsize;
            }
            else if (chartParam.axisY.additional1.use)
            {
                backColor = chartParam.axisY.additional1.fontcolor;
                fontSize = chartParam.axisY.additional1.fontsize;
            }
            else
            {
                return true;
            }
            LineChartParam chart = (LineChartParam)Chart;
            // chartArea.center was built from the graph rectangle, not from data values, so only
            // shiftCoord is applied; tick and vertex points also pass through convertCoord.
            Point point = shiftCoord(chartArea.center);
            Graph.TextItem item = new Graph.TextItem();
            item.Point = point;
            // The label text is the startPoint value, and the TEXTTYPE marks the item as the
            // origin label.
            item.Title = startPoint;
            item.TextType = Graph.TEXTTYPE.StartingPoint;
            // Which corner of the origin the text sits at depends on imageLimit.
            item.Arrangement = getTextArrangement();
            item.Color = backColor;
            item.Size = fontSize;

            // The origin text is stored under index 0, as a single item.
            chart.setText(0, item);
            return true;
        }

        /// <summary>
        /// StartingPointの配置をきめる。
        /// </summary>
        /// <returns>TEXTARRANGEMENT</returns>
        private Graph.TEXTARRANGEMENT getTextArrangement()
        {
            // Starts as nothing, which is what any unlisted imageLimit returns.
            Graph.TEXTARRANGEMENT ret = Graph.TEXTARRANGEMENT.nothing;
            // Second, Third and Fourth put the label in their own corner, while All, First and
            // every two-quadrant layout use UpperRight.
            switch (imageLimit)
            {
                case Graph.ImageLimit.All: // 右上
                    ret = Graph.TEXTARRANGEMENT.UpperRight;
                    break;
                case Graph.ImageLimit.First: // 右上
                    ret = Graph.TEXTARRANGEMENT.UpperRight;
                    break;
                case Graph.ImageLimit.Second: // 左上
                    ret = Graph.TEXTARRANGEMENT.UpperLeft;
                    break;
                case Graph.ImageLimit.Third: // 左下
                    ret = Graph.TEXTARRANGEMENT.LowerLeft;
                    break;
                case Graph.ImageLimit.Fourth: // 右下
                    ret = Graph.TEXTARRANGEMENT.LowerRight;
                    break;
                case Graph.ImageLimit.FirstSecond: // 右上
                    ret = Graph.TEXTARRANGEMENT.UpperRight;
                    break;
                case Graph.ImageLimit.SecondThird: // 右上
                    ret = Graph.TEXTARRANGEMENT.UpperRight;
                    break;
                case Graph.ImageLimit.ThirdFourth: // 右上
                    ret = Graph.TEXTARRANGEMENT.UpperRight;
                    break;
                case Graph.ImageLimit.FirstFourth: // 右上
                    ret = Graph.TEXTARRANGEMENT.UpperRight;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// データ整合性チェック<br/>
        /// 軸の最小値と最大値がともに0のものは認められない。
        /// </summary>
        /// <returns>true:正当<br/>
        /// false:不当</returns>
        private bool checkDataFormat()
        {
            // Only the both-zero case is rejected. Min -10, max 0 passes because calcRatio then
            // uses 10, but min 0, max 0 would make maxX 0 and the X ratio 0.
            if (chartParam.axisX.min == 0 && chartParam.axisX.max == 0)
            {
                return false;
            }
            // The same rule applies to Y, since a both-zero Y range would make cnvRatioHeight 0.
            if (chartParam.axisY.min == 0 && chartParam.axisY.max == 0)
            {
                return false;
            }
            return true;
        }
    }
}
