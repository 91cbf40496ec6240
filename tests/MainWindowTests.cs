using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace wallstat1.Tests
{
    public class MainWindowTests
    {
        internal static string house = Path.Combine(Application.StartupPath, "..", "examples", "house.mod");

        [Fact]
        public void OpenBuildsNodesSpringsMassesAndDampers()
        {
            // opened after a model with a wall3 and a floor plane, which leave nothing behind
            string first = Path.Combine(Path.GetTempPath(), "first.mod");
            File.WriteAllLines(first, new[] { "first,1,0.91", "0,2.9", "0,10", "[wall3],1", "0,0,0,0.91,0,2.9,4", "[panel],1", "0,0,2.9,0.91,0.91,2.9,4" });
            using (var f = new mw(new[] { first }))
            {
                f.open(house);
                Assert.Equal("house", mw.title);
                Assert.True(File.Exists(Path.Combine(Application.StartupPath, "test.mod")));
                // 4 corners at 3 levels and a start node of each frame's own; 16 frames, a crossed
                // wall pair and a crossed damper pair.
                Assert.Equal(28, mw.EleInc);
                Assert.Equal(20, mw.SprInc);
                Assert.All(Enumerable.Range(1, 16), i => Assert.Equal(1, mw.typ[i]));
                Assert.Equal(0, mw.S_i[21]);

                // The wall (0,0,0)-(3.64,0,2.9): spring 17 from its first to its second corner,
                // spring 18 from (3.64,0,0) to (0,0,2.9), both of the wall's spec type.
                Assert.Equal(new[] { 0.0, 0, 0, 3.64, 0, 2.9 }, ends(17));
                Assert.Equal(new[] { 3.64, 0, 0, 0, 0, 2.9 }, ends(18));
                Assert.Equal(5, mw.typ[17]);
                Assert.Equal(4, mw.ParmID[18]);

                // The damper (0,3.64,0)-(3.64,3.64,2.9) through input.damper: a crossed pair of type 501.
                Assert.Equal(new[] { 0.0, 3.64, 0, 3.64, 3.64, 2.9 }, ends(19));
                Assert.Equal(new[] { 3.64, 3.64, 0, 0, 3.64, 2.9 }, ends(20));
                Assert.Equal(501, mw.typ[20]);
                Assert.Equal(1, mw.d_Inc);

                for (int k = 0; k <= 2; k++)
                {
                    double sum = Enumerable.Range(1, mw.EleInc).Where(i => Math.Abs(mw.z[i] - mw.w_floor[k]) < 0.01).Sum(i => mw.mg[i]);
                    Assert.Equal(mw.w_weight[k], sum, 6);
                }
                Assert.Equal(0.105, mw.b[mw.S_i[1]]);
                // the storey-2 column and the beam that start at (0,0) each keep their section
                Assert.Equal(new[] { 0.105, 0.24 }, new[] { mw.h[mw.S_i[5]], mw.h[mw.S_i[9]] });
                Assert.Equal(5.8, mw.Max_z);

                mw.wall_capacity(1);
                Assert.Equal(1.82, mw.Gx[1], 6);
                Assert.Equal(1.82, mw.Gy[2], 6);

                // a change in the dialog, then a model opened: no record and no dialog are kept,
                // and a pick does not bring the record back
                f.select(1, 1, false);
                f.dialog.b.Text = "0.15";
                Assert.NotEqual(0, mw.undo);
                f.open(house);
                Assert.Equal(0, mw.undo);
                Assert.False(f.dialog.Visible);
                f.select(1, 2, false);
                Assert.Equal(0, mw.undo);

                // a model listed top first is stored from the lower ends (a frame's end conditions
                // and joints with them); an [area] before other sections keeps the detailed weights
                string top = Path.Combine(Path.GetTempPath(), "top.mod");
                File.WriteAllLines(top, new[] { "top,1,0.91", "0,2.9", "0,10", "[area],1", "0,0,0,3.64,3.64,0,10", "[frame],1",
                    "1,0,0,2.9,0,0,0,1,2,0.105,0.105,1,3,2", "[wall],1", "3.64,0,2.9,0,0,0,4", "[wall3],1", "3.64,0,2.9,0,0,0,4" });
                f.open(top);
                Assert.Equal(new[] { 0.0, 2.9, 2, 1, 2, 3 }, new double[] { mw.f_z1[1], mw.f_z2[1], mw.f_e1[1], mw.f_e2[1], mw.f_SParmID1[1], mw.f_SParmID2[1] });
                Assert.Equal(new[] { 0.0, 0, 2.9, 0.0, 0, 2.9 }, new[] { mw.w_x1[1], mw.w_z1[1], mw.w_z2[1], mw.w3_x1[1], mw.w3_z1[1], mw.w3_z2[1] });
                Assert.True(weight.detail);
            }
        }

        static double[] ends(int s)
        {
            return new[] { mw.x[mw.S_i[s]], mw.y[mw.S_i[s]], mw.z[mw.S_i[s]], mw.x[mw.S_j[s]], mw.y[mw.S_j[s]], mw.z[mw.S_j[s]] };
        }

        [Fact]
        public void AutoFloorAddsAPanelOnTheStoreyShown()
        {
            using (var f = new mw(new[] { house }))
            {
                mw.view_floor = 1;
                mw.last_fl_ParmID = 4;
                input.auto_floor();
                Assert.Equal(2, mw.w_Inc);
                Assert.Equal(new[] { 0.0, 0, 2.9, 3.64, 3.64, 2.9 },
                    new[] { mw.w_x1[2], mw.w_y1[2], mw.w_z1[2], mw.w_x2[2], mw.w_y2[2], mw.w_z2[2] });
                f.model_show();
                Assert.Equal(22, mw.SprInc);
                // A floor pair: (x1,y1)-(x2,y2) and (x2,y1)-(x1,y2) at its level.
                Assert.Equal(new[] { 3.64, 0, 2.9, 0, 3.64, 2.9 }, ends(20));

                // a bay whose last corner post is the last frame line
                string bay = Path.Combine(Path.GetTempPath(), "bay.mod");
                File.WriteAllLines(bay, new[] { "bay,1,0.91", "0,2.9", "0,10", "[frame],4", "1,0,0,0,0,0,2.9,1,1,0.105,0.105,1,2,2",
                    "1,3.64,0,0,3.64,0,2.9,1,1,0.105,0.105,1,2,2", "1,0,3.64,0,0,3.64,2.9,1,1,0.105,0.105,1,2,2", "1,3.64,3.64,0,3.64,3.64,2.9,1,1,0.105,0.105,1,2,2" });
                f.open(bay);
                mw.view_floor = 1;
                input.auto_floor();
                Assert.Equal(1, mw.w_Inc);

                // a bay across the origin, from (-1.82,-1.82) to (1.82,1.82)
                File.WriteAllLines(bay, new[] { "bay,1,0.91", "0,2.9", "0,10", "[frame],4", "1,-1.82,-1.82,0,-1.82,-1.82,2.9,1,1,0.105,0.105,1,2,2",
                    "1,1.82,-1.82,0,1.82,-1.82,2.9,1,1,0.105,0.105,1,2,2", "1,-1.82,1.82,0,-1.82,1.82,2.9,1,1,0.105,0.105,1,2,2", "1,1.82,1.82,0,1.82,1.82,2.9,1,1,0.105,0.105,1,2,2" });
                f.open(bay);
                mw.view_floor = 1;
                input.auto_floor();
                Assert.Equal(new[] { -1.82, -1.82, 1.82, 1.82 }, new[] { mw.w_x1[1], mw.w_y1[1], mw.w_x2[1], mw.w_y2[1] });

                // a 17 by 17 grid of beams a module apart: 1088 beam ends on the floor, 256 panels
                File.WriteAllLines(bay, new[] { "grid,1,0.91", "0,2.9", "0,10", "[frame],544" }.Concat(Enumerable.Range(0, 17).SelectMany(p => Enumerable.Range(0, 16).SelectMany(q =>
                    new[] { new[] { q, p, q + 1, p }, new[] { p, q, p, q + 1 } }.Select(e => "2," + e[0] * 0.91 + "," + e[1] * 0.91 + ",2.9," + e[2] * 0.91 + "," + e[3] * 0.91 + ",2.9,0,0,0.105,0.24,3,0,0")))));
                f.open(bay);
                mw.view_floor = 1;
                input.auto_floor();
                Assert.Equal(256, mw.w_Inc);
            }
        }
    }
}
