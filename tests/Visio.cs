using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using Sakura.GW.AbstractLayer;
using Sakura.GW.AbstractLayer.Visio;
using Sakura.GW.Lib;
using Sakura.GW.Visio.Draw;
using Xunit;
using Visio = Microsoft.Office.Interop.Visio;

namespace Tests
{
    /// <summary>
    /// GraphWeaverMng over the draw module on a Visio stand-in application, joined as the add-in
    /// joins them, with a new document holding the page "Output1".
    /// </summary>
    sealed class Session : IDisposable
    {
        public readonly Visio.Application App = new Visio.Application();
        public readonly GraphWeaverMng Mng;
        /// <summary>
        /// ResponseFuncs fills this queue. Response takes replies in arrival order, so each Do
        /// consumes the next reply.
        /// </summary>
        public readonly BlockingCollection<ErrorID> Responses = new BlockingCollection<ErrorID>();
        public long Doc;

        public Session()
        {
            Mng = new GraphWeaverMng(new VisioAddInLib_draw(App));
            Mng.ResponseFuncs += e => Responses.Add(e);
            Mng.start();
            // The add-in starts the manager when it is loaded, long before the first command.
            SpinWait.SpinUntil(() => Mng.status == Sakura.GW.Manager.ManagerStatus.Waiting, 10000);
            Assert.True(Mng.createDocument("", out Doc));
            string page = "Output1";
            Assert.True(Mng.createPage(Doc, ref page));
        }

        public ErrorID Do(GraphWeaverData data, GraphWeaverData.CommandID id)
        {
            data.SetCommand(id);
            Assert.True(Mng.DoCommand(Doc, data), "DoCommand " + id);
            return Response();
        }

        public ErrorID Response()
        {
            ErrorID e;
            // Waits up to 30 seconds for a reply; if none comes, the assertion fails instead of
            // blocking the test forever.
            Assert.True(Responses.TryTake(out e, 30000));
            return e;
        }

        public List<Listed> Shapes(string page = "Output1")
        {
            return Listed.Page(App.ActiveDocument.Listing(), page);
        }

        public void Dispose()
        {
            Mng.stop();
        }
    }

    /// <summary>
    /// One shape of a page, read back from the stand-in's document listing.
    /// </summary>
    sealed class Listed
    {
        public int Id;
        public string Name;
        public string Text;
        public Dictionary<string, string> Cells = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public bool Is(string master)
        {
            // Matches a shape by its master name. "Circle" matches "Circle" and "Circle.3" but not
            // "Circles".
            return Name == master || Name.StartsWith(master + ".");
        }

        /// <summary>The cell's value in mm.</summary>
        public double Mm(string cell)
        {
            string[] parts = Cells[cell].Split(' ');
            double v = double.Parse(parts[0], CultureInfo.InvariantCulture);
            // Values in "in" are converted: "2 in" gives 50.8. Any other unit is taken as already
            // in mm. Rounding to 6 places keeps tiny floating-point differences from failing
            // Assert.Equal in AtTicks.
            return Math.Round(parts[1] == "in" ? v * 25.4 : v, 6);
        }

        /// <summary>The tick label with this text.</summary>
        public static Listed Label(List<Listed> shapes, string text)
        {
            // Single throws when no label, or more than one, has this text.
            return shapes.Single(x => x.Text == text && x.Is("Rectangele"));
        }

        /// <summary>Asserts that the point sits at the positions of the tick labels x and y.</summary>
        public static void AtTicks(List<Listed> shapes, Listed point, string x, string y)
        {
            Assert.Equal(Label(shapes, x).Mm("PinX"), point.Mm("PinX"));
            Assert.Equal(Label(shapes, y).Mm("PinY"), point.Mm("PinY"));
        }

        public static List<Listed> Page(string listing, string page)
        {
            List<Listed> shapes = new List<Listed>();
            bool inPage = false;
            foreach (string line in listing.Split('\n'))
            {
                if (!line.StartsWith(" "))
                {
                    // Any unindented line starts a new section. Only the header for this page
                    // turns reading on, so shapes on other pages are skipped.
                    inPage = line == "Page " + page;
                }
                else if (inPage && line.StartsWith(" Shape "))
                {
                    // " Shape 5 Circle.3" gives Id 5 and Name "Circle.3". Splitting into at most 2
                    // parts keeps a name with spaces whole.
                    string[] idName = line.Substring(7).Split(new[] { ' ' }, 2);
                    shapes.Add(new Listed { Id = int.Parse(idName[0]), Name = idName[1] });
                }
                else if (inPage && shapes.Count > 0 && line.StartsWith("  Text: "))
                {
                    // This test runs before the " = " test, so a text containing " = " is not read
                    // as a cell.
                    shapes.Last().Text = line.Substring(8);
                }
                else if (inPage && shapes.Count > 0 && line.Contains(" = "))
                {
                    int eq = line.IndexOf(" = ");
                    // "  PinX = 2 in" stores "2 in" under PinX for the last shape read.
                    shapes.Last().Cells[line.Substring(2, eq - 2)] = line.Substring(eq + 3);
                }
            }
            return shapes;
        }
    }
}
