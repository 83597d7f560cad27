/*
 * Carries one graph's settings from a request into chart building: size, offset, scale and units,
 * series number, title, starting point, and the chart objects made during a load. GraphMng reads
 * Width, Height, Position, GraphSetParam, Limit and StartingPoint when it builds a chart. It then
 * stores the chart maker and that maker's parameters back here, and uses the stored maker again on
 * reload.
 */
using System;

using Sakura.GW.Lib;
using Sakura.GW.Lib.Graph;


namespace Sakura.GW.Manager
{
    public class GraphInfo
    {
        public enum GraphType
        {
            LineChart = 0,
            BarChart,
            PieChart,
            CircularAreaChart,
            MeterChart
        }

        public class TitleAttribute
        {
            public string   Title         = "";
            public double   TitleFontSize = 0;
            public long     TitleColor    = 0;  // RGB;
            public Point?   Position      = null;
        }

        public GraphType Type { get; set; }
        public ImageLimit Limit { get; set; }

        public double Width { get; set; }
        public double Height { get; set; }
        public Point position;


        public double Scale { get; set; }
        public string UnitStr { get; set; }
        public double UnitRatio { get; set; }

        public string StartingPoint { get; set; }


        // 標題屬性字段
        private  TitleAttribute Title = new TitleAttribute();

        // 圖表外層設定用結構
        IChartParamAccess   ChartOutParam;

        // Graph處理Setting用結構體
        public  ChartSetParam GraphSetParam;

        public  ChartMaker  GraphChartMaker;


        /// <summary>
        /// Defaults are zero size at the origin offset, scale and unit ratio 1.0, unit "in.",
        /// starting point "0" and a fresh ChartSetParam. Chart parameters and the maker stay null
        /// until a load supplies them.
        /// </summary>
        public  GraphInfo()
        {
            this.Width  = 0;
            this.Height = 0;

            this.position   = new Point();

            Scale   = 1.0;
            UnitStr = "in.";
            UnitRatio = 1.0;

            ChartOutParam = null;

            GraphSetParam = new ChartSetParam();

            GraphChartMaker = null;

            StartingPoint = "0";
        }

        #region GraphInterface実装
        /// <summary>
        /// Point is a value type, because Point? needs one, so reading Position yields a copy.
        /// Change the offset through SetOffset or by assigning a whole Point; for example
        /// SetOffset(10, 5) makes GetOffset return 10 and 5.
        /// </summary>
        public Point Position { get { return position;  } set { position = value;  } }

        public  void         SetSize      (double width, double height)
        {
            Width   = width;
            Height  = height;
        }

        public  void         SetScale     (double scaling, string unitStr)
        {
            Scale       = scaling;
            UnitStr     = unitStr;
        }

        public  void         SetOffset    (double widthOffset, double heightOffset)
        {
            Position = new Point(widthOffset, heightOffset);
        }

        public  void         GetOffset    (out double widthOffset, out double heightOffset)
        {
            widthOffset     = this.Position.x;
            heightOffset    = this.Position.y;
        }

        /// <summary>
        /// Series numbers of zero or below are refused with false and never reach GraphSetParam.
        /// </summary>
        public  bool         SetSeriesNo   (int SeriesNo)
        {
            if (SeriesNo > 0)
            {
                return GraphSetParam.SetSeriesNo(SeriesNo);
            }
            return false;
        }

        public  int          GetSeriesNo   ()
        {
            return GraphSetParam.GetSeriesNo();
        }

        public  void         SetTitle     (string title, double fontSize, long colorRGB, Point? position)
        {
            this.Title.Title            = title;
            this.Title.TitleFontSize    = fontSize;
            this.Title.TitleColor       = colorRGB;
            this.Title.Position         = position;
        }

        /// <summary>
        /// Returns the stored TitleAttribute object itself, so a caller that changes its fields
        /// changes this GraphInfo's title.
        /// </summary>
        public  TitleAttribute GetTitle()
        {
            return this.Title;
        }


        public  void setChartAttribute(IChartParamAccess attr)
        {
            ChartOutParam   = attr;
        }

        public  IChartParamAccess   getChartAttribute()
        {
            return ChartOutParam;
        }



        #endregion
    }
}
