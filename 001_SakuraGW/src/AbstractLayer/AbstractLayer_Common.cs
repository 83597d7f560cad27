/*
 * Holds a colour as separate alpha, red, green and blue bytes, plus a flag that records whether a
 * colour was ever set. The colour converts to and from a ColorIndex, a packed long and display
 * text. The other classes here are plain attribute packs for fonts, axes, legends, points and
 * bars. Each of their RGB fields starts as ColorIndex.None, which means not set.
 */
using Sakura.GW.Manager;

namespace Sakura.GW.AbstractLayer
{
    /// <summary>
    /// 色情報を一つのデータに格納するための構造体
    /// </summary>
    public class RGB
    {
        /// <summary>
        /// Tracks whether a colour has been set. IsTransparent reports transparency only when this is
        /// true.
        /// </summary>
        private bool bInitialized;
        /// <summary>
        /// 0xFF means opaque. Only ColorIndex.Transparence or the internal four-argument setRGB can
        /// store any other value here.
        /// </summary>
        private byte Alpha;
        public byte Red;
        public byte Green;
        public byte Blue;

        /// <summary>
        /// The default is opaque white but counts as not set, so IsTransparent returns false for it.
        /// </summary>
        public RGB()
        {
            bInitialized = false;
            Alpha = 255;
            Red = 255;
            Green = 255;
            Blue = 255;
        }

        /// <summary>
        /// Goes through setIndex, so the flag and alpha follow that method's rules.
        /// </summary>
        public RGB(ColorIndex index)
        {
            setIndex(index);
        }
        public RGB(byte red, byte green, byte blue)
        {
            setRGB(red, green, blue);
        }
        /// <summary>
        /// Unpacks the layout that ToLong writes: alpha in bits 24-31, red in 16-23, green in 8-15
        /// and blue in 0-7. Each byte cast keeps only the low 8 bits of its shift. For example,
        /// 0xFF102030 gives alpha 0xFF, red 0x10, green 0x20 and blue 0x30, and -1 gives opaque
        /// white. Every colour built this way counts as set.
        /// </summary>
        public RGB(long data)
        {
            setRGB((byte)(data >> 24), (byte)(data >> 16), (byte)(data >> 8), (byte)(data));
        }

        public void setIndex(ColorIndex index)
        {
            // None gives black with full alpha and marks the colour as not set. The parameterless
            // constructor gives white instead.
            if (index == ColorIndex.None)
            {
                bInitialized = false;
                Alpha = 255;
                Red = Green = Blue = 0x00;
                return;
            }
            bInitialized = true;

            // Only Transparence ends with alpha 0. Every other index is opaque.
            Alpha = 0x00;
            if (index != ColorIndex.Transparence)
            {
                Alpha = 0xFF;
            }

            switch (index)
            {
                case ColorIndex.Black:
                    Red = Green = Blue = 0x00;
                    break;
                case ColorIndex.Red:
                    Red = 0xFF;
                    Green = Blue = 0x00;
                    break;
                case ColorIndex.Green:
                    Green = 0xFF;
                    Blue = Red = 0x00;
                    break;
                case ColorIndex.Blue:
                    Blue = 0xFF;
                    Green = Red = 0x00;
                    break;
                case ColorIndex.Yellow:
                    Red = Green = 0xFF;
                    Blue = 0x00;
                    break;
                case ColorIndex.Brown:
                    Red = 0xA5;
                    Green = 0x2A;
                    Blue = 0x2A;
                    break;
                case ColorIndex.Magenta:
                    Red = Blue = 0xFF;
                    Green = 0x00;
                    break;
                case ColorIndex.Cyan:
                    Blue = Green = 0xFF;
                    Red = 0x00;
                    break;
                // Transparence, White and any unlisted index all get white channels. Transparence
                // still keeps the alpha 0 set above.
                case ColorIndex.Transparence:
                case ColorIndex.White:
                default:
                    Red = Green = Blue = 0xFF;
                    break;
            }
        }

        /// <summary>
        /// Any explicit alpha marks the colour as set. That lets IsTransparent report a partial
        /// alpha such as 0x80.
        /// </summary>
        internal void setRGB( byte alpha, byte red, byte green, byte blue)
        {
            bInitialized = true;
            Alpha = alpha;
            Red = red;
            Green = green;
            Blue = blue;
        }

        public void setRGB(byte red, byte green, byte blue)
        {
            setRGB(0xFF, red, green, blue);
        }
        /// <summary>
        /// True for any set colour whose alpha is below 0xFF, not only alpha 0. A colour that was
        /// never set is never transparent.
        /// </summary>
        public bool IsTransparent()
        {
            if (bInitialized && Alpha != 0xFF)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Alpha is left out of the text. Only a fully transparent colour prints as "0", so a
        /// partial alpha still prints as RGB(r,g,b).
        /// </summary>
        public override string ToString()
        {
            if (Alpha != 0)
                return string.Format("RGB({0},{1},{2})", Red, Green, Blue);
            else
                return "0";
        }
        /// <summary>
        /// Inverse of the RGB(long) constructor. For example, ColorIndex.Red gives 0xFFFF0000 and
        /// None gives 0xFF000000. Because the result is a long, it always lies between 0 and
        /// 0xFFFFFFFF.
        /// </summary>
        public long ToLong() 
        {
            long A = (long)Alpha;
            long R = (long)Red;
            long G = (long)Green;
            long B = (long)Blue;
            return (A << 24) + (R << 16) + (G << 8) + B;
        }
        /// <summary>
        /// Each static helper builds a temporary RGB and calls the matching instance method on it.
        /// </summary>
        public static long ToLong(ColorIndex index)
        {
            return new RGB(index).ToLong();
        }
        public static string ToString(ColorIndex index)
        {
            return new RGB(index).ToString();
        }
        public static string ToString(long rgbColor)
        {
            return new RGB(rgbColor).ToString();
        }
        /// <summary>
        /// The constructor marks the value as set, so any packed value whose top byte is not 0xFF
        /// counts as transparent.
        /// </summary>
        public static bool IsTransparent(long data)
        {
            return new RGB(data).IsTransparent();
        }
    }

    /// <summary>
    /// 文字定義
    /// </summary>
    public class GraphWeaver_FontAttribute
    {
        public double fontSize;
        /// <summary>
        /// Sizes are stored in millimetres. For example, fontSize 3.5 reads back as about 9.92
        /// points.
        /// </summary>
        public double fontSizePoint
        {
            get {  return fontSize * (72.0 / 25.4); } // mm から point に換算
            set { fontSize = (25.4 / 72.0) * value; }   // pointから mm に換算
        }

        /// <summary>
        /// The colour starts as not set, and IsTransparent is false for it.
        /// </summary>
        public RGB fontColor = new RGB(ColorIndex.None);

    }

    /// <summary>
    /// 軸定義
    /// </summary>
    public class GraphWeaver_AxisPack
    {
        public AxisSpec axisSpec = AxisSpec.AxisX;
        public bool bEnable = false;
        public double min;
        public double max;
        public AxisArrowStyle arrowStyle = AxisArrowStyle.Head;
        public double tickness;
        /// <summary>
        /// Starts as not set, the same as the other colours in these packs.
        /// </summary>
        public RGB axisColor = new RGB(ColorIndex.None);
        public string title;
        public GraphWeaver_FontAttribute titleAttr = new GraphWeaver_FontAttribute();

        /// <summary>
        /// Axis目盛、ラベル属性
        /// </summary>
        public struct Additional1
        {
            public double tics;
            public double ticLength;
            public double ticThickness;
            public RGB ticColor;
            public GraphWeaver_FontAttribute ticFontAttr;
        }
        /// <summary>
        /// Additional1 is a struct, so the reference fields inside it start as null until the
        /// constructor below fills them.
        /// </summary>
        public Additional1 additionalLine1;

        /// <summary>
        /// Axis-Sub 属性
        /// </summary>
        public struct Additional2
        {
            public int mTics;
            public double mTicLength;
            public double mTicThickness;
            public RGB mTicColor;
        }
        public Additional2 additionalLine2;

        /// <summary>
        /// Without these assignments, ticColor, ticFontAttr and mTicColor would stay null, because
        /// struct fields take their default values.
        /// </summary>
        public GraphWeaver_AxisPack()
        {
            additionalLine1.ticColor = new RGB(ColorIndex.None);
            additionalLine1.ticFontAttr = new GraphWeaver_FontAttribute();
            additionalLine2.mTicColor = new RGB(ColorIndex.None);
        }
    }

    /// <summary>
    /// 凡例定義
    /// </summary>
    public class GraphWeaver_LegendPack
    {
        public GraphWeaver_FontAttribute fontAttr = new GraphWeaver_FontAttribute();
    }

    /// <summary>
    /// ポイント定義
    /// </summary>
    public class GraphWeaver_PointPack
    {
        /// <summary>
        /// Both colours start as not set. The connecting line settings matter together with
        /// bConnect.
        /// </summary>
        public PointStyle style;
        public double size;
        public RGB pointColor = new RGB(ColorIndex.None);
        public bool bConnect;
        public RGB lineColor = new RGB(ColorIndex.None);
        public double lineTickness;
    }

    /// <summary>
    /// 棒グラフ定義
    /// </summary>
    public class GraphWeaver_BarPack
    {
        /// <summary>
        /// The bar colour starts as not set, and the bar is vertical and normal by default.
        /// </summary>
        public double width;
        public BarStyle style = BarStyle.Normal;
        public BarType type = BarType.Vertical;
        public RGB barColor = new RGB(ColorIndex.None);
    }
}
