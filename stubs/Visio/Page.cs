// Stand-in for Visio's object model (Microsoft.Office.Interop.Visio): a plain in-memory model of
// the members this project calls. It is not Visio.
using System;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Visio
{
    public delegate void EPage_BeforePageDeleteEventHandler(Page Page);

    public class Page
    {
        public event EPage_BeforePageDeleteEventHandler BeforePageDelete;

        internal Page(Document doc, string name)
        {
            Document = doc;
            Name = name;
            Shapes = new Shapes(doc.Application);
            PageSheet = new Shape(doc.Application, null, 0, "ThePage");
            Layers = new Layers(doc.Application);
        }

        public string Name { get; set; }

        /// <summary>
        /// Names are not localised here, so the universal name is the name.
        /// </summary>
        public string NameU
        {
            get { return Name; }
        }

        public Document Document { get; private set; }

        public Application Application
        {
            get { return Document.Application; }
        }

        public Shape PageSheet { get; private set; }
        public Shapes Shapes { get; private set; }
        public Layers Layers { get; private set; }

        public Shape DrawRectangle(double x1, double y1, double x2, double y2)
        {
            return Shapes.DrawRectangle(x1, y1, x2, y2);
        }

        public Shape DrawLine(double xBegin, double yBegin, double xEnd, double yEnd)
        {
            return Shapes.DrawLine(xBegin, yBegin, xEnd, yEnd);
        }

        /// <summary>
        /// The new shape starts with the cells of the master's shapes, then gets PinX and PinY in
        /// inches.
        /// </summary>
        public Shape Drop(Master ObjectToDrop, double xPos, double yPos)
        {
            return Shapes.Drop(ObjectToDrop, xPos, yPos);
        }

        /// <summary>
        /// Drops one shape per master, master i at xyArray[2i], xyArray[2i+1] in inches. IDArray
        /// gets the new shapes' IDs as shorts, in the same order; the count is returned.
        /// </summary>
        public short DropManyU(Array ObjectsToInstance, Array xyArray, out Array IDArray)
        {
            lock (Application.sync)
            {
                short[] ids = new short[ObjectsToInstance.Length];
                for (int i = 0; i < ids.Length; i++)
                {
                    ids[i] = (short)Drop((Master)ObjectsToInstance.GetValue(i),
                        Convert.ToDouble(xyArray.GetValue(2 * i)), Convert.ToDouble(xyArray.GetValue(2 * i + 1))).ID;
                }
                IDArray = ids;
                return (short)ids.Length;
            }
        }

        /// <summary>
        /// SID_SRCStream holds shape ID, section, row and cell quadruples, one per formula. The
        /// flags are not modelled. Returns the number of formulas set.
        /// </summary>
        public short SetFormulas(Array SID_SRCStream, Array formulaArray, short Flags)
        {
            lock (Application.sync)
            {
                for (int i = 0; i < formulaArray.Length; i++)
                {
                    Shape shape = Shapes.get_ItemFromID(Convert.ToInt32(SID_SRCStream.GetValue(4 * i)));
                    shape.CellsSRC[Convert.ToInt16(SID_SRCStream.GetValue(4 * i + 1)),
                        Convert.ToInt16(SID_SRCStream.GetValue(4 * i + 2)),
                        Convert.ToInt16(SID_SRCStream.GetValue(4 * i + 3))].FormulaU = formulaArray.GetValue(i).ToString();
                }
                return (short)formulaArray.Length;
            }
        }

        /// <summary>
        /// visSelTypeAll, the only type modelled, selects every shape of the page.
        /// </summary>
        public Selection CreateSelection(VisSelectionTypes SelType)
        {
            return new Selection(Shapes.Snapshot());
        }

        /// <summary>
        /// The flag (renumbering the remaining pages) is not modelled.
        /// </summary>
        public void Delete(short fRenumberPages)
        {
            EPage_BeforePageDeleteEventHandler handler = BeforePageDelete;
            if (handler != null)
            {
                handler(this);
            }
            Document.Pages.Remove(this);
        }
    }

    /// <summary>
    /// The shapes of a page or of a master. IDs start at 1 and are not reused.
    /// </summary>
    public class Shapes
    {
        private readonly Application app;
        private readonly List<Shape> list = new List<Shape>();
        private int nextId = 1;

        internal Shapes(Application app)
        {
            this.app = app;
        }

        public Shape get_ItemFromID(int nID)
        {
            lock (app.sync)
            {
                return list.Find(s => s.ID == nID);
            }
        }

        internal Shape DrawRectangle(double x1, double y1, double x2, double y2)
        {
            lock (app.sync)
            {
                Shape shape = New("Sheet");
                shape.SetInches("Width", Math.Abs(x2 - x1));
                shape.SetInches("Height", Math.Abs(y2 - y1));
                shape.SetInches("PinX", (x1 + x2) / 2);
                shape.SetInches("PinY", (y1 + y2) / 2);
                return shape;
            }
        }

        internal Shape DrawLine(double xBegin, double yBegin, double xEnd, double yEnd)
        {
            lock (app.sync)
            {
                Shape shape = New("Sheet");
                shape.SetInches("BeginX", xBegin);
                shape.SetInches("BeginY", yBegin);
                shape.SetInches("EndX", xEnd);
                shape.SetInches("EndY", yEnd);
                return shape;
            }
        }

        internal Shape Drop(Master master, double xPos, double yPos)
        {
            lock (app.sync)
            {
                Shape shape = New(master.NameU);
                foreach (Shape masterShape in master.shapes.Snapshot())
                {
                    shape.CopyFrom(masterShape);
                }
                shape.SetInches("PinX", xPos);
                shape.SetInches("PinY", yPos);
                return shape;
            }
        }

        /// <summary>
        /// As Visio names shapes: the first shape of a name gets the name itself, later ones get
        /// the name and their ID, e.g. "Circle.3". Drawn shapes are all "Sheet.ID".
        /// </summary>
        private Shape New(string baseName)
        {
            int id = nextId;
            string name = (baseName == "Sheet" || list.Exists(s => s.NameU == baseName)) ? baseName + "." + id : baseName;
            return Insert(id, name);
        }

        internal Shape Insert(int id, string nameU)
        {
            lock (app.sync)
            {
                Shape shape = new Shape(app, this, id, nameU);
                list.Add(shape);
                nextId = Math.Max(nextId, id + 1);
                return shape;
            }
        }

        internal void Remove(Shape shape)
        {
            lock (app.sync)
            {
                list.Remove(shape);
            }
        }

        internal Shape[] Snapshot()
        {
            lock (app.sync)
            {
                return list.ToArray();
            }
        }
    }

    public class Layers
    {
        private readonly Application app;
        private readonly List<Layer> list = new List<Layer>();

        internal Layers(Application app)
        {
            this.app = app;
        }

        public Layer Add(string LayerName)
        {
            lock (app.sync)
            {
                Layer layer = new Layer(this, LayerName);
                list.Add(layer);
                return layer;
            }
        }

        internal void Remove(Layer layer)
        {
            lock (app.sync)
            {
                list.Remove(layer);
            }
        }

        internal Layer[] Snapshot()
        {
            lock (app.sync)
            {
                return list.ToArray();
            }
        }
    }

    /// <summary>
    /// Nothing in the project assigns shapes to a layer, so a layer is only its name.
    /// </summary>
    public class Layer
    {
        private readonly Layers owner;

        internal Layer(Layers owner, string name)
        {
            this.owner = owner;
            Name = name;
        }

        internal string Name { get; private set; }

        /// <summary>
        /// Removes the layer from its page. A layer has no shapes here, so fDeleteShapes deletes
        /// none.
        /// </summary>
        public void Delete(short fDeleteShapes)
        {
            owner.Remove(this);
        }
    }
}
