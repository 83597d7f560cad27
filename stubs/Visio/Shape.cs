// Stand-in for Visio's object model (Microsoft.Office.Interop.Visio): a plain in-memory model of
// the members this project calls. It is not Visio.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;

namespace Microsoft.Office.Interop.Visio
{
    /// <summary>
    /// A shape is its ID, name, text, styles and a set of named cells holding formulas. Cell
    /// names are matched without regard to case, as Visio does ("Char.size" is "Char.Size").
    /// </summary>
    public class Shape
    {
        private readonly Application app;
        private readonly Shapes owner;
        private readonly List<string> cellOrder = new List<string>();
        private readonly Dictionary<string, string> formulas = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        internal Shape(Application app, Shapes owner, int id, string nameU)
        {
            this.app = app;
            this.owner = owner;
            ID = id;
            NameU = nameU;
            Text = "";
            CellsU = new ShapeCellsU(this);
            CellsSRC = new ShapeCellsSRC(this);
        }

        public int ID { get; private set; }
        public string NameU { get; private set; }
        public string Text { get; set; }
        public string LineStyle { get; set; }
        public string FillStyle { get; set; }

        /// <summary>
        /// CellsU[name]: C# has no indexed properties, so this returns an indexer object.
        /// </summary>
        public ShapeCellsU CellsU { get; private set; }

        /// <summary>
        /// CellsSRC[section, row, cell]: the same cells as CellsU, reached by index.
        /// </summary>
        public ShapeCellsSRC CellsSRC { get; private set; }

        /// <summary>
        /// SRCStream holds section, row and cell triples, one per formula. The flags are not
        /// modelled. Returns the number of formulas set.
        /// </summary>
        public short SetFormulas(Array SRCStream, Array formulaArray, short Flags)
        {
            lock (app.sync)
            {
                for (int i = 0; i < formulaArray.Length; i++)
                {
                    CellsSRC[Convert.ToInt16(SRCStream.GetValue(3 * i)),
                        Convert.ToInt16(SRCStream.GetValue(3 * i + 1)),
                        Convert.ToInt16(SRCStream.GetValue(3 * i + 2))].FormulaU = formulaArray.GetValue(i).ToString();
                }
                return (short)formulaArray.Length;
            }
        }

        public void Delete()
        {
            owner.Remove(this);
        }

        internal string GetFormula(string name)
        {
            lock (app.sync)
            {
                string formula;
                return formulas.TryGetValue(name, out formula) ? formula : "";
            }
        }

        internal void SetFormula(string name, string formula)
        {
            lock (app.sync)
            {
                if (!formulas.ContainsKey(name))
                {
                    cellOrder.Add(name);
                }
                formulas[name] = formula;
            }
        }

        /// <summary>
        /// As Visio, refuses a formula that refers to a shape its page lacks. The name before a !
        /// is quoted ('Star 5'!PinX) or else runs back over letters, digits, dots and underscores
        /// (Circle.3!PinX), so an unquoted name with a space reads as its last word.
        /// </summary>
        internal void CheckReferences(string formula)
        {
            for (int bang = formula.IndexOf('!'); bang >= 0; bang = formula.IndexOf('!', bang + 1))
            {
                int start = bang;
                string name;
                if (bang > 0 && formula[bang - 1] == '\'')
                {
                    start = formula.LastIndexOf('\'', bang - 2);
                    name = formula.Substring(start + 1, bang - start - 2);
                }
                else
                {
                    while (start > 0 && (char.IsLetterOrDigit(formula[start - 1]) || formula[start - 1] == '.' || formula[start - 1] == '_'))
                    {
                        start--;
                    }
                    name = formula.Substring(start, bang - start);
                }
                if (owner == null || Array.Find(owner.Snapshot(), s => string.Equals(s.NameU, name, StringComparison.OrdinalIgnoreCase)) == null)
                {
                    throw new COMException("#NAME? " + formula);
                }
            }
        }

        internal void SetInches(string name, double value)
        {
            SetFormula(name, string.Format(CultureInfo.InvariantCulture, "{0} in", value));
        }

        internal void CopyFrom(Shape other)
        {
            lock (app.sync)
            {
                foreach (string name in other.cellOrder)
                {
                    SetFormula(name, other.formulas[name]);
                }
            }
        }

        internal void AppendListing(StringBuilder sb, string header)
        {
            sb.Append(header).Append('\n');
            if (Text != "")
            {
                sb.Append("  Text: ").Append(Document.Escape(Text)).Append('\n');
            }
            if (LineStyle != null)
            {
                sb.Append("  LineStyle: ").Append(Document.Escape(LineStyle)).Append('\n');
            }
            if (FillStyle != null)
            {
                sb.Append("  FillStyle: ").Append(Document.Escape(FillStyle)).Append('\n');
            }
            foreach (string name in cellOrder)
            {
                sb.Append("  ").Append(name).Append(" = ").Append(Document.Escape(formulas[name])).Append('\n');
            }
        }
    }

    public class ShapeCellsU
    {
        private readonly Shape shape;

        internal ShapeCellsU(Shape shape)
        {
            this.shape = shape;
        }

        public Cell this[string localeIndependentCellName]
        {
            get { return new Cell(shape, localeIndependentCellName); }
        }
    }

    /// <summary>
    /// Maps the section, row and cell indices the project uses to the cell names CellsU uses.
    /// </summary>
    public class ShapeCellsSRC
    {
        private static readonly Dictionary<VisCellIndices, string> names = new Dictionary<VisCellIndices, string>
        {
            { VisCellIndices.visXFormPinX, "PinX" },
            { VisCellIndices.visXFormPinY, "PinY" },
            { VisCellIndices.visXFormWidth, "Width" },
            { VisCellIndices.visXFormHeight, "Height" },
            { VisCellIndices.visXFormLocPinX, "LocPinX" },
            { VisCellIndices.visXFormLocPinY, "LocPinY" },
            { VisCellIndices.visXFormAngle, "Angle" },
            { VisCellIndices.vis1DBeginX, "BeginX" },
            { VisCellIndices.vis1DBeginY, "BeginY" },
            { VisCellIndices.vis1DEndX, "EndX" },
            { VisCellIndices.vis1DEndY, "EndY" },
            { VisCellIndices.visLinePattern, "LinePattern" },
            { VisCellIndices.visLineColor, "LineColor" },
            { VisCellIndices.visLineWeight, "LineWeight" },
            { VisCellIndices.visLineBeginArrow, "BeginArrow" },
            { VisCellIndices.visLineEndArrow, "EndArrow" },
            { VisCellIndices.visLineBeginArrowSize, "BeginArrowSize" },
            { VisCellIndices.visLineEndArrowSize, "EndArrowSize" },
            { VisCellIndices.visFillForegnd, "FillForegnd" },
            { VisCellIndices.visFillPattern, "FillPattern" },
            { VisCellIndices.visPageWidth, "PageWidth" },
            { VisCellIndices.visPageHeight, "PageHeight" },
            { VisCellIndices.visPageScale, "PageScale" },
            { VisCellIndices.visPageDrawingScale, "DrawingScale" },
            { VisCellIndices.visCharacterSize, "Char.Size" },
            { VisCellIndices.visCharacterColor, "Char.Color" },
            { VisCellIndices.visCtlX, "Controls.X" },
            { VisCellIndices.visCtlY, "Controls.Y" },
        };

        private readonly Shape shape;

        internal ShapeCellsSRC(Shape shape)
        {
            this.shape = shape;
        }

        /// <summary>
        /// In the Object section the row is implied by the cell. Control row n is
        /// "Controls.X(n+1)"; Character row 0 is "Char.Size" and row n "Char.Size[n+1]".
        /// </summary>
        public Cell this[short Section, short Row, short Column]
        {
            get
            {
                string name = names[(VisCellIndices)Column];
                if (Section == (short)VisSectionIndices.visSectionControls)
                {
                    name += (Row + 1);
                }
                else if (Section == (short)VisSectionIndices.visSectionCharacter && Row > 0)
                {
                    name += "[" + (Row + 1) + "]";
                }
                return new Cell(shape, name);
            }
        }
    }

    public class Cell
    {
        private static readonly Dictionary<string, double> unitsPerInch = new Dictionary<string, double>
        {
            { "in", 1.0 },
            { "inch", 1.0 },
            { "mm", 25.4 },
            { "cm", 2.54 },
            { "deg", 1.0 },
        };

        private readonly Shape shape;
        private readonly string name;

        internal Cell(Shape shape, string name)
        {
            this.shape = shape;
            this.name = name;
        }

        public string FormulaU
        {
            get { return shape.GetFormula(name); }
            set
            {
                shape.CheckReferences(value);
                shape.SetFormula(name, value);
            }
        }

        /// <summary>
        /// A formula that is a number with a unit (in, inch, mm, cm, deg), in universal syntax with
        /// a decimal point, gives that value in the unit asked for; a plain number is given as it
        /// is. Any other formula (an expression, or no formula) gives 0.
        /// </summary>
        public double get_Result(object UnitsNameOrCode)
        {
            string[] parts = FormulaU.TrimStart('=').Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            double value;
            if (parts.Length == 0 || parts.Length > 2
                || !double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                return 0;
            }
            if (parts.Length == 1)
            {
                return value;
            }
            if (!unitsPerInch.ContainsKey(parts[1]))
            {
                return 0;
            }
            return value / unitsPerInch[parts[1]] * unitsPerInch[UnitsNameOrCode.ToString()];
        }
    }
}
