using System;
using GLSharp;
using OpenTK.Graphics.OpenGL;

namespace wallstat1
{
    public partial class model_view : Scene
    {
        double lx, mx, nx, ly, my, ny, lz, mz, nz, b, h;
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

        // The pixel of the control where the model point (x, y, z) was drawn in the last frame.
        public System.Drawing.PointF to_screen(double x, double y, double z)
        {
            return System.Drawing.PointF.Empty;
        }

        void myglSolidSphere(int n)
        {
        }

        void myglCircle1(float ly, float my, float ny, float lz, float mz, float nz, float r)
        {
        }

        void myglCircle2(float ly, float my, float ny, float lz, float mz, float nz, float r1, float r2)
        {
        }
    }
}
