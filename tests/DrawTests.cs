/*
 * Runs the library's drawing jobs end to end: each test opens a Session, sends GraphWeaverData
 * requests with a command through s.Do and checks the ErrorID it answers, then lists the page with
 * s.Shapes and checks the resulting shapes by master name, cells and position in millimetres.
 * Series come either from CSV files written with Charts or directly from Points through
 * SetDataRowData. Other tests cover document and page handling through s.Mng, quitting the
 * application, and two calls made directly on VisioAddInLib_draw. The Session is disposed at the
 * end of each test except the quit test, which stops the manager itself.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Sakura.GW.AbstractLayer;
using Sakura.GW.AbstractLayer.Draw;
using Sakura.GW.Lib;
using Sakura.GW.Visio.Draw;
using Xunit;
using Visio = Microsoft.Office.Interop.Visio;
using Cmd = Sakura.GW.AbstractLayer.GraphWeaverData.CommandID;

namespace Tests
{
    /// <summary>
    /// The library's jobs through GraphWeaverMng on the Visio stand-in.
    /// </summary>
    public class DrawTests
    {
        /// <summary>
        /// Pairs the values as x,y with z set to 0, so it expects an even count; Points(2, 20, -2,
        /// -20) gives (2,20,0) and (-2,-20,0).
        /// </summary>
        internal static List<Point> Points(params double[] xy)
        {
            List<Point> points = new List<Point>();
            for (int i = 0; i < xy.Length; i += 2)
            {
                points.Add(new Point(xy[i], xy[i + 1], 0));
            }
            return points;
        }

        [Fact]
        public void LineChartDrawsTitleAxesTicksPointsAndGluedLines()
        {
            using (Session s = new Session())
            {
                string dir = Charts.Folder();
                // Series a has three rows and b two: five points, with two connecting lines inside
                // a and one inside b.
                GraphWeaverData data = Charts.Request(GraphType.LineChart, "Output1",
                    Charts.Csv(dir, "a.csv", "2,20", "4,40", "6,60"), Charts.Csv(dir, "b.csv", "2,80", "8,40"));
                // Stars for the second series: their master's name has a space.
                data.SetGraphPoint(1, new GraphWeaver_PointPack { style = PointStyle.Star, size = 2, pointColor = new RGB(ColorIndex.Blue), bConnect = true, lineColor = new RGB(ColorIndex.Black), lineTickness = 0.3 });
                Assert.Equal(ErrorID.NoError, s.Do(data, Cmd.drawGraphAll));
                // Recalculation is no longer deferred once drawing is done.
                Assert.Equal(0, s.App.DeferRecalc);

                List<Listed> shapes = s.Shapes();
                Assert.Contains(shapes, x => x.Text == "Title");
                Assert.Equal(2, shapes.Count(x => x.Cells.ContainsKey("EndArrow")));
                // Lines whose BeginX holds no '!' are not glued to another shape, which separates
                // them from the connecting lines checked below.
                Assert.Equal(10, shapes.Count(x => x.Is("StraightLine") && !x.Cells["BeginX"].Contains("!")));
                // Points are listed in drawing order: a's three circles, then b's two stars, so
                // points[1] is row 4,40 and points[4] is row 8,40.
                List<Listed> points = shapes.Where(x => x.Is("Circle") || x.Is("Star 5")).ToList();
                Assert.Equal(5, points.Count);
                Listed.AtTicks(shapes, points[1], "4", "40");
                Listed.AtTicks(shapes, points[4], "8", "40");
                List<Listed> glued = shapes.Where(x => x.Is("StraightLine") && x.Cells["BeginX"].Contains("!")).ToList();
                Assert.Equal(3, glued.Count);
                // Each glued end refers to its point shape by name, in quotes followed by '!'.
                Assert.Contains("'" + points[0].Name + "'!", glued[0].Cells["BeginX"]);
                Assert.Contains("'" + points[1].Name + "'!", glued[0].Cells["EndX"]);
                Assert.Contains("'" + points[3].Name + "'!", glued[2].Cells["BeginX"]);
                Assert.Contains("'" + points[4].Name + "'!", glued[2].Cells["EndX"]);
            }
        }

        [Fact]
        public void BarChartDrawsOneBarPerValueSizedFromTheValue()
        {
            using (Session s = new Session())
            {
                string dir = Charts.Folder();
                // Bars take their value from the first CSV column: 20, 40, 60 for a and 40, 80 for
                // b, as listed in values below.
                Assert.Equal(ErrorID.NoError, s.Do(Charts.Request(GraphType.BarChart, "Output1",
                    Charts.Csv(dir, "a.csv", "20,1", "40,2", "60,3"), Charts.Csv(dir, "b.csv", "40,1", "80,2")), Cmd.drawGraphAll));

                List<Listed> shapes = s.Shapes();
                List<Listed> bars = shapes.Where(x => x.Cells.ContainsKey("FillForegnd")).ToList();
                string[] values = { "20", "40", "60", "40", "80" };
                Assert.Equal(values.Length, bars.Count);
                for (int i = 0; i < bars.Count; i++)
                {
                    // Every bar is 4 mm wide, the width Charts sets in each bar pack.
                    Assert.Equal(4, bars[i].Mm("Width"));
                    // Each bar's height must match, to six decimals, the vertical gap from its own
                    // PinY to the PinY of the label that shows its value.
                    Assert.Equal(Listed.Label(shapes, values[i]).Mm("PinY") - bars[i].Mm("PinY"), bars[i].Mm("Height"), 6);
                    // The first three bars belong to series 0 and the last two to series 1, whose
                    // colours differ by one ColorIndex step.
                    Assert.Contains(i < 3 ? "RGB(255,0,0)" : "RGB(0,255,0)", bars[i].Cells["FillForegnd"]);
                }
            }
        }

        [Fact]
        public void RedrawGraphPointMovesTheSamePointShapesToTheNewRows()
        {
            using (Session s = new Session())
            {
                // Two empty file names only set the series count; the rows are then given directly
                // with SetDataRowData.
                GraphWeaverData data = Charts.Request(GraphType.LineChart, "Output1", "", "");
                data.SetDataRowData(0, Points(2, 20));
                data.SetDataRowData(1, Points(4, 40));
                Assert.Equal(ErrorID.NoError, s.Do(data, Cmd.drawGraphAll));
                // Shape ids from the first draw, kept to prove that the redraw moves existing
                // shapes instead of drawing new ones.
                int[] ids = s.Shapes().Where(x => x.Is("Circle")).Select(x => x.Id).ToArray();

                data.SetDataRowData(0, Points(6, 60));
                data.SetDataRowData(1, Points(8, 80));
                Assert.Equal(ErrorID.NoError, s.Do(data, Cmd.redrawGraphPoint));

                List<Listed> shapes = s.Shapes();
                List<Listed> points = shapes.Where(x => x.Is("Circle")).ToList();
                // The same ids in the same order mean no point was deleted and drawn again.
                Assert.Equal(ids, points.Select(x => x.Id).ToArray());
                Listed.AtTicks(shapes, points[0], "6", "60");
                Listed.AtTicks(shapes, points[1], "8", "80");
            }
        }

        [Fact]
        public void AbortWhileADrawRunsAnswersProcAbortAndFreesTheSheet()
        {
            using (Session s = new Session())
            {
                string dir = Charts.Folder();
                // 999 rows per series, with x from 0 to 9 and y from 0 to 99, keep every point
                // inside the axes while making the draw long enough to abort.
                string[] rows = Enumerable.Range(0, 999).Select(i => (i % 10) + "," + (i % 100)).ToArray();
                GraphWeaverData data = Charts.Request(GraphType.LineChart, "Output1",
                    Charts.Csv(dir, "a.csv", rows), Charts.Csv(dir, "b.csv", rows));
                data.SetCommand(Cmd.drawGraphAll);
                // DoCommand only starts the draw here; the test goes on while the draw runs.
                Assert.True(s.Mng.DoCommand(s.Doc, data));
                // The draw has begun once its first shape is on the page; it takes far longer to end.
                Visio.Shapes shapes = s.App.ActiveDocument.Pages["Output1"].Shapes;
                Assert.True(SpinWait.SpinUntil(() => shapes.get_ItemFromID(1) != null, 10000));
                // Abort is sent through s.Do while the draw is still running, and the answer is
                // ProcAbort.
                Assert.Equal(ErrorID.ProcAbort, s.Do(data, Cmd.Abort));
                // The aborted draw no longer holds the sheet.
                Assert.Equal(ErrorID.NoError, s.Do(data, Cmd.deleteGraph));
            }
        }

        [Fact]
        public void DeleteGraphEmptiesThePageAndTheBuiltChartDrawsAgain()
        {
            using (Session s = new Session())
            {
                string dir = Charts.Folder();
                GraphWeaverData data = Charts.Request(GraphType.LineChart, "Output1",
                    Charts.Csv(dir, "a.csv", "2,20", "4,40", "6,60"), Charts.Csv(dir, "b.csv", "2,80", "8,40"));
                Assert.Equal(ErrorID.NoError, s.Do(data, Cmd.drawGraphAll));
                // The shape count of a full draw, which the later drawGraph and redrawGraph must
                // match.
                int drawn = s.Shapes().Count;
                // A page added later is the one shown; the graph's page is cleared all the same.
                string other = "Output2";
                Assert.True(s.Mng.createPage(s.Doc, ref other));

                // deleteGraph, drawGraph, redrawGraph, deletePoint and drawPoint each succeed on
                // the sheet the first draw built, with no new request data.
                Assert.Equal(ErrorID.NoError, s.Do(data, Cmd.deleteGraph));
                Assert.Empty(s.Shapes());
                Assert.Equal(ErrorID.NoError, s.Do(data, Cmd.drawGraph));
                Assert.Equal(drawn, s.Shapes().Count);
                Assert.Equal(ErrorID.NoError, s.Do(data, Cmd.redrawGraph));
                Assert.Equal(drawn, s.Shapes().Count);
                Assert.Equal(ErrorID.NoError, s.Do(data, Cmd.deletePoint));
                Assert.DoesNotContain(s.Shapes(), x => x.Is("Circle"));
                Assert.Equal(ErrorID.NoError, s.Do(data, Cmd.drawPoint));
                // Both series here use the circle points from Charts, so all five rows come back
                // as circles.
                Assert.Equal(5, s.Shapes().Count(x => x.Is("Circle")));
            }
        }

        [Fact]
        public void EraseDataDeletesTheLoadedSeriesFiles()
        {
            using (Session s = new Session())
            {
                string dir = Charts.Folder();
                GraphWeaverData data = Charts.Request(GraphType.LineChart, "Output1",
                    Charts.Csv(dir, "a.csv", "2,20"), Charts.Csv(dir, "b.csv", "4,40"));
                Assert.Equal(ErrorID.NoError, s.Do(data, Cmd.loadData));
                // eraseData follows loadData and removes both CSV files, leaving the folder empty.
                Assert.Equal(ErrorID.NoError, s.Do(data, Cmd.eraseData));
                Assert.Empty(Directory.GetFiles(dir));
            }
        }

        [Fact]
        public void DocumentsAndPagesAreTakenOverOpenedClosedAndDeleted()
        {
            using (Session s = new Session())
            {
                string name = "", path = "";
                long first = -1, second = -1;
                // Taking over the same document twice gives the same handle, equal to s.Doc.
                Assert.True(s.Mng.takeoverDocument(s.App.ActiveDocument, ref name, ref path, ref first));
                Assert.True(s.Mng.takeoverDocument(s.App.ActiveDocument, ref name, ref path, ref second));
                Assert.Equal(s.Doc, first);
                Assert.Equal(first, second);
                Assert.True(s.Mng.takeoverPage(s.Doc, "Page-1"));

                string file = Path.Combine(Charts.Folder(), "saved.vsd");
                Assert.True(s.Mng.saveDocument(s.Doc, file));
                Assert.True(s.Mng.closeDocument(s.Doc));
                // AlertResponse is back at 0 after the close.
                Assert.Equal(0, s.App.AlertResponse);
                // A second close of the same handle fails.
                Assert.False(s.Mng.closeDocument(s.Doc));

                string docName = "";
                long opened = -1;
                // Opening gives a new handle, and the name comes back without its folder.
                Assert.True(s.Mng.openDocument(file, ref docName, ref opened));
                Assert.Equal("saved.vsd", docName);
                Assert.True(s.Mng.takeoverPage(opened, "Output1"));
                GraphWeaverData data = Charts.Request(GraphType.LineChart, "Output1", "");
                Assert.True(s.Mng.deletePage(opened, "Output1"));
                // Once the page is deleted, a request for it is refused and DoCommand returns
                // false.
                Assert.False(s.Mng.DoCommand(opened, data));
                Assert.Null(s.App.ActiveDocument.Pages["Output1"]);

                // deleteDocument removes the saved file; afterwards the opened handle can no
                // longer be closed.
                Assert.True(s.Mng.deleteDocument(file));
                Assert.False(File.Exists(file));
                Assert.False(s.Mng.closeDocument(opened));
            }
        }

        [Fact]
        public void LiveUpdateWithAnotherPointCountIsRefused()
        {
            using (Session s = new Session())
            {
                GraphWeaverData data = Charts.Request(GraphType.LineChart, "Output1", "");
                data.SetDataRowData(0, Points(2, 20));
                Assert.Equal(ErrorID.NoError, s.Do(data, Cmd.drawGraphAll));
                data.SetDataRowData(0, Points(4, 40, 6, 60));
                // Two rows against the one drawn point cannot be moved point by point, so
                // redrawGraphPoint answers GraphFormatError.
                Assert.Equal(ErrorID.GraphFormatError, s.Do(data, Cmd.redrawGraphPoint));
            }
        }

        [Theory]
        [InlineData(Quadrant.Quadrant1, 1)]
        [InlineData(Quadrant.QuadrantAll, 2)]
        public void PointsOutsideTheChosenQuadrantAreNotDrawn(Quadrant quadrant, int drawn)
        {
            using (Session s = new Session())
            {
                GraphWeaverData data = Charts.Request(GraphType.LineChart, "Output1", "");
                data.SetGraphImageLimit(quadrant);
                // (2,20) lies in quadrant 1 and (-2,-20) in quadrant 3, so Quadrant1 draws one
                // circle and QuadrantAll draws two.
                data.SetDataRowData(0, Points(2, 20, -2, -20));
                Assert.Equal(ErrorID.NoError, s.Do(data, Cmd.drawGraphAll));
                Assert.Equal(drawn, s.Shapes().Count(x => x.Is("Circle")));
                // The line to a point left out was not drawn, and deletePoint passes over it.
                Assert.Equal(ErrorID.NoError, s.Do(data, Cmd.deletePoint));
                Assert.DoesNotContain(s.Shapes(), x => x.Is("Circle"));
            }
        }

        [Fact]
        public void QuitReachesVisioClosedFuncAndStopReturns()
        {
            Session s = new Session();
            bool closed = false;
            // The handler must have run by the time Quit returns, since closed is checked right
            // after.
            s.Mng.VisioClosedFunc += () => closed = true;
            s.App.Quit();
            Assert.True(closed);
            // stop runs on its own thread so that Join bounds it at ten seconds.
            Thread stopper = new Thread(s.Mng.stop);
            stopper.Start();
            Assert.True(stopper.Join(10000));
        }

        [Fact]
        public void DrawAxisGivesTheHandleThatClearsTheAxis()
        {
            // As DrawMng draws an axis, keeps its handle and later clears it by that handle.
            Visio.Application app = new Visio.Application();
            VisioAddInLib_draw draw = new VisioAddInLib_draw(app);
            string name = "Output1";
            object page = draw.createPage(draw.createDocument(""), ref name);
            DrawAttribute attr = new DrawAttribute(page);
            // An X axis with a head arrow, drawn as a solid line from (40,40,0) to (240,40,0).
            attr.makeAxisAttr(new StringAttribute(), AxisAttribute.AxisType.AxisX, AxisArrowStyle.Head,
                new LineAttribute(LineAttribute.FormTypes.SolidLine, 0, 0.3, new DimValue(40, 40, 0), new DimValue(240, 40, 0)));

            object handle;
            // drawAxis hands out the handle, and clearObject needs only that handle and the page.
            Assert.True(draw.drawAxis(attr, out handle));
            Assert.True(draw.clearObject(page, handle));
            // Clearing by that handle leaves nothing on the page.
            Assert.Empty(Listed.Page(app.ActiveDocument.Listing(), name));
        }

        [Fact]
        public void CellsAreWrittenWithADecimalPointInADecimalCommaCulture()
        {
            // Formulas are universal syntax, whatever the culture of the thread that draws.
            CultureInfo before = Thread.CurrentThread.CurrentCulture;
            // de-DE writes 40.5 as 40,5; the cells must still read back as 40.5 and 2.5.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Visio.Application app = new Visio.Application();
                VisioAddInLib_draw draw = new VisioAddInLib_draw(app);
                string name = "Output1";
                DrawAttribute attr = new DrawAttribute(draw.createPage(draw.createDocument(""), ref name));
                attr.makePointAttr(new StringAttribute(), PointAttribute.FormTypes.Circle, 0, new DimValue(40.5, 20, 0), new DimValue(2.5));

                object handle = null;
                Assert.True(draw.drawPoint(attr, ref handle));
                Listed point = Listed.Page(app.ActiveDocument.Listing(), name).Single();
                Assert.Equal(40.5, point.Mm("PinX"));
                Assert.Equal(2.5, point.Mm("Width"));
            }
            finally
            {
                // The thread's culture is restored even if an assertion fails, so later tests on
                // this thread are unaffected.
                Thread.CurrentThread.CurrentCulture = before;
            }
        }
    }
}
