/*
 * Drives dialog1, the property dialog that mw fills when elements are selected, against a small
 * model written to a temp file. Each test builds an mw on that file, selects elements through mw's
 * private select, edits the dialog by setting text, raising its protected On… methods or clicking
 * buttons, and then checks mw's static arrays. Ctrl+Z is sent to the dialog's key handler to check
 * that an edit is undone. Highlighted grid rows are found by rendering the grid and sampling pixel
 * colours.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace wallstat1.Tests
{
    // The property dialog as mw fills it when an element is picked.
    public class DialogTests
    {
        // Two ground-floor columns (joints ホールダウン and 金物A), a sloped beam, a wall, a floor sloped
        // 0.45 up Y, a flat floor above it, an opening, a weight area, a CLT panel;
        // specs of types 1, 2, 5, 20 (not a joint: the bound is excluded), 21 and 1000 (CLT).
        static readonly string model = string.Join("\n",
            "storeys,2,0.91", "0,2.9,5.8", "0,60,40",
            "[frame],3",
            "1,0,0,0,0,0,2.9,1,1,0.105,0.105,1,2,5",
            "1,3.64,0,0,3.64,0,2.9,1,1,0.105,0.105,1,2,5",
            "2,0,0,2.9,3.64,0,3.4,0,0,0.105,0.24,3,2,2",
            "[wall],3", "0,0,0,3.64,0,2.9,4", "0,0,2.9,3.64,3.64,2.9,4,2,0.45", "0,0,5.8,3.64,3.64,5.8,4",
            "[opening],1", "0.91,0,0.9,2.73,0,2",
            "[area],1", "0,0,2.9,3.64,3.64,2.9,1.5",
            "[CLT],1", "0,3.64,0,3.64,3.64,2.9,0.15,0.9,2,6,0,0,0,0,0,0,0,0",
            "[parm],8",
            "1,1,0,0,0,0,0,0,柱105",
            "2,2,0,0,0,0,0,ホールダウン",
            "3,1,0,0,0,0,0,0,梁240",
            "4,5,0,0,0,0,0,0,0,0,0,構造用合板",
            "5,21,0,0,0,0,0,0,金物A",
            "6,1000,0,0,0",
            "7,1,0,0,0,0,0,0,柱120",
            "8,20,0,0,0") + "\n";

        static mw open(string text = null)
        {
            // Each open overwrites the same temp file; the statics reset here persist between
            // tests, so every mw starts with input.parm_N_old, view_floor, view_mode and undo at
            // 0.
            string path = Path.Combine(Path.GetTempPath(), "dialog_test.mod");
            File.WriteAllText(path, text ?? model);
            input.parm_N_old = 0;
            mw.view_floor = 0;
            mw.view_mode = 0;
            mw.undo = 0;
            return new mw(new[] { path });
        }

        static void select(mw f, int code, int n, bool add)
        {
            // In these tests code 1 picks members, 3 walls and floors, 13 the CLT panel, 14 the
            // opening and 15 the weight area; n counts from 1, and add = true extends the current
            // range.
            typeof(mw).GetMethod("select", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { code, n, add });
        }

        static T get<T>(object o, string name)
        {
            // Looks up public and non-public instance fields, so it serves both mw and dialog1; an
            // unknown name fails with a NullReferenceException.
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        static void raise(Control c, string on, EventArgs e)
        {
            // Control's protected OnXxx methods raise the matching event, so the handlers run as
            // they would for real input.
            typeof(Control).GetMethod(on, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { e });
        }

        static void double_click(DataGridView g, string text)
        {
            // Makes the first row whose first cell equals text current, then double-clicks; First
            // throws if no row has that text.
            g.CurrentCell = g.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == text).Cells[0];
            raise(g, "OnDoubleClick", EventArgs.Empty);
        }

        static string[] rows(DataGridView g)
        {
            return g.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value).ToArray();
        }

        // The rows drawn yellow, the grid's tab brought to the front.
        static string[] marked(DataGridView g)
        {
            // Each TabPage on the way up is brought to the front of its TabControl before the grid
            // is drawn.
            for (Control c = g; c.Parent != null; c = c.Parent) if (c.Parent is TabControl t) t.SelectedTab = (TabPage)c;
            using (Bitmap bmp = new Bitmap(g.Width, g.Height))
            {
                g.DrawToBitmap(bmp, new Rectangle(Point.Empty, g.Size));
                // A row counts as marked when the pixel 4 px in from its top right corner is
                // exactly yellow.
                return g.Rows.Cast<DataGridViewRow>().Where(r => bmp.GetPixel(g.GetRowDisplayRectangle(r.Index, true).Right - 4, g.GetRowDisplayRectangle(r.Index, true).Top + 4).ToArgb() == Color.Yellow.ToArgb())
                    .Select(r => (string)r.Cells[0].Value).ToArray();
            }
        }

        [Fact]
        public void SpecDoubleClickGoesToElementAndRangeAndCtrlZPutsItBack()
        {
            using (mw f = open())
            {
                dialog1 d = get<dialog1>(f, "dialog");
                DataGridView g = get<DataGridView>(d, "dataGridView1");
                KeyEventArgs ctrl_z = new KeyEventArgs(Keys.Control | Keys.Z);

                // Column 1 uses spec 1, 柱105, which alone is marked; all specs are listed in file
                // order, specs 6 and 8 as id:6 and id:8, and row 1 keeps a white background.
                select(f, 1, 1, false);
                Assert.Equal("柱", get<Label>(d, "name").Text);
                Assert.Equal(new[] { "柱105", "ホールダウン", "梁240", "構造用合板", "金物A", "id:6", "柱120", "id:8" }, rows(g));
                Assert.Equal(new[] { "柱105" }, marked(g));
                Assert.Equal(Color.White, g.Rows[1].DefaultCellStyle.BackColor);

                // The double-click gives the column spec 7 and remembers it in last_c_ParmID.
                double_click(g, "柱120");
                Assert.Equal(7, mw.f_ParmID[1]);
                Assert.Equal(7, mw.last_c_ParmID);
                // picking the beam keeps the record
                select(f, 1, 3, false);
                // Ctrl+Z, sent while the beam is selected, still puts spec 1 back on column 1.
                raise(d, "OnKeyDown", ctrl_z);
                Assert.Equal(1, mw.f_ParmID[1]);

                // Ctrl+click on both columns: a range of two, no element marked.
                select(f, 1, 1, true);
                select(f, 1, 2, true);
                Assert.Equal(2, mw.range_N);
                Assert.Equal(0, mw.f_x2[1]);
                Assert.Empty(marked(g));
                double_click(g, "柱120");
                Assert.Equal(new[] { 7, 7 }, new[] { mw.f_ParmID[1], mw.f_ParmID[2] });
                raise(d, "OnKeyDown", ctrl_z);
                Assert.Equal(new[] { 1, 1 }, new[] { mw.f_ParmID[1], mw.f_ParmID[2] });
            }
        }

        [Fact]
        public void JointGridsListOnlyJointTypesAndMarkTheElementsJoints()
        {
            using (mw f = open())
            {
                dialog1 d = get<dialog1>(f, "dialog");
                DataGridView g2 = get<DataGridView>(d, "dataGridView2"), g3 = get<DataGridView>(d, "dataGridView3");

                // Column 1 ends in specs 2 and 5: ホールダウン is marked in dataGridView2 and 金物A in
                // dataGridView3, and both grids list only those two specs, of types 2 and 21.
                select(f, 1, 1, false);
                Assert.Equal("柱脚接合部", get<Label>(d, "j1_label").Text);
                Assert.Equal(new[] { "ホールダウン", "金物A" }, rows(g2));
                Assert.Equal(new[] { "ホールダウン", "金物A" }, rows(g3));
                Assert.Equal(new[] { "ホールダウン" }, marked(g2));
                Assert.Equal(new[] { "金物A" }, marked(g3));
                // a double-click on the other end's grid, and Ctrl+Z puts its joint back
                double_click(g3, "ホールダウン");
                Assert.Equal(2, mw.f_SParmID2[1]);
                raise(d, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.Z));
                Assert.Equal(5, mw.f_SParmID2[1]);

                // The beam, sloped but of kind 2: 1端接合部, both ends ホールダウン.
                select(f, 1, 3, false);
                Assert.Equal("横架材", get<Label>(d, "name").Text);
                Assert.Equal("1端接合部", get<Label>(d, "j1_label").Text);
                Assert.Equal(new[] { "ホールダウン" }, marked(g3));
            }
            // With no joint specs in use the lists are empty, and a double-click on them does nothing.
            using (mw f = open(model.Replace("2,2,0,0,0,0,0,ホールダウン", "2,1,0,0,0,0,0,0,ホールダウン").Replace("5,21,", "5,1,")))
            {
                dialog1 d = get<dialog1>(f, "dialog");
                select(f, 1, 1, false);
                Assert.Empty(rows(get<DataGridView>(d, "dataGridView2")));
                raise(get<DataGridView>(d, "dataGridView2"), "OnDoubleClick", EventArgs.Empty);
                raise(get<DataGridView>(d, "dataGridView3"), "OnDoubleClick", EventArgs.Empty);
                Assert.Equal(new[] { 2, 5 }, new[] { mw.f_SParmID1[1], mw.f_SParmID2[1] });
            }
        }

        [Fact]
        public void TypingSizesAndCoordinatesChangesTheElementAndCtrlZPutsItBack()
        {
            using (mw f = open())
            {
                dialog1 d = get<dialog1>(f, "dialog");
                select(f, 1, 1, false);
                // Each text change applies at once: b and h go to f_b and f_h, j2_x to f_x2 and
                // j1_y to f_y1, and b is remembered in last_c_b.
                get<TextBox>(d, "b").Text = "0.12";
                get<TextBox>(d, "h").Text = "0.15";
                get<TextBox>(d, "j2_x").Text = "0.5";
                get<TextBox>(d, "j1_y").Text = "-0.25";
                Assert.Equal(new[] { 0.12, 0.15, 0.5, -0.25 }, new[] { mw.f_b[1], mw.f_h[1], mw.f_x2[1], mw.f_y1[1] });
                Assert.Equal(0.12, mw.last_c_b);
                // Ctrl+Z puts back the last size
                raise(d, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.Z));
                // Only h goes back to 0.105; b keeps 0.12, and the coordinate edits stay, as the
                // f_x2 check below shows.
                Assert.Equal(new[] { 0.12, 0.105 }, new[] { mw.f_b[1], mw.f_h[1] });

                // An emptied field or a number begun (a minus sign, a point) changes nothing.
                get<TextBox>(d, "b").Text = "";
                get<TextBox>(d, "j2_x").Text = "-";
                get<TextBox>(d, "b").Text = "-";
                get<TextBox>(d, "h").Text = ".";
                get<TextBox>(d, "j1_x").Text = "-.";
                // After the partial entries: b 0.12, h 0.105, f_x1 still 0 as read, f_x2 0.5.
                Assert.Equal(new[] { 0.12, 0.105, 0, 0.5 }, new[] { mw.f_b[1], mw.f_h[1], mw.f_x1[1], mw.f_x2[1] });

                // The sloped floor shows the top of its slope and keeps it; the opening its top and
                // bottom above the floor; the weight area its weight.
                select(f, 3, 2, false);
                // Wall 2 lies at 2.9 with w_diag 2 and w_zm 0.45, so j2_z shows 2.9 + 0.45 = 3.35
                // and the direction box Y方向.
                Assert.Equal(new[] { "床", "3.35", "Y方向" }, new[] { get<Label>(d, "name").Text, get<TextBox>(d, "j2_z").Text, get<ComboBox>(d, "direction").Text });
                Assert.Equal(new[] { 2, 0.45 }, new[] { mw.w_diag[2], mw.w_zm[2] });
                // A floor keeps its 1端 Z, also for a range of floors at two heights.
                select(f, 3, 2, true);
                select(f, 3, 3, true);
                // Typing 1 into j1_z for the range leaves both heights as read, 2.9 and 5.8, and
                // the box shows 5.8 again.
                get<TextBox>(d, "j1_z").Text = "1";
                Assert.Equal(new[] { 2.9, 5.8 }, new[] { mw.w_z1[2], mw.w_z1[3] });
                Assert.Equal("5.8", get<TextBox>(d, "j1_z").Text);
                select(f, 14, 1, false);
                // The opening's fields 0.9 and 2 show in h and b; the weight area's last field,
                // 1.5, shows in b.
                Assert.Equal(new[] { "2", "0.9" }, new[] { get<TextBox>(d, "b").Text, get<TextBox>(d, "h").Text });
                select(f, 15, 1, false);
                Assert.Equal("1.5", get<TextBox>(d, "b").Text);
            }
        }

        [Fact]
        public void RatioOneIsStoredAsZeroAndZeroIsIgnored()
        {
            using (mw f = open())
            {
                dialog1 d = get<dialog1>(f, "dialog");
                select(f, 3, 1, false);
                Assert.Equal("壁", get<Label>(d, "name").Text);
                // 2.5 is stored as is, 1 as 0; once 2 is set, 0 and a lone minus leave it at 2.
                get<TextBox>(d, "ratio").Text = "2.5";
                Assert.Equal(2.5, mw.w_r[1]);
                get<TextBox>(d, "ratio").Text = "1";
                Assert.Equal(0, mw.w_r[1]);
                get<TextBox>(d, "ratio").Text = "2";
                get<TextBox>(d, "ratio").Text = "0";
                get<TextBox>(d, "ratio").Text = "-";
                Assert.Equal(2, mw.w_r[1]);
                // so with the column's 剛域, begun as "."
                select(f, 1, 1, false);
                // A lone point in ratio_j1 leaves f_r1 at 0.
                get<TextBox>(d, "ratio_j1").Text = ".";
                Assert.Equal(0, mw.f_r1[1]);
            }
        }

        [Fact]
        public void ThroughColumnMovesTheTopBetweenTheFirstAndSecondFloor()
        {
            using (mw f = open())
            {
                dialog1 d = get<dialog1>(f, "dialog");
                CheckBox cc = get<CheckBox>(d, "cc");
                // Checking cc raises column 1's top from 2.9 to the next level, 5.8, and gives it
                // the size in last_cc_b and last_cc_h, preset to 0.12; a second click lowers the
                // top back to 2.9.
                mw.last_cc_b = 0.12;
                mw.last_cc_h = 0.12;
                select(f, 1, 1, false);
                raise(cc, "OnClick", EventArgs.Empty);
                Assert.True(cc.Checked);
                Assert.Equal(new[] { 5.8, 0.12, 0.12 }, new[] { mw.f_z2[1], mw.f_b[1], mw.f_h[1] });
                raise(cc, "OnClick", EventArgs.Empty);
                Assert.Equal(2.9, mw.f_z2[1]);
            }
        }

        [Fact]
        public void CltShowsItsSpecsThicknessAndType()
        {
            using (mw f = open())
            {
                dialog1 d = get<dialog1>(f, "dialog");
                // The CLT line's spec 6 is marked in dataGridView1c, and its 0.15 and the 2 after
                // it show in textBox2 and comboBox2.
                select(f, 13, 1, false);
                Assert.Equal(new[] { "id:6" }, marked(get<DataGridView>(d, "dataGridView1c")));
                Assert.Equal("0.15", get<TextBox>(d, "textBox2").Text);
                Assert.Equal("2", get<ComboBox>(d, "comboBox2").Text);
            }
        }

        [Fact]
        public void RoofOfFourPointsIsStoredAndItsAreaPrinted()
        {
            using (mw f = open())
            {
                dialog1 d = get<dialog1>(f, "dialog");
                // The dialog's private point list is refilled with a 2 by 3 rectangle at z 5.8,
                // all under r_Inc 1.
                System.Collections.Generic.List<Item> points = get<System.Collections.Generic.List<Item>>(d, "_points");
                mw.r_Inc = 1;
                points.Clear();
                foreach (double[] p in new[] { new[] { 0.0, 0 }, new[] { 2.0, 0 }, new[] { 2.0, 3 }, new[] { 0.0, 3 } })
                    points.Add(new Item { Inc = 1, Point = new OpenTK.Vector3d(p[0], p[1], 5.8), exist = true });
                // Buttons on the 屋根 tab are found by their text; the dialog is shown and that tab
                // selected before they are clicked.
                TabPage roof = get<TabControl>(d, "tabControl1").TabPages.Cast<TabPage>().First(t => t.Text == "屋根");
                Button[] b = roof.Controls.OfType<Button>().ToArray();
                d.Show();
                get<TabControl>(d, "tabControl1").SelectedTab = roof;

                // Console output is captured to read the printed area and restored in finally even
                // if a click throws.
                TextWriter console = Console.Out;
                StringWriter o = new StringWriter();
                Console.SetOut(o);
                try
                {
                    b.First(x => x.Text == "屋根を登録").PerformClick();
                    b.First(x => x.Text == "水平投影面積").PerformClick();
                }
                finally
                {
                    Console.SetOut(console);
                }
                // One roof of four points is stored; point 2 is (2, 3, 5.8), roof_EleID runs 0, 1,
                // 2, 3 and ends on 0 again, and the printed area is 2 × 3 = 6.
                Assert.Equal(1, mw.roof_N);
                Assert.Equal(4, mw.roof_number[1]);
                Assert.Equal(new float[] { 2, 3, 5.8f }, new[] { mw.roof_x[1, 2], mw.roof_y[1, 2], mw.roof_z[1, 2] });
                Assert.Equal(new[] { 0, 1, 2, 3, 0 }, Enumerable.Range(0, 5).Select(j => mw.roof_EleID[1, j]));
                Assert.Contains("r_Inc=1 の水平投影面積は 6.0000 [m^2]", o.ToString());
            }
        }
    }
}
