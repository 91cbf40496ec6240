/*
 * Renders one frame of a structural model through OpenTK's fixed-function OpenGL calls. It
 * recomputes the model centre, sets up Light0 and clears the buffers. It then walks the members
 * from 1 to mw.SprInc and, from each member's mw.typ code, its mw.br state and the on_off1
 * switches, draws it as a lit box, a plain or dashed line, a wall or roof quad, or a set of result
 * diagrams, circles, spheres and text labels. After the members it draws, in this order, the
 * JumpUp columns, the measured lines and points, the floor grid, node force arrows, displacement
 * labels, roof polygons and two passes of w_er quads. The diagram scales (on_off1.multi, multi4,
 * multi5, multi6, multi_JN, multi_JD, multi_JQ) are shared by all members and frames, and Draw
 * itself only ever shrinks them. Panel pairing depends on the fields wall_begin, roof_begin and
 * initial, which last between calls, and Smooth colouring writes step numbers back into mw.br1 and
 * mw.br2.
 */
using System;
using System.Drawing;
using GLSharp;
using main_data;
using OpenTK.Graphics.OpenGL;

namespace wallstat1
{
    public partial class model_view : Scene
    {
        /// <summary>
        /// Each GL setting made in this method (polygon mode, material, line width, smoothing)
        /// stays in force until something sets it again. A branch that leaves a setting out
        /// inherits whatever the previously drawn member used, so a new branch should set its own
        /// mode, material and width. Fonts, text labels and the glyph dictionary are created anew
        /// on every call, in most sections once per label.
        /// </summary>
        private void Draw()
        {
            // The centre is the midpoint of the bounding box in mw.Min_* and mw.Max_*; for example
            // Min_x = 0 and Max_x = 9.1 give Center_x = 4.55. It is recomputed before anything is
            // drawn because the wall-panel branch reads Center_x and Center_y to decide which way
            // each panel's normal points.
            mw.Center_x = (mw.Max_x + mw.Min_x) / 2f;
            mw.Center_y = (mw.Max_y + mw.Min_y) / 2f;
            mw.Center_z = (mw.Max_z + mw.Min_z) / 2f;
            // GL transforms a light position by the modelview matrix that is current when GL.Light
            // is called. Any view transform that cam.ApplyView places on that matrix therefore
            // also applies to the light position set below.
            cam.ApplyView();

            int i, j;
            // lx through nz, b and h are not declared here; they are fields, so the values set for
            // one member remain for a later branch that does not overwrite them. x1 to r are
            // scratch locals that several sections reuse for unrelated quantities.
            double x1, y1, z1, lxy, l1, m1, n1, r;
            // The light position comes from the display settings on every frame, so a change there
            // shows on the next redraw. GL reads four values; w = 0 makes it a directional light
            // from that side.
            float[] lightPos0 = { on_off1.light_x, on_off1.light_y, on_off1.light_z, 0 };
            GL.Light(LightName.Light0, LightParameter.Position, lightPos0);
            // Ambient, diffuse and specular intensities come from the lightAmbient0, lightDiffuse0
            // and lightSpecular0 fields. Unlike the position, they are not rebuilt from on_off1
            // here.
            GL.Light(LightName.Light0, LightParameter.Ambient, lightAmbient0);
            GL.Light(LightName.Light0, LightParameter.Diffuse, lightDiffuse0);
            GL.Light(LightName.Light0, LightParameter.Specular, lightSpecular0);
            // Lighting stays on for the whole frame. Every colour below is therefore applied as a
            // material through GL.Material with AmbientAndDiffuse, and each face's brightness
            // depends on the normal given with GL.Normal3 before its vertices.
            GL.Enable(EnableCap.Lighting);
            GL.Enable(EnableCap.Light0);

            // —ÇŽe‚ÌÝ’è 
            GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);
            // Depth testing is turned on here and is not turned off anywhere in this method.
            // Labels, lines and diagrams drawn later are hidden wherever an earlier box or panel
            // lies in front of them.
            GL.Enable(EnableCap.DepthTest);
            GL.ShadeModel(ShadingModel.Smooth); // ŒõŒ¹ON 
            // The colour arrays are RGBA. Most take their alpha from on_off1.trans, so the model
            // can be faded as a whole; blue_col and green1_col stay opaque and saikon_col is
            // always half transparent. The arrays are allocated fresh on each frame, so when the
            // Smooth colouring rewrites orange_col, yellow1_col and gray1_col in place, the change
            // reaches only the later members of the same frame.
            float[] blue_col = { 0.0f, 0.0f, 1.0f, 1.0f };
            float[] saikon_col = { 0.0f, 0.0f, 1.0f, 0.5f };
            float[] green1_col = { 0.0f, 1.0f, 0.0f, 1.0f };
            float[] yellow_col = { 1.0f, 1.0f, 0.0f, (float)on_off1.trans };
            float[] red_col = { 1.0f, 0.0f, 0.0f, (float)on_off1.trans };
            float[] orange1_col = { 1.0f, 0.5f, 0.1f, (float)on_off1.trans };
            // wood_col is given as 0–255 components divided by 255; red, for example, is 201/255 ≈
            // 0.788. It is used for member boxes when on_off1.material_trans is set.
            float[] wood_col = { 201f / 255, 164f / 255, 110f / 255, (float)on_off1.trans };
            float[] gray2_col = { 0.392157f, 0.392157f, 0.392157f, (float)on_off1.trans };
            float[] green_col = { 0.0f, 1.0f, 0.0f, (float)on_off1.trans };
            float[] gray1_col = { 0.666667f, 0.666667f, 0.666667f, (float)on_off1.trans };
            float[] yellow1_col = { 1.0f, 1.0f, 0.0f, (float)on_off1.trans };
            float[] orange_col = { 1.0f, 0.478431f, 0.098039f, (float)on_off1.trans };
            float[] red1_col = { 1.0f, 0.0f, 0.0f, (float)on_off1.trans };

            // A glyph dictionary bound to the current device context is created on each call, and
            // every BitmapTextLabel below is drawn through it.
            bitmapGlyphDictionary = new BitmapGlyphDictionary(Context.HDC);

            // This default black font is replaced before nearly every label, because each labelled
            // section builds a font in the colour it needs.
            bitmapFont = new BitmapGlyphFont(new Font("Times New Roman", 8), AntiAliasFormat.High4x4, System.Drawing.Color.Black);


            #region "“_•\Ž¦"
            // When on_off1.SprNo is set, every member from 1 to mw.SprInc gets an "ID … TYPE …"
            // label with a short leader line. The colour follows the type group: red for 3 and 6,
            // the roof material and dark grey for 5 and 50–59, blue for 2, 20–29, 200–299 and
            // 2000–2999.
            if (on_off1.SprNo)
            {
                for (i = 1; i <= mw.SprInc; i++)
                {
                    // The three colour groups tested inside this branch are exactly the types
                    // listed in this condition. Every other type falls to the black branch.
                    if (mw.typ[i] == 3 || mw.typ[i] == 6 || mw.typ[i] == 5 || (mw.typ[i] >= 50 && mw.typ[i] <= 59) || mw.typ[i] == 2 || (mw.typ[i] >= 20 && mw.typ[i] <= 29) ||
                        (mw.typ[i] >= 200 && mw.typ[i] <= 299) || (mw.typ[i] >= 2000 && mw.typ[i] <= 2999))
                    {
                        if (mw.typ[i] == 3 || mw.typ[i] == 6)
                        {
                            GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, mat_diffuse_red);
                            bitmapFont = new BitmapGlyphFont(new Font("Arial", 10), AntiAliasFormat.High4x4, System.Drawing.Color.Red);
                        }
                        else if (mw.typ[i] == 5 || (mw.typ[i] >= 50 && mw.typ[i] <= 59))
                        {
                            GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, mat_diffuse_roof);
                            bitmapFont = new BitmapGlyphFont(new Font("Arial", 10), AntiAliasFormat.High4x4, System.Drawing.Color.DarkGray);
                        }
                        else if (mw.typ[i] == 2 || (mw.typ[i] >= 20 && mw.typ[i] <= 29) || (mw.typ[i] >= 200 && mw.typ[i] <= 299) ||
                            (mw.typ[i] >= 2000 && mw.typ[i] <= 2999))
                        {
                            GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, mat_diffuse_blue);
                            bitmapFont = new BitmapGlyphFont(new Font("Arial", 10), AntiAliasFormat.High4x4, System.Drawing.Color.Blue);
                        }
                        // The text joins the member number with its type code; member 12 of type
                        // 3, for example, prints ID:12 TYPE:3.
                        bitmapTextLabel = new BitmapTextLabel("ID:" + i.ToString() + " TYPE:" + mw.typ[i].ToString(), bitmapFont, TextLayout.Center, 0.0f, 0.0f, bitmapGlyphDictionary);
                        // The label sits one third of the way from node S_i[i] to node S_j[i],
                        // computed as (2·start + end)/3, and is then shifted 0.2 in x and
                        // mw.s_gap[i]·0.2 in z. Example: ends at x = 0 and x = 3 give the
                        // one-third point x = 1, so the label goes at x = 1.2. With s_gap = 2 the
                        // label also rises 0.4.
                        GL.RasterPos3((mw.x[mw.S_i[i]] * 2 + mw.x[mw.S_j[i]]) / 3 + 0.2, (mw.y[mw.S_i[i]] * 2 + mw.y[mw.S_j[i]]) / 3, (mw.z[mw.S_i[i]] * 2 + mw.z[mw.S_j[i]]) / 3 + mw.s_gap[i] * 0.2);
                        bitmapTextLabel.Draw();
                        GL.PolygonMode(MaterialFace.Front, PolygonMode.Line);
                        GL.PolygonMode(MaterialFace.Back, PolygonMode.Line);
                        if (mw.typ[i] == 3 || mw.typ[i] == 6)
                        {
                            GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, mat_diffuse_red);
                        }
                        else if (mw.typ[i] == 5 || (mw.typ[i] >= 50 && mw.typ[i] <= 59))
                        {
                            GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, mat_diffuse_roof);
                        }
                        else if (mw.typ[i] == 2 || (mw.typ[i] >= 20 && mw.typ[i] <= 29) || (mw.typ[i] >= 200 && mw.typ[i] <= 299) ||
                            (mw.typ[i] >= 2000 && mw.typ[i] <= 2999))
                        {
                            GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, mat_diffuse_blue);
                        }
                        // The leader line below runs from the one-third point on the member to the
                        // exact spot where the label was placed, so each text stays tied to its
                        // member.
                        GL.LineWidth(1.0f);
                        GL.Begin(BeginMode.Lines);
                        GL.Vertex3((mw.x[mw.S_i[i]] * 2 + mw.x[mw.S_j[i]]) / 3, (mw.y[mw.S_i[i]] * 2 + mw.y[mw.S_j[i]]) / 3, (mw.z[mw.S_i[i]] * 2 + mw.z[mw.S_j[i]]) / 3);
                        GL.Vertex3((mw.x[mw.S_i[i]] * 2 + mw.x[mw.S_j[i]]) / 3 + 0.2, (mw.y[mw.S_i[i]] * 2 + mw.y[mw.S_j[i]]) / 3, (mw.z[mw.S_i[i]] * 2 + mw.z[mw.S_j[i]]) / 3 + mw.s_gap[i] * 0.2);
                        GL.End();
                    }
                    else
                    {
                        // Any other type is labelled in black, with the same one-third position,
                        // offsets and leader line.
                        GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, mat_diffuse_black);
                        bitmapFont = new BitmapGlyphFont(new Font("Arial", 10), AntiAliasFormat.High4x4, System.Drawing.Color.Black);
                        bitmapTextLabel = new BitmapTextLabel("iD:" + i.ToString() + " TYPE:" + mw.typ[i].ToString(), bitmapFont, TextLayout.Center, 0.0f, 0.0f, bitmapGlyphDictionary);
                        GL.RasterPos3((mw.x[mw.S_i[i]] * 2 + mw.x[mw.S_j[i]]) / 3 + 0.2, (mw.y[mw.S_i[i]] * 2 + mw.y[mw.S_j[i]]) / 3, (mw.z[mw.S_i[i]] * 2 + mw.z[mw.S_j[i]]) / 3 + mw.s_gap[i] * 0.2);
                        bitmapTextLabel.Draw();
                        GL.PolygonMode(MaterialFace.Front, PolygonMode.Line);
                        GL.PolygonMode(MaterialFace.Back, PolygonMode.Line);
                        GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, mat_diffuse_black);
                        GL.LineWidth(1.0f);
                        GL.Begin(BeginMode.Lines);
                        GL.Vertex3((mw.x[mw.S_i[i]] * 2 + mw.x[mw.S_j[i]]) / 3, (mw.y[mw.S_i[i]] * 2 + mw.y[mw.S_j[i]]) / 3, (mw.z[mw.S_i[i]] * 2 + mw.z[mw.S_j[i]]) / 3);
                        GL.Vertex3((mw.x[mw.S_i[i]] * 2 + mw.x[mw.S_j[i]]) / 3 + 0.2, (mw.y[mw.S_i[i]] * 2 + mw.y[mw.S_j[i]]) / 3, (mw.z[mw.S_i[i]] * 2 + mw.z[mw.S_j[i]]) / 3 + mw.s_gap[i] * 0.2);
                        GL.End();
                    }
                }
            }
            #endregion

            #region "è“_•\Ž¦"
            // When on_off1.EleNo is set, each index from 1 to mw.EleInc of the coordinate arrays
            // mw.x, mw.y and mw.z is labelled with its number in black.
            if (on_off1.EleNo)
            {
                for (i = 1; i <= mw.EleInc; i++)
                {
                    GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, mat_diffuse_black);
                    bitmapFont = new BitmapGlyphFont(new Font("Arial", 10), AntiAliasFormat.High4x4, System.Drawing.Color.Black);
                    bitmapTextLabel = new BitmapTextLabel(i.ToString(), bitmapFont, TextLayout.Center, 0.0f, 0.0f, bitmapGlyphDictionary);
                    // Node labels use the same offset pattern as member labels, 0.2 in x and
                    // mw.e_gap[i]·0.2 in z from the point. For example, e_gap = 1 lifts the label
                    // 0.2.
                    GL.RasterPos3(mw.x[i] + 0.2, mw.y[i], mw.z[i] + mw.e_gap[i] * 0.2);
                    bitmapTextLabel.Draw();
                    GL.PolygonMode(MaterialFace.Front, PolygonMode.Line);
                    GL.PolygonMode(MaterialFace.Back, PolygonMode.Line);
                    GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, mat_diffuse_black);
                    GL.LineWidth(1.0f);
                    GL.Begin(BeginMode.Lines);
                    // The leader runs from the point itself to the label position.
                    GL.Vertex3(mw.x[i], mw.y[i], mw.z[i]);
                    GL.Vertex3(mw.x[i] + 0.2, mw.y[i], mw.z[i] + mw.e_gap[i] * 0.2);
                    GL.End();
                }
            }
            #endregion

            #region "•Ç•\Ž¦"
            // With initial equal to 1, panel pairing starts over. wall_begin and roof_begin are
            // cleared, so the first wall and roof members met in this frame become the new start
            // points. Otherwise both keep their values from earlier frames.
            if (initial == 1)
            {
                wall_begin = 0;
                roof_begin = 0;
            }

            // j is reused here as a count of broken-end markers drawn in this frame; the Broken
            // section stops adding markers once it reaches 30.
            j = 0;
            // Each member index i goes through two separate chains. The first is the if/else-if on
            // beam types and then joint types; the second starts with the joint-node spheres. A
            // member can therefore be drawn by one branch of each chain: a beam whose ParmID lies
            // in 4000–4999 also gets a truss line when on_off1.Truss is on.
            for (i = 1; i <= mw.SprInc; i++)
            {
                // Types 1, 10, 11, 12, 13, 805 and 806 are drawn with a cross-section box and may
                // carry moment, shear and axial diagrams, break markers and an axis line.
                if (mw.typ[i] == 1 || mw.typ[i] == 10 || mw.typ[i] == 11 || mw.typ[i] == 12 || mw.typ[i] == 13 ||
                    mw.typ[i] == 805 || mw.typ[i] == 806)
                {
                    // While mw.traj is 0, and always for type 11, the member's local axes are
                    // computed from its node coordinates. Otherwise the stored direction vectors
                    // mw.lx0 to mw.nz0 of the member are normalised and used.
                    if ((mw.traj == 0) || mw.typ[i] == 11)
                    {
                        // With traj equal to 11, the axis comes from the initial coordinates x0,
                        // y0 and z0. The box keeps the undeformed orientation while being drawn at
                        // the current node positions.
                        if (mw.traj == 11)
                        {
                            x1 = mw.x0[mw.S_j[i]] - mw.x0[mw.S_i[i]];
                            y1 = mw.y0[mw.S_j[i]] - mw.y0[mw.S_i[i]];
                            z1 = mw.z0[mw.S_j[i]] - mw.z0[mw.S_i[i]];
                        }
                        else
                        {
                            // Otherwise the current node positions are used, so the box turns
                            // along with the member.
                            x1 = mw.x[mw.S_j[i]] - mw.x[mw.S_i[i]];
                            y1 = mw.y[mw.S_j[i]] - mw.y[mw.S_i[i]];
                            z1 = mw.z[mw.S_j[i]] - mw.z[mw.S_i[i]];
                        }

                        // (lx, mx, nx) becomes the unit vector from node S_i[i] to node S_j[i]. l1
                        // is the length of its horizontal part, which is 1 for a level member and
                        // 0 for a vertical one.
                        lxy = Math.Sqrt(x1 * x1 + y1 * y1 + z1 * z1);
                        lx = x1 / lxy;
                        mx = y1 / lxy;
                        nx = z1 / lxy;
                        l1 = Math.Sqrt(lx * lx + mx * mx);
                        // A vertical member has no horizontal part, so l1 = 0 and the general
                        // formulas would divide by zero. In that case the local y axis is set to
                        // (nx, 0, 0) and z to (0, 1, 0). For a member pointing straight up (nx =
                        // 1) that gives y = (1, 0, 0) and z = (0, 1, 0).
                        if (l1 == 0.0)
                        {
                            ly = nx; my = 0; ny = 0; lz = 0; mz = 1.0; nz = 0;
                        }
                        else
                        {
                            // The rotation angle is fixed at 0.0, so cos = 1 and sin = 0, and this
                            // reduces to y = (−mx, lx, 0)/l1 and z = (−nx·lx/l1, −mx·nx/l1, l1). A
                            // member along +x gives y = (0, 1, 0) and z = (0, 0, 1); a member
                            // along +y gives y = (−1, 0, 0) and z = (0, 0, 1).
                            ly = -mx * Math.Cos(0.0) / l1 - nx * lx * Math.Sin(0.0) / l1;
                            my = +lx * Math.Cos(0.0) / l1 - mx * nx * Math.Sin(0.0) / l1;
                            ny = l1 * Math.Sin(0.0);
                            lz = mx * Math.Sin(0.0) / l1 - nx * lx * Math.Cos(0.0) / l1;
                            mz = -lx * Math.Sin(0.0) / l1 - mx * nx * Math.Cos(0.0) / l1;
                            nz = l1 * Math.Cos(0.0);
                        }
                        // b and h are half of the section sizes stored on the start node S_i[i].
                        // The box therefore extends ±b along the local y axis and ±h along the
                        // local z axis around the member line. For example, a stored width of 0.12
                        // gives b = 0.06.
                        b = mw.b[mw.S_i[i]] / 2.0;
                        h = mw.h[mw.S_i[i]] / 2.0;
                    }
                    else
                    {
                        // l1, m1 and n1 here are the lengths of the three stored axis vectors.
                        // Dividing by them makes all three unit vectors even if they were stored
                        // unscaled.
                        l1 = Math.Sqrt(mw.lx0[i] * mw.lx0[i] + mw.mx0[i] * mw.mx0[i] + mw.nx0[i] * mw.nx0[i]);
                        m1 = Math.Sqrt(mw.ly0[i] * mw.ly0[i] + mw.my0[i] * mw.my0[i] + mw.ny0[i] * mw.ny0[i]);
                        n1 = Math.Sqrt(mw.lz0[i] * mw.lz0[i] + mw.mz0[i] * mw.mz0[i] + mw.nz0[i] * mw.nz0[i]);

                        lx = mw.lx0[i] / l1; mx = mw.mx0[i] / l1; nx = mw.nx0[i] / l1;
                        ly = mw.ly0[i] / m1; my = mw.my0[i] / m1; ny = mw.ny0[i] / m1;
                        lz = mw.lz0[i] / n1; mz = mw.mz0[i] / n1; nz = mw.nz0[i] / n1;
                        b = mw.b[mw.S_i[i]] / 2.0;
                        h = mw.h[mw.S_i[i]] / 2.0;
                    }
                    // The box is six quads: the end faces at S_j[i] and S_i[i] with normals ±(lx,
                    // mx, nx), then the sides facing ±y and ±z. Each corner is a node position
                    // plus ±b·(ly, my, ny) ±h·(lz, mz, nz).
                    if (on_off1.Surface)
                    {
                        GL.PolygonMode(MaterialFace.Front, PolygonMode.Fill);
                        GL.PolygonMode(MaterialFace.Back, PolygonMode.Fill);
                        GL.PolygonOffset(1.0f, 1.0f);
                        GL.Material(MaterialFace.Front, MaterialParameter.Specular, mat_specular);
                        GL.Material(MaterialFace.Front, MaterialParameter.Shininess, mat_shininess);
                        // With material_trans set, boxes take wood_col, whose alpha follows
                        // on_off1.trans. Otherwise the mat_diffuse field supplies the colour.
                        if (on_off1.material_trans)
                        {
                            GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, wood_col);
                        }
                        else
                        {
                            GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, mat_diffuse);
                        }
                        GL.Begin(BeginMode.Quads);
                        // ˆês‚ÌŽqŽ‚ðˆÓŽ¯‚µ‚Ä‚¢‚é‚Ì‚Å''ˆÈ‰º‚ÌŽqŽ‚Í–³Ž‹’†
                        GL.Normal3(lx, mx, nx);
                        // End face at node S_j[i]. Its corners go round as (+b, +h), (+b, −h),
                        // (−b, −h), (−b, +h) in local y and z, which keeps the quad convex.
                        GL.Vertex3(mw.x[mw.S_j[i]] + b * ly + h * lz, mw.y[mw.S_j[i]] + b * my + h * mz, mw.z[mw.S_j[i]] + b * ny + h * nz);
                        GL.Vertex3(mw.x[mw.S_j[i]] + b * ly - h * lz, mw.y[mw.S_j[i]] + b * my - h * mz, mw.z[mw.S_j[i]] + b * ny - h * nz);
                        GL.Vertex3(mw.x[mw.S_j[i]] - b * ly - h * lz, mw.y[mw.S_j[i]] - b * my - h * mz, mw.z[mw.S_j[i]] - b * ny - h * nz);
                        GL.Vertex3(mw.x[mw.S_j[i]] - b * ly + h * lz, mw.y[mw.S_j[i]] - b * my + h * mz, mw.z[mw.S_j[i]] - b * ny + h * nz);
                        GL.Normal3(-lx, -mx, -nx);
                        // The same four corners at node S_i[i], drawn with the opposite normal.
                        GL.Vertex3(mw.x[mw.S_i[i]] + b * ly + h * lz, mw.y[mw.S_i[i]] + b * my + h * mz, mw.z[mw.S_i[i]] + b * ny + h * nz);
                        GL.Vertex3(mw.x[mw.S_i[i]] + b * ly - h * lz, mw.y[mw.S_i[i]] + b * my - h * mz, mw.z[mw.S_i[i]] + b * ny - h * nz);
                        GL.Vertex3(mw.x[mw.S_i[i]] - b * ly - h * lz, mw.y[mw.S_i[i]] - b * my - h * mz, mw.z[mw.S_i[i]] - b * ny - h * nz);
                        GL.Vertex3(mw.x[mw.S_i[i]] - b * ly + h * lz, mw.y[mw.S_i[i]] - b * my + h * mz, mw.z[mw.S_i[i]] - b * ny + h * nz);
                        // Side facing +y, joining the +b corners of both ends. The three quads
                        // after it do the same for −b, +h and −h.
                        GL.Normal3(ly, my, ny);
                        GL.Vertex3(mw.x[mw.S_j[i]] + b * ly + h * lz, mw.y[mw.S_j[i]] + b * my + h * mz, mw.z[mw.S_j[i]] + b * ny + h * nz);
                        GL.Vertex3(mw.x[mw.S_j[i]] + b * ly - h * lz, mw.y[mw.S_j[i]] + b * my - h * mz, mw.z[mw.S_j[i]] + b * ny - h * nz);
                        GL.Vertex3(mw.x[mw.S_i[i]] + b * ly - h * lz, mw.y[mw.S_i[i]] + b * my - h * mz, mw.z[mw.S_i[i]] + b * ny - h * nz);
                        GL.Vertex3(mw.x[mw.S_i[i]] + b * ly + h * lz, mw.y[mw.S_i[i]] + b * my + h * mz, mw.z[mw.S_i[i]] + b * ny + h * nz);
                        GL.Normal3(-ly, -my, -ny);
                        GL.Vertex3(mw.x[mw.S_j[i]] - b * ly - h * lz, mw.y[mw.S_j[i]] - b * my - h * mz, mw.z[mw.S_j[i]] - b * ny - h * nz);
                        GL.Vertex3(mw.x[mw.S_j[i]] - b * ly + h * lz, mw.y[mw.S_j[i]] - b * my + h * mz, mw.z[mw.S_j[i]] - b * ny + h * nz);
                        GL.Vertex3(mw.x[mw.S_i[i]] - b * ly + h * lz, mw.y[mw.S_i[i]] - b * my + h * mz, mw.z[mw.S_i[i]] - b * ny + h * nz);
                        GL.Vertex3(mw.x[mw.S_i[i]] - b * ly - h * lz, mw.y[mw.S_i[i]] - b * my - h * mz, mw.z[mw.S_i[i]] - b * ny - h * nz);
                        GL.Normal3(lz, mz, nz);
                        GL.Vertex3(mw.x[mw.S_j[i]] + b * ly + h * lz, mw.y[mw.S_j[i]] + b * my + h * mz, mw.z[mw.S_j[i]] + b * ny + h * nz);
                        GL.Vertex3(mw.x[mw.S_j[i]] - b * ly + h * lz, mw.y[mw.S_j[i]] - b * my + h * mz, mw.z[mw.S_j[i]] - b * ny + h * nz);
                        GL.Vertex3(mw.x[mw.S_i[i]] - b * ly + h * lz, mw.y[mw.S_i[i]] - b * my + h * mz, mw.z[mw.S_i[i]] - b * ny + h * nz);
                        GL.Vertex3(mw.x[mw.S_i[i]] + b * ly + h * lz, mw.y[mw.S_i[i]] + b * my + h * mz, mw.z[mw.S_i[i]] + b * ny + h * nz);
                        GL.Normal3(-lz, -mz, -nz);
                        GL.Vertex3(mw.x[mw.S_j[i]] + b * ly - h * lz, mw.y[mw.S_j[i]] + b * my - h * mz, mw.z[mw.S_j[i]] + b * ny - h * nz);
                        GL.Vertex3(mw.x[mw.S_j[i]] - b * ly - h * lz, mw.y[mw.S_j[i]] - b * my - h * mz, mw.z[mw.S_j[i]] - b * ny - h * nz);
                        GL.Vertex3(mw.x[mw.S_i[i]] - b * ly - h * lz, mw.y[mw.S_i[i]] - b * my - h * mz, mw.z[mw.S_i[i]] - b * ny - h * nz);
                        GL.Vertex3(mw.x[mw.S_i[i]] + b * ly - h * lz, mw.y[mw.S_i[i]] + b * my - h * mz, mw.z[mw.S_i[i]] + b * ny - h * nz);
                        GL.End();
                    }
                    // Line mode outlines the same box: a loop around each end face, then the long
                    // edges between matching corners of the two ends.
                    if (on_off1.Line)
                    {
                        GL.PolygonMode(MaterialFace.Front, PolygonMode.Line);
                        GL.PolygonMode(MaterialFace.Back, PolygonMode.Line);
                        GL.Material(MaterialFace.Front, MaterialParameter.Specular, mat_specular);
                        GL.Material(MaterialFace.Front, MaterialParameter.Shininess, mat_shininess);
                        GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, mat_diffuse_line);
                        GL.LineWidth(0.5f);
                        GL.Begin(BeginMode.LineLoop);
                        GL.Vertex3(mw.x[mw.S_j[i]] + b * ly + h * lz, mw.y[mw.S_j[i]] + b * my + h * mz, mw.z[mw.S_j[i]] + b * ny + h * nz);
                        GL.Vertex3(mw.x[mw.S_j[i]] + b * ly - h * lz, mw.y[mw.S_j[i]] + b * my - h * mz, mw.z[mw.S_j[i]] + b * ny - h * nz);
                        GL.Vertex3(mw.x[mw.S_j[i]] - b * ly - h * lz, mw.y[mw.S_j[i]] - b * my - h * mz, mw.z[mw.S_j[i]] - b * ny - h * nz);
                        GL.Vertex3(mw.x[mw.S_j[i]] - b * ly + h * lz, mw.y[mw.S_j[i]] - b * my + h * mz, mw.z[mw.S_j[i]] - b * ny + h * nz);
                        GL.End();
                        GL.Begin(BeginMode.LineLoop);
                        GL.Vertex3(mw.x[mw.S_i[i]] + b * ly + h * lz, mw.y[mw.S_i[i]] + b * my + h * mz, mw.z[mw.S_i[i]] + b * ny + h * nz);
                        GL.Vertex3(mw.x[mw.S_i[i]] + b * ly - h * lz, mw.y[mw.S_i[i]] + b * my - h * mz, mw.z[mw.S_i[i]] + b * ny - h * nz);
                        GL.Vertex3(mw.x[mw.S_i[i]] - b * ly - h * lz, mw.y[mw.S_i[i]] - b * my - h * mz, mw.z[mw.S_i[i]] - b * ny - h * nz);
                        GL.Vertex3(mw.x[mw.S_i[i]] - b * ly + h * lz, mw.y[mw.S_i[i]] - b * my + h * mz, mw.z[mw.S_i[i]] - b * ny + h * nz);
                        GL.End();
                        // GL Lines takes its vertices in pairs, so these eight vertices make four
                        // segments, each joining a corner at S_j[i] to the matching corner at
                        // S_i[i].
                        GL.Begin(BeginMode.Lines);
                        GL.Vertex3(mw.x[mw.S_j[i]] + b * ly - h * lz, mw.y[mw.S_j[i]] + b * my - h * mz, mw.z[mw.S_j[i]] + b * ny - h * nz);
                        GL.Vertex3(mw.x[mw.S_i[i]] + b * ly - h * lz, mw.y[mw.S_i[i]] + b * my - h * mz, mw.z[mw.S_i[i]] + b * ny - h * nz);
                        GL.Vertex3(mw.x[mw.S_j[i]] - b * ly + h * lz, mw.y[mw.S_j[i]] - b * my + h * mz, mw.z[mw.S_j[i]] - b * ny + h * nz);
                        GL.Vertex3(mw.x[mw.S_i[i]] - b * ly + h * lz, mw.y[mw.S_i[i]] - b * my + h * mz, mw.z[mw.S_i[i]] - b * ny + h * nz);
                        GL.Vertex3(mw.x[mw.S_j[i]] + b * ly + h * lz, mw.y[mw.S_j[i]] + b * my + h * mz, mw.z[mw.S_j[i]] + b * ny + h * nz);
                        GL.Vertex3(mw.x[mw.S_i[i]] + b * ly + h * lz, mw.y[mw.S_i[i]] + b * my + h * mz, mw.z[mw.S_i[i]] + b * ny + h * nz);
                        GL.Vertex3(mw.x[mw.S_j[i]] - b * ly - h * lz, mw.y[mw.S_j[i]] - b * my - h * mz, mw.z[mw.S_j[i]] - b * ny - h * nz);
                        GL.Vertex3(mw.x[mw.S_i[i]] - b * ly - h * lz, mw.y[mw.S_i[i]] - b * my - h * mz, mw.z[mw.S_i[i]] - b * ny - h * nz);
                        GL.End();
                    }
                    // Blue lines of width 2 in line mode are the base state for the moment
                    // outlines below. The filled overlays switch to fill mode themselves.
                    GL.PolygonMode(MaterialFace.Front, PolygonMode.Line);
                    GL.PolygonMode(MaterialFace.Back, PolygonMode.Line);
                    GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, blue_col);
                    GL.LineWidth(2.0f);

                    // ‚Ë‚¶‚èƒ‚[ƒƒ“ƒg•`‰æ
                    if (on_off1.SprMoment || on_off1.SprMoment2 || on_off1.SprMoment3)
                    {
                        // One scale, on_off1.multi4, is shared by all three moment views and by
                        // every member. It is cut by 20% until no end moment of this member times
                        // the scale exceeds 2 model units. Example: a largest moment of 10 with
                        // multi4 = 1 needs eight cuts, down to 0.8^8 ≈ 0.168, because 0.8^7 ≈
                        // 0.210 still gives 2.10. The scale is never raised here, so later members
                        // and frames keep the smallest value reached.
                        while ((Math.Abs(mw.my1[i] * on_off1.multi4) > 2) || (Math.Abs(mw.my2[i] * on_off1.multi4) > 2) ||
                            (Math.Abs(mw.mz1[i] * on_off1.multi4) > 2) || (Math.Abs(mw.mz2[i] * on_off1.multi4) > 2))
                        {
                            on_off1.multi4 = on_off1.multi4 * 0.8;
                        }//¬‚³‚­‚³‚¹‚é
                    }
                    // The test |z0 of S_j − z0 of S_i| < 0.01 on the initial coordinates decides
                    // whether a member counts as level. For level members my1 and my2 are plotted
                    // along the local z axis; for other members mz1 and mz2 are plotted along the
                    // local y axis. The outline runs from node S_i[i] out to the offset start
                    // value, across to the offset end value and back to node S_j[i].
                    if (on_off1.SprMoment)
                    {
                        if (Math.Abs(mw.z0[mw.S_j[i]] - mw.z0[mw.S_i[i]]) < 0.01)
                        {   //”½‘¤
                            GL.Begin(BeginMode.LineStrip);
                            GL.Vertex3(mw.x[mw.S_i[i]], mw.y[mw.S_i[i]], mw.z[mw.S_i[i]]);
                            // The start uses −my1 and the end +my2. Values of opposite sign, such
                            // as my1 = 5 and my2 = −5, therefore put both offsets on the same side
                            // of the member.
                            GL.Vertex3(mw.x[mw.S_i[i]] - mw.my1[i] * on_off1.multi4 * lz, mw.y[mw.S_i[i]] - mw.my1[i] * on_off1.multi4 * mz, mw.z[mw.S_i[i]] - mw.my1[i] * on_off1.multi4 * nz);
                            GL.Vertex3(mw.x[mw.S_j[i]] + mw.my2[i] * on_off1.multi4 * lz, mw.y[mw.S_j[i]] + mw.my2[i] * on_off1.multi4 * mz, mw.z[mw.S_j[i]] + mw.my2[i] * on_off1.multi4 * nz);
                            GL.Vertex3(mw.x[mw.S_j[i]], mw.y[mw.S_j[i]], mw.z[mw.S_j[i]]);
                            GL.End();
                        }
                        else
                        {  //’¼—§•”Š‚Æ’†”ù
                            // For members that are not level, the offsets are +mz1 at the start
                            // and −mz2 at the end, along the local y axis.
                            GL.Begin(BeginMode.LineStrip);     //’¼—§•”Š
                            GL.Vertex3(mw.x[mw.S_i[i]], mw.y[mw.S_i[i]], mw.z[mw.S_i[i]]);
                            GL.Vertex3(mw.x[mw.S_i[i]] + mw.mz1[i] * on_off1.multi4 * ly, mw.y[mw.S_i[i]] + mw.mz1[i] * on_off1.multi4 * my, mw.z[mw.S_i[i]] + mw.mz1[i] * on_off1.multi4 * ny);
                            GL.Vertex3(mw.x[mw.S_j[i]] - mw.mz2[i] * on_off1.multi4 * ly, mw.y[mw.S_j[i]] - mw.mz2[i] * on_off1.multi4 * my, mw.z[mw.S_j[i]] - mw.mz2[i] * on_off1.multi4 * ny);
                            GL.Vertex3(mw.x[mw.S_j[i]], mw.y[mw.S_j[i]], mw.z[mw.S_j[i]]);
                            GL.End();
                        }
                    }
                    // SprMoment2 always plots my1 and my2 along the local z axis, whether or not
                    // the member is level; both branches draw the same outline.
                    if (on_off1.SprMoment2)
                    {
                        if (Math.Abs(mw.z0[mw.S_j[i]] - mw.z0[mw.S_i[i]]) < 0.01)
                        {   //”½‘¤
                            GL.Begin(BeginMode.LineStrip);
                            GL.Vertex3(mw.x[mw.S_i[i]], mw.y[mw.S_i[i]], mw.z[mw.S_i[i]]);
                            GL.Vertex3(mw.x[mw.S_i[i]] - mw.my1[i] * on_off1.multi4 * lz, mw.y[mw.S_i[i]] - mw.my1[i] * on_off1.multi4 * mz, mw.z[mw.S_i[i]] - mw.my1[i] * on_off1.multi4 * nz);
                            GL.Vertex3(mw.x[mw.S_j[i]] + mw.my2[i] * on_off1.multi4 * lz, mw.y[mw.S_j[i]] + mw.my2[i] * on_off1.multi4 * mz, mw.z[mw.S_j[i]] + mw.my2[i] * on_off1.multi4 * nz);
                            GL.Vertex3(mw.x[mw.S_j[i]], mw.y[mw.S_j[i]], mw.z[mw.S_j[i]]);
                            GL.End();
                        }
                        else
                        {  //’¼—§•”Š‚Æ’†”ù
                            GL.Begin(BeginMode.LineStrip);     //’¼—§•”Š
                            GL.Vertex3(mw.x[mw.S_i[i]], mw.y[mw.S_i[i]], mw.z[mw.S_i[i]]);
                            GL.Vertex3(mw.x[mw.S_i[i]] - mw.my1[i] * on_off1.multi4 * lz, mw.y[mw.S_i[i]] - mw.my1[i] * on_off1.multi4 * mz, mw.z[mw.S_i[i]] - mw.my1[i] * on_off1.multi4 * nz);
                            GL.Vertex3(mw.x[mw.S_j[i]] + mw.my2[i] * on_off1.multi4 * lz, mw.y[mw.S_j[i]] + mw.my2[i] * on_off1.multi4 * mz, mw.z[mw.S_j[i]] + mw.my2[i] * on_off1.multi4 * nz);
                            GL.Vertex3(mw.x[mw.S_j[i]], mw.y[mw.S_j[i]], mw.z[mw.S_j[i]]);
                            GL.End();
                        }
                    }
                    // SprMoment3 plots mz1 and mz2 along the local y axis, with −mz1 at the start
                    // and +mz2 at the end. It draws only level members; for the others nothing is
                    // shown in this view.
                    if (on_off1.SprMoment3)
                    {
                        if (Math.Abs(mw.z0[mw.S_j[i]] - mw.z0[mw.S_i[i]]) < 0.01)
                        {  //’¼—§•”Š
                            GL.Begin(BeginMode.LineStrip);
                            GL.Vertex3(mw.x[mw.S_i[i]], mw.y[mw.S_i[i]], mw.z[mw.S_i[i]]);
                            GL.Vertex3(mw.x[mw.S_i[i]] - mw.mz1[i] * on_off1.multi4 * ly, mw.y[mw.S_i[i]] - mw.mz1[i] * on_off1.multi4 * my, mw.z[mw.S_i[i]] - mw.mz1[i] * on_off1.multi4 * ny);
                            GL.Vertex3(mw.x[mw.S_j[i]] + mw.mz2[i] * on_off1.multi4 * ly, mw.y[mw.S_j[i]] + mw.mz2[i] * on_off1.multi4 * my, mw.z[mw.S_j[i]] + mw.mz2[i] * on_off1.multi4 * ny);
                            GL.Vertex3(mw.x[mw.S_j[i]], mw.y[mw.S_j[i]], mw.z[mw.S_j[i]]);
                            GL.End();
                        }
                    }
                    // The filled overlay uses saikon_col, which is half transparent, so the
                    // outline drawn above stays visible through it.
                    if (on_off1.SprMoment)
                    {
                        GL.PolygonMode(MaterialFace.Front, PolygonMode.Fill);
                        GL.PolygonMode(MaterialFace.Back, PolygonMode.Fill);
                        GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, saikon_col);
                        GL.Material(MaterialFace.Front, MaterialParameter.Specular, mat_specular);
                        GL.Material(MaterialFace.Front, MaterialParameter.Shininess, mat_shininess);
                        if (Math.Abs(mw.z0[mw.S_j[i]] - mw.z0[mw.S_i[i]]) < 0.01)
                        {//”½‘¤
                            // When my1·my2 ≤ 0, the start offset (−my1) and the end offset (+my2)
                            // lie on the same side, so one four-corner polygon fills the diagram.
                            // This case also covers both values being zero, which keeps the
                            // division in the other branch from ever seeing a zero sum.
                            if ((mw.my1[i] * mw.my2[i]) <= 0)
                            {
                                GL.Begin(BeginMode.Polygon);
                                GL.Vertex3(mw.x[mw.S_i[i]], mw.y[mw.S_i[i]], mw.z[mw.S_i[i]]);
                                GL.Vertex3(mw.x[mw.S_i[i]] - mw.my1[i] * on_off1.multi4 * lz, mw.y[mw.S_i[i]] - mw.my1[i] * on_off1.multi4 * mz, mw.z[mw.S_i[i]] - mw.my1[i] * on_off1.multi4 * nz);
                                GL.Vertex3(mw.x[mw.S_j[i]] + mw.my2[i] * on_off1.multi4 * lz, mw.y[mw.S_j[i]] + mw.my2[i] * on_off1.multi4 * mz, mw.z[mw.S_j[i]] + mw.my2[i] * on_off1.multi4 * nz);
                                GL.Vertex3(mw.x[mw.S_j[i]], mw.y[mw.S_j[i]], mw.z[mw.S_j[i]]);
                                GL.End();
                            }
                            else
                            {
                                // Otherwise the diagram crosses the member and is filled as two
                                // triangles that meet at the zero point. A straight line from −my1
                                // at the start to +my2 at the end reaches zero at the fraction
                                // |my1|/(|my1| + |my2|) of the way from the start.
                                GL.Begin(BeginMode.Triangles);
                                GL.Vertex3(mw.x[mw.S_i[i]], mw.y[mw.S_i[i]], mw.z[mw.S_i[i]]);
                                GL.Vertex3(mw.x[mw.S_i[i]] - mw.my1[i] * on_off1.multi4 * lz, mw.y[mw.S_i[i]] - mw.my1[i] * on_off1.multi4 * mz, mw.z[mw.S_i[i]] - mw.my1[i] * on_off1.multi4 * nz);
                                // The zero point weights the start node by |my2|/sum and the end
                                // node by |my1|/sum. Example: my1 = 3 and my2 = 1 give weights
                                // 0.25 and 0.75, a point three quarters of the way along, where
                                // the line from −3 to +1 crosses zero.
                                GL.Vertex3((Math.Abs(mw.my2[i]) / (Math.Abs(mw.my1[i]) + Math.Abs(mw.my2[i]))) * mw.x[mw.S_i[i]] +
                                    (Math.Abs(mw.my1[i]) / (Math.Abs(mw.my1[i]) + Math.Abs(mw.my2[i]))) * mw.x[mw.S_j[i]],
                                    (Math.Abs(mw.my2[i]) / (Math.Abs(mw.my1[i]) + Math.Abs(mw.my2[i]))) * mw.y[mw.S_i[i]] +
                                     (Math.Abs(mw.my1[i]) / (Math.Abs(mw.my1[i]) + Math.Abs(mw.my2[i]))) * mw.y[mw.S_j[i]],
                                    (Math.Abs(mw.my2[i]) / (Math.Abs(mw.my1[i]) + Math.Abs(mw.my2[i]))) * mw.z[mw.S_i[i]] +
                                     (Math.Abs(mw.my1[i]) / (Math.Abs(mw.my1[i]) + Math.Abs(mw.my2[i]))) * mw.z[mw.S_j[i]]);
                                GL.Vertex3((Math.Abs(mw.my2[i]) / (Math.Abs(mw.my1[i]) + Math.Abs(mw.my2[i]))) * mw.x[mw.S_i[i]] +
                                   (Math.Abs(mw.my1[i]) / (Math.Abs(mw.my1[i]) + Math.Abs(mw.my2[i]))) * mw.x[mw.S_j[i]],
                                    (Math.Abs(mw.my2[i]) / (Math.Abs(mw.my1[i]) + Math.Abs(mw.my2[i]))) * mw.y[mw.S_i[i]] +
                                     (Math.Abs(mw.my1[i]) / (Math.Abs(mw.my1[i]) + Math.Abs(mw.my2[i]))) * mw.y[mw.S_j[i]],
                                    (Math.Abs(mw.my2[i]) / (Math.Abs(mw.my1[i]) + Math.Abs(mw.my2[i]))) * mw.z[mw.S_i[i]] +
                                     (Math.Abs(mw.my1[i]) / (Math.Abs(mw.my1[i]) + Math.Abs(mw.my2[i]))) * mw.z[mw.S_j[i]]);
                                // The second triangle runs from the zero point to the offset end
                                // value and on to node S_j[i].
                                GL.Vertex3(mw.x[mw.S_j[i]] + mw.my2[i] * on_off1.multi4 * lz, mw.y[mw.S_j[i]] + mw.my2[i] * on_off1.multi4 * mz, mw.z[mw.S_j[i]] + mw.my2[i] * on_off1.multi4 * nz);
                                GL.Vertex3(mw.x[mw.S_j[i]], mw.y[mw.S_j[i]], mw.z[mw.S_j[i]]);
                                GL.End();
                            }
                        }
                        else
                        {
                            // The same split applies to members that are not level, using mz1 and
                            // mz2. Here the start offset is +mz1 and the end offset −mz2, so a
                            // product mz1·mz2 ≤ 0 again means both offsets lie on the same side.
                            if (mw.mz1[i] * mw.mz2[i] <= 0)
                            {
                                GL.Begin(BeginMode.Polygon);
                                GL.Vertex3(mw.x[mw.S_i[i]], mw.y[mw.S_i[i]], mw.z[mw.S_i[i]]);
                                GL.Vertex3(mw.x[mw.S_i[i]] + mw.mz1[i] * on_off1.multi4 * ly, mw.y[mw.S_i[i]] + mw.mz1[i] * on_off1.multi4 * my, mw.z[mw.S_i[i]] + mw.mz1[i] * on_off1.multi4 * ny);
                                GL.Vertex3(mw.x[mw.S_j[i]] - mw.mz2[i] * on_off1.multi4 * ly, mw.y[mw.S_j[i]] - mw.mz2[i] * on_off1.multi4 * my, mw.z[mw.S_j[i]] - mw.mz2[i] * on_off1.multi4 * ny);
                                GL.Vertex3(mw.x[mw.S_j[i]], mw.y[mw.S_j[i]], mw.z[mw.S_j[i]]);
                                GL.End();
                            }
                            else
                            {
                                GL.Begin(BeginMode.Triangles);
                                GL.Vertex3(mw.x[mw.S_i[i]], mw.y[mw.S_i[i]], mw.z[mw.S_i[i]]);
                                GL.Vertex3(mw.x[mw.S_i[i]] + mw.mz1[i] * on_off1.multi4 * ly, mw.y[mw.S_i[i]] + mw.mz1[i] * on_off1.multi4 * my, mw.z[mw.S_i[i]] + mw.mz1[i] * on_off1.multi4 * ny);
                                GL.Vertex3((Math.Abs(mw.mz2[i]) / (Math.Abs(mw.mz1[i]) + Math.Abs(mw.mz2[i]))) * mw.x[mw.S_i[i]] +
                                    (Math.Abs(mw.mz1[i]) / (Math.Abs(mw.mz1[i]) + Math.Abs(mw.mz2[i]))) * mw.x[mw.S_j[i]],
                                    (Math.Abs(mw.mz2[i]) / (Math.Abs(mw.mz1[i]) + Math.Abs(mw.mz2[i]))) * mw.y[mw.S_i[i]] +
                                     (Math.Abs(mw.mz1[i]) / (Math.Abs(mw.mz1[i]) + Math.Abs(mw.mz2[i]))) * mw.y[mw.S_j[i]],
                                    (Math.Abs(mw.mz2[i]) / (Math.Abs(mw.mz1[i]) + Math.Abs(mw.mz2[i]))) * mw.z[mw.S_i[i]] +
                                     (Math.Abs(mw.mz1[i]) / (Math.Abs(mw.mz1[i]) + Math.Abs(mw.mz2[i]))) * mw.z[mw.S_j[i]]);
                                GL.Vertex3((Math.Abs(mw.mz2[i]) / (Math.Abs(mw.mz1[i]) + Math.Abs(mw.mz2[i]))) * mw.x[mw.S_i[i]] +
                              (Math.Abs(mw.mz1[i]) / (Math.Abs(mw.mz1[i]) + Math.Abs(mw.mz2[i]))) * mw.x[mw.S_j[i]],
                              (Math.Abs(mw.mz2[i]) / (Math.Abs(mw.mz1[i]) + Math.Abs(mw.mz2[i]))) * mw.y[mw.S_i[i]] +
                              (Math.Abs(mw.mz1[i]) / (Math.Abs(mw.mz1[i]) + Math.Abs(mw.mz2[i]))) * mw.y[mw.S_j[i]],
                              (Math.Abs(mw.mz2[i]) / (Math.Abs(mw.mz1[i]) + Math.Abs(mw.mz2[i]))) * mw.z[mw.S_i[i]] +
                              (Math.Abs(mw.mz1[i]) / (Math.Abs(mw.mz1[i]) + Math.Abs(mw.mz2[i]))) * mw.z[mw.S_j[i]]);
                                GL.Vertex3(mw.x[mw.S_j[i]] - mw.mz2[i] * on_off1.multi4 * ly, mw.y[mw.S_j[i]] - mw.mz2[i] * on_off1.multi4 * my, mw.z[mw.S_j[i]] - mw.mz2[i] * on_off1.multi4 * ny);
                                GL.Vertex3(mw.x[mw.S_j[i]], mw.y[mw.S_j[i]], mw.z[mw.S_j[i]]);
                                GL.End();
                            }
                        }
                    }
                    // SprMoment2 fills its outline as a single polygon, without the zero-crossing
                    // split used by SprMoment.
                    if (on_off1.SprMoment2)
                    {
                        GL.PolygonMode(MaterialFace.Front, PolygonMode.Fill);
                        GL.PolygonMode(MaterialFace.Back, PolygonMode.Fill);
                        GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, saikon_col);
                        GL.Material(MaterialFace.Front, MaterialParameter.Specular, mat_specular);
                        GL.Material(MaterialFace.Front, MaterialParameter.Shininess, mat_shininess);
                        if (Math.Abs(mw.z0[mw.S_j[i]] - mw.z0[mw.S_i[i]]) < 0.01)
                        {
                            GL.Begin(BeginMode.Polygon);
                            GL.Vertex3(mw.x[mw.S_i[i]], mw.y[mw.S_i[i]], mw.z[mw.S_i[i]]);
                            GL.Vertex3(mw.x[mw.S_i[i]] - mw.my1[i] * on_off1.multi4 * lz, mw.y[mw.S_i[i]] - mw.my1[i] * on_off1.multi4 * mz, mw.z[mw.S_i[i]] - mw.my1[i] * on_off1.multi4 * nz);
                            GL.Vertex3(mw.x[mw.S_j[i]] + mw.my2[i] * on_off1.multi4 * lz, mw.y[mw.S_j[i]] + mw.my2[i] * on_off1.multi4 * mz, mw.z[mw.S_j[i]] + mw.my2[i] * on_off1.multi4 * nz);
                            GL.Vertex3(mw.x[mw.S_j[i]], mw.y[mw.S_j[i]], mw.z[mw.S_j[i]]);
                            GL.End();
                        }
                        else
                        {
                            GL.Begin(BeginMode.Polygon);
                            GL.Vertex3(mw.x[mw.S_i[i]], mw.y[mw.S_i[i]], mw.z[mw.S_i[i]]);
                            GL.Vertex3(mw.x[mw.S_i[i]] - mw.my1[i] * on_off1.multi4 * lz, mw.y[mw.S_i[i]] - mw.my1[i] * on_off1.multi4 * mz, mw.z[mw.S_i[i]] - mw.my1[i] * on_off1.multi4 * nz);
                            GL.Vertex3(mw.x[mw.S_j[i]] + mw.my2[i] * on_off1.multi4 * lz, mw.y[mw.S_j[i]] + mw.my2[i] * on_off1.multi4 * mz, mw.z[mw.S_j[i]] + mw.my2[i] * on_off1.multi4 * nz);
                            GL.Vertex3(mw.x[mw.S_j[i]], mw.y[mw.S_j[i]], mw.z[mw.S_j[i]]);
                            GL.End();
                        }
                    }
                    // SprMoment3 fills only level members, matching its outline above.
                    if (on_off1.SprMoment3)
                    {
                        GL.PolygonMode(MaterialFace.Front, PolygonMode.Fill);
                        GL.PolygonMode(MaterialFace.Back, PolygonMode.Fill);
                        GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, saikon_col);
                        GL.Material(MaterialFace.Front, MaterialParameter.Specular, mat_specular);
                        GL.Material(MaterialFace.Front, MaterialParameter.Shininess, mat_shininess);
                        if (Math.Abs(mw.z0[mw.S_j[i]] - mw.z0[mw.S_i[i]]) < 0.01)
                        {
                            GL.Begin(BeginMode.Polygon);
                            GL.Vertex3(mw.x[mw.S_i[i]], mw.y[mw.S_i[i]], mw.z[mw.S_i[i]]);
                            GL.Vertex3(mw.x[mw.S_i[i]] - mw.mz1[i] * on_off1.multi4 * ly, mw.y[mw.S_i[i]] - mw.mz1[i] * on_off1.multi4 * my, mw.z[mw.S_i[i]] - mw.mz1[i] * on_off1.multi4 * ny);
                            GL.Vertex3(mw.x[mw.S_j[i]] + mw.mz2[i] * on_off1.multi4 * ly, mw.y[mw.S_j[i]] + mw.mz2[i] * on_off1.multi4 * my, mw.z[mw.S_j[i]] + mw.mz2[i] * on_off1.multi4 * ny);
                            GL.Vertex3(mw.x[mw.S_j[i]], mw.y[mw.S_j[i]], mw.z[mw.S_j[i]]);
                            GL.End();
                        }
                    }
                    // Value labels print the start value and the negated end value with two
                    // decimals. Each sits at (1.6·near + 0.4·far)/2 = 0.8·near + 0.2·far, a fifth
                    // of the way in from its own end. It is pushed 0.8 of the way out towards the
                    // diagram edge at that end.
                    if (on_off1.SprMomentV)
                    {
                        GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, mat_diffuse_blue);
                        bitmapFont = new BitmapGlyphFont(new Font("Arial", 8), AntiAliasFormat.High4x4, System.Drawing.Color.Navy);
                        if (Math.Abs(mw.z0[mw.S_j[i]] - mw.z0[mw.S_i[i]]) < 0.01)
                        {
                            bitmapTextLabel = new BitmapTextLabel((mw.my1[i]).ToString("F2"), bitmapFont, TextLayout.Center, 0.0f, 0.0f, bitmapGlyphDictionary);
                            GL.RasterPos3((mw.x[mw.S_i[i]] * 1.6 + mw.x[mw.S_j[i]] * 0.4) / 2 - mw.my1[i] * on_off1.multi4 * lz * 0.8, (mw.y[mw.S_i[i]] * 1.6 + mw.y[mw.S_j[i]] * 0.4) / 2 - mw.my1[i] * on_off1.multi4 * mz * 0.8, (mw.z[mw.S_i[i]] * 1.6 + mw.z[mw.S_j[i]] * 0.4) / 2 - mw.my1[i] * on_off1.multi4 * nz * 0.8);
                            bitmapTextLabel.Draw();
                            // The end label prints −my2 and is placed 0.8 of the way towards the
                            // +my2 offset. For ends at x = 0 and x = 10, it sits at x = 8 before
                            // the offset.
                            bitmapTextLabel = new BitmapTextLabel((-mw.my2[i]).ToString("F2"), bitmapFont, TextLayout.Center, 0.0f, 0.0f, bitmapGlyphDictionary);
                            GL.RasterPos3((mw.x[mw.S_j[i]] * 1.6 + mw.x[mw.S_i[i]] * 0.4) / 2 + mw.my2[i] * on_off1.multi4 * lz * 0.8, (mw.y[mw.S_j[i]] * 1.6 + mw.y[mw.S_i[i]] * 0.4) / 2 + mw.my2[i] * on_off1.multi4 * mz * 0.8, (mw.z[mw.S_j[i]] * 1.6 + mw.z[mw.S_i[i]] * 0.4) / 2 + mw.my2[i] * on_off1.multi4 * nz * 0.8);
                            bitmapTextLabel.Draw();
                        }
                        else
                        {
                            bitmapTextLabel = new BitmapTextLabel((mw.mz1[i]).ToString("F2"), bitmapFont, TextLayout.Center, 0.0f, 0.0f, bitmapGlyphDictionary);
                            GL.RasterPos3((mw.x[mw.S_i[i]] * 1.6 + mw.x[mw.S_j[i]] * 0.4) / 2 + mw.mz1[i] * on_off1.multi4 * ly * 0.8, (mw.y[mw.S_i[i]] * 1.6 + mw.y[mw.S_j[i]] * 0.4) / 2 + mw.mz1[i] * on_off1.multi4 * my * 0.8, (mw.z[mw.S_i[i]] * 1.6 + mw.z[mw.S_j[i]] * 0.4) / 2 + mw.mz1[i] * on_off1.multi4 * ny * 0.8);
                            bitmapTextLabel.Draw();
                            bitmapTextLabel = new BitmapTextLabel((-mw.mz2[i]).ToString("F2"), bitmapFont, TextLayout.Center, 0.0f, 0.0f, bitmapGlyphDictionary);
                            GL.RasterPos3((mw.x[mw.S_j[i]] * 1.6 + mw.x[mw.S_i[i]] * 0.4) / 2 - mw.mz2[i] * on_off1.multi4 * ly * 0.8, (mw.y[mw.S_j[i]] * 1.6 + mw.y[mw.S_i[i]] * 0.4) / 2 - mw.mz2[i] * on_off1.multi4 * my * 0.8, (mw.z[mw.S_j[i]] * 1.6 + mw.z[mw.S_i[i]] * 0.4) / 2 - mw.mz2[i] * on_off1.multi4 * nz * 0.8);
                            bitmapTextLabel.Draw();
                        }
                    }
                    // SprMomentV2 labels my1 and −my2 at the same places in both branches,
                    // matching SprMoment2's plot along the z axis.
                    if (on_off1.SprMomentV2)
                    {
                        GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, mat_diffuse_blue);
                        bitmapFont = new BitmapGlyphFont(new Font("Arial", 8), AntiAliasFormat.High4x4, System.Drawing.Color.Navy);

                        if (Math.Abs(mw.z0[mw.S_j[i]] - mw.z0[mw.S_i[i]]) < 0.01)
                        {
                            bitmapTextLabel = new BitmapTextLabel((mw.my1[i]).ToString("F2"), bitmapFont, TextLayout.Center, 0.0f, 0.0f, bitmapGlyphDictionary);
                            GL.RasterPos3((mw.x[mw.S_i[i]] * 1.6 + mw.x[mw.S_j[i]] * 0.4) / 2 - mw.my1[i] * on_off1.multi4 * lz * 0.8, (mw.y[mw.S_i[i]] * 1.6 + mw.y[mw.S_j[i]] * 0.4) / 2 - mw.my1[i] * on_off1.multi4 * mz * 0.8, (mw.z[mw.S_i[i]] * 1.6 + mw.z[mw.S_j[i]] * 0.4) / 2 - mw.my1[i] * on_off1.multi4 * nz * 0.8);
                            bitmapTextLabel.Draw();
                            bitmapTextLabel = new BitmapTextLabel((-mw.my2[i]).ToString("F2"), bitmapFont, TextLayout.Center, 0.0f, 0.0f, bitmapGlyphDictionary);
                            GL.RasterPos3((mw.x[mw.S_j[i]] * 1.6 + mw.x[mw.S_i[i]] * 0.4) / 2 + mw.my2[i] * on_off1.multi4 * lz * 0.8, (mw.y[mw.S_j[i]] * 1.6 + mw.y[mw.S_i[i]] * 0.4) / 2 + mw.my2[i] * on_off1.multi4 * mz * 0.8, (mw.z[mw.S_j[i]] * 1.6 + mw.z[mw.S_i[i]] * 0.4) / 2 + mw.my2[i] * on_off1.multi4 * nz * 0.8);
                            bitmapTextLabel.Draw();
                        }
                        else
                        {
                            bitmapTextLabel = new BitmapTextLabel((mw.my1[i]).ToString("F2"), bitmapFont, TextLayout.Center, 0.0f, 0.0f, bitmapGlyphDictionary);
                            GL.RasterPos3((mw.x[mw.S_i[i]] * 1.6 + mw.x[mw.S_j[i]] * 0.4) / 2 - mw.my1[i] * on_off1.multi4 * lz * 0.8, (mw.y[mw.S_i[i]] * 1.6 + mw.y[mw.S_j[i]] * 0.4) / 2 - mw.my1[i] * on_off1.multi4 * mz * 0.8, (mw.z[mw.S_i[i]] * 1.6 + mw.z[mw.S_j[i]] * 0.4) / 2 - mw.my1[i] * on_off1.multi4 * nz * 0.8);
                            bitmapTextLabel.Draw();
                            bitmapTextLabel = new BitmapTextLabel((-mw.my2[i]).ToString("F2"), bitmapFont, TextLayout.Center, 0.0f, 0.0f, bitmapGlyphDictionary);
                            GL.RasterPos3((mw.x[mw.S_j[i]] * 1.6 + mw.x[mw.S_i[i]] * 0.4) / 2 + mw.my2[i] * on_off1.multi4 * lz * 0.8, (mw.y[mw.S_j[i]] * 1.6 + mw.y[mw.S_i[i]] * 0.4) / 2 + mw.my2[i] * on_off1.multi4 * mz * 0.8, (mw.z[mw.S_j[i]] * 1.6 + mw.z[mw.S_i[i]] * 0.4) / 2 + mw.my2[i] * on_off1.multi4 * nz * 0.8);
                            bitmapTextLabel.Draw();
                        }
                    }
                    // SprMomentV3 labels only level members. The start label sits towards −mz1 and
                    // the end label towards +mz2 along the local y axis, matching the SprMoment3
                    // outline.
                    if (on_off1.SprMomentV3)
                    {
                        GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, mat_diffuse_blue);
                        bitmapFont = new BitmapGlyphFont(new Font("Arial", 8), AntiAliasFormat.High4x4, System.Drawing.Color.Navy);

                        if (Math.Abs(mw.z0[mw.S_j[i]] - mw.z0[mw.S_i[i]]) < 0.01)
                        {
                            bitmapTextLabel = new BitmapTextLabel((mw.mz1[i]).ToString("F2"), bitmapFont, TextLayout.Center, 0.0f, 0.0f, bitmapGlyphDictionary);
                            GL.RasterPos3((mw.x[mw.S_i[i]] * 1.6 + mw.x[mw.S_j[i]] * 0.4) / 2 - mw.mz1[i] * on_off1.multi4 * ly * 0.8, (mw.y[mw.S_i[i]] * 1.6 + mw.y[mw.S_j[i]] * 0.4) / 2 - mw.mz1[i] * on_off1.multi4 * my * 0.8, (mw.z[mw.S_i[i]] * 1.6 + mw.z[mw.S_j[i]] * 0.4) / 2 - mw.mz1[i] * on_off1.multi4 * ny * 0.8);
                            bitmapTextLabel.Draw();
                            bitmapTextLabel = new BitmapTextLabel((-mw.mz2[i]).ToString("F2"), bitmapFont, TextLayout.Center, 0.0f, 0.0f, bitmapGlyphDictionary);
                            GL.RasterPos3((mw.x[mw.S_j[i]] * 1.6 + mw.x[mw.S_i[i]] * 0.4) / 2 + mw.mz2[i] * on_off1.multi4 * ly * 0.8, (mw.y[mw.S_j[i]] * 1.6 + mw.y[mw.S_i[i]] * 0.4) / 2 + mw.mz2[i] * on_off1.multi4 * my * 0.8, (mw.z[mw.S_j[i]] * 1.6 + mw.z[mw.S_i[i]] * 0.4) / 2 + mw.mz2[i] * on_off1.multi4 * ny * 0.8);
                            bitmapTextLabel.Draw();
                        }
                    }

                    // The shear diagrams start in line mode with red and width 2.
                    GL.PolygonMode(MaterialFace.Front, PolygonMode.Line);
                    GL.PolygonMode(MaterialFace.Back, PolygonMode.Line);
                    GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, red_col);
                    GL.LineWidth(2.0f);
                    #region "’f–Ê—ÍŒ`ó•`‰æ"
                    // The shear scale multi5 is shrunk the same way as multi4, but only py1 and
                    // pz1 are checked. Each shear diagram uses a single value for the whole
                    // member.
                    if (on_off1.SprShear || on_off1.SprShear2 || on_off1.SprShear3)
                    {
                        while ((Math.Abs(mw.py1[i] * on_off1.multi5) > 2) || (Math.Abs(mw.pz1[i] * on_off1.multi5) > 2))
                        {
                            on_off1.multi5 = on_off1.multi5 * 0.8;
                        }//¬‚³‚­‚³‚¹‚é 
                    }
                    // SprShear offsets pz1 along the local z axis for level members, and py1 along
                    // the local y axis for other members.
                    if (on_off1.SprShear)
                    {
                        if (Math.Abs(mw.z0[mw.S_j[i]] - mw.z0[mw.S_i[i]]) < 0.01)
                        {//”½‘¤
                            GL.Begin(BeginMode.LineStrip);
                            GL.Vertex3(mw.x[mw.S_i[i]], mw.y[mw.S_i[i]], mw.z[mw.S_i[i]]);
                            // The start and end both use pz1, so the outline is a rectangle of
                            // height |pz1|·multi5 on the side given by its sign.
                            GL.Vertex3(mw.x[mw.S_i[i]] + mw.pz1[i] * on_off1.multi5 * lz, mw.y[mw.S_i[i]] + mw.pz1[i] * on_off1.multi5 * mz, mw.z[mw.S_i[i]] + mw.pz1[i] * on_off1.multi5 * nz);
                            GL.Vertex3(mw.x[mw.S_j[i]] + mw.pz1[i] * on_off1.multi5 * lz, mw.y[mw.S_j[i]] + mw.pz1[i] * on_off1.multi5 * mz, mw.z[mw.S_j[i]] + mw.pz1[i] * on_off1.multi5 * nz);
                            GL.Vertex3(mw.x[mw.S_j[i]], mw.y[mw.S_j[i]], mw.z[mw.S_j[i]]);
                            GL.End();
                        }
                        else
                        {//’¼—§•”Š‚Æ’†”ù
                            GL.Begin(BeginMode.LineStrip);
                            GL.Vertex3(mw.x[mw.S_i[i]], mw.y[mw.S_i[i]], mw.z[mw.S_i[i]]);
                            // The same rectangle for members that are not level, using py1 along
                            // the local y axis.
                            GL.Vertex3(mw.x[mw.S_i[i]] + mw.py1[i] * on_off1.multi5 * ly, mw.y[mw.S_i[i]] + mw.py1[i] * on_off1.multi5 * my, mw.z[mw.S_i[i]] + mw.py1[i] * on_off1.multi5 * ny);
                            GL.Vertex3(mw.x[mw.S_j[i]] + mw.py1[i] * on_off1.multi5 * ly, mw.y[mw.S_j[i]] + mw.py1[i] * on_off1.multi5 * my, mw.z[mw.S_j[i]] + mw.py1[i] * on_off1.multi5 * ny);
                            GL.Vertex3(mw.x[mw.S_j[i]], mw.y[mw.S_j[i]], mw.z[mw.S_j[i]]);
                            GL.End();
                        }
                    }
                    // SprShear2 plots pz1 along the local z axis in both branches, whether or not
                    // the member is level.
                    if (on_off1.SprShear2)
                    {
                        if (Math.Abs(mw.z0[mw.S_j[i]] - mw.z0[mw.S_i[i]]) < 0.01)
                        {//”½‘¤
                            GL.Begin(BeginMode.LineStrip);
                            GL.Vertex3(mw.x[mw.S_i[i]], mw.y[mw.S_i[i]], mw.z[mw.S_i[i]]);
                            GL.Vertex3(mw.x[mw.S_i[i]] + mw.pz1[i] * on_off1.multi5 * lz, mw.y[mw.S_i[i]] + mw.pz1[i] * on_off1.multi5 * mz, mw.z[mw.S_i[i]] + mw.pz1[i] * on_off1.multi5 * nz);
                            GL.Vertex3(mw.x[mw.S_j[i]] + mw.pz1[i] * on_off1.multi5 * lz, mw.y[mw.S_j[i]] + mw.pz1[i] * on_off1.multi5 * mz, mw.z[mw.S_j[i]] + mw.pz1[i] * on_off1.multi5 * nz);
                            GL.Vertex3(mw.x[mw.S_j[i]], mw.y[mw.S_j[i]], mw.z[mw.S_j[i]]);
                            GL.End();
                        }
                        else
                        {//’¼—§•”Š‚Æ’†”ù
                            GL.Begin(BeginMode.LineStrip);
                            GL.Vertex3(mw.x[mw.S_i[i]], mw.y[mw.S_i[i]], mw.z[mw.S_i[i]]);
                            GL.Vertex3(mw.x[mw.S_i[i]] + mw.pz1[i] * on_off1.multi5 * lz, mw.y[mw.S_i[i]] + mw.pz1[i] * on_off1.multi5 * mz, mw.z[mw.S_i[i]] + mw.pz1[i] * on_off1.multi5 * nz);
                            GL.Vertex3(mw.x[mw.S_j[i]] + mw.pz1[i] * on_off1.multi5 * lz, mw.y[mw.S_j[i]] + mw.pz1[i] * on_off1.multi5 * mz, mw.z[mw.S_j[i]] + mw.pz1[i] * on_off1.multi5 * nz);
                            GL.Vertex3(mw.x[mw.S_j[i]], mw.y[mw.S_j[i]], mw.z[mw.S_j[i]]);
                            GL.End();
                        }
                    }
                    // SprShear3 plots py1 along the local y axis, and only for level members.
                    if (on_off1.SprShear3)
                    {
                        if (Math.Abs(mw.z0[mw.S_j[i]] - mw.z0[mw.S_i[i]]) < 0.01)
                        {//’¼—§•”Š
                            GL.Begin(BeginMode.LineStrip);
                            GL.Vertex3(mw.x[mw.S_i[i]], mw.y[mw.S_i[i]], mw.z[mw.S_i[i]]);
                            GL.Vertex3(mw.x[mw.S_i[i]] + mw.py1[i] * on_off1.multi5 * ly, mw.y[mw.S_i[i]] + mw.py1[i] * on_off1.multi5 * my, mw.z[mw.S_i[i]] + mw.py1[i] * on_off1.multi5 * ny);
                            GL.Vertex3(mw.x[mw.S_j[i]] + mw.py1[i] * on_off1.multi5 * ly, mw.y[mw.S_j[i]] + mw.py1[i] * on_off1.multi5 * my, mw.z[mw.S_j[i]] + mw.py1[i] * on_off1.multi5 * ny);
                            GL.Vertex3(mw.x[mw.S_j[i]], mw.y[mw.S_j[i]], mw.z[mw.S_j[i]]);
                            GL.End();
                        }
                    }
                    // Shear labels for level members sit on the diagram edge, 60% of the way from
                    // node S_i[i] to S_j[i].
                    if (on_off1.SprShearV)
                    {
                        if (Math.Abs(mw.z0[mw.S_j[i]] - mw.z0[mw.S_i[i]]) < 0.01)
                        {//”½‘¤
                            GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, mat_diffuse_red);
                            bitmapFont = new BitmapGlyphFont(new Font("Arial", 8), AntiAliasFormat.High4x4, System.Drawing.Color.Red);
                            bitmapTextLabel = new BitmapTextLabel((mw.pz1[i]).ToString("F2"), bitmapFont, TextLayout.Center, 0.0f, 0.0f, bitmapGlyphDictionary);
                            // The weights are 0.8 on the start node and 1.2 on the end node,
                            // halved; ends at x = 0 and x = 10 give (0·0.8 + 10·1.2)/2 = 6.
                            GL.RasterPos3(((mw.x[mw.S_i[i]] * 0.8 + mw.x[mw.S_j[i]] * 1.2) / 2 + mw.pz1[i] * on_off1.multi5 * lz), ((mw.y[mw.S_i[i]] * 0.8 + mw.y[mw.S_j[i]] * 1.2) / 2 + mw.pz1[i] * on_off1.multi5 * mz), ((mw.z[mw.S_i[i]] * 0.8 + mw.z[mw.S_j[i]] * 1.2) / 2 + mw.pz1[i] * on_off1.multi5 * nz));
                            bitmapTextLabel.Draw();
                        }
                        else
                        {//’¼—§•”Š‚Æ’†”ù
                            GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, mat_diffuse_red);
                            bitmapFont = new BitmapGlyphFont(new Font("Arial", 8), AntiAliasFormat.High4x4, System.Drawing.Color.Red);
                            bitmapTextLabel = new BitmapTextLabel((mw.py1[i]).ToString("F2"), bitmapFont, TextLayout.Center, 0.0f, 0.0f, bitmapGlyphDictionary);
                            // For members that are not level, weights of 1.0 and 1.0 put the py1
                            // label at the midpoint, for example x = 5 for ends at 0 and 10.
                            GL.RasterPos3(((mw.x[mw.S_i[i]] * 1.0 + mw.x[mw.S_j[i]] * 1.0) / 2 + mw.py1[i] * on_off1.multi5 * ly), ((mw.y[mw.S_i[i]] * 1.0 + mw.y[mw.S_j[i]] * 1.0) / 2 + mw.py1[i] * on_off1.multi5 * my), ((mw.z[mw.S_i[i]] * 1.0 + mw.z[mw.S_j[i]] * 1.0) / 2 + mw.py1[i] * on_off1.multi5 * ny));
                            bitmapTextLabel.Draw();
                        }
                    }
                    // SprShearV2 prints pz1 at the 60% point on the z-axis offset for every
                    // member, matching SprShear2.
                    if (on_off1.SprShearV2)
                    {
                        if (Math.Abs(mw.z0[mw.S_j[i]] - mw.z0[mw.S_i[i]]) < 0.01)
                        {//”½‘¤
                            GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, mat_diffuse_red);
                            bitmapFont = new BitmapGlyphFont(new Font("Arial", 8), AntiAliasFormat.High4x4, System.Drawing.Color.Red);
                            bitmapTextLabel = new BitmapTextLabel((mw.pz1[i]).ToString("F2"), bitmapFont, TextLayout.Center, 0.0f, 0.0f, bitmapGlyphDictionary);
                            GL.RasterPos3(((mw.x[mw.S_i[i]] * 0.8 + mw.x[mw.S_j[i]] * 1.2) / 2 + mw.pz1[i] * on_off1.multi5 * lz), ((mw.y[mw.S_i[i]] * 0.8 + mw.y[mw.S_j[i]] * 1.2) / 2 + mw.pz1[i] * on_off1.multi5 * mz), ((mw.z[mw.S_i[i]] * 0.8 + mw.z[mw.S_j[i]] * 1.2) / 2 + mw.pz1[i] * on_off1.multi5 * nz));
                            bitmapTextLabel.Draw();
                        }
                        else
                        {//’¼—§•”Š‚Æ’†”ù
                            GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, mat_diffuse_red);
                            bitmapFont = new BitmapGlyphFont(new Font("Arial", 8), AntiAliasFormat.High4x4, System.Drawing.Color.Red);
                            bitmapTextLabel = new BitmapTextLabel((mw.pz1[i]).ToString("F2"), bitmapFont, TextLayout.Center, 0.0f, 0.0f, bitmapGlyphDictionary);
                            GL.RasterPos3(((mw.x[mw.S_i[i]] * 0.8 + mw.x[mw.S_j[i]] * 1.2) / 2 + mw.pz1[i] * on_off1.multi5 * lz), ((mw.y[mw.S_i[i]] * 0.8 + mw.y[mw.S_j[i]] * 1.2) / 2 + mw.pz1[i] * on_off1.multi5 * mz), ((mw.z[mw.S_i[i]] * 0.8 + mw.z[mw.S_j[i]] * 1.2) / 2 + mw.pz1[i] * on_off1.multi5 * nz));
                            bitmapTextLabel.Draw();
                        }
                    }
                    // SprShearV3 prints py1 at the midpoint on the y-axis offset, only for level
                    // members, matching SprShear3.
                    if (on_off1.SprShearV3)
                    {
                        if (Math.Abs(mw.z0[mw.S_j[i]] - mw.z0[mw.S_i[i]]) < 0.01)
                        {//’¼—§•”Š
                            GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, mat_diffuse_red);
                            bitmapFont = new BitmapGlyphFont(new Font("Arial", 8), AntiAliasFormat.High4x4, System.Drawing.Color.Red);
                            bitmapTextLabel = new BitmapTextLabel((mw.py1[i]).ToString("F2"), bitmapFont, TextLayout.Center, 0.0f, 0.0f, bitmapGlyphDictionary);
                            GL.RasterPos3(((mw.x[mw.S_i[i]] * 1.0 + mw.x[mw.S_j[i]] * 1.0) / 2 + mw.py1[i] * on_off1.multi5 * ly), ((mw.y[mw.S_i[i]] * 1.0 + mw.y[mw.S_j[i]] * 1.0) / 2 + mw.py1[i] * on_off1.multi5 * my), ((mw.z[mw.S_i[i]] * 1.0 + mw.z[mw.S_j[i]] * 1.0) / 2 + mw.py1[i] * on_off1.multi5 * ny));
                            bitmapTextLabel.Draw();
                        }
                    }
                    #endregion
                    // The axial result is drawn as a circle around the member's midpoint. For
                    // types 805 and 806, mw.px1[i] is first overwritten with mw.en[i], so both the
                    // circle and any later reader of px1 see en.
                    if (on_off1.SprAxial)
                    {
                        if (mw.typ[i] == 805 || mw.typ[i] == 806)
                        {
                            mw.px1[i] = mw.en[i];
                        }
                        // multi6 is the axial scale. It is shrunk by 20% at a time until
                        // |px1|·multi6 ≤ 2, and it carries over to later members and frames.
                        while (Math.Abs(mw.px1[i] * on_off1.multi6) > 2) { on_off1.multi6 = on_off1.multi6 * 0.8; }//¬‚³‚­‚³‚¹‚é
                        GL.PolygonMode(MaterialFace.Front, PolygonMode.Line);
                        GL.PolygonMode(MaterialFace.Back, PolygonMode.Line);
                        // A value ≥ 0 is drawn in blue and a negative one in red. The label font
                        // takes the same colour.
                        if (mw.px1[i] >= 0)
                        {
                            GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, blue_col);
                            GL.LineWidth(1.0f);
                            bitmapFont = new BitmapGlyphFont(new Font("Arial", 8), AntiAliasFormat.High4x4, System.Drawing.Color.Blue);
                        }
                        else
                        {
                            GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, red_col);
                            GL.LineWidth(1.0f);
                            bitmapFont = new BitmapGlyphFont(new Font("Arial", 8), AntiAliasFormat.High4x4, System.Drawing.Color.Red);
                        }
                        // The matrix is pushed and moved to the member midpoint, so myglCircle1
                        // and the raster position below are measured from that point. PopMatrix
                        // then restores the view for the next member.
                        GL.PushMatrix();
                        GL.Translate((mw.x[mw.S_i[i]] + mw.x[mw.S_j[i]]) / 2, (mw.y[mw.S_i[i]] + mw.y[mw.S_j[i]]) / 2, (mw.z[mw.S_i[i]] + mw.z[mw.S_j[i]]) / 2);
                        GL.Scale(1.0f, 1.0f, 1.0f);
                        //‰~‚Ì•`‰æ
                        myglCircle1((float)mw.ly0[i], (float)mw.my0[i], (float)mw.ny0[i], (float)mw.lz0[i], (float)mw.mz0[i], (float)mw.nz0[i], (float)(Math.Abs(mw.px1[i]) * on_off1.multi6));
                        if (on_off1.SprAxialV)
                        {
                            bitmapTextLabel = new BitmapTextLabel((mw.px1[i]).ToString("F2"), bitmapFont, TextLayout.Center, 0.0f, 0.0f, bitmapGlyphDictionary);
                            // The label is placed at the stored vector (ly0, my0, ny0) times the
                            // size |px1|·multi6, measured from the midpoint, the same size passed
                            // to myglCircle1.
                            GL.RasterPos3((mw.ly0[i] * Math.Abs(mw.px1[i]) * on_off1.multi6), (mw.my0[i] * Math.Abs(mw.px1[i]) * on_off1.multi6), (mw.ny0[i] * Math.Abs(mw.px1[i]) * on_off1.multi6));
                            bitmapTextLabel.Draw();
                        }
                        GL.PopMatrix();
                    }

                    #region "”j””Û•`‰æ"
                    if (on_off1.Broken)
                    {
                        // An end counts as broken when any of its four ratios pf_y, mf_y, pf_z or
                        // mf_z is above 1. The start marker sits at (end + 9·start)/10; for ends
                        // at x = 0 and x = 10 that is x = 1.
                        if ((mw.pf_y1[i] > 1) || (mw.mf_y1[i] > 1) || (mw.pf_z1[i] > 1) || (mw.mf_z1[i] > 1))
                        {
                            // Only 30 markers are added per frame. j counts them across all
                            // members and both ends, so when many ends are broken, members later
                            // in the list get no marker.
                            if (j < 30)
                            {
                                j = j + 1;
                                GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, red_col);
                                GL.Begin(BeginMode.Points);
                                // The start marker first gets a single red GL point, then a sphere
                                // in mat_diffuse_broken.
                                GL.Vertex3((mw.x[mw.S_j[i]] + 9d * mw.x[mw.S_i[i]]) / 10d, (mw.y[mw.S_j[i]] + 9d * mw.y[mw.S_i[i]]) / 10d, (mw.z[mw.S_j[i]] + 9d * mw.z[mw.S_i[i]]) / 10d);
                                GL.End();
                                GL.LineWidth(4.0f);
                                GL.Material(MaterialFace.Front, MaterialParameter.Specular, mat_specular);
                                GL.Material(MaterialFace.Front, MaterialParameter.Shininess, mat_shininess);
                                GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, mat_diffuse_broken);
                                GL.PushMatrix();
                                GL.Translate((mw.x[mw.S_j[i]] + 9 * mw.x[mw.S_i[i]]) / 10, (mw.y[mw.S_j[i]] + 9 * mw.y[mw.S_i[i]]) / 10, (mw.z[mw.S_j[i]] + 9 * mw.z[mw.S_i[i]]) / 10);
                                // The 0.4 scale sets the sphere's size around the marker point;
                                // myglSolidSphere is called with 16, and PopMatrix removes the
                                // translation and scale afterwards.
                                GL.Scale(0.4f, 0.4f, 0.4f);
                                // æ‚ÉŠO‘¤‚ð•`‚­
                                myglSolidSphere(16);
                                GL.PopMatrix();
                            }
                        }
                        // The end marker sits at (start + 9·end)/10, for example x = 9 for ends at
                        // 0 and 10. It is drawn in red_col without the extra point.
                        if ((mw.pf_y2[i] > 1) || (mw.mf_y2[i] > 1) || (mw.pf_z2[i] > 1) || (mw.mf_z2[i] > 1))
                        {
                            if (j < 30)
                            {
                                j = j + 1;
                                GL.LineWidth(4.0f);
                                GL.Material(MaterialFace.Front, MaterialParameter.Specular, mat_specular);
                                GL.Material(MaterialFace.Front, MaterialParameter.Shininess, mat_shininess);
                                GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, red_col);
                                GL.PushMatrix();
                                GL.Translate((mw.x[mw.S_i[i]] + 9 * mw.x[mw.S_j[i]]) / 10, (mw.y[mw.S_i[i]] + 9 * mw.y[mw.S_j[i]]) / 10, (mw.z[mw.S_i[i]] + 9 * mw.z[mw.S_j[i]]) / 10);
                                GL.Scale(0.4f, 0.4f, 0.4f);
                                myglSolidSphere(16);
                                GL.PopMatrix();
                            }
                        }
                    }
                    #endregion

                    #region "ü•`‰æ"
                    // LineFrame draws the bare member axis; a LineLoop of two vertices is a single
                    // segment.
                    if (on_off1.LineFrame)
                    {
                        GL.Enable(EnableCap.LineSmooth);//ü””Û‚È‚µ
                        GL.PolygonMode(MaterialFace.Front, PolygonMode.Fill);
                        GL.PolygonMode(MaterialFace.Back, PolygonMode.Fill);
                        GL.Material(MaterialFace.Front, MaterialParameter.Specular, mat_specular);
                        GL.Material(MaterialFace.Front, MaterialParameter.Shininess, mat_shininess);
                        GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, mat_diffuse_line);
                        if (on_off1.JointForce)
                        {
                            // The axis is drawn thinner, at 0.2, while joint force circles are
                            // shown.
                            GL.LineWidth(0.2f);
                        }
                        else
                        {
                            GL.LineWidth(1.2f);
                        }
                        GL.Begin(BeginMode.LineLoop);
                        GL.Vertex3(mw.x[mw.S_i[i]], mw.y[mw.S_i[i]], mw.z[mw.S_i[i]]);
                        GL.Vertex3(mw.x[mw.S_j[i]], mw.y[mw.S_j[i]], mw.z[mw.S_j[i]]);
                        GL.End();
                    }
                    #endregion
                }
                #region "Ú‡•”Œ^Œó‚ÌŸ“_ŽqŽ""

                else
                if (mw.typ[i] == 2 || (mw.typ[i] >= 20 && mw.typ[i] <= 29) || (mw.typ[i] >= 200 && mw.typ[i] <= 299) || mw.typ[i] == 8 ||
                     (mw.typ[i] >= 2000 && mw.typ[i] <= 2999 && mw.typ[i] != 2500) |
                     ((mw.typ[i] == 2500) && (on_off1.LineFrame == true)))
                {
                    {
                        // This joint branch takes types 2, 20–29, 200–299, 8 and 2000–2999 other
                        // than 2500, plus 2500 itself only when LineFrame is on. The last two
                        // groups are joined with |, which on bool operands gives the same result
                        // as || but evaluates both sides.
                        GL.Enable(EnableCap.LineSmooth);//ü””Û‚È‚µ
                        GL.PolygonMode(MaterialFace.Front, PolygonMode.Line);
                        GL.PolygonMode(MaterialFace.Back, PolygonMode.Line);
                        GL.Material(MaterialFace.Front, MaterialParameter.Specular, mat_specular);
                        GL.Material(MaterialFace.Front, MaterialParameter.Shininess, mat_shininess);
                        // mw.br[i] picks the colour and width: 0 gives blue at width 1, 2 gives
                        // yellow at width 3, and 3 gives orange at width 3. Any other value sets
                        // width 1 and keeps the material left by whatever was drawn last.
                        switch (mw.br[i])
                        {
                            case 0:
                                GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, blue_col);
                                GL.LineWidth(1.0f);
                                break;
                            case 2:
                                GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, yellow_col);
                                GL.LineWidth(3.0f);
                                break;
                            case 3:
                                GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, orange1_col);
                                GL.LineWidth(3.0f);
                                break;
                            default:
                                GL.LineWidth(1.0f);
                                break;
                        }
                        // br equal to 1 skips the joint line and every symbol attached to it.
                        if (mw.br[i] != 1)
                        {
                            GL.Begin(BeginMode.Lines);
                            GL.Vertex3(mw.x[mw.S_i[i]], mw.y[mw.S_i[i]], mw.z[mw.S_i[i]]);
                            GL.Vertex3(mw.x[mw.S_j[i]], mw.y[mw.S_j[i]], mw.z[mw.S_j[i]]);
                            GL.End();
                            #region"—ÍŒ`ó•`‰æ"
                            // Force, displacement and shear symbols are drawn about the joint
                            // midpoint, in the plane of the member's stored y and z vectors.
                            if (on_off1.JointForce || on_off1.Shear || on_off1.JointDisp)
                            {
                                if (mw.br[i] != 0)
                                {
                                    // When br ≠ 0 and en > 0, the first symbol drawn is filled.
                                    // Line mode is restored after it, and the symbol is drawn
                                    // again as an outline.
                                    if (mw.en[i] > 0)
                                    {
                                        GL.PolygonMode(MaterialFace.Front, PolygonMode.Fill);
                                        GL.PolygonMode(MaterialFace.Back, PolygonMode.Fill);
                                    }
                                }
                                if (on_off1.JointForce)
                                {
                                    // multi_JN is shrunk until |en|·multi_JN ≤ 2. A negative en
                                    // turns the circle red; otherwise it keeps the colour chosen
                                    // from br.
                                    while (Math.Abs(mw.en[i] * on_off1.multi_JN) > 2)
                                    { on_off1.multi_JN = on_off1.multi_JN * 0.8; }//¬‚³‚­‚³‚¹‚é
                                    if (mw.en[i] < 0)
                                    {
                                        GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, red_col);
                                        GL.LineWidth(1.0f);
                                    }
                                    // Push and pop keep the move to the midpoint from reaching the
                                    // next member.
                                    GL.PushMatrix();
                                    GL.Translate((mw.x[mw.S_i[i]] + mw.x[mw.S_j[i]]) / 2, (mw.y[mw.S_i[i]] + mw.y[mw.S_j[i]]) / 2, (mw.z[mw.S_i[i]] + mw.z[mw.S_j[i]]) / 2);
                                    GL.Scale(1.0f, 1.0f, 1.0f);
                                    //‰~‚Ì•`‰æ
                                    myglCircle1((float)mw.ly0[i], (float)mw.my0[i], (float)mw.ny0[i], (float)mw.lz0[i], (float)mw.mz0[i], (float)mw.nz0[i], (float)(Math.Abs(mw.en[i]) * on_off1.multi_JN));
                                    if (mw.br[i] != 0)
                                    {
                                        GL.PolygonMode(MaterialFace.Front, PolygonMode.Line);
                                        GL.PolygonMode(MaterialFace.Back, PolygonMode.Line);
                                    }

                                    // For br ≠ 0 the same circle is redrawn in line mode, switched
                                    // to blue first when en ≥ 0.
                                    if (mw.br[i] != 0)
                                    {
                                        if (mw.en[i] >= 0)
                                        {
                                            GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, blue_col);
                                            GL.LineWidth(1.0f);
                                        }
                                        myglCircle1((float)mw.ly0[i], (float)mw.my0[i], (float)mw.ny0[i], (float)mw.lz0[i], (float)mw.mz0[i], (float)mw.nz0[i], (float)(Math.Abs(mw.en[i]) * on_off1.multi_JN));
                                    }
                                    if (on_off1.JointForceV)
                                    {
                                        bitmapFont = new BitmapGlyphFont(new Font("Arial", 8), AntiAliasFormat.High4x4, System.Drawing.Color.Navy);
                                        bitmapTextLabel = new BitmapTextLabel((mw.en[i]).ToString("F2"), bitmapFont, TextLayout.Center, 0.0f, 0.0f, bitmapGlyphDictionary);
                                        // The value label sits at the stored y vector times the
                                        // circle size, on the circle's edge in that direction.
                                        GL.RasterPos3((mw.ly0[i] * Math.Abs(mw.en[i]) * on_off1.multi_JN), (mw.my0[i] * Math.Abs(mw.en[i]) * on_off1.multi_JN), (mw.ny0[i] * Math.Abs(mw.en[i]) * on_off1.multi_JN));
                                        bitmapTextLabel.Draw();
                                    }
                                    GL.PopMatrix();
                                }
                                if (on_off1.JointDisp)
                                {
                                    // The joint displacement is multiplied by 1000 before scaling,
                                    // so small displacements still give a visible circle. The
                                    // value label below sits on the circle.
                                    while (Math.Abs(mw.un[i] * on_off1.multi_JD * 1000) > 2) { on_off1.multi_JD = on_off1.multi_JD * 0.8; }//¬‚³‚­‚³‚¹‚é
                                    // The scale loop above works like this: un = 0.005 with
                                    // multi_JD = 1 gives 5, and five cuts leave multi_JD = 0.8^5 ≈
                                    // 0.328 and a size of about 1.64, since after four cuts 0.8^4
                                    // ≈ 0.41 still gives 2.05. A negative un turns the circle red.
                                    if (mw.un[i] < 0)
                                    {
                                        GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, red_col);
                                        GL.LineWidth(1.0f);
                                    }
                                    // As with the force circle, a first pass is followed for br ≠
                                    // 0 by an outline pass, which is blue when un ≥ 0.
                                    GL.PushMatrix();
                                    GL.Translate((mw.x[mw.S_i[i]] + mw.x[mw.S_j[i]]) / 2, (mw.y[mw.S_i[i]] + mw.y[mw.S_j[i]]) / 2, (mw.z[mw.S_i[i]] + mw.z[mw.S_j[i]]) / 2);
                                    GL.Scale(1.0f, 1.0f, 1.0f);
                                    //‰~‚Ì•`‰æ
                                    myglCircle1((float)mw.ly0[i], (float)mw.my0[i], (float)mw.ny0[i], (float)mw.lz0[i], (float)mw.mz0[i], (float)mw.nz0[i], (float)(Math.Abs(mw.un[i]) * on_off1.multi_JD * 1000));
                                    if (mw.br[i] != 0)
                                    {
                                        GL.PolygonMode(MaterialFace.Front, PolygonMode.Line);
                                        GL.PolygonMode(MaterialFace.Back, PolygonMode.Line);
                                    }
                                    if (mw.br[i] != 0)
                                    {
                                        if (mw.un[i] >= 0)
                                        {
                                            GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, blue_col);
                                            GL.LineWidth(1.0f);
                                        }
                                        myglCircle1((float)mw.ly0[i], (float)mw.my0[i], (float)mw.ny0[i], (float)mw.lz0[i], (float)mw.mz0[i], (float)mw.nz0[i], (float)(Math.Abs(mw.un[i]) * on_off1.multi_JD * 1000));
                                    }
                                    if (on_off1.JointDispV)
                                    {
                                        bitmapFont = new BitmapGlyphFont(new Font("Arial", 8), AntiAliasFormat.High4x4, System.Drawing.Color.Navy);
                                        bitmapTextLabel = new BitmapTextLabel((mw.un[i]).ToString("F2"), bitmapFont, TextLayout.Center, 0.0f, 0.0f, bitmapGlyphDictionary);
                                        GL.RasterPos3((mw.ly0[i] * Math.Abs(mw.un[i]) * on_off1.multi_JD * 1000), (mw.my0[i] * Math.Abs(mw.un[i]) * on_off1.multi_JD * 1000), (mw.ny0[i] * Math.Abs(mw.un[i]) * on_off1.multi_JD * 1000));
                                        bitmapTextLabel.Draw();
                                    }
                                    GL.PopMatrix();
                                }
                                if (on_off1.Shear)
                                {
                                    // Joint shear is drawn by myglCircle2 with two sizes, |py1|
                                    // and |pz1| times multi_JQ, for the stored y and z vectors.
                                    // The scale is shrunk until both products are at most 2.
                                    while ((Math.Abs(mw.py1[i] * on_off1.multi_JQ) > 2) || (Math.Abs(mw.pz1[i] * on_off1.multi_JQ) > 2))
                                    { on_off1.multi_JQ = on_off1.multi_JQ * 0.8; }//¬‚³‚­‚³‚¹‚é
                                    GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, blue_col);
                                    GL.PushMatrix();
                                    GL.Translate((mw.x[mw.S_i[i]] + mw.x[mw.S_j[i]]) / 2, (mw.y[mw.S_i[i]] + mw.y[mw.S_j[i]]) / 2, (mw.z[mw.S_i[i]] + mw.z[mw.S_j[i]]) / 2);
                                    GL.Scale(1.0f, 1.0f, 1.0f);
                                    //’f–ÊŒ`ó‚Ì•`‰æ(‰~)
                                    myglCircle2((float)mw.ly0[i], (float)mw.my0[i], (float)mw.ny0[i], (float)mw.lz0[i], (float)mw.mz0[i], (float)mw.nz0[i], (float)(Math.Abs(mw.py1[i]) * on_off1.multi_JQ), (float)(Math.Abs(mw.pz1[i]) * on_off1.multi_JQ));
                                    if (mw.br[i] != 0)
                                    {
                                        GL.PolygonMode(MaterialFace.Front, PolygonMode.Line);
                                        GL.PolygonMode(MaterialFace.Back, PolygonMode.Line);
                                        GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, blue_col);
                                        GL.LineWidth(1.0f);
                                        // For br ≠ 0 the shear shape is redrawn as a blue outline
                                        // of width 1.
                                        myglCircle2((float)mw.ly0[i], (float)mw.my0[i], (float)mw.ny0[i], (float)mw.lz0[i], (float)mw.mz0[i], (float)mw.nz0[i], (float)(Math.Abs(mw.py1[i]) * on_off1.multi_JQ), (float)(Math.Abs(mw.pz1[i]) * on_off1.multi_JQ));
                                    }
                                    if (on_off1.ShearV)
                                    {
                                        bitmapFont = new BitmapGlyphFont(new Font("Arial", 8), AntiAliasFormat.High4x4, System.Drawing.Color.Red);
                                        bitmapTextLabel = new BitmapTextLabel((mw.py1[i]).ToString("F2"), bitmapFont, TextLayout.Center, 0.0f, 0.0f, bitmapGlyphDictionary);
                                        // The labels use the signed py1 and pz1, so each sits on
                                        // the side of its own sign along the y or z vector from
                                        // the midpoint.
                                        GL.RasterPos3((mw.ly0[i] * mw.py1[i] * on_off1.multi_JQ), (mw.my0[i] * mw.py1[i] * on_off1.multi_JQ), (mw.ny0[i] * mw.py1[i] * on_off1.multi_JQ));
                                        bitmapTextLabel.Draw();
                                        bitmapTextLabel = new BitmapTextLabel((mw.pz1[i]).ToString("F2"), bitmapFont, TextLayout.Center, 0.0f, 0.0f, bitmapGlyphDictionary);
                                        GL.RasterPos3((mw.lz0[i] * mw.pz1[i] * on_off1.multi_JQ), (mw.mz0[i] * mw.pz1[i] * on_off1.multi_JQ), (mw.nz0[i] * mw.pz1[i] * on_off1.multi_JQ));
                                        bitmapTextLabel.Draw();
                                    }
                                    GL.PopMatrix();
                                }
                            }
                            #endregion
                        }
                    }
                    // Line smoothing is switched off after every joint member, whether or not
                    // anything was drawn for it.
                    GL.Disable(EnableCap.LineSmooth);//ü””Û‚È‚µ
                }
                #endregion

                #region "Ú‡•”Œ^Œó‚ÌÚ“_•\Ž¦""

                // This starts the second, separate chain. For joint types with Broken on, a joint
                // whose br is 1 gets a blue sphere at its start node instead of the line it lost
                // above.
                if (mw.typ[i] == 2 || (mw.typ[i] >= 20 && mw.typ[i] <= 29) || (mw.typ[i] >= 200 && mw.typ[i] <= 299) || (mw.typ[i] >= 2000 && mw.typ[i] <= 2999))
                {
                    // Width 2 is set for every joint type, even with Broken off, and carries over
                    // into later drawing.
                    GL.LineWidth(2.0f);
                    if (on_off1.Broken)
                    {
                        if (mw.br[i] == 1)
                        {
                            GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, blue_col);
                            GL.PushMatrix();
                            // The sphere sits at node S_i[i] at scale 0.3, smaller than the 0.4
                            // break markers.
                            GL.Translate(mw.x[mw.S_i[i]], mw.y[mw.S_i[i]], mw.z[mw.S_i[i]]);
                            GL.Scale(0.3f, 0.3f, 0.3f);
                            myglSolidSphere(16);
                            GL.PopMatrix();
                        }
                    }
                }
                #endregion

                #region "TussƒƒCƒ“•`‰æ"
                else if (mw.ParmID[i] >= 4000 && mw.ParmID[i] < 5000 &&  on_off1.Truss  )
                {
                    {
                        // Members whose ParmID is 4000–4999 are drawn as plain lines when Truss is
                        // on. With Plastic on, the colour follows br: 0 green, 2 yellow, 3 orange,
                        // 1 red, other values blue. Without Plastic they are green.
                        GL.Enable(EnableCap.LineSmooth);//ü””Û‚È‚µ
                        GL.PolygonMode(MaterialFace.Front, PolygonMode.Fill);
                        GL.PolygonMode(MaterialFace.Back, PolygonMode.Fill);
                        GL.Material(MaterialFace.Front, MaterialParameter.Specular, mat_specular);
                        GL.Material(MaterialFace.Front, MaterialParameter.Shininess, mat_shininess);
                        GL.LineWidth(2.0f);
                        if (on_off1.Plastic)
                        {
                            switch (mw.br[i])
                            {
                                case 0:
                                    GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, green_col);
                                    break;
                                case 2:
                                    GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, yellow_col);
                                    break;
                                case 3:
                                    GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, orange1_col);
                                    break;
                                case 1:
                                    GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, red_col);
                                    break;
                                default:
                                    GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, blue_col);
                                    break;
                            }
                        }
                        else
                        {
                            GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, green_col);
                        }
                        // The line itself is drawn only when br is not 1.
                        if (mw.br[i] != 1)
                        {
                            GL.Begin(BeginMode.Lines);
                            GL.Vertex3(mw.x[mw.S_i[i]], mw.y[mw.S_i[i]], mw.z[mw.S_i[i]]);
                            GL.Vertex3(mw.x[mw.S_j[i]], mw.y[mw.S_j[i]], mw.z[mw.S_j[i]]);
                            GL.End();
                        }
                        GL.Disable(EnableCap.LineSmooth);//ü””Û‚È‚µ
                    }
                }


                #endregion

                #region "ƒ{ƒ‹ƒg‚ÆƒiƒbƒgM‚Ì•`‰æ"

                #region "•Ç"
                else if ((mw.typ[i] == 5 || mw.typ[i] == 50 || mw.typ[i] == 501 || mw.typ[i] == 502 ||
                     mw.typ[i] == 55 || mw.typ[i] == 503 || mw.typ[i] == 517 || mw.typ[i] == 513 ||
                     mw.typ[i] == 56 || mw.typ[i] == 504 || mw.typ[i] == 510) && on_off1.Panel)
                {
                    // Wall types 5, 50, 55, 56, 501–504, 510, 513 and 517 become filled quads when
                    // Panel is on; with Panel off they fall to the truss-line branch further down.
                    // Pairing restarts at each model boundary in mw.SprInc_models[1..3]: once i
                    // has passed a boundary while wall_begin is still before it, wall_begin moves
                    // to i. Boundaries count only up to mw.model_number.
                    if (i > mw.SprInc_models[1] && mw.model_number > 1 && wall_begin < mw.SprInc_models[1])
                    {
                        wall_begin = i;
                    }
                    if (i > mw.SprInc_models[2] && mw.model_number > 2 && wall_begin < mw.SprInc_models[2])
                    {
                        wall_begin = i;
                    }
                    if (i > mw.SprInc_models[3] && mw.model_number > 3 && wall_begin < mw.SprInc_models[3])
                    {
                        wall_begin = i;
                    }
                    // With initial equal to 1, the first wall member met starts the pairing.
                    // Otherwise wall_begin keeps whatever earlier frames or boundaries set.
                    if (wall_begin == 0 && initial == 1)
                    {
                        wall_begin = i;
                    }
                    // Only members at an even offset from wall_begin draw. Member i and the next
                    // member i + 1 give the four corners of one panel, and member i + 1 is passed
                    // over as an odd offset. Example: wall_begin = 40 draws at 40, 42 and 44,
                    // using the pairs 40/41, 42/43 and 44/45.
                    if ((i - wall_begin) % 2 == 0)  //’¼—§•”Š 
                    {
                        // The panel is left out when member i + 2 starts at the same node as
                        // member i and member i + 3 starts at the node where member i ends.
                        if (mw.S_i[i] != mw.S_i[i + 2] || mw.S_j[i] != mw.S_i[i + 3])//“ÆŽ©”]
                        {
                            // The normal is chosen from the coordinate that barely changes along
                            // member i. An x change under 0.3 means the panel faces ±x, depending
                            // on which side of Center_x − 0.1 node S_i[i] lies. If none of the
                            // three tests holds, lx, mx and nx keep the values an earlier member
                            // left.
                            if (Math.Abs(mw.x[mw.S_j[i]] - mw.x[mw.S_i[i]]) < 0.3)
                            {
                                if (mw.x[mw.S_i[i]] > mw.Center_x - 0.1)
                                {
                                    lx = 1.0;
                                    mx = 0.0;
                                    nx = 0.0;
                                }
                                else
                                {
                                    lx = -1.0;
                                    mx = 0.0;
                                    nx = 0.0;
                                }
                            }
                            else if (Math.Abs(mw.y[mw.S_j[i]] - mw.y[mw.S_i[i]]) < 0.3)
                            {
                                // The y test divides at Center_y − 0.4, a different margin from
                                // the 0.1 used for x.
                                if (mw.y[mw.S_i[i]] > mw.Center_y - 0.4)
                                {
                                    lx = 0.0;
                                    mx = 1.0;
                                    nx = 0.0;
                                }
                                else
                                {
                                    lx = 0.0;
                                    mx = -1.0;
                                    nx = 0.0;
                                }
                            }
                            else if (Math.Abs(mw.z[mw.S_j[i]] - mw.z[mw.S_i[i]]) < 0.3)
                            {
                                // A nearly level member i gives the upward normal +z whichever
                                // side it lies on.
                                lx = 0.0;
                                mx = 0.0;
                                nx = 1.0;
                            }
                            GL.PolygonMode(MaterialFace.Front, PolygonMode.Fill);
                            GL.PolygonMode(MaterialFace.Back, PolygonMode.Fill);
                            GL.Material(MaterialFace.Front, MaterialParameter.Specular, mat_specular);
                            GL.Material(MaterialFace.Front, MaterialParameter.Shininess, mat_shininess);
                            // r is the length of member i; the quad is drawn only when r < 1000.
                            r = Math.Sqrt((mw.x[mw.S_j[i]] - mw.x[mw.S_i[i]]) * (mw.x[mw.S_j[i]] - mw.x[mw.S_i[i]]) + (mw.y[mw.S_j[i]] - mw.y[mw.S_i[i]]) * (mw.y[mw.S_j[i]] - mw.y[mw.S_i[i]]) + (mw.z[mw.S_j[i]] - mw.z[mw.S_i[i]]) * (mw.z[mw.S_j[i]] - mw.z[mw.S_i[i]]));
                            // m1, n1 and l1 relate the vectors from node S_i[i] to S_j[i + 1] and
                            // to S_i[i + 1]. In m1 and n1 the z factor is the difference of
                            // S_i[i]'s z with itself, so only their x and y parts count.
                            // acos(m1/n1/l1) − π/2 is used as the panel's deviation from square:
                            // perpendicular vectors give m1 = 0, acos(0) = π/2 and a deviation of
                            // 0.
                            m1 = (mw.x[mw.S_j[i + 1]] - mw.x[mw.S_i[i]]) * (mw.x[mw.S_i[i + 1]] - mw.x[mw.S_i[i]]) + (mw.y[mw.S_j[i + 1]] - mw.y[mw.S_i[i]]) * (mw.y[mw.S_i[i + 1]] - mw.y[mw.S_i[i]]) + (mw.z[mw.S_j[i + 1]] - mw.z[mw.S_i[i]]) * (mw.z[mw.S_i[i]] - mw.z[mw.S_i[i]]);
                            n1 = Math.Sqrt((mw.x[mw.S_i[i + 1]] - mw.x[mw.S_i[i]]) * (mw.x[mw.S_i[i + 1]] - mw.x[mw.S_i[i]]) + (mw.y[mw.S_i[i + 1]] - mw.y[mw.S_i[i]]) * (mw.y[mw.S_i[i + 1]] - mw.y[mw.S_i[i]]) + (mw.z[mw.S_i[i + 1]] - mw.z[mw.S_i[i]]) * (mw.z[mw.S_i[i]] - mw.z[mw.S_i[i]]));
                            l1 = Math.Sqrt((mw.x[mw.S_j[i + 1]] - mw.x[mw.S_i[i]]) * (mw.x[mw.S_j[i + 1]] - mw.x[mw.S_i[i]]) + (mw.y[mw.S_j[i + 1]] - mw.y[mw.S_i[i]]) * (mw.y[mw.S_j[i + 1]] - mw.y[mw.S_i[i]]) + (mw.z[mw.S_j[i + 1]] - mw.z[mw.S_i[i]]) * (mw.z[mw.S_j[i + 1]] - mw.z[mw.S_i[i]]));
                            if (on_off1.Angle)
                            {
                                GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, mat_diffuse_red);
                                bitmapFont = new BitmapGlyphFont(new Font("Arial", 15), AntiAliasFormat.High4x4, System.Drawing.Color.Navy);
                                // Angle prints the signed deviation in radians with four decimals
                                // at member i's midpoint. The colouring below uses its absolute
                                // value.
                                bitmapTextLabel = new BitmapTextLabel((Math.Acos(m1 / n1 / l1) - Math.PI / 2.0).ToString("F4"), bitmapFont, TextLayout.Center, 0.0f, 0.0f, bitmapGlyphDictionary);
                                GL.RasterPos3((mw.x[mw.S_i[i]] + mw.x[mw.S_j[i]]) / 2, (mw.y[mw.S_i[i]] + mw.y[mw.S_j[i]]) / 2, (mw.z[mw.S_i[i]] + mw.z[mw.S_j[i]]) / 2);
                                bitmapTextLabel.Draw();
                            }

                            if (on_off1.Plastic)
                            {
                                // With Plastic and Skelton on, the colour depends on br alone: 1
                                // red, 3 orange, 2 yellow, anything else grey.
                                if (on_off1.Skelton)
                                {
                                    if (mw.br[i] == 1)
                                    {
                                        GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, red1_col);
                                    }
                                    else if (mw.br[i] == 3)
                                    {
                                        GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, orange_col);
                                    }
                                    else if (mw.br[i] == 2)
                                    {
                                        GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, yellow1_col);
                                    }
                                    else
                                    {
                                        GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, gray1_col);
                                    }
                                }
                                else if (on_off1.Smooth)
                                {
                                    // In Smooth mode, br = 1 stays red. Otherwise the deviation d
                                    // is compared with on_off1.d2 and then on_off1.d1, and the
                                    // colour is blended within its band from the 0–255 components
                                    // d0_* to d3_*.
                                    if (mw.br[i] == 1)
                                    {
                                        GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, red1_col);
                                    }
                                    else if (Math.Abs(Math.Acos(m1 / n1 / l1) - Math.PI / 2.0) > on_off1.d2 || mw.br2[i] < result.now_j && (result.now_j > 0))
                                    {
                                        // In the orange band, t = (d − d2)/(0.1 − d2) blends from
                                        // the d2 colour towards the d3 colour. Example: d2 = 0.02
                                        // and d = 0.06 give t = 0.04/0.08 = 0.5, halfway between.
                                        // && binds tighter than ||, so this band is also taken
                                        // when br2[i] < now_j and now_j > 0.
                                        orange_col[0] = (float)((d2_R + ((Math.Abs(Math.Acos(m1 / n1 / l1) - Math.PI / 2.0) - on_off1.d2) / (0.1 - on_off1.d2)) * (d3_R - d2_R)) / 255);
                                        orange_col[1] = (float)((d2_G + ((Math.Abs(Math.Acos(m1 / n1 / l1) - Math.PI / 2.0) - on_off1.d2) / (0.1 - on_off1.d2)) * (d3_G - d2_G)) / 255);
                                        orange_col[2] = (float)((d2_B + ((Math.Abs(Math.Acos(m1 / n1 / l1) - Math.PI / 2.0) - on_off1.d2) / (0.1 - on_off1.d2)) * (d3_B - d2_B)) / 255);
                                        GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, orange_col);
                                        // br2[i] holds the earliest step now_j at which the member
                                        // entered this band, and it is only ever lowered. On later
                                        // steps the test br2[i] < now_j keeps the member in this
                                        // band even if d falls back.
                                        if (mw.br2[i] > result.now_j) { mw.br2[i] = result.now_j; }
                                    }
                                    else if (Math.Abs(Math.Acos(m1 / n1 / l1) - Math.PI / 2.0) > on_off1.d1 || mw.br1[i] < result.now_j && (result.now_j > 0))
                                    {
                                        // In the yellow band, t = (d − d1)/(d2 − d1) blends from
                                        // the d1 colour towards the d2 colour. For example, d1 =
                                        // 0.01, d2 = 0.02 and d = 0.015 give t = 0.5.
                                        yellow1_col[0] = (float)((d1_R + ((Math.Abs(Math.Acos(m1 / n1 / l1) - Math.PI / 2.0) - on_off1.d1) / (on_off1.d2 - on_off1.d1)) * (d2_R - d1_R)) / 255);
                                        yellow1_col[1] = (float)((d1_G + ((Math.Abs(Math.Acos(m1 / n1 / l1) - Math.PI / 2.0) - on_off1.d1) / (on_off1.d2 - on_off1.d1)) * (d2_G - d1_G)) / 255);
                                        yellow1_col[2] = (float)((d1_B + ((Math.Abs(Math.Acos(m1 / n1 / l1) - Math.PI / 2.0) - on_off1.d1) / (on_off1.d2 - on_off1.d1)) * (d2_B - d1_B)) / 255);
                                        GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, yellow1_col);
                                        // br1[i] latches the step number for the yellow band in
                                        // the same way br2 does for the orange band.
                                        if (mw.br1[i] > result.now_j) { mw.br1[i] = result.now_j; }
                                    }
                                    else
                                    {
                                        // Below d1 the grey colour blends from d0 at d = 0 to d1
                                        // at d = d1; d = d1/2 lands halfway between.
                                        gray1_col[0] = (float)((d0_R + ((Math.Abs(Math.Acos(m1 / n1 / l1) - Math.PI / 2.0) - 0) / (on_off1.d1 - 0)) * (d1_R - d0_R)) / 255);
                                        gray1_col[1] = (float)((d0_G + ((Math.Abs(Math.Acos(m1 / n1 / l1) - Math.PI / 2.0) - 0) / (on_off1.d1 - 0)) * (d1_G - d0_G)) / 255);
                                        gray1_col[2] = (float)((d0_B + ((Math.Abs(Math.Acos(m1 / n1 / l1) - Math.PI / 2.0) - 0) / (on_off1.d1 - 0)) * (d1_B - d0_B)) / 255);
                                        GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, gray1_col);
                                    }

                                }
                                else
                                {
                                    // With neither Skelton nor Smooth set, the same bands and the
                                    // same br1 and br2 latching apply, but with the fixed
                                    // orange_col, yellow1_col and gray1_col colours.
                                    if (mw.br[i] == 1)
                                    {
                                        GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, red1_col);
                                    }
                                    else if (Math.Abs(Math.Acos(m1 / n1 / l1) - Math.PI / 2.0) > on_off1.d2 || mw.br2[i] < result.now_j && (result.now_j > 0))
                                    {
                                        GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, orange_col);
                                        if (mw.br2[i] > result.now_j) { mw.br2[i] = result.now_j; }
                                    }
                                    else if (Math.Abs(Math.Acos(m1 / n1 / l1) - Math.PI / 2.0) > on_off1.d1 || mw.br1[i] < result.now_j && (result.now_j > 0))
                                    {
                                        GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, yellow1_col);
                                        if (mw.br1[i] > result.now_j) { mw.br1[i] = result.now_j; }
                                    }
                                    else
                                    {
                                        GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, gray1_col);
                                    }
                                }
                            }
                            else
                            {
                                // Without Plastic, every panel uses gray1_col, and mat_diffuse_d0
                                // is set to the same grey values.
                                mat_diffuse_d0[0] = 0.666667f;
                                mat_diffuse_d0[1] = 0.666667f;
                                mat_diffuse_d0[2] = 0.666667f;
                                GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, gray1_col);
                            }
                            if (r < 1000.0)
                            {
                                GL.Begin(BeginMode.Quads);
                                // The corner order decides the quad's winding. When member i rises
                                // more than 0.4 and its initial x or y grows by more than 0.1, the
                                // order is start(i), start(i+1), end(i), end(i+1). If the two
                                // members cross as diagonals, that order walks round the panel's
                                // edge, for example bottom-left, bottom-right, top-right,
                                // top-left.
                                if (Math.Abs(mw.z[mw.S_j[i]] - mw.z[mw.S_i[i]]) > 0.4)
                                {
                                    if ((mw.x0[mw.S_j[i]] - mw.x0[mw.S_i[i]] > 0.1) || (mw.y0[mw.S_j[i]] - mw.y0[mw.S_i[i]] > 0.1))
                                    {
                                        GL.Normal3(lx, mx, nx);
                                        GL.Vertex3(mw.x[mw.S_i[i]], mw.y[mw.S_i[i]], mw.z[mw.S_i[i]]);
                                        GL.Vertex3(mw.x[mw.S_i[i + 1]], mw.y[mw.S_i[i + 1]], mw.z[mw.S_i[i + 1]]);
                                        GL.Vertex3(mw.x[mw.S_j[i]], mw.y[mw.S_j[i]], mw.z[mw.S_j[i]]);
                                        GL.Vertex3(mw.x[mw.S_j[i + 1]], mw.y[mw.S_j[i + 1]], mw.z[mw.S_j[i + 1]]);
                                    }
                                    else
                                    {
                                        // Swapping each pair of corners walks round the same edge
                                        // in the opposite direction, so GL sees the reverse
                                        // winding.
                                        GL.Normal3(lx, mx, nx);
                                        GL.Vertex3(mw.x[mw.S_i[i + 1]], mw.y[mw.S_i[i + 1]], mw.z[mw.S_i[i + 1]]);
                                        GL.Vertex3(mw.x[mw.S_i[i]], mw.y[mw.S_i[i]], mw.z[mw.S_i[i]]);
                                        GL.Vertex3(mw.x[mw.S_j[i + 1]], mw.y[mw.S_j[i + 1]], mw.z[mw.S_j[i + 1]]);
                                        GL.Vertex3(mw.x[mw.S_j[i]], mw.y[mw.S_j[i]], mw.z[mw.S_j[i]]);
                                    }
                                }
                                else
                                {
                                    // Panels whose member i rises 0.4 or less always use the
                                    // swapped order.
                                    GL.Normal3(lx, mx, nx);
                                    GL.Vertex3(mw.x[mw.S_i[i + 1]], mw.y[mw.S_i[i + 1]], mw.z[mw.S_i[i + 1]]);
                                    GL.Vertex3(mw.x[mw.S_i[i]], mw.y[mw.S_i[i]], mw.z[mw.S_i[i]]);
                                    GL.Vertex3(mw.x[mw.S_j[i + 1]], mw.y[mw.S_j[i + 1]], mw.z[mw.S_j[i + 1]]);
                                    GL.Vertex3(mw.x[mw.S_j[i]], mw.y[mw.S_j[i]], mw.z[mw.S_j[i]]);

                                }

                                GL.End();
                            }
                        }
                    }
                }
                #endregion

                else if (mw.typ[i] == 9 && on_off1.Panel)
                {
                    // Roof members of type 9 pair the same way as walls, starting from roof_begin,
                    // which is set to the first type-9 member while it is 0. Unlike wall_begin, it
                    // does not move at model boundaries.
                    if (roof_begin == 0)
                    {
                        roof_begin = i;
                    }
                    if ((i - roof_begin) % 2 == 0)
                    {
                        // Roof normals are −x when x barely changes along member i, +y when y
                        // barely changes, and +z when z barely changes. As with walls, the
                        // previous values stay when none of the tests holds.
                        if (Math.Abs(mw.x[mw.S_j[i]] - mw.x[mw.S_i[i]]) < 0.3)
                        {
                            lx = -1.0;
                            mx = 0.0;
                            nx = 0.0;
                        }
                        else if (Math.Abs(mw.y[mw.S_j[i]] - mw.y[mw.S_i[i]]) < 0.3)
                        {
                            lx = 0.0;
                            mx = 1.0;
                            nx = 0.0;
                        }
                        else if (Math.Abs(mw.z[mw.S_j[i]] - mw.z[mw.S_i[i]]) < 0.3)
                        {
                            lx = 0.0;
                            mx = 0.0;
                            nx = 1.0;
                        }
                        GL.PolygonMode(MaterialFace.Front, PolygonMode.Fill);
                        GL.PolygonMode(MaterialFace.Back, PolygonMode.Fill);
                        GL.Material(MaterialFace.Front, MaterialParameter.Specular, mat_specular);
                        GL.Material(MaterialFace.Front, MaterialParameter.Shininess, mat_shininess);
                        // Roof panels are always grey (gray2_col), with corners start(i),
                        // start(i+1), end(i), end(i+1).
                        GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, gray2_col);
                        GL.Begin(BeginMode.Quads);
                        GL.Normal3(lx, mx, nx);
                        GL.Vertex3(mw.x[mw.S_i[i]], mw.y[mw.S_i[i]], mw.z[mw.S_i[i]]);
                        GL.Vertex3(mw.x[mw.S_i[i + 1]], mw.y[mw.S_i[i + 1]], mw.z[mw.S_i[i + 1]]);
                        GL.Vertex3(mw.x[mw.S_j[i]], mw.y[mw.S_j[i]], mw.z[mw.S_j[i]]);
                        GL.Vertex3(mw.x[mw.S_j[i + 1]], mw.y[mw.S_j[i + 1]], mw.z[mw.S_j[i + 1]]);
                        GL.End();
                    }
                }

                #region "±“_‚Ì•`‰æ"
                #region "TussƒƒCƒ“•`‰æ"
                else if ((mw.typ[i] == 5 || mw.typ[i] == 50 || mw.typ[i] == 501 || mw.typ[i] == 502 ||
                    mw.typ[i] == 55 || mw.typ[i] == 503 || mw.typ[i] == 513 || mw.typ[i] == 517 ||
                    mw.typ[i] == 56 || mw.typ[i] == 504 || mw.typ[i] == 510 || mw.typ[i] == 6 ||
                    mw.typ[i] == 7 || mw.typ[i] == 60 || mw.typ[i] == 70 || mw.typ[i] == 65 || mw.typ[i] == 75) && on_off1.Truss)
                {
                    // Truss lines for the wall types (reached only when Panel is off) and for
                    // types 6, 7, 60, 65, 70 and 75. With Plastic on, the colour follows br: 0
                    // blue, 2 yellow, 3 orange, 1 red, other values blue. Without Plastic the
                    // lines are blue.
                    GL.Enable(EnableCap.LineSmooth);//ü””Û‚È‚µ
                    GL.PolygonMode(MaterialFace.Front, PolygonMode.Fill);
                    GL.PolygonMode(MaterialFace.Back, PolygonMode.Fill);
                    GL.Material(MaterialFace.Front, MaterialParameter.Specular, mat_specular);
                    GL.Material(MaterialFace.Front, MaterialParameter.Shininess, mat_shininess);
                    GL.LineWidth(2.0f);

                    if (on_off1.Plastic)
                    {
                        switch (mw.br[i])
                        {
                            case 0:
                                GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, blue_col);
                                break;
                            case 2:
                                GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, yellow_col);
                                break;
                            case 3:
                                GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, orange1_col);
                                break;
                            case 1:
                                GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, red_col);
                                break;
                            default:
                                GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, blue_col);
                                break;
                        }
                    }
                    else
                    {
                        GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, blue_col);
                    }
                    // Here the line is drawn for every br value, including 1.
                    GL.Begin(BeginMode.Lines);
                    GL.Vertex3(mw.x[mw.S_i[i]], mw.y[mw.S_i[i]], mw.z[mw.S_i[i]]);
                    GL.Vertex3(mw.x[mw.S_j[i]], mw.y[mw.S_j[i]], mw.z[mw.S_j[i]]);
                    GL.End();
                    GL.Disable(EnableCap.LineSmooth);//ü””Û‚È‚µ
                }
                #endregion
                #endregion

                #region "TussÚ‡•”•`‰æ"
                else if (mw.typ[i] == 8 && on_off1.Truss)
                {
                    // Type 8 with Truss gives a 2.5-wide line in mat_diffuse_line, skipped when br
                    // is 1. Type 8 is also in the joint set of the first chain, so such a member
                    // can be drawn by both.
                    GL.Enable(EnableCap.LineSmooth);//ü””Û‚È‚µ
                    GL.PolygonMode(MaterialFace.Front, PolygonMode.Line);
                    GL.PolygonMode(MaterialFace.Back, PolygonMode.Line);
                    GL.Material(MaterialFace.Front, MaterialParameter.Specular, mat_specular);
                    GL.Material(MaterialFace.Front, MaterialParameter.Shininess, mat_shininess);
                    GL.LineWidth(2.5f);
                    GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, mat_diffuse_line);
                    if (mw.br[i] != 1)
                    {
                        GL.Begin(BeginMode.Lines);
                        GL.Vertex3(mw.x[mw.S_i[i]], mw.y[mw.S_i[i]], mw.z[mw.S_i[i]]);
                        GL.Vertex3(mw.x[mw.S_j[i]], mw.y[mw.S_j[i]], mw.z[mw.S_j[i]]);
                        GL.End();
                    }
                    GL.Disable(EnableCap.LineSmooth);//ü””Û‚È‚µ
                }
                #endregion

                #region "’Þ”››—Íƒƒ“ƒoŒÅ’è"
                else if (mw.typ[i] == 4 && on_off1.LineFrame)
                {
                    // Type 4 members are drawn as thin green lines when LineFrame is on, skipped
                    // when br is 1.
                    GL.Enable(EnableCap.LineSmooth);//ü””Û‚È‚µ
                    GL.PolygonMode(MaterialFace.Front, PolygonMode.Line);
                    GL.PolygonMode(MaterialFace.Back, PolygonMode.Line);
                    GL.Material(MaterialFace.Front, MaterialParameter.Specular, mat_specular);
                    GL.Material(MaterialFace.Front, MaterialParameter.Shininess, mat_shininess);
                    GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, green1_col);
                    GL.LineWidth(1.0f);
                    if (mw.br[i] != 1)
                    {
                        GL.Begin(BeginMode.Lines);
                        GL.Vertex3(mw.x[mw.S_i[i]], mw.y[mw.S_i[i]], mw.z[mw.S_i[i]]);
                        GL.Vertex3(mw.x[mw.S_j[i]], mw.y[mw.S_j[i]], mw.z[mw.S_j[i]]);
                        GL.End();
                    }
                    GL.Disable(EnableCap.LineSmooth);//ü””Û‚È‚µ
                }
                #endregion

                #endregion

                #region "Initial"
                // With Initialpos on, beam types 1 and 10, type 8 and the joint types are also
                // drawn as dashed red lines at their initial coordinates x0, y0 and z0. The shift
                // GL_x[0] − GL_x_start, and likewise for y and z, moves those coordinates into the
                // current placement.
                if (on_off1.Initialpos && (mw.typ[i] == 1 || mw.typ[i] == 8 || mw.typ[i] == 10 || mw.typ[i] == 2 || (20 <= mw.typ[i] && mw.typ[i] <= 29)
                    || (200 <= mw.typ[i] && mw.typ[i] <= 299) || (2000 <= mw.typ[i] && mw.typ[i] <= 2999)))
                {
                    if (on_off1.Initialpos)
                    {
                        // LineStipple with factor 1 and the mask 0xF0F0 repeats a pattern of four
                        // lit and four unlit pixels along the line.
                        GL.Enable(EnableCap.LineStipple);
                        GL.LineStipple(1, 0xF0F0);
                        GL.Enable(EnableCap.LineSmooth);//ü””Û‚È‚µ
                        GL.PolygonMode(MaterialFace.Front, PolygonMode.Fill);
                        GL.PolygonMode(MaterialFace.Back, PolygonMode.Fill);
                        GL.Material(MaterialFace.Front, MaterialParameter.Specular, mat_specular);
                        GL.Material(MaterialFace.Front, MaterialParameter.Shininess, mat_shininess);
                        GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, red_col);
                        GL.LineWidth(1.2f);
                        GL.Begin(BeginMode.LineLoop);

                        if (on_off1.Relative)
                        {
                            GL.Vertex3(mw.x0[mw.S_i[i]] + mw.GL_x[0] - mw.GL_x_start, mw.y0[mw.S_i[i]] + mw.GL_y[0] - mw.GL_y_start, mw.z0[mw.S_i[i]] + mw.GL_z[0] - mw.GL_z_start);
                            GL.Vertex3(mw.x0[mw.S_j[i]] + mw.GL_x[0] - mw.GL_x_start, mw.y0[mw.S_j[i]] + mw.GL_y[0] - mw.GL_y_start, mw.z0[mw.S_j[i]] + mw.GL_z[0] - mw.GL_z_start);
                        }
                        else
                        {
                            GL.Vertex3(mw.x0[mw.S_i[i]] + mw.GL_x[0] - mw.GL_x_start, mw.y0[mw.S_i[i]] + mw.GL_y[0] - mw.GL_y_start, mw.z0[mw.S_i[i]] + mw.GL_z[0] - mw.GL_z_start);
                            GL.Vertex3(mw.x0[mw.S_j[i]] + mw.GL_x[0] - mw.GL_x_start, mw.y0[mw.S_j[i]] + mw.GL_y[0] - mw.GL_y_start, mw.z0[mw.S_j[i]] + mw.GL_z[0] - mw.GL_z_start);
                        }
                        GL.End();
                        // Stippling is switched off after each dashed line, so no other line is
                        // dashed. Line smoothing stays enabled.
                        GL.Disable(EnableCap.LineStipple);
                    }
                }
                #endregion
            }
            #endregion

            #region "¤‚ñ¼¢Šª"
            // When mw.traj ≠ 0 and JumpUp is on, each node in a given height band of mw.t_z[i, 0]
            // gets a blue column with world-aligned axes, from the level GL_z[0] up to the node's
            // scaled height.
            if (mw.traj != 0 && on_off1.JumpUp)
            {
                for (i = 1; i <= mw.EleInc; i++)
                {
                    // The band is strictly between 0.115 and 0.215. A t_z of 0.2 gets a column;
                    // exactly 0.115, or 0.3, does not.
                    if ((mw.t_z[i, 0] > 0.115) && (mw.t_z[i, 0] < 0.115 + 0.1))
                    {
                        lx = 0;
                        mx = 0;
                        nx = 1;
                        ly = 1;
                        my = 0;
                        ny = 0;
                        lz = 0;
                        mz = 1.0;
                        nz = 0;
                        // b and h are reused as half widths of 0.2, which gives a 0.4 × 0.4
                        // footprint centred on the node in x and y.
                        b = 0.2;
                        h = 0.2;
                        // When not in relative mode, the node height is rescaled against the
                        // ground height by multi2. This writes into mw.z, which is put back from
                        // z1 once the column is drawn.
                        z1 = mw.z[i];
                        if (on_off1.Relative == false)
                        {
                            // Example: GL_z[0] = 1, multi2 = 2 and z = 1.5 give 1.5 − 1 + 0.5 =
                            // 1.0. After the 0.0675 cut below, the top is drawn at (1.0 −
                            // 0.0675)·2 = 1.865.
                            mw.z[i] = mw.z[i] - mw.GL_z[0] + mw.GL_z[0] / on_off1.multi2;
                        }
                        GL.PolygonMode(MaterialFace.Front, PolygonMode.Fill);
                        GL.PolygonMode(MaterialFace.Back, PolygonMode.Fill);
                        GL.Material(MaterialFace.Front, MaterialParameter.Specular, mat_specular);
                        GL.Material(MaterialFace.Front, MaterialParameter.Shininess, mat_shininess);
                        GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, blue_col);
                        GL.Begin(BeginMode.Quads);
                        // 0.0675 is taken off the node height before the column top is set at
                        // z·multi2.
                        mw.z[i] = mw.z[i] - 0.0675;
                        // The top face is at mw.z[i]·multi2 and the bottom at GL_z[0]; the four
                        // sides join them.
                        GL.Normal3(lx, mx, nx);
                        GL.Vertex3(mw.x[i] - b, mw.y[i] - h, mw.z[i] * on_off1.multi2);
                        GL.Vertex3(mw.x[i] - b, mw.y[i] + h, mw.z[i] * on_off1.multi2);
                        GL.Vertex3(mw.x[i] + b, mw.y[i] + h, mw.z[i] * on_off1.multi2);
                        GL.Vertex3(mw.x[i] + b, mw.y[i] - h, mw.z[i] * on_off1.multi2);
                        GL.Normal3(-lx, -mx, -nx);
                        GL.Vertex3(mw.x[i] - b, mw.y[i] - h, mw.GL_z[0]);
                        GL.Vertex3(mw.x[i] - b, mw.y[i] + h, mw.GL_z[0]);
                        GL.Vertex3(mw.x[i] + b, mw.y[i] + h, mw.GL_z[0]);
                        GL.Vertex3(mw.x[i] + b, mw.y[i] - h, mw.GL_z[0]);
                        GL.Normal3(ly, my, ny);
                        GL.Vertex3(mw.x[i] + b, mw.y[i] - h, mw.z[i] * on_off1.multi2);
                        GL.Vertex3(mw.x[i] + b, mw.y[i] - h, mw.GL_z[0]);
                        GL.Vertex3(mw.x[i] + b, mw.y[i] + h, mw.GL_z[0]);
                        GL.Vertex3(mw.x[i] + b, mw.y[i] + h, mw.z[i] * on_off1.multi2);
                        GL.Normal3(-ly, -my, -ny);
                        GL.Vertex3(mw.x[i] - b, mw.y[i] - h, mw.z[i] * on_off1.multi2);
                        GL.Vertex3(mw.x[i] - b, mw.y[i] - h, mw.GL_z[0]);
                        GL.Vertex3(mw.x[i] - b, mw.y[i] + h, mw.GL_z[0]);
                        GL.Vertex3(mw.x[i] - b, mw.y[i] + h, mw.z[i] * on_off1.multi2);
                        GL.Normal3(lz, mz, nz);
                        GL.Vertex3(mw.x[i] - b, mw.y[i] + h, mw.z[i] * on_off1.multi2);
                        GL.Vertex3(mw.x[i] + b, mw.y[i] + h, mw.z[i] * on_off1.multi2);
                        GL.Vertex3(mw.x[i] + b, mw.y[i] + h, mw.GL_z[0]);
                        GL.Vertex3(mw.x[i] - b, mw.y[i] + h, mw.GL_z[0]);
                        GL.Normal3(-lz, -mz, -nz);
                        GL.Vertex3(mw.x[i] - b, mw.y[i] - h, mw.z[i] * on_off1.multi2);
                        GL.Vertex3(mw.x[i] + b, mw.y[i] - h, mw.z[i] * on_off1.multi2);
                        GL.Vertex3(mw.x[i] + b, mw.y[i] - h, mw.GL_z[0]);
                        GL.Vertex3(mw.x[i] - b, mw.y[i] - h, mw.GL_z[0]);
                        GL.End();

                        GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, mat_diffuse_line);
                        GL.LineWidth(1.5f);

                        // In Lines mode each group of four vertices makes two segments,
                        // first–second and third–fourth, so each face contributes two of its edges
                        // to the dark outline.
                        GL.Begin(BeginMode.Lines);
                        GL.Normal3(lx, mx, nx);
                        GL.Vertex3(mw.x[i] - b, mw.y[i] - h, mw.z[i] * on_off1.multi2);
                        GL.Vertex3(mw.x[i] - b, mw.y[i] + h, mw.z[i] * on_off1.multi2);
                        GL.Vertex3(mw.x[i] + b, mw.y[i] + h, mw.z[i] * on_off1.multi2);
                        GL.Vertex3(mw.x[i] + b, mw.y[i] - h, mw.z[i] * on_off1.multi2);
                        GL.Normal3(-lx, -mx, -nx);
                        GL.Vertex3(mw.x[i] - b, mw.y[i] - h, mw.GL_z[0]);
                        GL.Vertex3(mw.x[i] - b, mw.y[i] + h, mw.GL_z[0]);
                        GL.Vertex3(mw.x[i] + b, mw.y[i] + h, mw.GL_z[0]);
                        GL.Vertex3(mw.x[i] + b, mw.y[i] - h, mw.GL_z[0]);
                        GL.Normal3(ly, my, ny);
                        GL.Vertex3(mw.x[i] + b, mw.y[i] - h, mw.z[i] * on_off1.multi2);
                        GL.Vertex3(mw.x[i] + b, mw.y[i] - h, mw.GL_z[0]);
                        GL.Vertex3(mw.x[i] + b, mw.y[i] + h, mw.GL_z[0]);
                        GL.Vertex3(mw.x[i] + b, mw.y[i] + h, mw.z[i] * on_off1.multi2);
                        GL.Normal3(-ly, -my, -ny);
                        GL.Vertex3(mw.x[i] - b, mw.y[i] - h, mw.z[i] * on_off1.multi2);
                        GL.Vertex3(mw.x[i] - b, mw.y[i] - h, mw.GL_z[0]);
                        GL.Vertex3(mw.x[i] - b, mw.y[i] + h, mw.GL_z[0]);
                        GL.Vertex3(mw.x[i] - b, mw.y[i] + h, mw.z[i] * on_off1.multi2);
                        GL.Normal3(lz, mz, nz);
                        GL.Vertex3(mw.x[i] - b, mw.y[i] + h, mw.z[i] * on_off1.multi2);
                        GL.Vertex3(mw.x[i] + b, mw.y[i] + h, mw.z[i] * on_off1.multi2);
                        GL.Vertex3(mw.x[i] + b, mw.y[i] + h, mw.GL_z[0]);
                        GL.Vertex3(mw.x[i] - b, mw.y[i] + h, mw.GL_z[0]);
                        GL.Normal3(-lz, -mz, -nz);
                        GL.Vertex3(mw.x[i] - b, mw.y[i] - h, mw.z[i] * on_off1.multi2);
                        GL.Vertex3(mw.x[i] + b, mw.y[i] - h, mw.z[i] * on_off1.multi2);
                        GL.Vertex3(mw.x[i] + b, mw.y[i] - h, mw.GL_z[0]);
                        GL.Vertex3(mw.x[i] - b, mw.y[i] - h, mw.GL_z[0]);
                        GL.End();
                        // mw.z[i] is restored from z1, so the height changes made above do not
                        // last beyond this column.
                        mw.z[i] = z1;
                    }
                }
            }
            #endregion

            #region "‘ª’èüŒ`•`‰æ"
            // Line smoothing is switched on for the measured lines and off again after them,
            // whether or not they are drawn.
            GL.Enable(EnableCap.LineSmooth);//ü””Û‚È‚µ
            if (mw.traj != 0 && Movie.Measure)
            {
                GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, mat_diffuse_broken);
                GL.LineWidth(4.0f);
                for (i = 1; i < mw.M_line_max + 1; i++)
                {
                    GL.Begin(BeginMode.Lines);
                    // A point's position is M_x + GL_x_start + M_x0, and likewise for y and z.
                    GL.Vertex3(mw.M_x[mw.M_line1[i]] + mw.GL_x_start + mw.M_x0[mw.M_line1[i]], mw.M_y[mw.M_line1[i]] + mw.GL_y_start + mw.M_y0[mw.M_line1[i]], mw.M_z[mw.M_line1[i]] + mw.GL_z_start + mw.M_z0[mw.M_line1[i]]);
                    GL.Vertex3(mw.M_x[mw.M_line2[i]] + mw.GL_x_start + mw.M_x0[mw.M_line2[i]], mw.M_y[mw.M_line2[i]] + mw.GL_y_start + mw.M_y0[mw.M_line2[i]], mw.M_z[mw.M_line2[i]] + mw.GL_z_start + mw.M_z0[mw.M_line2[i]]);
                    GL.End();
                }
                //‘ªˆÊ“_‚Ì•`‰æ
                GL.Material(MaterialFace.Front, MaterialParameter.Specular, mat_specular);
                GL.Material(MaterialFace.Front, MaterialParameter.Shininess, mat_shininess);
                GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, mat_diffuse_broken);
                for (i = 1; i < mw.M_max + 1; i++)
                {
                    // ‘¤–Ê‚ðLOD‚É‚æ‚Á‚Ä•ª‚¯‚ÄAƒlƒlƒgƒŠ‚ÌŒQ‚ðì‚é 
                    GL.PushMatrix();
                    // Each point 1 to M_max is marked with a sphere at scale 0.2, half the size of
                    // the break markers.
                    GL.Translate(mw.M_x[i] + mw.GL_x_start + mw.M_x0[i], mw.M_y[i] + mw.GL_y_start + mw.M_y0[i], mw.M_z[i] + mw.GL_z_start + mw.M_z0[i]);
                    GL.Scale(0.2f, 0.2f, 0.2f);
                    myglSolidSphere(16);
                    GL.PopMatrix();
                }
            }
            GL.Disable(EnableCap.LineSmooth);//ü””Û‚È‚µ
            #endregion
            #region "’è¦ü‚Ì•`‰æ"

            // The floor grid is drawn in grey line mode, so each quad shows only its four edges.
            GL.PolygonMode(MaterialFace.Front, PolygonMode.Line);
            GL.PolygonMode(MaterialFace.Back, PolygonMode.Line);
            GL.Material(MaterialFace.Front, MaterialParameter.Specular, mat_specular);
            GL.Material(MaterialFace.Front, MaterialParameter.Shininess, mat_shininess);
            GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, mat_diffuse_gray);
            GL.LineWidth(1.0f);
            // A 30 × 30 mesh setting sizes the grid from the model: Max_x = 4.55 gives (int)10 + 8
            // = 18 as the loop bound, so cells i = 1 to 17. Any other setting draws mesh_x ×
            // mesh_y cells. Cell i starts at GL_x[0] − 1.82 + 0.455·i, so the first cell begins at
            // GL_x[0] − 1.365.
            if (on_off1.mesh_x == 30 && on_off1.mesh_y == 30)
            {
                for (i = 1; i < (int)(mw.Max_x / 0.455) + 8; i++)
                {
                    for (j = 1; j < (int)((mw.Max_y) / 0.455) + 8; j++)
                    {
                        GL.Begin(BeginMode.Quads);
                        // Each cell is a square of side 0.455 on the plane z = GL_z[0], with
                        // corners taken counter-clockwise seen from above.
                        GL.Vertex3((mw.GL_x[0] - 1.82) + (i * 0.455), (mw.GL_y[0] - 1.82) + (j * 0.455), mw.GL_z[0]);
                        GL.Vertex3((mw.GL_x[0] - 1.82) + 0.455 + (i * 0.455), (mw.GL_y[0] - 1.82) + (j * 0.455), mw.GL_z[0]);
                        GL.Vertex3((mw.GL_x[0] - 1.82) + 0.455 + (i * 0.455), (mw.GL_y[0] - 1.82) + 0.455 + (j * 0.455), mw.GL_z[0]);
                        GL.Vertex3((mw.GL_x[0] - 1.82) + (i * 0.455), (mw.GL_y[0] - 1.82) + 0.455 + (j * 0.455), mw.GL_z[0]);
                        GL.End();
                    }
                }
            }
            else
            {
                for (i = 1; i < on_off1.mesh_x + 1; i++)
                {
                    for (j = 1; j < on_off1.mesh_y + 1; j++)
                    {
                        GL.Begin(BeginMode.Quads);
                        GL.Vertex3((mw.GL_x[0] - 1.82) + (i * 0.455), (mw.GL_y[0] - 1.82) + ((j) * 0.455), mw.GL_z[0]);
                        GL.Vertex3((mw.GL_x[0] - 1.82) + 0.455 + (i * 0.455), (mw.GL_y[0] - 1.82) + (j * 0.455), mw.GL_z[0]);
                        GL.Vertex3((mw.GL_x[0] - 1.82) + 0.455 + (i * 0.455), (mw.GL_y[0] - 1.82) + 0.455 + ((j) * 0.455), mw.GL_z[0]);
                        GL.Vertex3((mw.GL_x[0] - 1.82) + (i * 0.455), (mw.GL_y[0] - 1.82) + 0.455 + ((j) * 0.455), mw.GL_z[0]);
                        GL.End();
                    }
                }
            }


            #endregion
            #region "Œ^ƒRƒ“ƒ^[‰×Ø"
            if (on_off1.ShowForce)
            {
                for (i = 1; i <= mw.EleInc; i++)
                {
                    // multi is shrunk until each of fx, fy and fz times multi is at most 2, and it
                    // carries over to later nodes and frames.
                    while (Math.Abs(mw.fx[i] * on_off1.multi) > 2 || (Math.Abs(mw.fy[i] * on_off1.multi) > 2 || Math.Abs(mw.fz[i] * on_off1.multi) > 2))
                    {
                        on_off1.multi = on_off1.multi * 0.8;
                    }//¬‚³‚­‚³‚¹‚é
                    GL.PolygonMode(MaterialFace.Front, PolygonMode.Line);
                    GL.PolygonMode(MaterialFace.Back, PolygonMode.Line);
                    GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, red_col);
                    GL.LineWidth(1.5f);
                    GL.Begin(BeginMode.Lines);
                    GL.Vertex3(mw.x[i], mw.y[i], mw.z[i]);
                    // The red line runs from the node to the node plus f·multi.
                    GL.Vertex3((mw.x[i] + mw.fx[i] * on_off1.multi), (mw.y[i] + mw.fy[i] * on_off1.multi), (mw.z[i] + mw.fz[i] * on_off1.multi));
                    GL.End();
                    GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, mat_diffuse_red);
                    if (on_off1.ShowForceV)
                    {
                        bitmapFont = new BitmapGlyphFont(new Font("Arial", 8), AntiAliasFormat.High4x4, System.Drawing.Color.Red);
                        // ShowForceV prints the force magnitude √(fx² + fy² + fz²) with two
                        // decimals at the arrow tip; (3, 4, 0), for example, prints 5.00.
                        bitmapTextLabel = new BitmapTextLabel((Math.Sqrt(mw.fx[i] * mw.fx[i] + mw.fy[i] * mw.fy[i] + mw.fz[i] * mw.fz[i])).ToString("F2"), bitmapFont, TextLayout.Center, 0.0f, 0.0f, bitmapGlyphDictionary);
                        GL.RasterPos3((mw.x[i] + mw.fx[i] * on_off1.multi), (mw.y[i] + mw.fy[i] * on_off1.multi), (mw.z[i] + mw.fz[i] * on_off1.multi));
                        bitmapTextLabel.Draw();
                    }
                }
            }
            #endregion
            #region "ü•‰×Ø"
            if (on_off1.ShowDisp)
            {
                for (i = 1; i <= mw.EleInc; i++)
                {
                    GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, mat_diffuse_blue);
                    bitmapFont = new BitmapGlyphFont(new Font("Arial", 8), AntiAliasFormat.High4x4, System.Drawing.Color.Red);
                    // The printed value is the current coordinate minus the initial one, minus the
                    // placement shift GL_x[0] − GL_x_start, along the axis named by
                    // on_off1.ShowDirec. Any value other than "X" or "Y" selects z. Four decimals
                    // are shown.
                    if (on_off1.ShowDirec == "X")
                        bitmapTextLabel = new BitmapTextLabel((mw.x[i] - mw.x0[i] - mw.GL_x[0] + mw.GL_x_start).ToString("F4"), bitmapFont, TextLayout.Center, 0.0f, 0.0f, bitmapGlyphDictionary);
                    else if (on_off1.ShowDirec == "Y")
                        bitmapTextLabel = new BitmapTextLabel((mw.y[i] - mw.y0[i] - mw.GL_y[0] + mw.GL_y_start).ToString("F4"), bitmapFont, TextLayout.Center, 0.0f, 0.0f, bitmapGlyphDictionary);
                    else
                        bitmapTextLabel = new BitmapTextLabel((mw.z[i] - mw.z0[i] - mw.GL_z[0] + mw.GL_z_start).ToString("F4"), bitmapFont, TextLayout.Center, 0.0f, 0.0f, bitmapGlyphDictionary);
                    // The label is placed at the node's current position, with no offset or
                    // leader.
                    GL.RasterPos3(mw.x[i], mw.y[i], mw.z[i]);
                    bitmapTextLabel.Draw();
                }
            }
            #endregion
            #region "—û‰ŒŒôç÷˜H‚Ì•`‰æ"
            if (on_off1.Roof)
            {
                GL.PolygonMode(MaterialFace.Front, PolygonMode.Fill);
                GL.PolygonMode(MaterialFace.Back, PolygonMode.Fill);
                GL.Material(MaterialFace.Front, MaterialParameter.Specular, mat_specular);
                GL.Material(MaterialFace.Front, MaterialParameter.Shininess, mat_shininess);
                GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, gray2_col);
                // With roof_N ≤ 0 no roof polygon is drawn, and the polygon mode stays at fill.
                if (mw.roof_N > 0)
                {
                    for (i = 0; i <= mw.roof_N; i++)
                    {
                        GL.Begin(BeginMode.Polygon);
                        GL.Normal3(0, 0, 1);
                        for (j = 0; j < mw.roof_number[i]; j++)
                        {
                            // Each roof polygon i has mw.roof_number[i] corners. When
                            // roof_EleID[i, 0] is 0 the stored corners are used as they are;
                            // otherwise every corner j is moved by the displacement, current minus
                            // initial, of node roof_EleID[i, j]. The first entry alone decides
                            // which way the whole polygon is treated.
                            if (mw.roof_EleID[i, 0] == 0)
                            {
                                GL.Vertex3(mw.roof_x[i, j], mw.roof_y[i, j], mw.roof_z[i, j]);
                            }
                            else
                            {
                                GL.Vertex3(mw.roof_x[i, j] + (mw.x[mw.roof_EleID[i, j]] - mw.x0[mw.roof_EleID[i, j]]), mw.roof_y[i, j] + (mw.y[mw.roof_EleID[i, j]] - mw.y0[mw.roof_EleID[i, j]]), mw.roof_z[i, j] + (mw.z[mw.roof_EleID[i, j]] - mw.z0[mw.roof_EleID[i, j]]));
                            }
                        }
                        GL.End();
                    }
                    // The same polygons are then outlined in grey line mode over the fill.
                    GL.PolygonMode(MaterialFace.Front, PolygonMode.Line);
                    GL.PolygonMode(MaterialFace.Back, PolygonMode.Line);
                    GL.Material(MaterialFace.Front, MaterialParameter.Specular, mat_specular);
                    GL.Material(MaterialFace.Front, MaterialParameter.Shininess, mat_shininess);
                    GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, mat_diffuse_gray);
                    GL.LineWidth(1.0f);
                    for (i = 0; i < mw.roof_N; i++)
                    {
                        GL.Begin(BeginMode.Polygon);
                        GL.Normal3(0, 0, 1);
                        for (j = 0; j < mw.roof_number[i]; j++)
                        {
                            if (mw.roof_EleID[i, 0] == 0)
                            {
                                GL.Vertex3(mw.roof_x[i, j], mw.roof_y[i, j], mw.roof_z[i, j]);
                            }
                            else
                            {
                                GL.Vertex3(mw.roof_x[i, j] + (mw.x[mw.roof_EleID[i, j]] - mw.x0[mw.roof_EleID[i, j]]),
                                    mw.roof_y[i, j] + (mw.y[mw.roof_EleID[i, j]] - mw.y0[mw.roof_EleID[i, j]]),
                                    mw.roof_z[i, j] + (mw.z[mw.roof_EleID[i, j]] - mw.z0[mw.roof_EleID[i, j]]));
                            }
                        }
                        GL.End();
                    }
                }
            }
            #endregion
            #region "w_er"
            // Each w_er entry is a red quad between the points (x1, y1, z1) and (x2, y2, z2). This
            // first pass runs in the polygon mode left by the sections above, which is line mode
            // unless Roof is on with roof_N ≤ 0.
            for (i = 1; i <= mw.w_er_Inc; i++)
            {
                GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, red1_col);
                GL.Begin(BeginMode.Quads);
                // An entry more than 0.4 tall whose x or y extent is over 0.1 is drawn as an
                // upright rectangle along the line from (x1, y1) to (x2, y2).
                if (Math.Abs(mw.w_er_z2[i] - mw.w_er_z1[i]) > 0.4)
                {
                    if ((Math.Abs(mw.w_er_x2[i] - mw.w_er_x1[i]) > 0.1) || (Math.Abs(mw.w_er_y2[i] - mw.w_er_y1[i]) > 0.1))
                    {
                        GL.Normal3(1, 1, 1);
                        GL.Vertex3(mw.w_er_x1[i], mw.w_er_y1[i], mw.w_er_z1[i]);
                        GL.Vertex3(mw.w_er_x2[i], mw.w_er_y2[i], mw.w_er_z1[i]);
                        GL.Vertex3(mw.w_er_x2[i], mw.w_er_y2[i], mw.w_er_z2[i]);
                        GL.Vertex3(mw.w_er_x1[i], mw.w_er_y1[i], mw.w_er_z2[i]);
                    }
                    else
                    {
                        // Other entries use the corners (x1, y1, z1), (x1, y2, z1), (x2, y2, z2)
                        // and (x2, y1, z2), which gives a sloped or flat quad.
                        GL.Normal3(1, 1, 1);
                        GL.Vertex3(mw.w_er_x1[i], mw.w_er_y1[i], mw.w_er_z1[i]);
                        GL.Vertex3(mw.w_er_x1[i], mw.w_er_y2[i], mw.w_er_z1[i]);
                        GL.Vertex3(mw.w_er_x2[i], mw.w_er_y2[i], mw.w_er_z2[i]);
                        GL.Vertex3(mw.w_er_x2[i], mw.w_er_y1[i], mw.w_er_z2[i]);
                    }
                }
                else
                {
                    GL.Normal3(1, 1, 1);
                    GL.Vertex3(mw.w_er_x1[i], mw.w_er_y1[i], mw.w_er_z1[i]);
                    GL.Vertex3(mw.w_er_x1[i], mw.w_er_y2[i], mw.w_er_z1[i]);
                    GL.Vertex3(mw.w_er_x2[i], mw.w_er_y2[i], mw.w_er_z2[i]);
                    GL.Vertex3(mw.w_er_x2[i], mw.w_er_y1[i], mw.w_er_z2[i]);
                }

                GL.End();
            }
            #endregion

            // Fill mode is set for the second w_er pass, which draws the same quads filled with
            // the same material.
            GL.PolygonMode(MaterialFace.Front, PolygonMode.Fill);
            GL.PolygonMode(MaterialFace.Back, PolygonMode.Fill);
            GL.Material(MaterialFace.Front, MaterialParameter.Specular, mat_specular);
            GL.Material(MaterialFace.Front, MaterialParameter.Shininess, mat_shininess);
            #region "w_er"

            for (i = 1; i <= mw.w_er_Inc; i++)
            {
                GL.Material(MaterialFace.Front, MaterialParameter.AmbientAndDiffuse, red1_col);
                GL.Begin(BeginMode.Quads);
                if (Math.Abs(mw.w_er_z2[i] - mw.w_er_z1[i]) > 0.4)
                {
                    // This pass uses 0.001 instead of 0.1 as the x and y extent limit, so an entry
                    // with an extent between 0.001 and 0.1 takes the upright form here but the
                    // other form in the first pass.
                    if ((Math.Abs(mw.w_er_x2[i] - mw.w_er_x1[i]) > 0.001) || (Math.Abs(mw.w_er_y2[i] - mw.w_er_y1[i]) > 0.001))
                    {
                        GL.Normal3(1, 1, 1);
                        GL.Vertex3(mw.w_er_x1[i], mw.w_er_y1[i], mw.w_er_z1[i]);
                        GL.Vertex3(mw.w_er_x2[i], mw.w_er_y2[i], mw.w_er_z1[i]);
                        GL.Vertex3(mw.w_er_x2[i], mw.w_er_y2[i], mw.w_er_z2[i]);
                        GL.Vertex3(mw.w_er_x1[i], mw.w_er_y1[i], mw.w_er_z2[i]);
                    }
                    else
                    {
                        GL.Normal3(1, 1, 1);
                        GL.Vertex3(mw.w_er_x1[i], mw.w_er_y1[i], mw.w_er_z1[i]);
                        GL.Vertex3(mw.w_er_x1[i], mw.w_er_y2[i], mw.w_er_z1[i]);
                        GL.Vertex3(mw.w_er_x2[i], mw.w_er_y2[i], mw.w_er_z2[i]);
                        GL.Vertex3(mw.w_er_x2[i], mw.w_er_y1[i], mw.w_er_z2[i]);
                    }
                }
                else
                {
                    GL.Normal3(1, 1, 1);
                    GL.Vertex3(mw.w_er_x1[i], mw.w_er_y1[i], mw.w_er_z1[i]);
                    GL.Vertex3(mw.w_er_x1[i], mw.w_er_y2[i], mw.w_er_z1[i]);
                    GL.Vertex3(mw.w_er_x2[i], mw.w_er_y2[i], mw.w_er_z2[i]);
                    GL.Vertex3(mw.w_er_x2[i], mw.w_er_y1[i], mw.w_er_z2[i]);
                }

                GL.End();
            }
            #endregion            
        }
    }
}
