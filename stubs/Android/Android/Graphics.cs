// Stand-in for Mono.Android's Android.Graphics and Android.Graphics.Drawables: colours, paints,
// paths, gradients, typefaces and drawables as renderers use them. Nothing is drawn.
using System;
using System.Globalization;
using Android.Content.Res;
using Android.Runtime;

namespace Android.Graphics
{
	public struct Color
	{
		readonly int argb;

		public Color (int argb) { this.argb = argb; }
		public Color (byte r, byte g, byte b, byte a) { argb = (a << 24) | (r << 16) | (g << 8) | b; }

		public byte A => (byte) (argb >> 24);
		public byte R => (byte) (argb >> 16);
		public byte G => (byte) (argb >> 8);
		public byte B => (byte) argb;

		public static Color Black => new Color (unchecked ((int) 0xFF000000));
		public static Color Gray => new Color (unchecked ((int) 0xFF808080));
		public static Color Transparent => new Color (0);
		public static Color White => new Color (unchecked ((int) 0xFFFFFFFF));

		public int ToArgb () => argb;

		public static implicit operator int (Color color) => color.argb;

		/// <summary>Parses #RRGGBB or #AARRGGBB.</summary>
		public static Color ParseColor (string colorString)
		{
			// Only #RRGGBB and #AARRGGBB are read here. Android's parseColor also accepts a set of
			// colour names such as red, and it reports failures with Java's
			// IllegalArgumentException, not ArgumentException.
			if (colorString == null || colorString.Length < 2 || colorString [0] != '#')
				throw new ArgumentException ("Unknown color");
			var hex = colorString.Substring (1);
			if (hex.Length != 6 && hex.Length != 8 || !uint.TryParse (hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint value))
				throw new ArgumentException ("Unknown color");
			if (hex.Length == 6)
				value |= 0xFF000000;
			return new Color (unchecked ((int) value));
		}

		public override string ToString () => "Color [A=" + A + ", R=" + R + ", G=" + G + ", B=" + B + "]";
	}

	[Register ("android/graphics/Canvas", DoNotGenerateAcw = true)]
	public class Canvas : Java.Lang.Object
	{
		int saveCount = 1;

		public Canvas () { }

		public int Save () => saveCount++;
		/// <summary>
		/// Extra restores are ignored here, as the count never drops below one; Android throws when
		/// Restore is called more often than Save.
		/// </summary>
		public void Restore () => saveCount = Math.Max (1, saveCount - 1);
		/// <summary>
		/// Always true in this stub, and the path is ignored; Android returns whether the resulting
		/// clip is non-empty.
		/// </summary>
		public bool ClipPath (Path path) => true;
		public virtual void DrawPaint (Paint paint) { }
	}

	[Register ("android/graphics/Shader", DoNotGenerateAcw = true)]
	public class Shader : Java.Lang.Object
	{
		[Register ("android/graphics/Shader$TileMode", DoNotGenerateAcw = true)]
		public sealed class TileMode : Java.Lang.Object
		{
			TileMode () { }

			public static TileMode Clamp { get; } = new TileMode ();
			public static TileMode Mirror { get; } = new TileMode ();
			public static TileMode Repeat { get; } = new TileMode ();
		}
	}

	[Register ("android/graphics/LinearGradient", DoNotGenerateAcw = true)]
	public class LinearGradient : Shader
	{
		public LinearGradient (float x0, float y0, float x1, float y1, Color color0, Color color1, Shader.TileMode tile) { }
		public LinearGradient (float x0, float y0, float x1, float y1, int color0, int color1, Shader.TileMode tile) { }
	}

	[Register ("android/graphics/Paint", DoNotGenerateAcw = true)]
	public class Paint : Java.Lang.Object
	{
		public Paint () { }

		public bool Dither { get; set; }
		public Shader Shader { get; private set; }

		public Shader SetShader (Shader shader)
		{
			Shader = shader;
			return shader;
		}
	}

	[Register ("android/graphics/Path", DoNotGenerateAcw = true)]
	public class Path : Java.Lang.Object
	{
		public Path () { }

		public void AddCircle (float x, float y, float radius, Direction dir) { }

		[Register ("android/graphics/Path$Direction", DoNotGenerateAcw = true)]
		public sealed class Direction : Java.Lang.Object
		{
			Direction () { }

			public static Direction Ccw { get; } = new Direction ();
			public static Direction Cw { get; } = new Direction ();
		}
	}

	[Register ("android/graphics/Typeface", DoNotGenerateAcw = true)]
	public class Typeface : Java.Lang.Object
	{
		Typeface (string source) { Source = source; }

		internal string Source { get; }

		/// <summary>Loads a font file from the app's assets.</summary>
		public static Typeface CreateFromAsset (AssetManager mgr, string path)
		{
			try {
				mgr.Open (path).Dispose ();
			} catch (Java.IO.FileNotFoundException) {
				throw new Java.Lang.RuntimeException ("Font asset not found " + path);
			}
			return new Typeface (path);
		}
	}
}

namespace Android.Graphics.Drawables
{
	[Register ("android/graphics/drawable/Drawable", DoNotGenerateAcw = true)]
	public abstract class Drawable : Java.Lang.Object
	{
	}

	[Register ("android/graphics/drawable/ColorDrawable", DoNotGenerateAcw = true)]
	public class ColorDrawable : Drawable
	{
		public ColorDrawable (Color color) { Color = color; }
		public Color Color { get; set; }
	}

	public enum ShapeType
	{
		Rectangle = 0,
		Oval = 1,
		Line = 2,
		Ring = 3,
	}

	[Register ("android/graphics/drawable/GradientDrawable", DoNotGenerateAcw = true)]
	public class GradientDrawable : Drawable
	{
		public GradientDrawable () { }

		internal ShapeType Shape { get; private set; }
		internal int Color { get; private set; }
		internal float CornerRadius { get; private set; }
		internal (int width, int color) Stroke { get; private set; }

		public void SetShape (ShapeType shape) => Shape = shape;
		public void SetColor (int argb) => Color = argb;
		public void SetCornerRadius (float radius) => CornerRadius = radius;
		public void SetStroke (int width, int color) => Stroke = (width, color);
	}
}
