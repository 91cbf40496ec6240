using System;
using GLSharp;
using OpenTK;
using OpenTK.Graphics.OpenGL;

namespace wallstat1
{
    public partial class model_view : Scene
    {
        double lx, mx, nx, ly, my, ny, lz, mz, nz, b, h;
        // 1 until the first frame after a new model is built (mw sets it), then 0.
        public int initial = 1;
        int wall_begin, roof_begin;
        BitmapGlyphDictionary bitmapGlyphDictionary;
        BitmapGlyphFont bitmapFont;
        BitmapTextLabel bitmapTextLabel;
        float[] mat_specular = { 1, 1, 1, 1 }, mat_shininess = { 50 }, mat_diffuse = { 0.8f, 0.8f, 0.8f, 1 };
        float[] mat_diffuse_black = { 0, 0, 0, 1 }, mat_diffuse_blue = { 0, 0, 1, 1 }, mat_diffuse_broken = { 1, 0, 0, 1 };
        float[] mat_diffuse_gray = { 0.5f, 0.5f, 0.5f, 1 }, mat_diffuse_line = { 0, 0, 0, 1 }, mat_diffuse_red = { 1, 0, 0, 1 };
        float[] mat_diffuse_roof = { 0.6f, 0.3f, 0.2f, 1 }, mat_diffuse_d0 = { 0.667f, 0.667f, 0.667f, 1 };
        float[] lightAmbient0 = { 0.3f, 0.3f, 0.3f, 1 }, lightDiffuse0 = { 0.7f, 0.7f, 0.7f, 1 }, lightSpecular0 = { 0.2f, 0.2f, 0.2f, 1 };
        double d0_R = 170, d0_G = 170, d0_B = 170, d1_R = 255, d1_G = 255, d1_B = 0;
        double d2_R = 255, d2_G = 122, d2_B = 25, d3_R = 255, d3_G = 0, d3_B = 0;
        // The matrices and viewport of the last frame, for to_screen.
        double[] modelview = new double[16], projection = new double[16];
        int[] viewport = new int[4];

        protected override void Render()
        {
            GL.Viewport(0, 0, Math.Max(ClientSize.Width, 1), Math.Max(ClientSize.Height, 1));
            GL.ClearColor(1f, 1f, 1f, 1f);
            GL.Enable(EnableCap.Normalize);
            GL.Enable(EnableCap.Blend);
            GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);
            GL.Enable(EnableCap.PolygonOffsetFill);
            // Looks at the centre of the model from the front right above, far enough for the
            // sphere round the model to fit the view.
            double r = Math.Sqrt((mw.Max_x - mw.Min_x) * (mw.Max_x - mw.Min_x) + (mw.Max_y - mw.Min_y) * (mw.Max_y - mw.Min_y) + (mw.Max_z - mw.Min_z) * (mw.Max_z - mw.Min_z)) / 2;
            if (r == 0) r = 1;
            double aspect = (double)Math.Max(ClientSize.Width, 1) / Math.Max(ClientSize.Height, 1);
            double dist = r / Math.Sin(cam.fov / 2) / Math.Min(1, aspect);
            cam.target = new Vector3d((mw.Max_x + mw.Min_x) / 2, (mw.Max_y + mw.Min_y) / 2, (mw.Max_z + mw.Min_z) / 2);
            cam.eye = cam.target + Vector3d.Normalize(new Vector3d(1, -2, 1)) * dist;
            cam.up = Vector3d.UnitZ;
            cam.near = dist / 100;
            cam.far = dist * 10;
            Draw();
            initial = 0;
            // Draw applies the camera first and leaves the modelview matrix as it set it.
            GL.GetDouble(GetPName.ModelviewMatrix, modelview);
            GL.GetDouble(GetPName.ProjectionMatrix, projection);
            GL.GetInteger(GetPName.Viewport, viewport);
        }

        // The pixel of the control where the model point (x, y, z) was drawn in the last frame.
        public System.Drawing.PointF to_screen(double x, double y, double z)
        {
            double[] v = { x, y, z, 1 }, e = new double[4], c = new double[4];
            for (int i = 0; i < 4; i++)
                for (int k = 0; k < 4; k++)
                    e[i] += modelview[k * 4 + i] * v[k];
            for (int i = 0; i < 4; i++)
                for (int k = 0; k < 4; k++)
                    c[i] += projection[k * 4 + i] * e[k];
            double wx = viewport[0] + (c[0] / c[3] + 1) / 2 * viewport[2];
            double wy = viewport[1] + (c[1] / c[3] + 1) / 2 * viewport[3];
            return new System.Drawing.PointF((float)wx, (float)(ClientSize.Height - wy));
        }

        // A unit sphere of n slices and n stacks.
        void myglSolidSphere(int n)
        {
            for (int i = 0; i < n; i++)
            {
                double t1 = Math.PI * i / n - Math.PI / 2, t2 = Math.PI * (i + 1) / n - Math.PI / 2;
                GL.Begin(BeginMode.QuadStrip);
                for (int j = 0; j <= n; j++)
                {
                    double p = 2 * Math.PI * j / n;
                    GL.Normal3(Math.Cos(t2) * Math.Cos(p), Math.Cos(t2) * Math.Sin(p), Math.Sin(t2));
                    GL.Vertex3(Math.Cos(t2) * Math.Cos(p), Math.Cos(t2) * Math.Sin(p), Math.Sin(t2));
                    GL.Normal3(Math.Cos(t1) * Math.Cos(p), Math.Cos(t1) * Math.Sin(p), Math.Sin(t1));
                    GL.Vertex3(Math.Cos(t1) * Math.Cos(p), Math.Cos(t1) * Math.Sin(p), Math.Sin(t1));
                }
                GL.End();
            }
        }

        // A circle of radius r in the plane of the axes (ly, my, ny) and (lz, mz, nz).
        void myglCircle1(float ly, float my, float ny, float lz, float mz, float nz, float r)
        {
            myglCircle2(ly, my, ny, lz, mz, nz, r, r);
        }

        // An ellipse with r1 along the first axis and r2 along the second.
        void myglCircle2(float ly, float my, float ny, float lz, float mz, float nz, float r1, float r2)
        {
            GL.Begin(BeginMode.Polygon);
            GL.Normal3(my * nz - ny * mz, ny * lz - ly * nz, ly * mz - my * lz);
            for (int i = 0; i < 36; i++)
            {
                double c = r1 * Math.Cos(Math.PI * i / 18), s = r2 * Math.Sin(Math.PI * i / 18);
                GL.Vertex3(c * ly + s * lz, c * my + s * mz, c * ny + s * nz);
            }
            GL.End();
        }
    }
}
