/*
 * Describes what to draw. DrawAttribute pairs a page handle with one shape attribute (point, axis,
 * line, bar or circle), an optional text label and optional start and end connectors. The make
 * methods replace the shape and label, and the typed getters cast the shape back or return null
 * when it is another kind. Every attribute derives from AttributeBase, which carries a unit string
 * and a colour packed the way RGB.ToLong packs it. DimValue carries positions in millimetres and
 * converts them to inches.
 */
using System;

namespace Sakura.GW.AbstractLayer.Draw
{
    /// <summary>
    /// 描画に必要な情報クラス
    /// 属性(AttributeBase)派生クラスによって何のパーツをどう描画してほしいかが隠されている
    /// つまり属性のリストによって描画されるものが決まったというわけ
    /// あと、アタッチされているページハンドルも格納されている
    /// </summary>
    public class DrawAttribute
    {
        public object pageHandle;  // description対象のシートハンドルを入れておく

        /// <summary>
        /// The label is stored apart from the shape. makeStringAttr changes only the label, while
        /// every shape make method also overwrites the label with the one passed in, even when that
        /// is null.
        /// </summary>
        public StringAttribute StringAttr { get; private set; }
        public AttributeBase Attribute { get; private set; }
        /// <summary>
        /// Only the eight-argument makeLineAttr sets these. The other make methods leave any
        /// earlier connectors in place.
        /// </summary>
        public ConnectAttribute ConnectStartAttribute { get; private set; }
        public ConnectAttribute ConnectEndAttribute { get; private set; }

        /// <summary>
        /// StringAttr is not assigned here, so it stays null until a make method runs.
        /// </summary>
        public DrawAttribute(object handle)
        {
            pageHandle = handle;
            Attribute = null;
            ConnectStartAttribute = null;
            ConnectEndAttribute = null;
        }

        public StringAttribute getStringAttr()
        {
            return (StringAttr);
        }   
        /// <summary>
        /// The shape classes do not derive from one another, so at most one of these typed getters
        /// returns non-null.
        /// </summary>
        public PointAttribute getPointAttr()
        {
            if (Attribute is PointAttribute)
                return (PointAttribute)Attribute;
            else
                return null;
        }
        public AxisAttribute getAxisAttr()
        {
            if (Attribute is AxisAttribute)
                return (AxisAttribute)Attribute;
            else 
                return null;
        }
        public LineAttribute getLineAttr()
        {
            if (Attribute is LineAttribute)
                return (LineAttribute)Attribute;
            else
                return null;  
        }
        public BarAttribute getBarAttr()
        {
            if (Attribute is BarAttribute)
                return (BarAttribute)Attribute;
            else
                return null;
        }
        public CircleAttribute getCircleAttr()
        {
            if (Attribute is CircleAttribute)
                return (CircleAttribute)Attribute;
            else
                return null;
        }
        public void makeStringAttr(string text, StringAttribute.BasingPoint basePos, DimValue pos, double fontSize, long color)
        {
            StringAttr = new StringAttribute(text, basePos, pos, fontSize, color);
        }
        /// <summary>
        /// The label goes into StringAttr. The shape's colour, centre and size come from the other
        /// arguments.
        /// </summary>
        public void makePointAttr(StringAttribute stringAttr, PointAttribute.FormTypes type, long color, DimValue centerPos, DimValue size)
        {
            StringAttr = stringAttr;
            Attribute = new PointAttribute(stringAttr, type, color, centerPos, size);
        }
        /// <summary>
        /// The axis colour is copied from line, so line must not be null or the AxisAttribute
        /// constructor throws NullReferenceException.
        /// </summary>
        public void makeAxisAttr(StringAttribute stringAttr, AxisAttribute.AxisType type, AxisArrowStyle arrowStyle, LineAttribute line)
        {
            StringAttr = stringAttr;
            Attribute = new AxisAttribute(type, arrowStyle, line);
        }
        public void makeLineAttr(StringAttribute stringAttr, LineAttribute.FormTypes form, double Thickness, long lineColor, DimValue StartPos, DimValue EndPos)
        {
            StringAttr = stringAttr;
            Attribute = new LineAttribute(form, lineColor, Thickness, StartPos, EndPos);
        }
        public void makeLineAttr(StringAttribute stringAttr, LineAttribute.FormTypes form, double Thickness, long lineColor, DimValue StartPos, DimValue EndPos, ConnectAttribute ConnectStart, ConnectAttribute ConnectEnd)
        {
            StringAttr = stringAttr;
            ConnectStartAttribute = ConnectStart;
            ConnectEndAttribute = ConnectEnd;
            Attribute = new LineAttribute(form, lineColor, Thickness, StartPos, EndPos);
        }
        /// <summary>
        /// lineColor becomes the bar's colour, and Width is its thickness.
        /// </summary>
        public void makeBarAttr(StringAttribute stringAttr, BarType type, double Width, long lineColor, DimValue StartPos, DimValue EndPos)
        {
            StringAttr = stringAttr;
            Attribute = new BarAttribute(type, lineColor, Width, StartPos, EndPos);
        }
        /// <summary>
        /// lineAttr must not be null, because CircleAttribute reads its colour when it is built.
        /// </summary>
        public void makeCircle(StringAttribute stringAttr, LineAttribute lineAttr, DimValue CenterPos, double radius, double initAngle, double angle)
        {
            StringAttr = stringAttr;
            Attribute = new CircleAttribute(lineAttr, CenterPos, radius, initAngle, angle);
        }
    }

    /// <summary>
    /// 描画クラスで何を描くかを決める属性の基底クラス
    /// </summary>
    public class AttributeBase
    {
        /// <summary>
        /// -1 marks a colour that was not set. RGB.ToLong only produces values from 0 to
        /// 0xFFFFFFFF, so a real colour can never equal -1.
        /// </summary>
        public string UnitStr = "mm";
        public long Color = -1;

        public AttributeBase()
        {
        }
        /// <summary>
        /// The base check needs only a non-empty unit and a colour that was set. Derived classes
        /// add their own checks.
        /// </summary>
        public virtual bool Valid()
        {
            return ((UnitStr != "" && Color != -1));
        }
    }

    /// <summary>
    /// グラフの文字を描くときに使うクラス
    /// </summary>
    public class StringAttribute : AttributeBase
    {
        public string str;              // 描画する文
        public double fontSize;         // 描画する文字のフォントサイズ
        public DimValue Position;       // 描画する文の位置
        public BasingPoint drawingBase; // 描画する文の基準点
        public double angle;            // 文字の角度

        /// <summary>
        /// Chooses which point of the text's bounding box is placed at Position.
        /// </summary>
        public enum BasingPoint
        {
            UpperLeft,  // 左上
            UpperCenter,// 上中央
            UpperRight, // 右上
            MiddleLeft, // 中左
            Center,     // 中心
            MiddleRight,// 中右
            LowerLeft,  // 左下
            LowerCenter,// 下中央
            LowerRight  // 右下
        }

        /// <summary>
        /// A default label fails Valid, because its text, size, position and colour are all unset.
        /// </summary>
        public StringAttribute()
        {
            str = "";
            fontSize = 0;
            Position = null;
            drawingBase = BasingPoint.UpperLeft;
            angle = 0.0;
        }

        /// <summary>
        /// Copies the text, size, base point, angle and colour. Position must not be null. The new
        /// DimValue copies only X, Y and Z, so its Value, Str and UnitStr go back to 0, "" and
        /// "mm".
        /// </summary>
        public StringAttribute(StringAttribute attr)
        {
            this.str = attr.str;
            this.drawingBase = attr.drawingBase;
            this.fontSize = attr.fontSize;
            this.Position = new DimValue(attr.Position.X, attr.Position.Y, attr.Position.Z);
            this.angle = attr.angle;
            this.Color = attr.Color;
        }

        /// <summary>
        /// Same as the overload below with an angle of 0.
        /// </summary>
        public StringAttribute(string text, BasingPoint basePoint, DimValue pos, double fontSize, long color)
        {
            Set(text, basePoint, pos, fontSize, color, 0.0);
        }

        public StringAttribute(string text, BasingPoint basePoint, DimValue pos, double fontSize, long color, double angle)
        {
            Set(text, basePoint, pos, fontSize, color, angle);
        }

        public void Set(string text, BasingPoint basePoint, DimValue pos, double fontSize, long color, double angle)
        {
            str = text;
            drawingBase = basePoint;
            this.fontSize = fontSize;
            // Position is kept by reference, so the caller's later changes to that DimValue show
            // up in this label.
            Position = pos;
            Color = color;
            this.angle = angle;
        }

        /// <summary>
        /// For example, a colour from RGB.ToLong(ColorIndex.Transparence), which is 0x00FFFFFF,
        /// fails the transparency test. A colour of -1 unpacks as opaque white and passes that
        /// test, but then fails base.Valid.
        /// </summary>
        public override bool Valid()
        {
            return (str != "" && fontSize != 0 && Position != null && !RGB.IsTransparent(Color) && base.Valid());
        }
    }

    /// <summary>
    /// グラフの点を描くときに使うクラス
    /// </summary>
    public class PointAttribute : AttributeBase
    {
        public enum FormTypes
        {
            None,
            Circle,
            Triangle,
            Square,
            Angle5,
            Angle6,
            Angle7,
            Angle8,
            Star,            
            Cross
        }
        public FormTypes FormType;
        public DimValue CenterPosition;
        public DimValue Size;

        /// <summary>
        /// FormType None together with zero size and position describes an empty marker. Color
        /// stays -1.
        /// </summary>
        public PointAttribute()
        {
            FormType = FormTypes.None;
            CenterPosition = new DimValue();
            Size = new DimValue();
        }
        public PointAttribute(StringAttribute stringAttr, FormTypes type, long color, DimValue centerPos, DimValue size)
        {
            this.FormType = type; 
            this.Size = size;
            CenterPosition = centerPos;
            Color = color;
        }
    }

    public class LineAttribute : AttributeBase
    {
        public enum FormTypes
        {
        	None,
            SolidLine,
            DashLine,
        }
        /// <summary>
        /// StartPosition and EndPosition are the two ends of the line. Thickness uses the unit in
        /// UnitStr.
        /// </summary>
        public FormTypes FormType;
        public double Thickness;
        public DimValue StartPosition;
        public DimValue EndPosition;

        public LineAttribute()
        {
            FormType = FormTypes.None;
            Thickness = 0.0;
            StartPosition = new DimValue();
            EndPosition = new DimValue();
        }

        /// <summary>
        /// The positions are stored by reference and are not copied.
        /// </summary>
        public LineAttribute(FormTypes Type, long color, double Thick, DimValue StartPos, DimValue EndPos)
        {
            FormType = Type;
            Color = color;
            Thickness = Thick;
            StartPosition = StartPos;
            EndPosition = EndPos;
        }
    }

    public class AxisAttribute : AttributeBase
    {
        public enum AxisType
        {
            None,
            AxisX,
            AxisY,
            AxisZ,
            Circle
        }
        public AxisType Type;
        public AxisArrowStyle ArrowStyle;
        public LineAttribute LineAttr;

        /// <summary>
        /// Type defaults to None, its first member. Color stays -1 until it is set directly.
        /// </summary>
        public AxisAttribute()
        {
            LineAttr = new LineAttribute();
        }

        /// <summary>
        /// The colour is copied once here. Later changes to lineAttr.Color do not reach this axis's
        /// Color.
        /// </summary>
        public AxisAttribute(AxisType type, AxisArrowStyle arrowStyle, LineAttribute lineAttr)
        {
            Type = type;
            ArrowStyle = arrowStyle;
            LineAttr = lineAttr;
            Color = lineAttr.Color;
        }
    }

    public class BarAttribute : AttributeBase
    {
        public BarType TypeBar;
        public DimValue StartPosition;
        public DimValue EndPosition;
        public double Width;

        public BarAttribute()
        {
            TypeBar = BarType.None;
            Width = 0;
            StartPosition = new DimValue();
            EndPosition = new DimValue();
        }

        /// <summary>
        /// The positions are kept by reference, the same as in LineAttribute.
        /// </summary>
        public BarAttribute(BarType type, long color, double Width, DimValue StartPos, DimValue EndPos)
        {
            TypeBar = type;
            Color = color;
            this.Width = Width;
            StartPosition = StartPos;
            EndPosition = EndPos;
        }
    }

    public class CircleAttribute : AttributeBase
    {
        public DimValue CenterPosition;
        public LineAttribute LineAttr;
        public double InitAngle;
        public double Angle;
        public double Radius;

        public CircleAttribute()
        {
            LineAttr = new LineAttribute();
            CenterPosition = new DimValue();
            InitAngle = 0;
            Angle = 0;
            Radius = 0;
        }

        /// <summary>
        /// Like AxisAttribute, this takes a one-time copy of the line colour, and lineAttr must not
        /// be null.
        /// </summary>
        public CircleAttribute(LineAttribute lineAttr, DimValue centerPos, double radius, double initAngle, double angle)
        {
            LineAttr = lineAttr;
            CenterPosition = centerPos;
            InitAngle = initAngle;
            Radius = radius;
            Angle = angle;
            Color = lineAttr.Color;
        }
    }

    /// <summary>
    /// 描画地点と接続点とを繋げるための情報が格納されている
    /// </summary>
    public class ConnectAttribute
    {
        /// <summary>
        /// Records the handle of the item a line end attaches to, and the marker form to draw at
        /// that end.
        /// </summary>
        public PointAttribute.FormTypes formType { get; private set; }
        public object connectHandle { get; private set; }

        public ConnectAttribute(object handle, PointAttribute.FormTypes type)
        {
            connectHandle = handle;
            formType = type;
        }
    }

    /// <summary>
    /// X, Y and Z give a drawing position, while Value and Str carry a plain number or text. Each
    /// constructor fills only the part it takes.
    /// </summary>
    public class DimValue
    {
        // 描画座標
        public double X;
        public double Y;
        public double Z;
        // 値
        public double Value;
        public string Str;
        public string UnitStr;

        /// <summary>
        /// Divides by 25.4 only when UnitStr is "mm", the enum member name. For example, X = 50.8
        /// gives 2.0. Any other unit returns X unchanged.
        /// </summary>
        public double InchX
        {
            get
            {
                if (UnitStr == LengthUnit.mm.ToString())
                    return (X / 25.4);
                else
                    return (X);
            }
        }

        public double InchY
        {
            get
            {
                if (UnitStr == LengthUnit.mm.ToString())
                    return (Y / 25.4);
                else
                    return (Y);
            }
        }

        public double InchZ
        {
            get
            {
                if (UnitStr == LengthUnit.mm.ToString())
                    return (Z / 25.4);
                else
                    return (Z);
            }
        }
        /// <summary>
        /// Every constructor that chains here starts at zero, with empty text and unit "mm".
        /// </summary>
        public DimValue()
        {
            X = Y = Z = Value = 0;
            Str = "";
            UnitStr = LengthUnit.mm.ToString();
        }
        public DimValue(double x, double y, double z)
            : this()
        {
            X = x;
            Y = y;
            Z = z;
        }

        /// <summary>
        /// The coordinates stay 0, so the inch getters return 0 as well.
        /// </summary>
        public DimValue(double value)
            : this()
        {
            Value = value;
        }

        public DimValue(double value, string unitStr)
            : this()
        {
            Value = value;
            UnitStr = unitStr;
        }
        /// <summary>
        /// This constructor does not chain to this(), so UnitStr stays null. The inch getters then
        /// return the raw coordinates, which are 0.
        /// </summary>
        public DimValue(string str)
        {
            Str = str;
        }
        /// <summary>
        /// Copies every field, including the unit. orgVal must not be null.
        /// </summary>
        public DimValue(DimValue orgVal)
        {
            X = orgVal.X;
            Y = orgVal.Y;
            Z = orgVal.Z;
            Value = orgVal.Value;
            Str = orgVal.Str;
            UnitStr = orgVal.UnitStr;
        }
    }
}
