using System.Drawing;

namespace TurboVUi
{
    /// <summary>
    /// One piece of a history row's description, laid out left to right; ToString gives its text
    /// form (used where no picture can be shown).
    /// </summary>
    public interface ISprite
    {
        int Measure(Graphics g, Font font);
        void Draw(Graphics g, Font font, Color color, int x, int y, int height);
    }

    /// <summary>
    /// An icon: indent moves it right, top moves it down, padding is the gap after it, and a size
    /// above 0 scales it to that height.
    /// </summary>
    public class IconSprite : ISprite
    {
        private readonly Image image;
        private readonly string altText;
        private readonly int indent;
        private readonly int top;
        private readonly int padding;
        private readonly int size;

        public IconSprite(Image image, string altText, int indent, int top, int padding, int size)
        {
            this.image = image;
            this.altText = altText;
            this.indent = indent;
            this.top = top;
            this.padding = padding;
            this.size = size;
        }

        private Size ImageSize(int height)
        {
            if (image == null) return Size.Empty;
            int h = size > 0 ? size : System.Math.Min(image.Height, height);
            return new Size(image.Width * h / System.Math.Max(1, image.Height), h);
        }

        public int Measure(Graphics g, Font font)
        {
            return indent + ImageSize(font.Height + 4).Width + padding;
        }

        public void Draw(Graphics g, Font font, Color color, int x, int y, int height)
        {
            if (image != null)
            {
                Size s = ImageSize(height);
                g.DrawImage(image, x + indent, y + top + (height - s.Height) / 2, s.Width, s.Height);
            }
        }

        public override string ToString()
        {
            return altText;
        }
    }

    /// <summary>
    /// A run of text.
    /// </summary>
    public class TextSprite : ISprite
    {
        private readonly string text;

        public TextSprite(string text)
        {
            this.text = text ?? "";
        }

        public int Measure(Graphics g, Font font)
        {
            return (int)System.Math.Ceiling(g.MeasureString(text, font).Width);
        }

        public void Draw(Graphics g, Font font, Color color, int x, int y, int height)
        {
            using (SolidBrush brush = new SolidBrush(color))
            {
                g.DrawString(text, font, brush, x, y + (height - font.Height) / 2);
            }
        }

        public override string ToString()
        {
            return text;
        }
    }
}
