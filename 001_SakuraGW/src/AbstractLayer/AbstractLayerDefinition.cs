/*
 * Value sets used by the drawing layer: arrow styles, axes, bar layout, colors, graph kinds, data
 * input and file kinds, point shapes and quadrants.
 */
namespace Sakura.GW.AbstractLayer
{
    public enum AxisArrowStyle
    {
        Head = 0,
        Heads ,
        NoHeads ,
    }

    public enum AxisSpec
    {
        AxisX = 0,
        AxisY ,
        AxisZ ,
        Circle ,
    }

    public enum BarStyle
    {
        None = 0,
        Normal ,
        Cumulative ,
        CumulativeRatio ,
    }

    /// <summary>
    /// Vertical is 1 here because None takes 0, while Lib.Graph.BarType has Vertical = 0, so
    /// casting a value from one enum to the other changes its meaning.
    /// </summary>
    public enum BarType
    {
        None = 0,
        Vertical ,
        Horizontal ,
    }

    public enum ColorIndex
    {
        None = 0,
        Transparence ,
        White ,
        Black ,
        Red ,
        Green ,
        Blue ,
        Yellow ,
        Brown ,
        Cyan ,
        Magenta ,
    }

    /// <summary>
    /// The first five values, LineChart 0 through MeterChart 4, match GraphInfo.GraphType value for
    /// value.
    /// </summary>
    public enum GraphType
    {
        LineChart = 0,
        BarChart ,
        PieChart ,
        CircularAreaChart ,
        MeterChart ,
        ExtendedChart1 ,
        ExtendedChart2 ,
        ExtendedChart3 ,
        ExtendedChart4 ,
        ExtendedChart5 ,
        ExtendedChart6 ,
        ExtendedChart7 ,
        ExtendedChart8 ,
        ExtendedChart9 ,
        ExtendedChart10 ,
    }

    public enum GraphWeaver_DataInputSpec
    {
        None = 0,
        File ,
        RowData ,
    }

    public enum GraphWeaver_DataType
    {
        None = 0,
        CsvFile ,
        BinaryFile ,
        ExtendedFile1 ,
        ExtendedFile2 ,
        ExtendedFile3 ,
        ExtendedFile4 ,
        ExtendedFile5 ,
        ExtendedFile6 ,
        ExtendedFile7 ,
        ExtendedFile8 ,
        ExtendedFile9 ,
        ExtendedFile10 ,
    }

    public enum GraphWeaver_TargetSeries
    {
        Indivisual = 0,
        ALL ,
    }

    public enum LengthUnit
    {
        mm = 0,
        inch ,
    }

    public enum PointStyle
    {
        None = 0,
        Circle ,
        Triangle ,
        Square ,
        Pentagon ,
        Hexagon ,
        Heptagon ,
        Octagon ,
        Star ,
        Cross ,
    }

    public enum Quadrant
    {
        /// <summary>
        /// QuadrantAll takes 0, so a Quadrant field left at its default means all quadrants.
        /// </summary>
        QuadrantAll = 0,
        Quadrant1 ,
        Quadrant2 ,
        Quadrant3 ,
        Quadrant4 ,
        Quadrant12 ,
        Quadrant23 ,
        Quadrant34 ,
        Quadrant14 ,
    }
}
