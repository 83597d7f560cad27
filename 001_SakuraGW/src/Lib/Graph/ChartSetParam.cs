/*
 * Holds the settings for drawing a chart: attributes for the X, Y and Z axes, plus point and bar
 * attributes for each series kept in two parallel lists. The constructor calls initialize(), which
 * sets the series count to 1 and leaves one default entry in each list. SetSeriesNo can only raise
 * the count, up to SeriesMaxNo, and appends default entries so both lists keep one entry per
 * series. The axis setters pass the axis field by ref into private helpers. SetAxisAttribute
 * clears the title and tick styling, so SetAxisAttributeDetail must be called after it.
 * Series-indexed setters ignore indexes outside 0..SeriesNo-1, and the getters return null for
 * them.
 */
using System;
using System.Collections.Generic;

namespace Sakura.GW.Lib.Graph
{
    /// <summary>
    /// Chart設定パラメータ
    /// </summary>
    public class ChartSetParam
    {
        /// <summary>シリーズ設定個数上限</summary>
        public const int SeriesMaxNo = 10;
        /// <summary>X軸属性</summary>
        public AxisAttribute axisX;
        /// <summary>Y軸属性</summary>
        public AxisAttribute axisY;
        /// <summary>Z軸属性</summary>
        public AxisAttribute axisZ;
        /// <summary>シリーズ数</summary>
        private int SeriesNo;
        /// <summary>ポイント属性(複数シリーズに対応)</summary>
        public List<PointAttribute> pointList = new List<PointAttribute>();
        /// <summary>バー属性(複数シリーズに対応)</summary>
        public List<BarAttribute> barList = new List<BarAttribute>();

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public ChartSetParam()
        {
            // Running initialize here means each list already holds one entry, so the SetPoint and
            // SetBar overloads without an index can RemoveAt(0) without failing.
            initialize();
        }

        /// <summary>
        /// 初期化。
        /// </summary>
        public void initialize()
        {
            // Resets to a single series, whatever count SetSeriesNo had raised it to before.
            SeriesNo = 1;
            // Each axis is initialized in place on the field itself, so any axis, tick or arrow
            // settings made earlier are replaced by AxisAttribute's own defaults.
            axisX.initialize();
            axisY.initialize();
            axisZ.initialize();
            // Clearing and then adding one default entry per list keeps both list counts equal to
            // SeriesNo = 1. Entries for extra series from an earlier SetSeriesNo call are
            // discarded.
            pointList.Clear();
            barList.Clear();
            PointAttribute pointDef = new PointAttribute();
            pointDef.initialize();
            pointList.Add(pointDef);
            BarAttribute barDef = new BarAttribute();
            barDef.initialize();
            barList.Add(barDef);
        }

        /// <summary>
        /// シリーズ数の設定。
        /// </summary>
        /// <param name="series">設定数</param>
        public bool SetSeriesNo(int series)
        {
            // The count can only grow. The target must be 1..SeriesMaxNo (10) and larger than the
            // current count. For example, with SeriesNo = 1, SetSeriesNo(3) passes, while
            // SetSeriesNo(1), SetSeriesNo(0) or SetSeriesNo(11) fail.
            if ((0 < series) && (series <= ChartSetParam.SeriesMaxNo) && (SeriesNo < series))
            {
                // Appends exactly the difference. Going from 1 to 3 runs the loop twice, so each
                // list ends with 3 entries and existing entries keep their settings.
                for (int i = 0; i < (series - SeriesNo); i++)
                {
                    // New entries are initialized like slot 0 in initialize().
                    PointAttribute pointDef = new PointAttribute();
                    pointDef.initialize();
                    pointList.Add(pointDef);
                    BarAttribute barDef = new BarAttribute();
                    barDef.initialize();
                    barList.Add(barDef);
                }
                // Updated only after both lists have grown, so SeriesNo matches the list counts
                // when the index checks in SetPoint, SetBar and the getters use it.
                SeriesNo = series;
                return (true);
            }
            // On failure, nothing changes. Neither SeriesNo nor the lists are touched, so reducing
            // the series count is only possible through initialize().
            return (false);
        }
        /// <summary>
        /// シリーズ数の取得。
        /// </summary>
        /// <returns>シリーズ数</returns>
        public int GetSeriesNo()
        {
            // Changes only through initialize() and a successful SetSeriesNo.
            return (SeriesNo);
        }

        /// <summary>
        /// Ｘ軸属性のセット。
        /// </summary>
        /// <param name="bEnable">軸表示可否</param>
        /// <param name="min">最小値</param>
        /// <param name="max">最大値</param>
        /// <param name="tics">目盛り間隔</param>
        /// <param name="mtics">目盛り間補助線数(0で非表示)</param>
        /// <param name="thickness">軸の太さ</param>
        /// <param name="color">軸カラー</param>
        public void SetAxisAttributeX(bool bEnable,
            double min,
            double max,
            double tics,
            Int32 mtics,
            double thickness,
            Int64 color)
        {
            // The axisX field itself is passed by ref, so the helper's assignments land on the
            // stored X axis.
            this.SetAxisAttribute(ref axisX, bEnable, min, max, tics, mtics, thickness, color);
        }

        /// <summary>
        /// Ｘ軸属性の詳細数値をセット。
        /// </summary>
        /// <param name="title">軸表示文字列</param>
        /// <param name="fontSize">軸フォントサイズ</param>
        /// <param name="fontColor">軸フォントカラー</param>
        /// <param name="ticLength">目盛り長さ</param>
        /// <param name="ticThickness">目盛り罫線の太さ</param>
        /// <param name="ticColor">目盛り罫線のカラー</param>
        /// <param name="ticFontSize">目盛り文字列フォントサイズ</param>
        /// <param name="ticFontColor">目盛り文字列フォントカラー</param>
        /// <param name="mticLength">補助目盛り長さ</param>
        /// <param name="mticThickness">補助目盛り罫線の太さ</param>
        /// <param name="mticColor">補助目盛り罫線のカラー</param>
        public void SetAxisAttributeDetailX(string title,
            double fontSize,
            Int64 fontColor,
            double ticLength,
            double ticThickness,
            Int64 ticColor,
            double ticFontSize,
            Int64 ticFontColor,
            double mticLength,
            double mticThickness,
            Int64 mticColor)
        {
            // Call this after SetAxisAttributeX, because that call resets the title and tick
            // lengths, thicknesses and font sizes set here. The tick values only apply when a
            // positive carving is stored.
            this.SetAxisAttributeDetail(ref axisX, title, fontSize, fontColor, ticLength, ticThickness, ticColor, ticFontSize, ticFontColor, mticLength, mticThickness, mticColor);
        }

        /// <summary>
        /// Ｙ軸属性のセット。
        /// </summary>
        /// <param name="bEnable">軸表示可否</param>
        /// <param name="min">最小値</param>
        /// <param name="max">最大値</param>
        /// <param name="tics">目盛り間隔</param>
        /// <param name="mtics">目盛り間補助線数(0で非表示)</param>
        /// <param name="thickness">軸の太さ</param>
        /// <param name="color">軸カラー</param>
        public void SetAxisAttributeY(bool bEnable,
            double min,
            double max,
            double tics,
            Int32 mtics,
            double thickness,
            Int64 color)
        {
            this.SetAxisAttribute(ref axisY, bEnable, min, max, tics, mtics, thickness, color);
        }

        /// <summary>
        /// Ｙ軸属性の詳細数値をセット。
        /// </summary>
        /// <param name="title">軸表示文字列</param>
        /// <param name="fontSize">軸フォントサイズ</param>
        /// <param name="fontColor">軸フォントカラー</param>
        /// <param name="ticLength">目盛り長さ</param>
        /// <param name="ticThickness">目盛り罫線の太さ</param>
        /// <param name="ticColor">目盛り罫線のカラー</param>
        /// <param name="ticFontSize">目盛り文字列フォントサイズ</param>
        /// <param name="ticFontColor">目盛り文字列フォントカラー</param>
        /// <param name="mticLength">補助目盛り長さ</param>
        /// <param name="mticThickness">補助目盛り罫線の太さ</param>
        /// <param name="mticColor">補助目盛り罫線のカラー</param>
        public void SetAxisAttributeDetailY(string title,
            double fontSize,
            Int64 fontColor,
            double ticLength,
            double ticThickness,
            Int64 ticColor,
            double ticFontSize,
            Int64 ticFontColor,
            double mticLength,
            double mticThickness,
            Int64 mticColor)
        {
            this.SetAxisAttributeDetail(ref axisY, title, fontSize, fontColor, ticLength, ticThickness, ticColor, ticFontSize, ticFontColor, mticLength, mticThickness, mticColor);
        }

        /// <summary>
        /// Ｚ軸属性のセット。
        /// </summary>
        /// <param name="bEnable">軸表示可否</param>
        /// <param name="min">最小値</param>
        /// <param name="max">最大値</param>
        /// <param name="tics">目盛り間隔</param>
        /// <param name="mtics">目盛り間補助線数(0で非表示)</param>
        /// <param name="thickness">軸の太さ</param>
        /// <param name="color">軸カラー</param>
        public void SetAxisAttributeZ(bool bEnable,
            double min,
            double max,
            double tics,
            Int32 mtics,
            double thickness,
            Int64 color)
        {
            // The Z axis follows the same pattern as X and Y. The axis must be enabled with a
            // positive tics value before its detail call changes any tick fields.
            this.SetAxisAttribute(ref axisZ, bEnable, min, max, tics, mtics, thickness, color);
        }

        /// <summary>
        /// Ｚ軸属性の詳細数値をセット。
        /// </summary>
        /// <param name="title">軸表示文字列</param>
        /// <param name="fontSize">軸フォントサイズ</param>
        /// <param name="fontColor">軸フォントカラー</param>
        /// <param name="ticLength">目盛り長さ</param>
        /// <param name="ticThickness">目盛り罫線の太さ</param>
        /// <param name="ticColor">目盛り罫線のカラー</param>
        /// <param name="ticFontSize">目盛り文字列フォントサイズ</param>
        /// <param name="ticFontColor">目盛り文字列フォントカラー</param>
        /// <param name="mticLength">補助目盛り長さ</param>
        /// <param name="mticThickness">補助目盛り罫線の太さ</param>
        /// <param name="mticColor">補助目盛り罫線のカラー</param>
        public void SetAxisAttributeDetailZ(string title,
            double fontSize,
            Int64 fontColor,
            double ticLength,
            double ticThickness,
            Int64 ticColor,
            double ticFontSize,
            Int64 ticFontColor,
            double mticLength,
            double mticThickness,
            Int64 mticColor)
        {
            this.SetAxisAttributeDetail(ref axisZ, title, fontSize, fontColor, ticLength, ticThickness, ticColor, ticFontSize, ticFontColor, mticLength, mticThickness, mticColor);
        }

        /// <summary>
        /// 軸属性のセット。
        /// </summary>
        /// <param name="axis">軸属性</param>
        /// <param name="bEnable">軸表示可否</param>
        /// <param name="min">最小値</param>
        /// <param name="max">最大値</param>
        /// <param name="tics">目盛り間隔</param>
        /// <param name="mtics">目盛り間補助線数(0で非表示)</param>
        /// <param name="thickness">軸の太さ</param>
        /// <param name="color">軸カラー</param>
        private void SetAxisAttribute(ref AxisAttribute axis,
            bool bEnable,
            double min,
            double max,
            double tics,
            Int32 mtics,
            double thickness,
            Int64 color)
        {
            // Every call overwrites use, color, min, max and thickness, and blanks the title,
            // title size and title color. A later SetAxisAttributeDetail call is needed to restore
            // them.
            axis.use = bEnable;
            axis.title = "";
            axis.titlesize = 0.0;
            axis.titlecolor = 0;
            axis.color = color;
            axis.min = min;
            axis.max = max;
            axis.thickness = thickness;
            // Both tick sets start switched off and are switched back on only below. A disabled
            // axis or a non-positive tics value therefore leaves no ticks in use.
            axis.additional1.use = false;
            axis.additional2.use = false;
            // When bEnable is false, min, max, color and thickness are still stored, but no tick
            // settings are written.
            if (axis.use)
            {
                // With tics <= 0, carving and division are not assigned here and keep whatever
                // values they held before. This matters because SetAxisAttributeDetail checks
                // carving, not the use flags.
                if (0 < tics)
                {
                    axis.carving = tics;
                    axis.additional1.use = true;
                    // Default major-tick look: length 5.0, thickness 0.5, the axis color, and font
                    // size 2.5. SetAxisAttributeDetail can override these values.
                    axis.additional1.length = 5.0;
                    axis.additional1.thickness = 0.5;
                    axis.additional1.color = color;
                    axis.additional1.fontsize = 2.5;
                    // Minor ticks are considered only inside the tics > 0 branch. For example,
                    // tics = 10 with mtics = 4 enables both sets, while tics = 0 with mtics = 4
                    // enables neither.
                    if (mtics > 0)
                    {
                        axis.division = mtics;
                        axis.additional2.use = true;
                        axis.additional2.length = 2.5;
                        axis.additional2.thickness = 0.25;
                        axis.additional2.color = color;
                        axis.additional2.fontsize = 1.0;
                    }
                }
            }
        }
        /// <summary>
        /// 軸属性の詳細数値をセット。
        /// </summary>
        /// <param name="axis">軸属性</param>
        /// <param name="title">軸表示文字列</param>
        /// <param name="fontSize">軸フォントサイズ</param>
        /// <param name="fontColor">軸フォントカラー</param>
        /// <param name="ticLength">目盛り長さ</param>
        /// <param name="ticThickness">目盛り罫線の太さ</param>
        /// <param name="ticColor">目盛り罫線のカラー</param>
        /// <param name="ticFontSize">目盛り文字列フォントサイズ</param>
        /// <param name="ticFontColor">目盛り文字列フォントカラー</param>
        /// <param name="mticLength">補助目盛り長さ</param>
        /// <param name="mticThickness">補助目盛り罫線の太さ</param>
        /// <param name="mticColor">補助目盛り罫線のカラー</param>
        private void SetAxisAttributeDetail(ref AxisAttribute axis,
            string title,
            double fontSize,
            Int64 fontColor,
            double ticLength,
            double ticThickness,
            Int64 ticColor,
            double ticFontSize,
            Int64 ticFontColor,
            double mticLength,
            double mticThickness,
            Int64 mticColor)
        {
            // Title, title size and title color are always applied, even if the axis is disabled
            // or has no ticks.
            axis.title = title;
            axis.titlesize = fontSize;
            axis.titlecolor = fontColor;
            // The tick values are applied only when a positive carving is stored, either from this
            // axis's last SetAxisAttribute call with tics > 0 or from an earlier one. Otherwise
            // the tick arguments are ignored.
            if (0 < axis.carving)
            {
                axis.additional1.length = ticLength;
                axis.additional1.thickness = ticThickness;
                axis.additional1.color = ticColor;
                // fontcolor is assigned only here. SetAxisAttribute sets the tick font size but
                // never the tick font color.
                axis.additional1.fontcolor = ticFontColor;
                axis.additional1.fontsize = ticFontSize;
                // Minor-tick values likewise need a positive division. With mtics = 0 on the last
                // call, division keeps its earlier value, so this check can still pass.
                if (0 < axis.division)
                {
                    axis.additional2.length = mticLength;
                    axis.additional2.thickness = mticThickness;
                    axis.additional2.color = mticColor;
                    // Minor ticks reuse the major tick font color and size, because this method
                    // takes no separate font parameters for them.
                    axis.additional2.fontcolor = ticFontColor;
                    axis.additional2.fontsize = ticFontSize;
                }
            }
        }

        /// <summary>
        /// Ｘ軸のスタイルを設定。
        /// </summary>
        /// <param name="style">両矢印につける矢じり</param>
        public void SetAxisStyleX(ARROWSTYLE style)
        {
            // Only arrowStyle changes. SetAxisAttribute and SetAxisAttributeDetail never assign
            // it, so this call can come before or after them.
            this.SetAxisStyle(ref axisX, style);
        }

        /// <summary>
        /// Ｙ軸のスタイルを設定。
        /// </summary>
        /// <param name="style">両矢印につける矢じり</param>
        public void SetAxisStyleY(ARROWSTYLE style)
        {
            this.SetAxisStyle(ref axisY, style);
        }

        /// <summary>
        /// Ｚ軸のスタイルを設定。
        /// </summary>
        /// <param name="style">両矢印につける矢じり</param>
        public void SetAxisStyleZ(ARROWSTYLE style)
        {
            this.SetAxisStyle(ref axisZ, style);
        }

        /// <summary>
        /// 軸のスタイルを設定。
        /// </summary>
        /// <param name="axis">軸属性</param>
        /// <param name="style">両矢印につける矢じり</param>
        public void SetAxisStyle(ref AxisAttribute axis, ARROWSTYLE style)
        {
            // Public and takes the axis by ref, so a caller can apply a style to any AxisAttribute
            // variable, not only the three fields held here.
            axis.arrowStyle = style;
        }

        /// <summary>
        /// ポイントのセット。
        /// </summary>
        /// <param name="bSetPoint">表示可否</param>
        /// <param name="shape">形状</param>
        /// <param name="colorRGB">カラー</param>
        /// <param name="size">サイズ</param>
        /// <param name="bConnectPoint">線で結ぶか</param>
        /// <param name="lineRGB">線の色</param>
        /// <param name="lineThick">線の太さ</param>
        public void SetPoint(bool bSetPoint, POINTSHAPE shape, Int64 colorRGB, double size, bool bConnectPoint, Int64 lineRGB, double lineThick)
        {
            // The entry is rebuilt from initialize() defaults rather than edited. Any
            // PointAttribute field not covered by the parameters reverts to its default instead of
            // keeping slot 0's earlier value.
            PointAttribute point = new PointAttribute();
            point.initialize();
            point.use = bSetPoint;
            point.color = colorRGB;
            point.shape = shape;
            point.size = size;
            point.lineUse = bConnectPoint;
            point.lineColor = lineRGB;
            point.lineThickness = lineThick;
            // Only slot 0 is affected, and there is no index check. This relies on the list being
            // non-empty, which initialize() ensures as long as callers have not emptied the public
            // list.
            pointList.RemoveAt(0);
            pointList.Insert(0, point);
        }

        /// <summary>
        /// ポイントのセット。
        /// </summary>
        /// <param name="bSetPoint">表示可否</param>
        /// <param name="seriesNo">更新対象シリーズ番号</param>
        /// <param name="shape">形状</param>
        /// <param name="colorRGB">カラー</param>
        /// <param name="size">サイズ</param>
        /// <param name="bConnectPoint">線で結ぶか</param>
        /// <param name="lineRGB">線の色</param>
        /// <param name="lineThick">線の太さ</param>
        public void SetPoint(bool bSetPoint, Int32 seriesNo, POINTSHAPE shape, Int64 colorRGB, double size, bool bConnectPoint, Int64 lineRGB, double lineThick)
        {
            // Valid indexes are 0..SeriesNo-1. For example, with SeriesNo = 3, index 2 replaces
            // the third entry, while index 3 or -1 is ignored without any signal to the caller.
            if ((0 <= seriesNo) && (seriesNo < SeriesNo))
            {
                PointAttribute point = new PointAttribute();
                point.initialize();
                point.use = bSetPoint;
                point.color = colorRGB;
                point.shape = shape;
                point.size = size;
                point.lineUse = bConnectPoint;
                point.lineColor = lineRGB;
                point.lineThickness = lineThick;
                // Removing and then inserting at the same index keeps the list order and count, so
                // the point entries stay aligned with the bar entries by series.
                pointList.RemoveAt(seriesNo);
                pointList.Insert(seriesNo, point);
            }
        }

        /// <summary>
        /// バーのセット。
        /// </summary>
        /// <param name="bSet">表示可否</param>
        /// <param name="style">スタイル</param>
        /// <param name="type">タイプ</param>
        /// <param name="colorRGB">カラー</param>
        /// <param name="width">幅</param>
        public void SetBar(bool bSet, BarStyle style, BarType type, Int64 colorRGB, double width)
        {
            // Like SetPoint, this builds a fresh default BarAttribute, so bar fields without a
            // parameter are reset rather than kept.
            BarAttribute bar = new BarAttribute();
            bar.initialize();
            bar.use = bSet;
            bar.color = colorRGB;
            bar.style = style;
            bar.type = type;
            bar.width = width;
            // Replaces slot 0 without a range check and relies on barList holding at least one
            // entry.
            barList.RemoveAt(0);
            barList.Insert(0, bar);
        }

        /// <summary>
        /// バーのセット。
        /// </summary>
        /// <param name="bSet">表示可否</param>
        /// <param name="seriesNo">更新対象シリーズ番号</param>
        /// <param name="style">スタイル</param>
        /// <param name="type">タイプ</param>
        /// <param name="colorRGB">カラー</param>
        /// <param name="width">幅</param>
        public void SetBar(bool bSet, Int32 seriesNo, BarStyle style, BarType type, Int64 colorRGB, double width)
        {
            // Same bounds as the indexed SetPoint. For example, with SeriesNo = 2, index 1 is
            // updated and index 2 is silently skipped.
            if ((0 <= seriesNo) && (seriesNo < SeriesNo))
            {
                BarAttribute bar = new BarAttribute();
                bar.initialize();
                bar.use = bSet;
                bar.color = colorRGB;
                bar.style = style;
                bar.type = type;
                bar.width = width;
                // Remove-then-insert at one index keeps barList's count equal to SeriesNo.
                barList.RemoveAt(seriesNo);
                barList.Insert(seriesNo, bar);
            }
        }

        /// <summary>
        /// Ｘ軸属性の取得。
        /// </summary>
        /// <returns>Ｘ軸属性</returns>
        public AxisAttribute GetAxisAttributeX()
        {
            // Returns what the axisX field currently holds, as shaped by the last initialize,
            // SetAxisAttribute, SetAxisAttributeDetail and SetAxisStyle calls.
            return (axisX);
        }
        /// <summary>
        /// Ｙ軸属性の取得。
        /// </summary>
        /// <returns>Ｙ軸属性</returns>
        public AxisAttribute GetAxisAttributeY()
        {
            return (axisY);
        }
        /// <summary>
        /// Ｚ軸属性の取得。
        /// </summary>
        /// <returns>Ｚ軸属性</returns>
        public AxisAttribute GetAxisAttributeZ()
        {
            return (axisZ);
        }

        /// <summary>
        /// ポイント属性リストの取得。
        /// </summary>
        /// <returns>ポイント属性リスト</returns>
        public List<PointAttribute> GetPointAttributeList()
        {
            // Returns the same list instance held in pointList. A caller that adds or removes
            // entries changes the count that SeriesNo and the index checks assume.
            return (pointList);
        }
        /// <summary>
        /// ポイント属性の取得。
        /// </summary>
        /// <param name="seriesNo">シリーズ番号</param>
        /// <returns>ポイント属性</returns>
        public PointAttribute? GetPointAttribute(int seriesNo)
        {
            // The check uses SeriesNo, not the list count, so an out-of-range index yields null
            // instead of an exception.
            if ((0 <= seriesNo) && (seriesNo < SeriesNo))
            {
                return (pointList[seriesNo]);
            }
            return (null);
        }

        /// <summary>
        /// バー属性リストの取得。
        /// </summary>
        /// <returns>バー属性リスト</returns>
        public List<BarAttribute> GetBarAttributeList()
        {
            // Returns the barList instance itself, with the same caveat as the point list about
            // keeping its count equal to SeriesNo.
            return (barList);
        }
        /// <summary>
        /// バー属性の取得。
        /// </summary>
        /// <returns>バー属性</returns>
        public BarAttribute? GetBarAttribute(int seriesNo)
        {
            // Same bounds as GetPointAttribute. For example, with SeriesNo = 1, only index 0
            // returns an entry, and any other index returns null.
            if ((0 <= seriesNo) && (seriesNo < SeriesNo))
            {
                return (barList[seriesNo]);
            }
            return (null);
        }
    }
}
