using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using main_data;
using Xunit;

namespace wallstat1.Tests
{
    // Runs and results: a pushover through the calc form, the charts Graph_update draws from a
    // result file, and the result window.
    public class RunTests
    {
        // Two storeys (levels 3 and 6), 20 steps, yield step 8, ultimate step 18. X: storey drift
        // 0.006j and 0.004j m, shear rising 6j and 2j kN to step 10, then 0.5 and 0.2 kN a step.
        // Y: small and negative.
        static string write_result()
        {
            string path = Path.Combine(Path.GetTempPath(), "runs_test.trj");
            using (StreamWriter sw = new StreamWriter(path))
            {
                sw.WriteLine("2,20,8,18");
                sw.WriteLine("3,6");
                for (int j = 1; j <= 20; j++)
                {
                    double d1 = 0.006 * j, d2 = 0.004 * j, y = -0.0001 * j;
                    double q1 = j <= 10 ? 6 * j : 60 + 0.5 * (j - 10), q2 = j <= 10 ? 2 * j : 20 + 0.2 * (j - 10);
                    sw.WriteLine(j + "," + d1 + "," + y + "," + q1 + "," + (-0.1 * j) + "," + d1 + "," + y
                        + "," + d2 + "," + y + "," + q2 + "," + (-0.1 * j) + "," + (d1 + d2) + "," + (2 * y));
                }
            }
            return path;
        }

        // Node masses: 5 at the ground, 30 at level 3, 20 at level 6.
        static void set_model()
        {
            mw.EleInc = 3;
            double[] z = { 0, 0, 3, 6 }, m = { 0, 5, 30, 20 };
            for (int i = 1; i <= 3; i++)
            {
                mw.x0[i] = mw.x[i] = i;
                mw.y0[i] = mw.y[i] = 2 * i;
                mw.z0[i] = mw.z[i] = z[i];
                mw.mg[i] = m[i];
            }
            calc.push = true;
            calc.soil1 = 2;
            calc.damage_angle = 120; calc.safe_angle = 30;
            calc.C0 = 0.2; calc.Z = 1; calc.Rt = 1; calc.Fs = 1; calc.Fe = 1; calc.Ds = 0.3;
            calc.p = 0.85; calc.q = 1; calc.g1 = 0.2;
        }

        static void point(Chart c, string series, int n, double x, double y)
        {
            Assert.Equal(x, c.Series[series].Points[n].XValue, 6);
            Assert.Equal(y, c.Series[series].Points[n].YValues[0], 6);
        }

        static T get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        // Presses OK on the next confirmation box.
        static void answer_ok()
        {
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
            t.Interval = 100;
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                    if (f.Modal)
                        foreach (Control c in f.Controls)
                            if (c is Button b && b.DialogResult != DialogResult.Cancel)
                            {
                                t.Dispose();
                                b.PerformClick();
                                return;
                            }
            };
            t.Start();
        }

        // Lets the form run until done holds, at most 30 s.
        static void wait(Func<bool> done)
        {
            for (int n = 0; n < 3000 && !done(); n++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        [Fact]
        public void PushoverRunsTheSolverAndDrawsTheCurves()
        {
            string mod = Path.Combine(Path.GetTempPath(), "runs_house.mod");
            File.Copy(MainWindowTests.house, mod, true);
            string[] outs = new[] { "_POx.trj", "_POx_応力.csv", "_POx_MN.csv" }.Select(e => Path.Combine(Application.StartupPath, "runs_house" + e)).ToArray();
            foreach (string o in outs) File.Delete(o);
            calc.model = calc.parm = calc.load = calc.default1 = calc.trj = calc.dataout = calc.mn = "";
            calc.graph = true;
            using (mw main = new mw(new[] { mod }))
            using (calc f = new calc())
            {
                f.Owner = main;
                f.Show();
                Application.DoEvents();
                // a trial run first, then the pushover, which still passes its own default1.ini
                string trial = Path.Combine(Application.StartupPath, "out.trj");
                File.Delete(trial);
                answer_ok();
                get<Button>(f, "button5").PerformClick();
                wait(() => File.Exists(trial));
                answer_ok();
                f.GetType().GetMethod("button4_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty });
                wait(() => calc.trj == "");
                Assert.Contains(" -i \"" + Application.StartupPath + "\\default1.ini\" ", calc.ARG);
                Assert.Equal(100, get<ProgressBar>(f, "progressBar1").Value);
                Assert.False(get<Button>(f, "button8").Visible);
                // the solver's verdict is shown
                Assert.Contains(get<Label>(f, "status_label").Text, new[] { "OK", "NG" });
                Chart c = get<Chart>(f, "chart1");
                Assert.Equal(Movie.imax, c.Series["1層X"].Points.Count);
                Assert.Equal(Movie.imax, c.Series["2層X"].Points.Count);
                Assert.True(get<ComboBox>(f, "comboBox5").Visible);
                Assert.All(outs, o => Assert.True(File.Exists(o)));

                // a slower push, stopped while it runs: no result, ready for the next run
                foreach (string o in outs) File.Delete(o);
                get<TextBox>(f, "speed").Text = "1";
                Movie.imax = 0;
                answer_ok();
                f.GetType().GetMethod("button4_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty });
                wait(() => get<ProgressBar>(f, "progressBar1").Value >= 5);
                get<Button>(f, "button8").PerformClick();
                wait(() => calc.trj == "");
                Assert.True(calc.proc.HasExited);
                Assert.False(get<Button>(f, "button8").Visible);
                Assert.False(File.Exists(outs[0]));
                Assert.Equal(0, Movie.imax);
            }
            foreach (string o in outs) File.Delete(o);
        }

        [Fact]
        public void LoadDriftCurvesWithLimitMarkers()
        {
            set_model();
            Movie.load(write_result());
            Chart c = new Chart();
            calc.Graph_update(c, 1);
            // no drop after the peak: the curves end at the ultimate step
            Assert.Equal(18, Movie.imax);
            Assert.Equal(18, c.Series["1層X"].Points.Count);
            Assert.Equal(18, c.Series["2層X"].Points.Count);
            point(c, "2層X", 9, 40, 20);
            point(c, "降伏", 0, 48, 48);
            point(c, "降伏", 1, 32, 16);
            point(c, "終局", 0, 108, 64);
            point(c, "終局", 1, 72, 21.6);
            // storey 1: drift past h/120 at step 5, past h/30 at step 17; shear past
            // Ci = 0.2 sigma_w Ai = 10 kN at step 2, past Qud = 0.3 sigma_w Ai = 15 kN at step 3
            point(c, "損傷限界", 0, 30, 30);
            point(c, "安全限界", 0, 102, 63.5);
            point(c, "Ci 時", 0, 12, 12);
            point(c, "Ds 時", 0, 18, 18);
            // storey 2 gets its markers too; its Ai takes T = 0.03 times the building height of
            // 6 m, so Qud = 0.3 · 20 · (1 + (1/sqrt(0.4) - 0.4) · 0.36/1.54) = 7.66 kN at step 4
            point(c, "損傷限界", 1, 28, 14);
            point(c, "Ci 時", 1, 12, 6);
            point(c, "Ds 時", 1, 16, 8);

            // a node of 10 exactly half way between levels 3 and 6 counts on level 6: storey 1
            // carries 60 (Ci 12 kN, passed at step 3), storey 2 30 (Ci = 0.2 · 30 · Ai(0.5) = 7.28
            // kN, passed at step 4)
            mw.EleInc = 4;
            mw.z0[4] = 4.5;
            mw.mg[4] = 10;
            Movie.load(write_result());
            calc.Graph_update(c, 1);
            point(c, "Ci 時", 0, 18, 18);
            point(c, "Ci 時", 1, 16, 8);
        }

        [Fact]
        public void CurveCutWhereShearDrops()
        {
            set_model();
            string path = write_result();
            string[] lines = File.ReadAllLines(path);
            // with no drop and no ultimate step the whole curve stays
            lines[0] = "2,20,8,0";
            File.WriteAllLines(path, lines);
            Movie.load(path);
            Chart c = new Chart();
            calc.Graph_update(c, 1);
            Assert.Equal(20, Movie.imax);
            Assert.Equal(20, c.Series["1層X"].Points.Count);
            // the shear of storey 1 falls to 40 kN, below 0.8 of its peak, at step 12
            for (int j = 12; j <= 20; j++)
            {
                string[] f = lines[j + 1].Split(',');
                f[3] = "40";
                lines[j + 1] = string.Join(",", f);
            }
            File.WriteAllLines(path, lines);
            Movie.load(path);
            calc.Graph_update(c, 1);
            Assert.Equal(12, Movie.imax);
            Assert.Equal(12, c.Series["1層X"].Points.Count);
            Assert.Equal(0, c.Series["終局"].Points.Count);
        }

        [Fact]
        public void CapacitySpectrumWithResponsePoints()
        {
            set_model();
            Movie.load(write_result());
            Chart c = new Chart();
            calc.Graph_update(c, 2);
            Series cap = c.Series["X等価一自由度"];
            Assert.Equal(20, cap.Points.Count);
            // step 10: floor displacements 0.06 and 0.10 m on weights 30 and 20, base shear 60 kN
            double d = 1000 * (30 * 0.06 * 0.06 + 20 * 0.1 * 0.1) / (30 * 0.06 + 20 * 0.1);
            double a = (30 * 0.06 * 0.06 + 20 * 0.1 * 0.1) / Math.Pow(30 * 0.06 + 20 * 0.1, 2) * 60 * 980;
            point(c, "X等価一自由度", 9, d, a);
            // step 1: period 2π/sqrt(A/d[cm]) = 0.5 s, on the plateau of soil class 2: 12·p = 10.2 m/s²
            double t = 2 * Math.PI / Math.Sqrt(cap.Points[0].YValues[0] / (cap.Points[0].XValue / 10));
            point(c, "極稀第二種", 0, 10.2 * Math.Pow(t / 2 / Math.PI, 2) * 1000, 1020);
            point(c, "稀第二種", 0, 10.2 * Math.Pow(t / 2 / Math.PI, 2) * 200, 204);
            // the curve passes the rare demand (0.2 times) at step 2
            point(c, "稀応答", 0, cap.Points[1].XValue, cap.Points[1].YValues[0]);
            point(c, "降伏", 0, cap.Points[7].XValue, cap.Points[7].YValues[0]);
            point(c, "終局", 0, cap.Points[17].XValue, cap.Points[17].YValues[0]);
            // the elasto-plastic line ends at the safety limit (step 17), before the ultimate step
            point(c, "完全弾塑性", 2, cap.Points[16].XValue, cap.Points[16].YValues[0]);
        }

        // Gives path to the next file dialog and presses its Open button.
        static void choose_file(string path)
        {
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
            t.Interval = 100;
            t.Tick += (s, e) =>
            {
                Form d = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (d == null) return;
                t.Dispose();
                d.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                ((Button)d.AcceptButton).PerformClick();
            };
            t.Start();
        }

        [Fact]
        public void ResultWindowFromTheCalcFormOpensAResultAndItsSliderMovesTheNodes()
        {
            using (mw main = new mw(new string[0]))
            using (calc f = new calc())
            {
                f.Owner = main;
                f.Show();
                get<Button>(f, "button9").PerformClick();
                Assert.True(mw.result.Visible);
                Assert.Equal(Application.StartupPath, result.now_path);

                set_model();
                mw.EleInc = 4;
                mw.x0[4] = mw.x[4] = 0; mw.y0[4] = mw.y[4] = 0; mw.z0[4] = 1.5;
                choose_file(write_result());
                get<Button>(mw.result, "button1").PerformClick();
                Assert.Equal(Path.GetTempPath().TrimEnd('/'), result.now_path.TrimEnd('/'));
                TrackBar bar = get<TrackBar>(mw.result, "trackBar1");
                Assert.Equal(20, bar.Maximum);
                bar.Value = 10;
                Assert.Equal("ステップ 10 / 20", get<Label>(mw.result, "label1").Text);
                // ground 0, half way up storey 1 half its displacement, level 6 the top one
                Assert.Equal(1, mw.x[1], 9);
                Assert.Equal(0.03, mw.x[4], 9);
                Assert.Equal(-0.0005, mw.y[4], 9);
                Assert.Equal(2 + 0.06, mw.x[2], 9);
                Assert.Equal(3 + 0.1, mw.x[3], 9);
                Assert.Equal(6 - 0.002, mw.y[3], 9);
                bar.Value = 0;
                Assert.Equal(3, mw.x[3], 9);
                mw.result.Hide();
            }
        }
    }
}
