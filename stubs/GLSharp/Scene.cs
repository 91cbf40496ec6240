// Stand-in for the GLSharp renderer host (a control that gives OpenGL drawing a device, a camera
// and bitmap text labels): a plain replacement built on OpenTK 2.0 that lets model_view run.
// Each paint renders off screen into a framebuffer object and copies the pixels into the control.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;

namespace GLSharp
{
    public class GLContext
    {
        public IntPtr HDC = IntPtr.Zero;
    }

    // Perspective projection for the control's aspect and a look-at view from eye, target and up.
    public class Camera
    {
        public Vector3d eye = new Vector3d(0, -10, 0), target = Vector3d.Zero, up = Vector3d.UnitZ;
        public double fov = Math.PI / 4, near = 0.1, far = 1000;
        Control control;

        public Camera(Control control)
        {
            this.control = control;
        }

        public void ApplyView()
        {
            double aspect = (double)Math.Max(control.ClientSize.Width, 1) / Math.Max(control.ClientSize.Height, 1);
            Matrix4d p = Matrix4d.CreatePerspectiveFieldOfView(fov, aspect, near, far);
            Matrix4d v = Matrix4d.LookAt(eye, target, up);
            GL.MatrixMode(MatrixMode.Projection);
            GL.LoadMatrix(ref p);
            GL.MatrixMode(MatrixMode.Modelview);
            GL.LoadMatrix(ref v);
        }
    }

    public class Scene : UserControl
    {
        protected GLContext Context = new GLContext();
        protected Camera cam;
        OpenTK.NativeWindow window;
        GraphicsContext context;
        int fbo, color_rb, depth_rb, fb_w, fb_h;

        public Scene()
        {
            cam = new Camera(this);
            ResizeRedraw = true;
        }

        // Overridden by the view: draws one frame into the current buffer.
        protected virtual void Render()
        {
        }

        // Renders one frame the size of the control and returns its pixels.
        public Bitmap render_frame()
        {
            if (context == null)
            {
                window = new OpenTK.NativeWindow();
                context = new GraphicsContext(GraphicsMode.Default, window.WindowInfo);
                context.MakeCurrent(window.WindowInfo);
                context.LoadAll();
            }
            context.MakeCurrent(window.WindowInfo);
            int w = Math.Max(ClientSize.Width, 1), h = Math.Max(ClientSize.Height, 1);
            if (w != fb_w || h != fb_h)
            {
                if (fbo != 0)
                {
                    GL.Ext.DeleteFramebuffer(fbo);
                    GL.Ext.DeleteRenderbuffer(color_rb);
                    GL.Ext.DeleteRenderbuffer(depth_rb);
                }
                fbo = GL.Ext.GenFramebuffer();
                GL.Ext.BindFramebuffer(FramebufferTarget.FramebufferExt, fbo);
                color_rb = GL.Ext.GenRenderbuffer();
                GL.Ext.BindRenderbuffer(RenderbufferTarget.RenderbufferExt, color_rb);
                GL.Ext.RenderbufferStorage(RenderbufferTarget.RenderbufferExt, RenderbufferStorage.Rgba8, w, h);
                GL.Ext.FramebufferRenderbuffer(FramebufferTarget.FramebufferExt, FramebufferAttachment.ColorAttachment0Ext, RenderbufferTarget.RenderbufferExt, color_rb);
                depth_rb = GL.Ext.GenRenderbuffer();
                GL.Ext.BindRenderbuffer(RenderbufferTarget.RenderbufferExt, depth_rb);
                GL.Ext.RenderbufferStorage(RenderbufferTarget.RenderbufferExt, RenderbufferStorage.DepthComponent24, w, h);
                GL.Ext.FramebufferRenderbuffer(FramebufferTarget.FramebufferExt, FramebufferAttachment.DepthAttachmentExt, RenderbufferTarget.RenderbufferExt, depth_rb);
                fb_w = w;
                fb_h = h;
            }
            GL.Ext.BindFramebuffer(FramebufferTarget.FramebufferExt, fbo);
            GL.DrawBuffer(DrawBufferMode.ColorAttachment0);
            GL.ReadBuffer(ReadBufferMode.ColorAttachment0);
            Render();
            byte[] pixels = new byte[w * h * 4];
            GL.PixelStore(PixelStoreParameter.PackAlignment, 4);
            GL.ReadPixels(0, 0, w, h, OpenTK.Graphics.OpenGL.PixelFormat.Bgra, PixelType.UnsignedByte, pixels);
            // GL's rows run from the bottom up.
            Bitmap bmp = new Bitmap(w, h, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            BitmapData data = bmp.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            for (int row = 0; row < h; row++)
                Marshal.Copy(pixels, (h - 1 - row) * w * 4, data.Scan0 + row * data.Stride, w * 4);
            bmp.UnlockBits(data);
            return bmp;
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (Bitmap bmp = render_frame())
            {
                e.Graphics.DrawImageUnscaled(bmp, 0, 0);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && context != null)
            {
                context.Dispose();
                window.Dispose();
                context = null;
            }
            base.Dispose(disposing);
        }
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
        public Font font;
        public Color color;

        public BitmapGlyphFont(Font font, AntiAliasFormat format, Color color)
        {
            this.font = font;
            this.color = color;
        }
    }

    // A line of text put at the current raster position.
    public class BitmapTextLabel
    {
        string text;
        BitmapGlyphFont font;
        TextLayout layout;
        float x, y;

        public BitmapTextLabel(string text, BitmapGlyphFont font, TextLayout layout, float x, float y, BitmapGlyphDictionary dictionary)
        {
            this.text = text;
            this.font = font;
            this.layout = layout;
            this.x = x;
            this.y = y;
        }

        public void Draw()
        {
            int valid;
            GL.GetInteger(GetPName.CurrentRasterPositionValid, out valid);
            if (valid == 0) return;
            Size size;
            using (Bitmap one = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(one))
            {
                size = Size.Ceiling(g.MeasureString(text, font.font));
            }
            using (Bitmap bmp = new Bitmap(size.Width, size.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                using (SolidBrush brush = new SolidBrush(font.color))
                {
                    g.Clear(Color.Transparent);
                    g.TextRenderingHint = TextRenderingHint.AntiAlias;
                    g.DrawString(text, font.font, brush, 0, 0);
                    g.Flush(System.Drawing.Drawing2D.FlushIntention.Sync);
                }
                BitmapData data = bmp.LockBits(new Rectangle(0, 0, size.Width, size.Height), ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                // Moves the raster position by the offset (and by half the width when centred) to the
                // top left of the text, which is drawn downwards from there, and a little nearer, so
                // a label on a face is not cut by that face.
                float[] pos = new float[4];
                GL.GetFloat(GetPName.CurrentRasterPosition, pos);
                float dx = x - (layout == TextLayout.Center ? size.Width / 2f : 0);
                GL.WindowPos3(pos[0] + dx, pos[1] + y + size.Height, Math.Max(pos[2] - 0.0001f, 0));
                GL.PixelZoom(1, -1);
                // Only the glyphs are drawn (colour and depth).
                GL.Enable(EnableCap.Blend);
                GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);
                GL.Enable(EnableCap.AlphaTest);
                GL.AlphaFunc(AlphaFunction.Greater, 0);
                GL.PixelStore(PixelStoreParameter.UnpackAlignment, 4);
                GL.DrawPixels(size.Width, size.Height, OpenTK.Graphics.OpenGL.PixelFormat.Bgra, PixelType.UnsignedByte, data.Scan0);
                GL.Disable(EnableCap.AlphaTest);
                GL.PixelZoom(1, 1);
                bmp.UnlockBits(data);
            }
        }
    }
}
