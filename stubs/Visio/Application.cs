// Stand-in for Visio's object model (Microsoft.Office.Interop.Visio): a plain in-memory model of
// the members this project calls. It is not Visio.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Visio
{
    public delegate void EApplication_BeforeQuitEventHandler(Application app);

    public class Application
    {
        /// <summary>
        /// One lock for the whole model, so the library's draw thread and a UI thread can both
        /// use it.
        /// </summary>
        internal readonly object sync = new object();

        private readonly Microsoft.Office.Core.CommandBars commandBars = new Microsoft.Office.Core.CommandBars();

        /// <summary>
        /// Raised by Quit before the open documents are closed.
        /// </summary>
        public event EApplication_BeforeQuitEventHandler BeforeQuit;

        public Application()
        {
            Documents = new Documents(this);
            ShowChanges = true;
        }

        public Documents Documents { get; private set; }

        /// <summary>
        /// The document last added or opened that is still open and was not opened hidden, or
        /// null.
        /// </summary>
        public Document ActiveDocument
        {
            get { return Documents.Active(); }
        }

        public short AlertResponse { get; set; }
        public bool ShowChanges { get; set; }
        public short DeferRecalc { get; set; }

        public Microsoft.Office.Core.CommandBars CommandBars
        {
            get { return commandBars; }
        }

        public void Quit()
        {
            EApplication_BeforeQuitEventHandler handler = BeforeQuit;
            if (handler != null)
            {
                handler(this);
            }
            foreach (Document doc in Documents.Snapshot())
            {
                doc.Close();
            }
        }
    }

    public class Documents : IEnumerable
    {
        internal const string BasicStencilName = "BASIC_M.VSS";
        private static readonly string[] BasicStencilMasters =
        {
            "Circle", "Triangle", "Square", "Pentagon", "Hexagon", "Heptagon", "Octagon", "Star 5", "Cross"
        };

        private readonly Application app;
        private readonly List<Document> list = new List<Document>();
        private int drawingCount = 0;

        internal Documents(Application app)
        {
            this.app = app;
        }

        /// <summary>
        /// An empty template gives a blank document with one page, "Page-1". Any other template is
        /// read like a file written by Document.SaveAs, and the new document gets its pages and
        /// masters under a new name.
        /// </summary>
        public Document Add(string FileName)
        {
            lock (app.sync)
            {
                string name = "Drawing" + (++drawingCount);
                Document doc;
                if (FileName == "")
                {
                    doc = new Document(app, name);
                    doc.Pages.Add();
                }
                else
                {
                    doc = Document.Read(app, FileName);
                    doc.Name = name;
                    doc.FullName = name;
                }
                list.Add(doc);
                return doc;
            }
        }

        /// <summary>
        /// The measurement system, flags and language are not modelled.
        /// </summary>
        public Document AddEx(string FileName, VisMeasurementSystem MeasurementSystem, int Flags, int LangID)
        {
            return Add(FileName);
        }

        /// <summary>
        /// "BASIC_M.VSS" gives the built-in basic-shapes stencil. Any other name is a path to a file
        /// written by Document.SaveAs. A document opened with visOpenHidden never becomes the
        /// active document; read-only is not modelled.
        /// </summary>
        public Document OpenEx(string FileName, short Flags)
        {
            Document doc;
            if (string.Equals(FileName, BasicStencilName, StringComparison.OrdinalIgnoreCase))
            {
                doc = new Document(app, BasicStencilName);
                foreach (string masterName in BasicStencilMasters)
                {
                    doc.Masters.Add().NameU = masterName;
                }
            }
            else
            {
                doc = Document.Read(app, FileName);
            }
            doc.hidden = (Flags & (short)VisOpenSaveArgs.visOpenHidden) != 0;
            lock (app.sync)
            {
                list.Add(doc);
            }
            return doc;
        }

        public Document this[string name]
        {
            get
            {
                lock (app.sync)
                {
                    return list.Find(d => string.Equals(d.Name, name, StringComparison.OrdinalIgnoreCase));
                }
            }
        }

        public short Count
        {
            get
            {
                lock (app.sync)
                {
                    return (short)list.Count;
                }
            }
        }

        public IEnumerator GetEnumerator()
        {
            return Snapshot().GetEnumerator();
        }

        internal Document[] Snapshot()
        {
            lock (app.sync)
            {
                return list.ToArray();
            }
        }

        internal Document Active()
        {
            lock (app.sync)
            {
                return list.FindLast(d => !d.hidden);
            }
        }

        internal void Remove(Document doc)
        {
            lock (app.sync)
            {
                list.Remove(doc);
            }
        }
    }

    public class Selection
    {
        private readonly Shape[] shapes;

        internal Selection(Shape[] shapes)
        {
            this.shapes = shapes;
        }

        public void Delete()
        {
            foreach (Shape shape in shapes)
            {
                shape.Delete();
            }
        }
    }
}
