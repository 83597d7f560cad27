/*
 * Collects one graph request (the document file, the data source for each series, and the page and
 * graph layout) and writes it into the manager's DocumentInfo and SheetInfo objects. Callers fill
 * it through the public Set methods. Data calls edit a list of GraphWeaver_DataSet entries. Page,
 * title, axis, point and bar calls go through GraphWeaver_PageSet, which converts public enums to
 * their SheetInfo counterparts and stores the values in its own private SheetInfo. CopyTo(Object,
 * Object) then pushes the series count, each series' data, and the page and graph settings into a
 * target SheetInfo. Size the series list with SetDataSeriesNo before using the per-series setters,
 * because resizing recreates every series and drops earlier data.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Sakura.GW.Lib;
using Sakura.GW.Manager;
using Sakura.GW.AbstractLayer.Document;

namespace Sakura.GW.AbstractLayer
{
    public class GraphWeaverData
    {
        /// <summary>
        /// Holds the document name, output path and template path recorded by SetDocumentFile.
        /// </summary>
        protected internal class GraphWeaver_FileSet
        {
            public string strFileFullPath = "";
            public string strDocumentName = "";
            public string templateFileFullPath = "";

            protected internal void CopyTo(DocumentInfo info)
            {
            }
        };

        /// <summary>
        /// Describes where one series gets its data (a file or an in-memory point list) and whether
        /// that series is marked as used when copied into a SheetInfo.
        /// </summary>
        protected internal class GraphWeaver_DataSet
        {
            /// <summary>
            /// Upper bound that SetDataSeriesNo enforces on the number of series, so valid counts
            /// are 1 to 9.
            /// </summary>
            public const int SeriesMaxNo = 9;
            public GraphWeaver_DataInputSpec DataType;
            public GraphWeaver_DataType FileType;
            public String strFileFullPath = "";
            /// <summary>
            /// With ALL, every series this set is copied into is marked in use; any other value
            /// marks it in use only when the copy index equals TargetSeriesNo.
            /// </summary>
            public GraphWeaver_TargetSeries targetSeries  = GraphWeaver_TargetSeries.ALL;
            public int TargetSeriesNo = 0;
            /// <summary>
            /// Starts as an empty list so copying a file-based set never passes a null point list
            /// on.
            /// </summary>
            public List<Point> pointList { get; set; }
            public String Title = "";


            public GraphWeaver_DataSet()
            {
                pointList = new List<Point>();
            }

            /// <summary>
            /// Maps the public input kind to the manager's DATATYPE. Any value other than File or
            /// RowData falls back to DATATYPE.File.
            /// </summary>
            private DATATYPE convDataType(GraphWeaver_DataInputSpec inputType)
            {
                DATATYPE type = DATATYPE.File;
                switch(inputType)
                {
                    case GraphWeaver_DataInputSpec.File: 
                        type = DATATYPE.File;
                        break;
                    case GraphWeaver_DataInputSpec.RowData :
                        type = DATATYPE.Row;
                        break;
                }
                return type;
            }

            /// <summary>
            /// Only CsvFile has a distinct manager file type; every other data type becomes
            /// FILETYPE.Other.
            /// </summary>
            private FILETYPE convFileType(GraphWeaver_DataType fileType)
            {
                FILETYPE type = FILETYPE.Other;
                switch(fileType)
                {
                    case GraphWeaver_DataType.CsvFile :
                        type = FILETYPE.CSV;
                        break;
                    default:
                        type = FILETYPE.Other;
                        break;
                }
                return type;

            }

            /// <summary>
            /// Copies the source kind, file type and path, and gives dst a new list filled with
            /// this set's points. Later adds or removes on either list therefore do not affect the
            /// other. targetSeries, TargetSeriesNo and Title are not assigned to dst.
            /// </summary>
            protected internal void CopyTo(GraphWeaver_DataSet dst)
            {
                dst.DataType = DataType;
                dst.FileType = FileType;
                dst.strFileFullPath = strFileFullPath;
                dst.pointList = new List<Point>();
                dst.pointList.AddRange(pointList);
            }

            /// <summary>
            /// Writes this set into slot seriesNo of info.dataInfos, growing the list first if the
            /// slot is missing. A null info is ignored.
            /// </summary>
            protected internal void CopyTo(int seriesNo, SheetInfo info)
            {
                if (null != info)
                {
                    // The loop bound is re-read after each Add. When seriesNo equals the current
                    // count, exactly one DataInfo is appended: for example, with count 2 and
                    // seriesNo 2 the bound is 1, one entry is added, and then the bound drops to
                    // 0. The ascending calls from GraphWeaverData.CopyTo rely on this.
                    if (seriesNo >= info.dataInfos.Count)
                    {
                        for (int ii = 0; ii < (seriesNo - info.dataInfos.Count + 1); ii++)
                        {
                            info.dataInfos.Add(new DataInfo());
                        }
                    }

                    // Example: targetSeries is not ALL and TargetSeriesNo is 1. Copying this set
                    // to slot 1 marks it used; copying it to slot 0 or 2 marks it unused.
                    if (targetSeries == GraphWeaver_TargetSeries.ALL)
                    {
                        info.dataInfos[seriesNo].setUsing(true);
                    }
                    else
                    {
                        info.dataInfos[seriesNo].setUsing(TargetSeriesNo == seriesNo);
                    }

                    // The file path and point list are both passed on whatever the DataType is.
                    // The manager sees which one applies through setDataType.
                    info.dataInfos[seriesNo].setFile(strFileFullPath, convFileType(FileType));
                    info.dataInfos[seriesNo].setPoint(pointList);
                    info.dataInfos[seriesNo].setDataType(convDataType(DataType));
                }
            }
        }

        /// <summary>
        /// Stages page and graph settings in a private SheetInfo. Each setter converts its
        /// arguments (enums, RGB colours, units) and stores them there; CopyTo later reads them
        /// back into the real target sheet.
        /// </summary>
        protected internal class GraphWeaver_PageSet
        {
            /// <summary>
            /// Created with a null owner and an empty name, and used only as local storage for the
            /// settings.
            /// </summary>
            private SheetInfo localSheetInfo;

            /// <summary>
            /// If the SheetInfo constructor throws, the exception is only written to trace output
            /// and localSheetInfo stays null. Every member below dereferences it without checking.
            /// </summary>
            public GraphWeaver_PageSet()
            {
                try
                {
                    localSheetInfo = new Sakura.GW.Manager.SheetInfo(null, "");
                }
                catch (Exception er)
                {
                    System.Diagnostics.Trace.WriteLine(er);
                    // nothing to do.
                }
            }

            public String PageName
            {
                get{ return localSheetInfo.sheetName; }
            }


            protected void CopyTo(DocumentInfo info)
            {
            }



            /// <summary>
            /// The scaling value is stored twice, as part of the page size and as the graph scale.
            /// The unit is passed as the enum member's name via ToString.
            /// </summary>
            public void SetPageInfo(String pageName, double width, double height, double scaling, LengthUnit unit)
            {
                localSheetInfo.SetName(pageName);
                localSheetInfo.SetSize(width, height, scaling, unit.ToString() );
                localSheetInfo.SetGraphScale(scaling, unit.ToString() );
            }


            /// <summary>
            /// Overload for a colour already packed into a long. The two offsets become the title's
            /// Point offset.
            /// </summary>
            public void SetGraphTitle(String graphTitle, double fontSize, long fontColor, double widthOffset, double heightOffset)
            {
                Point titleOffset = new Point(widthOffset, heightOffset);
                localSheetInfo.SetGraphTitle(graphTitle, fontSize, fontColor, titleOffset);
            }


            /// <summary>
            /// Records the graph's size, chart kind and position offset in three separate SheetInfo
            /// calls.
            /// </summary>
            public void SetGraphSize(GraphType type, double width, double height, double widthOffset, double heightOffset)
            {
                localSheetInfo.SetGraphSize(width, height);
                localSheetInfo.SetGraphType(convGraphType(type));
                localSheetInfo.SetGraphOffset(widthOffset, heightOffset);
            }
            /// <summary>
            /// A one-to-one mapping of each named chart kind. A value not listed here becomes
            /// SheetInfo.GraphType.Unknown rather than LineChart.
            /// </summary>
            private SheetInfo.GraphType convGraphType(GraphType type)
            {
                SheetInfo.GraphType sheetType = SheetInfo.GraphType.LineChart ;
                switch (type) 
                {
                    case GraphType.LineChart:
                        sheetType = SheetInfo.GraphType.LineChart;
                        break;
                    case GraphType.BarChart:
                        sheetType = SheetInfo.GraphType.BarChart;
                        break;
                    case GraphType.PieChart:
                        sheetType = SheetInfo.GraphType.PieChart;
                        break;
                    case GraphType.MeterChart:
                        sheetType = SheetInfo.GraphType.MeterChart;
                        break;
                    case GraphType.CircularAreaChart:
                        sheetType = SheetInfo.GraphType.CircularAreaChart;
                        break;
                    case GraphType.ExtendedChart1:
                        sheetType = SheetInfo.GraphType.ExtendedChart1;
                        break;
                    case GraphType.ExtendedChart2:
                        sheetType = SheetInfo.GraphType.ExtendedChart2;
                        break;
                    case GraphType.ExtendedChart3:
                        sheetType = SheetInfo.GraphType.ExtendedChart3;
                        break;
                    case GraphType.ExtendedChart4:
                        sheetType = SheetInfo.GraphType.ExtendedChart4;
                        break;
                    case GraphType.ExtendedChart5:
                        sheetType = SheetInfo.GraphType.ExtendedChart5;
                        break;
                    case GraphType.ExtendedChart6:
                        sheetType = SheetInfo.GraphType.ExtendedChart6;
                        break;
                    case GraphType.ExtendedChart7:
                        sheetType = SheetInfo.GraphType.ExtendedChart7;
                        break;
                    case GraphType.ExtendedChart8:
                        sheetType = SheetInfo.GraphType.ExtendedChart8;
                        break;
                    case GraphType.ExtendedChart9:
                        sheetType = SheetInfo.GraphType.ExtendedChart9;
                        break;
                    case GraphType.ExtendedChart10:
                        sheetType = SheetInfo.GraphType.ExtendedChart10;
                        break;
                    default:
                        sheetType = SheetInfo.GraphType.Unknown;
                        break;
                };

                return sheetType;
            }


            /// <summary>
            /// Same as the long-colour overload, except the RGB value is packed with ToLong first.
            /// </summary>
            public void SetGraphTitle(String graphTitle, double fontSize, RGB fontColor, double widthOffset, double heightOffset)
            {
                Point titleOffset = new Point(widthOffset, heightOffset);
                localSheetInfo.SetGraphTitle(graphTitle, fontSize, fontColor.ToLong(), titleOffset);
            }


            public void SetGraphImageLimit(Quadrant quadrant)
            {
                localSheetInfo.SetGraphImageLimit(convQuadrant(quadrant));
            }

            /// <summary>
            /// Any quadrant value not matched falls back to QuadrantAll.
            /// </summary>
            private SheetInfo.Quadrant convQuadrant(Quadrant quadrant)
            {
                Sakura.GW.Manager.SheetInfo.Quadrant quadType = SheetInfo.Quadrant.QuadrantAll;
                switch (quadrant)
                {
                    case Quadrant.QuadrantAll:
                        quadType = SheetInfo.Quadrant.QuadrantAll;
                        break;
                    case Quadrant.Quadrant1:
                        quadType = SheetInfo.Quadrant.Quadrant1;
                        break;
                    case Quadrant.Quadrant2:
                        quadType = SheetInfo.Quadrant.Quadrant2;
                        break;
                    case Quadrant.Quadrant3:
                        quadType = SheetInfo.Quadrant.Quadrant3;
                        break;
                    case Quadrant.Quadrant4:
                        quadType = SheetInfo.Quadrant.Quadrant4;
                        break;
                    case Quadrant.Quadrant12:
                        quadType = SheetInfo.Quadrant.Quadrant12;
                        break;
                    case Quadrant.Quadrant23:
                        quadType = SheetInfo.Quadrant.Quadrant23;
                        break;
                    case Quadrant.Quadrant34:
                        quadType = SheetInfo.Quadrant.Quadrant34;
                        break;
                    case Quadrant.Quadrant14:
                        quadType = SheetInfo.Quadrant.Quadrant14;
                        break;
                }
                return quadType;
            }

            /// <summary>
            /// An unmatched axis value yields SheetInfo.AxisSpec.None.
            /// </summary>
            private SheetInfo.AxisSpec convAxisSpec(AxisSpec axisSpec)
            {
                SheetInfo.AxisSpec spec = SheetInfo.AxisSpec.None;
                switch (axisSpec)
                {
                    case AxisSpec.AxisX:
                        spec = SheetInfo.AxisSpec.AxisX;
                        break;
                    case AxisSpec.AxisY:
                        spec = SheetInfo.AxisSpec.AxisY;
                        break;
                    case AxisSpec.AxisZ:
                        spec = SheetInfo.AxisSpec.AxisZ;
                        break;
                    case AxisSpec.Circle:
                        spec = SheetInfo.AxisSpec.Circle;
                        break;
                }
                return spec;
            }


            /// <summary>
            /// Sets the axis range, major tick spacing (tics), minor tick count (mTics), line
            /// thickness and colour for the axis chosen by axisSpec.
            /// </summary>
            public void SetGraphAxis(AxisSpec axisSpec, bool bEnable, double min, double max, double tics, int mTics, double thickness, long axisColorRGB)
            {
                localSheetInfo.SetAxis(bEnable, convAxisSpec(axisSpec), min, max, tics, mTics, thickness, axisColorRGB);
            }

            /// <summary>
            /// Sets the axis title font, and the length, thickness, colour and label font of the
            /// major and minor ticks, in one SheetInfo call.
            /// </summary>
            public void SetGraphAxisDetail(AxisSpec axisSpec, String title , double fontSize, long fontColor, double ticLength, double ticThickness, long ticColor, double ticFontSize, long ticFontColor, double mTicLength, double mTicThickness, long mTicColor)
            {
                     localSheetInfo.SetAxisDetail(convAxisSpec(axisSpec), title, fontSize, fontColor, 
                                                    ticLength, ticThickness, ticColor, ticFontSize, ticFontColor, 
                                                    mTicLength, mTicThickness, mTicColor);
           }

            /// <summary>
            /// An unmatched arrow style falls back to Head.
            /// </summary>
            private SheetInfo.AxisArrowStyle convAxisStyle(AxisArrowStyle style)
            {
                SheetInfo.AxisArrowStyle spec = SheetInfo.AxisArrowStyle.Head;
                switch (style)
                {
                    case AxisArrowStyle.Head:
                        spec = SheetInfo.AxisArrowStyle.Head;
                        break;
                    case AxisArrowStyle.Heads:
                        spec = SheetInfo.AxisArrowStyle.Heads;
                        break;
                    case AxisArrowStyle.NoHeads:
                        spec = SheetInfo.AxisArrowStyle.NoHeads;
                        break;
                }
                return spec;

            }

            public void SetGraphAxisStyle(AxisSpec axisSpec, AxisArrowStyle arrowStyle)
            {
                localSheetInfo.SetAxisStyle(convAxisSpec(axisSpec), convAxisStyle(arrowStyle));
            }
            
            /// <summary>
            /// An unmatched marker style yields SheetInfo.PointStyle.None.
            /// </summary>
            private SheetInfo.PointStyle convPointStyle(PointStyle style)
            {
                SheetInfo.PointStyle spec = SheetInfo.PointStyle.None;
                switch (style)
                {
                    case PointStyle.Circle:
                        spec = SheetInfo.PointStyle.Circle;
                        break;
                    case PointStyle.Cross:
                        spec = SheetInfo.PointStyle.Cross;
                        break;
                    case PointStyle.Heptagon:
                        spec = SheetInfo.PointStyle.Heptagon;
                        break;
                    case PointStyle.Hexagon:
                        spec = SheetInfo.PointStyle.Hexagon;
                        break;
                    case PointStyle.Octagon:
                        spec = SheetInfo.PointStyle.Octagon;
                        break;
                    case PointStyle.Pentagon:
                        spec = SheetInfo.PointStyle.Pentagon;
                        break;
                    case PointStyle.Square:
                        spec = SheetInfo.PointStyle.Square;
                        break;
                    case PointStyle.Star:
                        spec = SheetInfo.PointStyle.Star;
                        break;
                    case PointStyle.Triangle:
                        spec = SheetInfo.PointStyle.Triangle;
                        break;
                }
                return spec;
            }

            /// <summary>
            /// Returns whatever SheetInfo.SetSeriesNo reports; GraphWeaverData.SetDataSeriesNo does
            /// not use this result.
            /// </summary>
            public bool SetGraphSeriesNo(int seriesNo)
            {
                return localSheetInfo.SetSeriesNo( seriesNo );
            }

            /// <summary>
            /// Enables point markers without a series index. SheetInfo's overload without a series
            /// decides which series this applies to.
            /// </summary>
            public void SetGraphPoint(PointStyle style, long colorRGB, double size, bool bConnect, long lineRGB, double thickness)
            {
                localSheetInfo.SetPoint(true, convPointStyle(style), colorRGB, size, bConnect, lineRGB, thickness);
            }

            public void SetGraphPoint(int seriesNo, PointStyle style, long colorRGB, double size, bool bConnect, long lineRGB, double thickness)
            {
                localSheetInfo.SetPoint(true, seriesNo, convPointStyle(style), colorRGB, size, bConnect, lineRGB, thickness);
            }

            /// <summary>
            /// Unpacks a point pack and converts its marker and line colours with ToLong.
            /// </summary>
            public void SetGraphPoint(int seriesNo, GraphWeaver_PointPack pointPack)
            {
                localSheetInfo.SetPoint(true, seriesNo, convPointStyle(pointPack.style), pointPack.pointColor.ToLong(), pointPack.size, pointPack.bConnect, pointPack.lineColor.ToLong(), pointPack.lineTickness);
            }

            /// <summary>
            /// Disables markers for the series. The style, colours and sizes passed alongside are
            /// neutral placeholders.
            /// </summary>
            public void SetDisableGraphPoint(int seriesNo)
            {
                localSheetInfo.SetPoint(false, seriesNo, SheetInfo.PointStyle.None, 0, 0.0, false, 0, 0.0);
            }

            /// <summary>
            /// An unmatched bar style falls back to Normal.
            /// </summary>
            private SheetInfo.BarStyle convBarStyle(BarStyle style)
            {
                SheetInfo.BarStyle spec = SheetInfo.BarStyle.Normal;
                switch (style)
                {
                    case BarStyle.Normal:
                        spec = SheetInfo.BarStyle.Normal;
                        break;
                    case BarStyle.Cumulative:
                        spec = SheetInfo.BarStyle.Cumulative;
                        break;
                    case BarStyle.CumulativeRatio:
                        spec = SheetInfo.BarStyle.CumulativeRatio;
                        break;
                }
                return spec;
            }
            /// <summary>
            /// An unmatched bar orientation falls back to Vertical.
            /// </summary>
            private SheetInfo.BarType convBarType(BarType barType)
            {
                SheetInfo.BarType spec = SheetInfo.BarType.Vertical;
                switch (barType) 
                {
                    case BarType.Vertical:
                        spec = SheetInfo.BarType.Vertical;
                        break;
                    case BarType.Horizontal:
                        spec = SheetInfo.BarType.Horizontal;
                        break;
                }
                return spec;
            }

            /// <summary>
            /// Enables bars without a series index, letting SheetInfo choose the series.
            /// </summary>
            public void SetGraphBar(BarStyle style, BarType type, long colorRGB, double width)
            {
                localSheetInfo.SetBar(true, convBarStyle(style), convBarType(type), colorRGB, width);
            }

            public void SetGraphBar(int seriesNo, BarStyle style, BarType type, long colorRGB, double width)
            {
                localSheetInfo.SetBar(true, seriesNo, convBarStyle(style), convBarType(type), colorRGB, width);
            }

            public void SetGraphBar(int seriesNo, GraphWeaver_BarPack pack)
            {
                localSheetInfo.SetBar(true, seriesNo, convBarStyle(pack.style), convBarType(pack.type), pack.barColor.ToLong(), pack.width);
            }

            /// <summary>
            /// Turns bars off for the series, passing Normal, Vertical and zeroed colour and width.
            /// </summary>
            public void SetDisableGraphBar(int seriesNo)
            {
                localSheetInfo.SetBar(false, seriesNo, SheetInfo.BarStyle.Normal, SheetInfo.BarType.Vertical, 0, 0.0);
            }

            /// <summary>
            /// A null target is ignored. Otherwise the page size and all graph settings are copied.
            /// </summary>
            internal void CopyTo(SheetInfo info)
            {
                if (null != info)
                {
                    CopyPageInfo(info);
                }
            }

            /// <summary>
            /// Copies the width, height, scale and unit string, then delegates the graph-level
            /// settings.
            /// </summary>
            internal void CopyPageInfo(SheetInfo info)
            {
                info.SetSize(localSheetInfo.Width, localSheetInfo.Height, localSheetInfo.Scale, localSheetInfo.UnitStr);
                CopyGraphInfo(info);
            }

            /// <summary>
            /// Reads each setting from the staging sheet through its getters and writes it to the
            /// target, in this order: title, chart type, image limit, size, offset and the
            /// parameter object.
            /// </summary>
            internal void CopyGraphInfo(SheetInfo info)
            {
                String graphTitle;
                double fontSize;
                long fontColor;
                Point? graphTitleOffset;
                localSheetInfo.GetGraphTitle(out graphTitle, out fontSize, out fontColor, out graphTitleOffset);
                info.SetGraphTitle(graphTitle, fontSize, fontColor, graphTitleOffset);

                
                info.SetGraphType(     localSheetInfo.GetGraphType());
                info.SetGraphImageLimit( localSheetInfo.GetGraphImageLimit());

                // w and h hold the graph size first and are then reused for the graph offset.
                double w, h;
                localSheetInfo.GetGraphSize(out w, out h);
                info.SetGraphSize(w, h);

                localSheetInfo.GetGraphOffset(out w, out h);
                info.SetGraphOffset(w, h);

                // Hands over whatever parameter object the staging sheet holds; this method does
                // not copy its contents.
                info.SetParam(localSheetInfo.GetParam());
            }
        }

        protected internal class GraphWeaver_DrawSet
        {

            protected internal void CopyTo(SheetInfo info)
            {

            }
        };


        /// <summary>
        /// A command code that this class only stores and returns through SetCommand and
        /// GetCommand.
        /// </summary>
        public enum CommandID
        {
            None = 0,
            Abort,
            loadData,
            saveData,
            eraseData,
            setupGraph,
            storeGraph,
            resetupGraph,
            drawGraphAll,
            drawGraph,
            redrawGraph,
            deleteGraph,
            reflectGraph,
            drawPoint,
            deletePoint,
            redrawGraphPoint,
        };



        private GraphWeaver_FileSet DocuInfo;
        /// <summary>
        /// Never empty: the constructor adds one set and SetDataSeriesNo only accepts counts of 1
        /// or more. So the overloads without a series index can use index 0 directly.
        /// </summary>
        private List<GraphWeaver_DataSet> DataInfos;
        private GraphWeaver_PageSet PageInfo;
        private GraphWeaver_DrawSet DrawInfo;

        /// <summary>
        /// Starts as None and changes only through SetCommand.
        /// </summary>
        private CommandID commandID;

        /// <summary>
        /// Starts with a single data series, so the default-series overloads work without calling
        /// SetDataSeriesNo.
        /// </summary>
        public GraphWeaverData()
        {
            commandID = CommandID.None;
            DocuInfo = new GraphWeaver_FileSet();

            DataInfos = new List<GraphWeaver_DataSet>();
            DataInfos.Add(new GraphWeaver_DataSet());

            PageInfo = new GraphWeaver_PageSet();
            DrawInfo = new GraphWeaver_DrawSet();
        }

        public void SetCommand(CommandID id)
        {
            commandID = id;
        }
        public CommandID GetCommand()
        {
            return commandID;
        }

        /// <summary>
        /// Both arguments are typed Object. Each is used only if it has the expected runtime type;
        /// the is test is also false for null.
        /// </summary>
        public void CopyTo(Object documentInfo, Object pageInfo)
        {
            if ((null != documentInfo) && (documentInfo is DocumentInfo))
            {
                DocumentInfo docInfo = (DocumentInfo)documentInfo;
                DocuInfo.CopyTo(docInfo);
            }

            if ((null != pageInfo) && (pageInfo is SheetInfo))
            {
                SheetInfo target = (SheetInfo)pageInfo;

                int ii = 0;
                // The target's series count is set before the per-series copies, which then fill
                // slots 0, 1, 2 and so on in list order.
                target.SetSeriesNo(DataInfos.Count);
                foreach (GraphWeaver_DataSet dataInfo in DataInfos)
                {
                    dataInfo.CopyTo(ii, target);
                    ii++;
                }
                // Page and draw settings are applied after the data, and only when a SheetInfo
                // target was given.
                PageInfo.CopyTo(target);
                DrawInfo.CopyTo(target);
            }
        }


        /// <summary>
        /// Only records the three strings; they reach a DocumentInfo only through CopyTo.
        /// </summary>
        public void SetDocumentFile(String documentName, String fileFullPath, String templateFileFullPath)
        {
            DocuInfo.strDocumentName = documentName;
            DocuInfo.strFileFullPath = fileFullPath;
            DocuInfo.templateFileFullPath = templateFileFullPath;
        }

        protected internal GraphWeaver_FileSet GetDocuInfo()
        {
            return DocuInfo;
        }



        /// <summary>
        /// Returns true only when seriesNo is between 1 and 9 and differs from the current count.
        /// Example: with one series, SetDataSeriesNo(3) creates three fresh sets and returns true;
        /// calling SetDataSeriesNo(3) again returns false and keeps the existing data.
        /// </summary>
        public bool SetDataSeriesNo(int seriesNo)
        {
            bool retVal = false;
            if ((1 <= seriesNo) && (seriesNo <= GraphWeaver_DataSet.SeriesMaxNo))
            {
                if (DataInfos.Count != seriesNo)
                {
                    // All existing sets are discarded, so files or point lists assigned earlier
                    // must be set again after a resize.
                    DataInfos.Clear();
                    for (int ii = 0; (ii < seriesNo && ii < GraphWeaver_DataSet.SeriesMaxNo); ii++)
                    {
                        DataInfos.Add(new GraphWeaver_DataSet());
                    }
                    // Keeps the staging sheet's series count in step with the data list.
                    PageInfo.SetGraphSeriesNo(seriesNo);
                    retVal = true;
                }
            }
            return retVal;
        }


        /// <summary>
        /// Always targets series 0, which exists because the list is never empty.
        /// </summary>
        public void SetDataFile(String fileFullPath, GraphWeaver_DataType type)
        {
            DataInfos[0].DataType = GraphWeaver_DataInputSpec.File;
            DataInfos[0].strFileFullPath = fileFullPath;
            DataInfos[0].FileType = type;
        }

        /// <summary>
        /// A series index outside the current list is ignored silently, with no result returned.
        /// </summary>
        public void SetDataFile(int series, String fileFullPath, GraphWeaver_DataType type)
        {
            if ((0 <= series) && (series < DataInfos.Count))
            {
                DataInfos[series].DataType = GraphWeaver_DataInputSpec.File;
                DataInfos[series].strFileFullPath = fileFullPath;
                DataInfos[series].FileType = type;
            }
        }



        /// <summary>
        /// Replaces the whole set at index 0 with the caller's object; the object is stored as
        /// given, not copied.
        /// </summary>
        protected void SetDataSet(GraphWeaver_DataSet dataSet)
        {
            DataInfos[0] = dataSet;
        }
        protected void SetDataSet(int series, GraphWeaver_DataSet dataSet)
        {
            if ((0 <= series) && (series < DataInfos.Count))
            {
                DataInfos[series] = dataSet;
            }
        }

        protected GraphWeaver_DataSet GetDataSet()
        {
            return DataInfos[0];
        }
        /// <summary>
        /// Returns null for an index outside the list instead of throwing.
        /// </summary>
        protected GraphWeaver_DataSet GetDataSet(int series)
        {
            if ((0 <= series) && (series < DataInfos.Count))
            {
                return DataInfos[ series ];
            }
            return null;
        }



        /// <summary>
        /// Stores the caller's list itself, so later changes the caller makes to that list appear
        /// in what CopyTo hands to the sheet. The earlier file path is left in place.
        /// </summary>
        public void SetDataRowData(List<Point> pointList)
        {
            DataInfos[0].DataType = GraphWeaver_DataInputSpec.RowData;
            DataInfos[0].pointList = pointList;
        }


        /// <summary>
        /// Returns false, and changes nothing, when the series index is outside the list.
        /// </summary>
        public bool SetDataRowData(int series, List<Point> pointList)
        {
            if ((0 <= series) && (series < DataInfos.Count))
            {
                DataInfos[series].DataType = GraphWeaver_DataInputSpec.RowData;
                DataInfos[series].pointList = pointList;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the live list of series 0, not a copy.
        /// </summary>
        public List<Point> GetDataRowData()
        {
            return DataInfos[0].pointList;
        }

        /// <summary>
        /// Returns null for an index outside the list.
        /// </summary>
        public List<Point> GetDataRowData(int series)
        {
            if ((0 <= series) && (series < DataInfos.Count))
            {
                return DataInfos[series].pointList;
            }
            return null;
        }




        /// <summary>
        /// Forwards page name, size, scale and unit to the staging sheet; GetPageName later reads
        /// the name back.
        /// </summary>
        public void SetPage(String pageName, double width, double height, double scaling, LengthUnit unit)
        {
            PageInfo.SetPageInfo(pageName, width, height, scaling, unit);
        }

        /// <summary>
        /// The title offsets are always zero here. A null font attribute clears the title: empty
        /// text, size 0 and colour value -1.
        /// </summary>
        public void SetGraphTitle(String graphTitle, GraphWeaver_FontAttribute fontAttr)
        {
            if (null != fontAttr)
            {
                PageInfo.SetGraphTitle(graphTitle, fontAttr.fontSize, fontAttr.fontColor, 0.0, 0.0);
            }
            else
            {
                PageInfo.SetGraphTitle("", 0.0, -1, 0.0, 0.0);
            }

        }

        /// <summary>
        /// Forwards the chart kind, size and offsets unchanged to the page set.
        /// </summary>
        public void SetGraphSize(GraphType graphType, double width, double height, double widthOffset, double heightOffset)
        {
            PageInfo.SetGraphSize(graphType, width, height, widthOffset, heightOffset );
        }

        public void SetGraphImageLimit(Quadrant quadrant)
        {
            PageInfo.SetGraphImageLimit(quadrant);
        }


        /// <summary>
        /// Applies one axis pack in three steps: range and line, then title and tick detail, then
        /// arrow style. All three are keyed by the same axisSpec.
        /// </summary>
        public void SetGraphAxisPack(GraphWeaver_AxisPack pack)
        {
            // The major tick spacing comes from additionalLine1 and the minor tick count from
            // additionalLine2; every colour is packed with ToLong.
            PageInfo.SetGraphAxis(pack.axisSpec, pack.bEnable, pack.min, pack.max, pack.additionalLine1.tics, pack.additionalLine2.mTics, pack.tickness, pack.axisColor.ToLong());

            PageInfo.SetGraphAxisDetail(pack.axisSpec, pack.title, pack.titleAttr.fontSize, pack.titleAttr.fontColor.ToLong(),
                                                pack.additionalLine1.ticLength, pack.additionalLine1.ticThickness, pack.additionalLine1.ticColor.ToLong(),
                                                pack.additionalLine1.ticFontAttr.fontSize, pack.additionalLine1.ticFontAttr.fontColor.ToLong(),
                                                pack.additionalLine2.mTicLength, pack.additionalLine2.mTicThickness, pack.additionalLine2.mTicColor.ToLong());
            PageInfo.SetGraphAxisStyle(pack.axisSpec, pack.arrowStyle);
        }

        /// <summary>
        /// RGB-taking overload; the colour is packed with ToLong before being stored.
        /// </summary>
        public void SetGraphAxis(AxisSpec axisSpec, bool bEnable, double min, double max, double tics, int mTics, double thickness, RGB axisColor)
        {
            PageInfo.SetGraphAxis(axisSpec, bEnable, min, max, tics, mTics, thickness, axisColor.ToLong());
        }

        public void SetGraphAxisDetail(AxisSpec axisSpec, String title, double fontSize, RGB fontColor, double ticLength, double ticThickness, RGB ticColor, double ticFontSize, RGB ticFontColor, double mTicLength, double mTicThickness, RGB mTicColor)
        {
            PageInfo.SetGraphAxisDetail(axisSpec, title, fontSize, fontColor.ToLong(),
                                                    ticLength, ticThickness, ticColor.ToLong(),
                                                    ticFontSize, ticFontColor.ToLong(),
                                                    mTicLength, mTicThickness, mTicColor.ToLong());
        }

        /// <summary>
        /// Applies to no specific series; see the page set overload for how the series is chosen.
        /// </summary>
        public void SetGraphPoint(PointStyle style, RGB pointColor, double size, bool bConnect, RGB lineColor, double lineThickness)
        {
            PageInfo.SetGraphPoint(style, pointColor.ToLong(), size, bConnect, lineColor.ToLong(), lineThickness);
        }

        public void SetGraphPoint(int seriesNo, PointStyle style, RGB pointColor, double size, bool bConnect, RGB lineColor, double lineThickness)
        {
            PageInfo.SetGraphPoint(seriesNo, style, pointColor.ToLong(), size, bConnect, lineColor.ToLong(), lineThickness);
        }

        public void SetGraphPoint(int seriesNo, GraphWeaver_PointPack pack)
        {
            PageInfo.SetGraphPoint(seriesNo, pack);
        }

        /// <summary>
        /// Forwards to the page set, which passes enable false for this series.
        /// </summary>
        public void SetDisableGraphPoint(int seriesNo)
        {
            PageInfo.SetDisableGraphPoint(seriesNo);
        }

        /// <summary>
        /// RGB overload of the bar setter without a series index.
        /// </summary>
        public void SetGraphBar(BarStyle style, BarType barType, RGB barColor, double width)
        {
            PageInfo.SetGraphBar(style, barType, barColor.ToLong(), width);
        }

        public void SetGraphBar(int seriesNo, BarStyle style, BarType barType, RGB barColor, double width)
        {
            PageInfo.SetGraphBar(seriesNo, style, barType, barColor.ToLong(), width);
        }

        public void SetGraphBar(int seriesNo, GraphWeaver_BarPack pack)
        {
            PageInfo.SetGraphBar(seriesNo, pack);
        }

        /// <summary>
        /// Disables bars for one series; the method name is kept as spelled.
        /// </summary>
        public void SetDisableGraphBat(int seriesNo)
        {
            PageInfo.SetDisableGraphBar(seriesNo);
        }



        /// <summary>
        /// Reads the sheet name held by the page set's staging SheetInfo.
        /// </summary>
        public String GetPageName()
        {
            return PageInfo.PageName;
        }

        protected GraphWeaver_PageSet GetPageInfo()
        {
            return PageInfo;
        }

        protected GraphWeaver_DrawSet GetDrawInfo()
        {
            return DrawInfo;
        }
    }
}
