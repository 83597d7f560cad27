// Stand-in for Visio's object model (Microsoft.Office.Interop.Visio): a plain in-memory model of
// the members this project calls. It is not Visio.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace Microsoft.Office.Interop.Visio
{
    public delegate void EDocument_BeforeDocumentCloseEventHandler(Document doc);

    public class Document
    {
        internal bool hidden;
        private readonly Application app;
        private bool closed;

        public event EDocument_BeforeDocumentCloseEventHandler BeforeDocumentClose;

        internal Document(Application app, string name)
        {
            this.app = app;
            Name = name;
            FullName = name;
            Saved = true;
            Pages = new Pages(this);
            Masters = new Masters(this);
        }

        /// <summary>
        /// The file name after SaveAs or OpenEx; "DrawingN" before.
        /// </summary>
        public string Name { get; internal set; }

        /// <summary>
        /// The full path after SaveAs or OpenEx; the same as Name before.
        /// </summary>
        public string FullName { get; internal set; }

        public Pages Pages { get; private set; }
        public Masters Masters { get; private set; }

        /// <summary>
        /// As in Visio, a closed document no longer gives its application.
        /// </summary>
        public Application Application
        {
            get
            {
                if (closed)
                {
                    throw new COMException("The document is closed.");
                }
                return app;
            }
        }

        public bool Saved { get; set; }

        /// <summary>
        /// Writes Listing() to the file. Documents.OpenEx reads it back.
        /// </summary>
        public void SaveAs(string FileName)
        {
            // Here SaveAs writes the plain-text Listing whatever the file extension, unlike Visio,
            // which saves a drawing file in the format the extension names.
            File.WriteAllText(FileName, Listing());
            lock (Application.sync)
            {
                FullName = Path.GetFullPath(FileName);
                Name = Path.GetFileName(FileName);
                Saved = true;
            }
        }

        public void Close()
        {
            EDocument_BeforeDocumentCloseEventHandler handler = BeforeDocumentClose;
            if (handler != null)
            {
                handler(this);
            }
            Application.Documents.Remove(this);
            closed = true;
        }

        /// <summary>
        /// A plain-text listing of the document: its masters, then each page with its page sheet,
        /// layers and shapes. Each shape shows its ID, NameU, Text, styles and every cell formula
        /// set, in the order first set. Text and formulas escape backslash and line breaks.
        /// <code>
        /// Document Drawing1
        /// Master Circle
        /// Page Page-1
        ///  PageSheet
        ///   PageWidth = 200 mm
        ///  Layer Graph
        ///  Shape 1 Circle
        ///   Text: A
        ///   PinX = 1 in
        /// </code>
        /// </summary>
        public string Listing()
        {
            lock (Application.sync)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("Document ").Append(Name).Append('\n');
                foreach (Master master in Masters.Snapshot())
                {
                    sb.Append("Master ").Append(master.NameU).Append('\n');
                    foreach (Shape shape in master.shapes.Snapshot())
                    {
                        shape.AppendListing(sb, " Shape " + shape.ID + " " + shape.NameU);
                    }
                }
                foreach (Page page in Pages.Snapshot())
                {
                    sb.Append("Page ").Append(page.Name).Append('\n');
                    page.PageSheet.AppendListing(sb, " PageSheet");
                    foreach (Layer layer in page.Layers.Snapshot())
                    {
                        sb.Append(" Layer ").Append(layer.Name).Append('\n');
                    }
                    foreach (Shape shape in page.Shapes.Snapshot())
                    {
                        shape.AppendListing(sb, " Shape " + shape.ID + " " + shape.NameU);
                    }
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// Builds a document from a file written by SaveAs.
        /// </summary>
        internal static Document Read(Application app, string path)
        {
            Document doc = new Document(app, Path.GetFileName(path));
            doc.FullName = Path.GetFullPath(path);
            Shapes shapes = null;
            Page page = null;
            Shape shape = null;
            foreach (string line in File.ReadAllText(path).Split('\n'))
            {
                if (line.StartsWith("Master "))
                {
                    Master master = doc.Masters.Add();
                    master.NameU = line.Substring("Master ".Length);
                    shapes = master.shapes;
                }
                else if (line.StartsWith("Page "))
                {
                    page = doc.Pages.Add();
                    page.Name = line.Substring("Page ".Length);
                    shapes = page.Shapes;
                }
                else if (line == " PageSheet")
                {
                    shape = page.PageSheet;
                }
                else if (line.StartsWith(" Layer "))
                {
                    page.Layers.Add(line.Substring(" Layer ".Length));
                }
                else if (line.StartsWith(" Shape "))
                {
                    string[] idName = line.Substring(" Shape ".Length).Split(new char[] { ' ' }, 2);
                    shape = shapes.Insert(int.Parse(idName[0]), idName[1]);
                }
                else if (line.StartsWith("  Text: "))
                {
                    shape.Text = Unescape(line.Substring("  Text: ".Length));
                }
                else if (line.StartsWith("  LineStyle: "))
                {
                    shape.LineStyle = Unescape(line.Substring("  LineStyle: ".Length));
                }
                else if (line.StartsWith("  FillStyle: "))
                {
                    shape.FillStyle = Unescape(line.Substring("  FillStyle: ".Length));
                }
                else if (line.StartsWith("  "))
                {
                    int eq = line.IndexOf(" = ");
                    shape.SetFormula(line.Substring(2, eq - 2), Unescape(line.Substring(eq + 3)));
                }
            }
            doc.Saved = true;
            return doc;
        }

        internal static string Escape(string s)
        {
            return s.Replace("\\", "\\\\").Replace("\r", "\\r").Replace("\n", "\\n");
        }

        internal static string Unescape(string s)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    i++;
                    sb.Append(s[i] == 'n' ? '\n' : s[i] == 'r' ? '\r' : s[i]);
                }
                else
                {
                    sb.Append(s[i]);
                }
            }
            return sb.ToString();
        }
    }

    public class Pages : IEnumerable
    {
        private readonly Document doc;
        private readonly List<Page> list = new List<Page>();

        internal Pages(Document doc)
        {
            this.doc = doc;
        }

        /// <summary>
        /// Adds "Page-N", N being the first number from Count + 1 up that no page uses.
        /// </summary>
        public Page Add()
        {
            lock (doc.Application.sync)
            {
                int n = list.Count + 1;
                while (list.Exists(p => p.Name == "Page-" + n))
                {
                    n++;
                }
                Page page = new Page(doc, "Page-" + n);
                list.Add(page);
                return page;
            }
        }

        public Page this[string name]
        {
            get
            {
                lock (doc.Application.sync)
                {
                    // A name no page has gives null in this stub, unlike Visio, which raises a COM
                    // error.
                    return list.Find(p => p.Name == name);
                }
            }
        }

        public Page get_ItemU(string NameU)
        {
            lock (doc.Application.sync)
            {
                // An unknown universal name gives null here, where Visio raises a COM error.
                return list.Find(p => p.NameU == NameU);
            }
        }

        public void GetNames(out Array NameArray)
        {
            lock (doc.Application.sync)
            {
                NameArray = list.ConvertAll(p => p.Name).ToArray();
            }
        }

        public void GetNamesU(out Array NameArray)
        {
            lock (doc.Application.sync)
            {
                NameArray = list.ConvertAll(p => p.NameU).ToArray();
            }
        }

        public short Count
        {
            get
            {
                lock (doc.Application.sync)
                {
                    return (short)list.Count;
                }
            }
        }

        public IEnumerator GetEnumerator()
        {
            return Snapshot().GetEnumerator();
        }

        internal Page[] Snapshot()
        {
            lock (doc.Application.sync)
            {
                return list.ToArray();
            }
        }

        internal void Remove(Page page)
        {
            lock (doc.Application.sync)
            {
                list.Remove(page);
            }
        }
    }

    public class Masters
    {
        private readonly Document doc;
        private readonly List<Master> list = new List<Master>();

        internal Masters(Document doc)
        {
            this.doc = doc;
        }

        /// <summary>
        /// Adds an empty master named "Master.N".
        /// </summary>
        public Master Add()
        {
            lock (doc.Application.sync)
            {
                Master master = new Master(doc.Application);
                master.NameU = "Master." + (list.Count + 1);
                list.Add(master);
                return master;
            }
        }

        /// <summary>
        /// Copies a master, with its name and its drawn shapes, into this document. The position
        /// is not used.
        /// </summary>
        public Master Drop(Master ObjectToDrop, double xPos, double yPos)
        {
            lock (doc.Application.sync)
            {
                Master master = Add();
                master.NameU = ObjectToDrop.NameU;
                foreach (Shape shape in ObjectToDrop.shapes.Snapshot())
                {
                    master.shapes.Insert(shape.ID, shape.NameU).CopyFrom(shape);
                }
                return master;
            }
        }

        public Master get_ItemU(string NameU)
        {
            lock (doc.Application.sync)
            {
                // An unknown master name gives null here, where Visio raises a COM error.
                return list.Find(m => m.NameU == NameU);
            }
        }

        public void GetNamesU(out Array NameArray)
        {
            lock (doc.Application.sync)
            {
                NameArray = list.ConvertAll(m => m.NameU).ToArray();
            }
        }

        internal Master[] Snapshot()
        {
            lock (doc.Application.sync)
            {
                return list.ToArray();
            }
        }
    }

    /// <summary>
    /// A master holds the shapes drawn into it; a shape dropped from it starts with their cells.
    /// </summary>
    public class Master
    {
        internal readonly Shapes shapes;

        internal Master(Application app)
        {
            shapes = new Shapes(app);
        }

        public string NameU { get; set; }

        public Shape DrawLine(double xBegin, double yBegin, double xEnd, double yEnd)
        {
            return shapes.DrawLine(xBegin, yBegin, xEnd, yEnd);
        }

        public Shape DrawRectangle(double x1, double y1, double x2, double y2)
        {
            return shapes.DrawRectangle(x1, y1, x2, y2);
        }
    }
}
