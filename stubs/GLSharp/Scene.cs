// Stand-in for the GLSharp renderer host: a plain replacement that lets model_view run.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GLSharp
{
    public class GLContext
    {
        public IntPtr HDC = IntPtr.Zero;
    }

    public class Camera
    {
        public void ApplyView()
        {
        }
    }

    public class Scene : UserControl
    {
        protected GLContext Context = new GLContext();
        protected Camera cam = new Camera();
    }

    public enum TextLayout { Center }
    public enum AntiAliasFormat { High4x4 }

    public class BitmapGlyphDictionary
    {
        public BitmapGlyphDictionary(IntPtr hdc)
        {
        }
    }

    public class BitmapGlyphFont
    {
        public BitmapGlyphFont(Font font, AntiAliasFormat format, Color color)
        {
        }
    }

    public class BitmapTextLabel
    {
        public BitmapTextLabel(string text, BitmapGlyphFont font, TextLayout layout, float x, float y, BitmapGlyphDictionary dictionary)
        {
        }

        public void Draw()
        {
        }
    }
}
