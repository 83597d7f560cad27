/*
 * Keeps one sheet's settings (a page handle, a name, a sheet size with scale and unit, a list of
 * DataInfo objects and one GraphInfo) and offers chart settings through its own nested enums. Each
 * setter turns those enums into the matching graph library types and passes the values on to
 * graphInfo or graphInfo.GraphSetParam. The getters read values back either from graphInfo or from
 * the object returned by graphInfo.getChartAttribute(). SetAxis and SetAxisDetail check
 * graphInfo.Type at call time, so SetGraphType must run before them or their values are dropped.
 */
using System;
using System.Collections.Generic;

namespace Sakura.GW.Manager
{
    using Sakura.GW.Lib;
    using Sakura.GW.Lib.Graph;

    public class SheetInfo
    {
        /// <summary>
        /// Each value maps one-to-one to an ImageLimit value in SetGraphImageLimit, and
        /// GetGraphImageLimit maps it back the other way.
        /// </summary>
        public enum Quadrant
        {
            QuadrantAll = 0,
            Quadrant1,
            Quadrant2,
            Quadrant3,
            Quadrant4,
            Quadrant12,
            Quadrant23,
            Quadrant34,
            Quadrant14
        }

        /// <summary>
        /// Only LineChart through MeterChart have a GraphInfo counterpart. Unknown and
        /// ExtendedChart1 to ExtendedChart10 are stored as LineChart, so
        /// SetGraphType(ExtendedChart3) followed by GetGraphType() returns LineChart.
        /// </summary>
        public enum GraphType
        {
            Unknown = 0,
            LineChart = 1,
            BarChart = 2,
            PieChart = 3,
            CircularAreaChart = 4,
            MeterChart = 5,
            ExtendedChart1 = 6,
            ExtendedChart2 = 7,
            ExtendedChart3 = 8,
            ExtendedChart4 = 9,
            ExtendedChart5 = 10,
            ExtendedChart6 = 11,
            ExtendedChart7 = 12,
            ExtendedChart8 = 13,
            ExtendedChart9 = 14,
            ExtendedChart10 = 15
        }

        /// <summary>
        /// SetAxis, SetAxisDetail, SetAxisStyle and GetAxis act only on AxisX, AxisY and AxisZ.
        /// convAxisSpec maps None and Circle to AXIS.Nothing.
        /// </summary>
        public enum AxisSpec
        {
            None = 0,
            AxisX = 1,
            AxisY = 2,
            AxisZ = 3,
            Circle = 4
        }

        public enum AxisArrowStyle
        {
            Head = 0,
            Heads = 1,
            NoHeads = 2
        }

        /// <summary>
        /// None has no shape and becomes POINTSHAPE.Nothing. Square, Pentagon and Star map to
        /// Quadrangle, Pentangle and Stelliform in convPointShape.
        /// </summary>
        public enum PointStyle
        {
            None = 0,
            Circle = 1,
            Triangle = 2,
            Square = 3,
            Pentagon = 4,
            Hexagon = 5,
            Heptagon = 6,
            Octagon = 7,
            Star = 8,
            Cross = 9
        }

        /// <summary>
        /// None and Normal both become the library's Parallel style, so the two cannot be told
        /// apart once stored.
        /// </summary>
        public enum BarStyle
        {
            None = 0,
            Normal = 1,
            Cumulative = 2,
            CumulativeRatio = 3
        }

        /// <summary>
        /// None is stored as Vertical by convBarType.
        /// </summary>
        public enum BarType
        {
            None = 0,
            Vertical = 1,
            Horizontal = 2
        }

        /// <summary>
        /// None becomes ADDITION.Nothing in convAxisAdditionSpec.
        /// </summary>
        public enum AdditionSpec
        {
            None = 0,
            First = 1,
            Second = 2
        }
        // オブジェクトの一意な格納先ハンドル
        public object handlePage { get; private set; }

        // 編集情報管理オブジェクト
        public GraphInfo graphInfo { get; private set; }

        // 編集画面情報管理オブジェクト
        public List<DataInfo> dataInfos { get; private set; }

        // オブジェクトの名称
        public string sheetName{ get; private set; }

        /// <summary>
        /// The handle and name are taken as given, with no null check.
        /// </summary>
        public SheetInfo(object handle, string Name)
        {
            handlePage = handle;
            sheetName = Name;

            // Until SetSize is called, the sheet reports a 0 x 0 size at scale 1.0 with the unit
            // "mm".
            Width = 0.0;
            Height = 0.0;
            Scale = 1.0;
            UnitStr = "mm";

            // 最初に空の編集画面情報管理オブジェクトを生成して初期化する
            dataInfos = new List<DataInfo>();
            // The list starts with one empty DataInfo rather than no entries, so code reading
            // dataInfos[0] right after construction finds an object.
            dataInfos.Add(new DataInfo());

            // グラフデータ編集を最初に用意する
            graphInfo = new GraphInfo();
        }

        /// <summary>
        /// Replaces only the handle and name. graphInfo, dataInfos and the sheet size are kept as
        /// they are.
        /// </summary>
        public void SetHandle(object handle, string Name)
        {
            handlePage = handle;
            sheetName = Name;
        }

        public void SetName(string Name)
        {
            sheetName = Name;
        }

        public string GetName()
        {
            return sheetName;
        }

        /// <summary>
        /// Returns GraphInfo's own success flag unchanged; this class does no range check of its
        /// own.
        /// </summary>
        public bool SetSeriesNo(int SeriesNo)
        {
            return graphInfo.SetSeriesNo(SeriesNo);
        }

        public int GetSeriesNo()
        {
            return graphInfo.GetSeriesNo();
        }

        public double Width { get; set;}
        public double Height { get; set; }
        public double Scale { get; set; }
        public string UnitStr { get; set; }

        /// <summary>
        /// Sets the sheet's own size and unit. The graph's size lives separately in graphInfo and
        /// is set through SetGraphSize and SetGraphScale.
        /// </summary>
        public void SetSize(double width, double height, double scale, string unitStr)
        {
            Width = width;
            Height = height;
            Scale = scale;
            UnitStr = unitStr;
        }

        public void SetGraphSize(double width, double height)
        {
            graphInfo.SetSize(width, height);
        }

        /// <summary>
        /// Reads graphInfo.Width and graphInfo.Height directly, so it reflects the latest
        /// SetGraphSize call or whatever GraphInfo holds by default.
        /// </summary>
        public void GetGraphSize(out double width, out double height)
        {
            width = graphInfo.Width;
            height = graphInfo.Height;
        }

        public void SetGraphScale(double scaling, string unitStr)
        {
            graphInfo.SetScale(scaling, unitStr);
        }

        public void SetGraphTitle(String graphTitle, double FontSize, long colorRGB, Sakura.GW.Lib.Point? Position)
        {
            graphInfo.SetTitle(graphTitle, FontSize, colorRGB, Position);
        }

        /// <summary>
        /// Unpacks the single TitleAttribute returned by GetTitle into four out values. Position
        /// stays nullable just as it was set.
        /// </summary>
        public void GetGraphTitle(out String graphTitle, out double FontSize, out long colorRGB, out Sakura.GW.Lib.Point? Position)
        {
            GraphInfo.TitleAttribute title = graphInfo.GetTitle();
            graphTitle = title.Title;
            FontSize = title.TitleFontSize;
            colorRGB = title.TitleColor;
            Position = title.Position;
        }

        public void SetGraphType(GraphType type)
        {
            graphInfo.Type = convGraphType2GraphInfo(type);
        }

        public GraphType GetGraphType()
        {
            return convGraphInfo2GraphType(graphInfo.Type);
        }

        /// <summary>
        /// Anything outside the five shared chart kinds falls to the default branch and becomes
        /// LineChart. This is why the extended types cannot be stored.
        /// </summary>
        private GraphInfo.GraphType convGraphType2GraphInfo(GraphType type)
        {
            GraphInfo.GraphType rc = GraphInfo.GraphType.LineChart;
            switch ( type )
            {
                case GraphType.LineChart:           rc = GraphInfo.GraphType.LineChart; break;
                case GraphType.BarChart:            rc = GraphInfo.GraphType.BarChart; break;
                case GraphType.PieChart:            rc = GraphInfo.GraphType.PieChart; break;
                case GraphType.CircularAreaChart:   rc = GraphInfo.GraphType.CircularAreaChart; break;
                case GraphType.MeterChart:          rc = GraphInfo.GraphType.MeterChart; break;
                default:                            rc = GraphInfo.GraphType.LineChart; break;
            }
            return rc;
        }

        /// <summary>
        /// The default branch gives Unknown, so a library type with no counterpart here is reported
        /// as Unknown rather than being guessed.
        /// </summary>
        private GraphType convGraphInfo2GraphType(GraphInfo.GraphType type)
        {
            GraphType rc = GraphType.LineChart;
            switch (type)
            {
                case GraphInfo.GraphType.LineChart:             rc = GraphType.LineChart; break;
                case GraphInfo.GraphType.BarChart:              rc = GraphType.BarChart; break;
                case GraphInfo.GraphType.PieChart:              rc = GraphType.PieChart; break;
                case GraphInfo.GraphType.CircularAreaChart:     rc = GraphType.CircularAreaChart; break;
                case GraphInfo.GraphType.MeterChart:            rc = GraphType.MeterChart; break;
                default:                                        rc = GraphType.Unknown; break;
            }
            return rc;
        }

        /// <summary>
        /// A value outside the nine defined cases matches no branch and leaves graphInfo.Limit
        /// unchanged.
        /// </summary>
        public void SetGraphImageLimit(Quadrant quadrant)
        {
            switch (quadrant)
            {
                case Quadrant.QuadrantAll:  graphInfo.Limit = ImageLimit.All; break;
                case Quadrant.Quadrant1:    graphInfo.Limit = ImageLimit.First; break;
                case Quadrant.Quadrant2:    graphInfo.Limit = ImageLimit.Second; break;
                case Quadrant.Quadrant3:    graphInfo.Limit = ImageLimit.Third; break;
                case Quadrant.Quadrant4:    graphInfo.Limit = ImageLimit.Fourth; break;
                case Quadrant.Quadrant12:   graphInfo.Limit = ImageLimit.FirstSecond; break;
                case Quadrant.Quadrant23:   graphInfo.Limit = ImageLimit.SecondThird; break;
                case Quadrant.Quadrant34:   graphInfo.Limit = ImageLimit.ThirdFourth; break;
                case Quadrant.Quadrant14:   graphInfo.Limit = ImageLimit.FirstFourth; break;
            }
        }

        /// <summary>
        /// QuadrantAll is the starting value and is also returned if Limit matches none of the nine
        /// cases.
        /// </summary>
        public Quadrant GetGraphImageLimit()
        {
            Quadrant quad = Quadrant.QuadrantAll;
            switch (graphInfo.Limit)
            {
                case Sakura.GW.Lib.Graph.ImageLimit.All:    quad = Quadrant.QuadrantAll; break;
                case Sakura.GW.Lib.Graph.ImageLimit.First:  quad = Quadrant.Quadrant1; break;
                case Sakura.GW.Lib.Graph.ImageLimit.Second: quad = Quadrant.Quadrant2; break;
                case Sakura.GW.Lib.Graph.ImageLimit.Third:  quad = Quadrant.Quadrant3; break;
                case Sakura.GW.Lib.Graph.ImageLimit.Fourth: quad = Quadrant.Quadrant4; break;
                case Sakura.GW.Lib.Graph.ImageLimit.FirstSecond: quad = Quadrant.Quadrant12; break;
                case Sakura.GW.Lib.Graph.ImageLimit.SecondThird: quad = Quadrant.Quadrant23; break;
                case Sakura.GW.Lib.Graph.ImageLimit.ThirdFourth: quad = Quadrant.Quadrant34; break;
                case Sakura.GW.Lib.Graph.ImageLimit.FirstFourth: quad = Quadrant.Quadrant14; break;
            }
            return quad;
        }

        public void SetGraphOffset(double WidthOffset, double HeightOffset)
        {
            graphInfo.SetOffset(WidthOffset, HeightOffset);
        }

        public void GetGraphOffset(out double WidthOffset, out double HeightOffset)
        {
            graphInfo.GetOffset(out WidthOffset, out HeightOffset);
        }

        /// <summary>
        /// Only LineChart and BarChart graphs take axis ranges. For any other graphInfo.Type, or
        /// for AxisSpec.None or Circle, the call does nothing and gives no signal.
        /// </summary>
        public void SetAxis(bool bEnable, AxisSpec type, double min, double max, double tics, int mtics, double thickness, long axisColor)
        {
            switch (graphInfo.Type)
            {
                case GraphInfo.GraphType.LineChart:
                case GraphInfo.GraphType.BarChart:
                    switch (type)
                    {
                        case AxisSpec.AxisX: graphInfo.GraphSetParam.SetAxisAttributeX(bEnable, min, max, tics, mtics, thickness, axisColor); break;
                        case AxisSpec.AxisY: graphInfo.GraphSetParam.SetAxisAttributeY(bEnable, min, max, tics, mtics, thickness, axisColor); break;
                        case AxisSpec.AxisZ: graphInfo.GraphSetParam.SetAxisAttributeZ(bEnable, min, max, tics, mtics, thickness, axisColor); break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Uses the same graph-type and axis gate as SetAxis, so the detail values are dropped for
        /// pie, circular-area and meter charts.
        /// </summary>
        public void SetAxisDetail(AxisSpec type, String title, double fontSize, long fontColor, double ticLength, double ticThickness, long ticColor, double ticFontSize, long ticFontColor,
            double mticLength, double mticThickness, long mticColor)
        {
            switch (graphInfo.Type)
            {
                case GraphInfo.GraphType.LineChart:
                case GraphInfo.GraphType.BarChart:
                    switch (type)
                    {
                        case AxisSpec.AxisX: graphInfo.GraphSetParam.SetAxisAttributeDetailX(title, fontSize, fontColor, ticLength, ticThickness, ticColor, ticFontSize, ticFontColor, mticLength, mticThickness, mticColor); break;
                        case AxisSpec.AxisY: graphInfo.GraphSetParam.SetAxisAttributeDetailY(title, fontSize, fontColor, ticLength, ticThickness, ticColor, ticFontSize, ticFontColor, mticLength, mticThickness, mticColor); break;
                        case AxisSpec.AxisZ: graphInfo.GraphSetParam.SetAxisAttributeDetailZ(title, fontSize, fontColor, ticLength, ticThickness, ticColor, ticFontSize, ticFontColor, mticLength, mticThickness, mticColor); break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Values that are not defined fall back to ARROWSTYLE.Head, the same as
        /// AxisArrowStyle.Head.
        /// </summary>
        private ARROWSTYLE convArrowStyle(AxisArrowStyle style)
        {
            ARROWSTYLE rc = ARROWSTYLE.Head;
            switch (style)
            {
                case AxisArrowStyle.Head: rc = ARROWSTYLE.Head; break;
                case AxisArrowStyle.Heads: rc = ARROWSTYLE.Heads; break;
                case AxisArrowStyle.NoHeads: rc = ARROWSTYLE.NoHeads; break;
            }
            return rc;
        }

        /// <summary>
        /// Unlike SetAxis, this does not check graphInfo.Type, so an arrow style can be stored for
        /// any graph type. None and Circle are ignored.
        /// </summary>
        public void SetAxisStyle(AxisSpec type, AxisArrowStyle style)
        {
            switch (type)
            {
                case AxisSpec.AxisX: graphInfo.GraphSetParam.SetAxisStyleX(convArrowStyle(style)); break;
                case AxisSpec.AxisY: graphInfo.GraphSetParam.SetAxisStyleY(convArrowStyle(style)); break;
                case AxisSpec.AxisZ: graphInfo.GraphSetParam.SetAxisStyleZ(convArrowStyle(style)); break;
            }
        }

        /// <summary>
        /// PointStyle.None and any value that is not defined both stay at POINTSHAPE.Nothing.
        /// </summary>
        private POINTSHAPE convPointShape(PointStyle style)
        {
            POINTSHAPE rc = POINTSHAPE.Nothing;
            switch (style)
            {
                case PointStyle.Circle: rc = POINTSHAPE.Circle; break;
                case PointStyle.Triangle: rc = POINTSHAPE.Triangle; break;
                case PointStyle.Square: rc = POINTSHAPE.Quadrangle; break;
                case PointStyle.Pentagon: rc = POINTSHAPE.Pentangle; break;
                case PointStyle.Hexagon: rc = POINTSHAPE.Hexagon; break;
                case PointStyle.Heptagon: rc = POINTSHAPE.Heptagon; break;
                case PointStyle.Octagon: rc = POINTSHAPE.Octagon; break;
                case PointStyle.Cross: rc = POINTSHAPE.Cross; break;
                case PointStyle.Star: rc = POINTSHAPE.Stelliform; break;
            }
            return rc;
        }

        /// <summary>
        /// This overload has no series number and passes the values to the parameter-object
        /// overload that takes none.
        /// </summary>
        public void SetPoint(bool bSetPoint, PointStyle style, long colorRGB, double size, bool bConnectPoint, long lineRGB, double lineThick)
        {
            graphInfo.GraphSetParam.SetPoint(bSetPoint, convPointShape(style), colorRGB, size, bConnectPoint, lineRGB, lineThick);
        }

        /// <summary>
        /// Same as the overload above, but the series number is passed on unchanged for
        /// ChartSetParam to apply to that series.
        /// </summary>
        public void SetPoint(bool bSetPoint, int seriesNo, PointStyle style, long colorRGB, double size, bool bConnectPoint, long lineRGB, double lineThick)
        {
            graphInfo.GraphSetParam.SetPoint(bSetPoint, seriesNo, convPointShape(style), colorRGB, size, bConnectPoint, lineRGB, lineThick);
        }

        /// <summary>
        /// Parallel is the starting value, so BarStyle.None and values that are not defined end up
        /// as Parallel.
        /// </summary>
        private Sakura.GW.Lib.Graph.BarStyle convBarStyle(BarStyle style)
        {
            Sakura.GW.Lib.Graph.BarStyle rc = Sakura.GW.Lib.Graph.BarStyle.Parallel;
            switch (style)
            {
                case BarStyle.Normal:               rc = Sakura.GW.Lib.Graph.BarStyle.Parallel; break;
                case BarStyle.Cumulative:           rc = Sakura.GW.Lib.Graph.BarStyle.Piling; break;
                case BarStyle.CumulativeRatio:      rc = Sakura.GW.Lib.Graph.BarStyle.PilingRatio; break;
            }
            return rc;
        }

        /// <summary>
        /// Vertical is the starting value, so BarType.None and values that are not defined end up
        /// vertical.
        /// </summary>
        private Sakura.GW.Lib.Graph.BarType convBarType(BarType type)
        {
            Sakura.GW.Lib.Graph.BarType rc = Sakura.GW.Lib.Graph.BarType.Vertical;
            switch (type)
            {
                case BarType.Vertical:              rc = Sakura.GW.Lib.Graph.BarType.Vertical; break;
                case BarType.Horizontal:            rc = Sakura.GW.Lib.Graph.BarType.Horizontal; break;
            }
            return rc;
        }

        /// <summary>
        /// This overload has no series number. The style and orientation are converted before being
        /// passed to ChartSetParam.SetBar.
        /// </summary>
        public void SetBar(bool bSet, BarStyle style, BarType type, long colorRGB, double width)
        {
            graphInfo.GraphSetParam.SetBar(bSet, convBarStyle(style), convBarType(type), colorRGB, width);
        }

        /// <summary>
        /// The series number goes straight to ChartSetParam.SetBar. This class does not check its
        /// range.
        /// </summary>
        public void SetBar(bool bSet, int seriesNo, BarStyle style, BarType type, long colorRGB, double width)
        {
            graphInfo.GraphSetParam.SetBar(bSet, seriesNo, convBarStyle(style), convBarType(type), colorRGB, width);
        }

        /// <summary>
        /// Always reads series 0. Returns null when getChartAttribute gives null or when the axis
        /// is None or Circle.
        /// </summary>
        public AxisItem GetAxis(AxisSpec type)
        {
            IChartParamAccess chartAttr = graphInfo.getChartAttribute();
            if (chartAttr != null)
            {
                switch (type)
                {
                    case AxisSpec.AxisX:    return chartAttr.getAxis(0, AXIS.X);
                    case AxisSpec.AxisY:    return chartAttr.getAxis(0, AXIS.Y);
                    case AxisSpec.AxisZ:    return chartAttr.getAxis(0, AXIS.Z);
                }
            }
            return null;
        }

        /// <summary>
        /// Always returns a list, which is empty when there is no chart attribute object or no text
        /// items. Only series 0 is read.
        /// </summary>
        public List<TextItem> GetTextItemList()
        {
            List<TextItem> list = new List<TextItem>();
            IChartParamAccess chartAttr = graphInfo.getChartAttribute();
            if (chartAttr != null)
            {
                int count = chartAttr.count(0, OBJECTKIND.Text);
                if (count > 0)
                {
                    // Setting Capacity to count before the loop sizes the list once, so adding the
                    // items never grows the buffer.
                    list.Capacity = count;
                    for (int i = 0; i < count; i++)
                        list.Add(chartAttr.getText(0, i));
                }
            }
            return list;
        }

        /// <summary>
        /// Like GetTextItemList, this returns an empty list rather than null. It reads vertices of
        /// the given series instead of series 0.
        /// </summary>
        public List<VertexItem> GetVertexList(int series)
        {
            List<VertexItem> list = new List<VertexItem>();
            IChartParamAccess chartAttr = graphInfo.getChartAttribute();
            if (chartAttr != null)
            {
                int count = chartAttr.count(series, OBJECTKIND.Vertex);
                if (count > 0)
                {
                    list.Capacity = count;
                    for (int i = 0; i < count; i++)
                        list.Add(chartAttr.getVertex(series, i));
                }
            }
            return list;
        }

        /// <summary>
        /// Returns null, not an empty list, when getChartAttribute gives null. Otherwise it returns
        /// the list the library gives back for series 0.
        /// </summary>
        public List<AdditionalItem> GetAdditionalList(AxisSpec type, AdditionSpec spec)
        {
            List<AdditionalItem> list = null;
            IChartParamAccess chartAttr = graphInfo.getChartAttribute();
            if (chartAttr != null)
            {
                // An AxisSpec of Circle or None reaches the library as AXIS.Nothing.
                list = chartAttr.getAdditional(0, convAxisSpec(type), convAxisAdditionSpec(spec));
            }
            return list;
        }

        /// <summary>
        /// None and values that are not defined also stay AXIS.Nothing, so only X, Y and Z name a
        /// real axis.
        /// </summary>
        private AXIS convAxisSpec(AxisSpec type)
        {
            AXIS axis = AXIS.Nothing;
            switch (type)
            {
                case AxisSpec.AxisX: axis = AXIS.X; break;
                case AxisSpec.AxisY: axis = AXIS.Y; break;
                case AxisSpec.AxisZ: axis = AXIS.Z; break;
                case AxisSpec.Circle: axis = AXIS.Nothing; break;
            }
            return axis;
        }

        /// <summary>
        /// Values other than First and Second stay ADDITION.Nothing.
        /// </summary>
        private ADDITION convAxisAdditionSpec(AdditionSpec type)
        {
            ADDITION add = ADDITION.Nothing;
            switch (type)
            {
                case AdditionSpec.First: add = ADDITION.First; break;
                case AdditionSpec.Second: add = ADDITION.Second; break;
            }
            return add;
        }

        /// <summary>
        /// Returns null when getChartAttribute gives null. With a chart attribute object and a
        /// count of 0, it returns an empty list. This null result differs from GetTextItemList and
        /// GetVertexList.
        /// </summary>
        public List<LineItem> GetPointLineList(int series)
        {
            List<LineItem> list = null;
            IChartParamAccess chartAttr = graphInfo.getChartAttribute();
            if (chartAttr != null)
            {
                int count = chartAttr.count(series, OBJECTKIND.Line);
                // The constructor argument presizes the list to count, so adding the lines never
                // grows the buffer.
                list = new List<LineItem>(count);
                for (int i = 0; i < count; i++)
                {
                    list.Add(chartAttr.getLine(series, i));
                }
            }
            return list;
        }

        /// <summary>
        /// Same pattern as GetPointLineList but for bar items: null with no chart attribute object,
        /// otherwise one entry per bar of the given series.
        /// </summary>
        public List<BarItem> GetBarList(int series)
        {
            List<BarItem> list = null;
            IChartParamAccess chartAttr = graphInfo.getChartAttribute();
            if (chartAttr != null)
            {
                int count = chartAttr.count(series, OBJECTKIND.Bar);
                list = new List<BarItem>(count);
                for (int i = 0; i < count; i++)
                {
                    list.Add(chartAttr.getBar(series, i));
                }
            }
            return list;
        }

        /// <summary>
        /// Returns the same GraphSetParam that SetAxis, SetPoint, SetBar and the other setters
        /// write into.
        /// </summary>
        public ChartSetParam GetParam()
        {
            return graphInfo.GraphSetParam;
        }

        /// <summary>
        /// Replaces the parameter object that the axis, point and bar setters write into, so
        /// settings made before this call are no longer reached through graphInfo.GraphSetParam.
        /// </summary>
        public void SetParam(ChartSetParam param)
        {
            graphInfo.GraphSetParam = param;
        }
    }
}
