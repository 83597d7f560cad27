/*
 * Each test checks a round trip through the CSV store or a chart command. The CSV theory writes
 * points with CsvData and reads them back through a second instance with the same environment,
 * under a changed thread culture. The chart tests build a request with Charts.Request, configure
 * and disable one series, run commands through Session.Do, and count the resulting shapes by their
 * cells.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using Sakura.GW.AbstractLayer;
using Sakura.GW.Lib;
using Sakura.GW.Lib.Data;
using Xunit;
using Cmd = Sakura.GW.AbstractLayer.GraphWeaverData.CommandID;

namespace Tests
{
    /// <summary>
    /// The CSV store and the chart makers, through GraphWeaverMng on the Visio stand-in or, for the
    /// CSV settings that only the data class offers, through CsvData as DataMng calls it.
    /// </summary>
    public class ChartTests
    {
        [Theory]
        [InlineData(CsvData.CSV_ENV_DATAORDER.series, '\t', "")]
        [InlineData(CsvData.CSV_ENV_DATAORDER.paralell, ';', "")]
        [InlineData(CsvData.CSV_ENV_DATAORDER.series, ',', "de-DE")]
        public void StoredPointsReadBackWithTheSameSettings(CsvData.CSV_ENV_DATAORDER order, char delimiter, string culture)
        {
            // The culture is saved so the finally block can restore it; otherwise later tests on
            // this thread would parse numbers under de-DE. An empty name gives the invariant
            // culture.
            CultureInfo before = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
            try
            {
                string dir = Charts.Folder();
                // The values include fractions and a negative. In the de-DE row, the comma
                // delimiter matches the culture's decimal separator.
                List<Point> points = DrawTests.Points(1.5, 20.25, -3, 0.125);
                CsvData.CSV_ENVIRONMENT env = new CsvData.CSV_ENVIRONMENT { dataOrder = order, delimiter = new[] { delimiter }, elementNum = 2 };
                CsvData store = new CsvData();
                store.setEnvironment(env);
                store.SetLocation("a.csv", dir);
                store.setData(points);
                Assert.Equal(DataError.NoError, store.Store());

                // A separate instance with the same environment reads the file, so the comparison
                // checks what was written rather than what the storing instance still holds.
                CsvData load = new CsvData();
                load.setEnvironment(env);
                load.SetLocation("a.csv", dir);
                load.SetLimit(1000);
                DataWrapper read = load.Get();
                Assert.Equal(DataError.NoError, read.result);
                // The whole list must match in order, so a lost, added or reordered point fails
                // here.
                Assert.Equal(points, read.GetPointList());
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = before;
            }
        }

        [Theory]
        [InlineData(BarType.Vertical)]
        [InlineData(BarType.Horizontal)]
        public void RedrawGraphPointMovesTheBarsBesideAHiddenSeries(BarType type)
        {
            using (Session s = new Session())
            {
                GraphWeaverData data = Charts.Request(GraphType.BarChart, "Output1", "", "");
                data.SetGraphBar(0, new GraphWeaver_BarPack { width = 4, type = type, barColor = new RGB(ColorIndex.Red) });
                // Only series 0 is given a bar style, and series 1 is disabled.
                data.SetDisableGraphBat(1);
                data.SetDataRowData(0, DrawTests.Points(2, 1, 4, 2));
                data.SetDataRowData(1, DrawTests.Points(6, 1, 8, 2));
                Assert.Equal(ErrorID.NoError, s.Do(data, Cmd.drawGraphAll));
                // Two filled shapes means series 1 draws no bars of its own.
                Assert.Equal(2, s.Shapes().Count(x => x.Cells.ContainsKey("FillForegnd")));

                // Series 0 now takes the X values of the hidden series, and the test requires that
                // redrawing points reports no error.
                data.SetDataRowData(0, DrawTests.Points(6, 1, 8, 2));
                Assert.Equal(ErrorID.NoError, s.Do(data, Cmd.redrawGraphPoint));
            }
        }

        [Theory]
        [InlineData(BarType.Vertical)]
        [InlineData(BarType.Horizontal)]
        public void StackedPercentageBarsAfterAHiddenSeriesKeepTheirOwnColour(BarType type)
        {
            using (Session s = new Session())
            {
                GraphWeaverData data = Charts.Request(GraphType.BarChart, "Output1", "", "", "");
                for (int i = 0; i < 3; i++)
                {
                    // Each series gets its own colour offset from red, and all use the
                    // cumulative-ratio style.
                    data.SetGraphBar(i, new GraphWeaver_BarPack { width = 4, style = BarStyle.CumulativeRatio, type = type, barColor = new RGB(ColorIndex.Red + i) });
                    data.SetDataRowData(i, DrawTests.Points(10 * (i + 1), 1, 10 * (i + 1), 2));
                }
                data.SetDisableGraphBat(1);
                Assert.Equal(ErrorID.NoError, s.Do(data, Cmd.drawGraphAll));

                // This collects the fill formula of every filled shape.
                List<string> fills = s.Shapes().Where(x => x.Cells.ContainsKey("FillForegnd")).Select(x => x.Cells["FillForegnd"]).ToList();
                Assert.Equal(4, fills.Count);
                // With series 1 disabled, four fills remain, two from each visible series. They
                // are red for series 0 and blue for series 2, so series 2 keeps its own colour
                // rather than shifting to series 1's.
                Assert.Equal(2, fills.Count(x => x.Contains("RGB(255,0,0)")));
                Assert.Equal(2, fills.Count(x => x.Contains("RGB(0,0,255)")));
            }
        }

        [Fact]
        public void SeriesWithoutLinesOrPointsLeaveTheNextSeriesAllItsLines()
        {
            using (Session s = new Session())
            {
                GraphWeaverData data = Charts.Request(GraphType.LineChart, "Output1", "", "", "");
                data.SetGraphPoint(0, new GraphWeaver_PointPack { style = PointStyle.Square, size = 2, pointColor = new RGB(ColorIndex.Blue) });
                data.SetDataRowData(0, DrawTests.Points(2, 20, 4, 40));
                // Series 0 has a point style, and series 1 has its points disabled.
                data.SetDisableGraphPoint(1);
                data.SetDataRowData(1, DrawTests.Points(2, 40, 4, 40));
                // The last point lies beyond the X axis, so its line is left out until it moves in.
                data.SetDataRowData(2, DrawTests.Points(2, 60, 4, 60, 6, 60, 20, 60));
                Assert.Equal(ErrorID.NoError, s.Do(data, Cmd.drawGraphAll));
                // Only series 2 adds lines here, two of them joining its first three points, whose
                // BeginX holds a '!'.
                Assert.Equal(2, s.Shapes().Count(x => x.Is("StraightLine") && x.Cells["BeginX"].Contains("!")));

                // Moving the last point within range should add its line once both redraw commands
                // have run.
                data.SetDataRowData(2, DrawTests.Points(2, 60, 4, 60, 6, 60, 8, 60));
                Assert.Equal(ErrorID.NoError, s.Do(data, Cmd.redrawGraphPoint));
                Assert.Equal(ErrorID.NoError, s.Do(data, Cmd.redrawGraph));
                // Three lines now join all four of series 2's points.
                Assert.Equal(3, s.Shapes().Count(x => x.Is("StraightLine") && x.Cells["BeginX"].Contains("!")));
            }
        }
    }
}
