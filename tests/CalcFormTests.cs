/*
 * Drives the calc form from outside: private controls are reached by reflection, buttons are
 * clicked with PerformClick, and results are read from calc's static fields, its charts and the
 * files written in the startup folder (load.csv, default1.ini, out.trj). A test that starts a run
 * arms answer first, because the confirmation box is modal and PerformClick does not return until
 * it closes. Runs go to a separate calc.exe process, so tests that read its output delete the file
 * first and then wait with wait_trj or wait_solver. Because calc and mw keep settings in static
 * fields, open resets them before each form is built.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

namespace wallstat1.Tests
{
    public class CalcFormTests
    {
        /// <summary>
        /// Startup folder of the test run; the form joins paths to it with a backslash, so expected
        /// paths here are built the same way (dir + "\\calc.exe", dir + "\\test.mod").
        /// </summary>
        static string dir = Application.StartupPath;

        static T get<T>(calc f, string name)
        {
            // A misspelt name makes GetField return null, so the call fails with a
            // NullReferenceException rather than a clear message.
            return (T)typeof(calc).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
        }

        // Answers the next MessageBox with r (the confirmation boxes default to Cancel).
        static void answer(DialogResult r)
        {
            // A Windows Forms timer ticks on the UI thread, and a modal MessageBox keeps pumping
            // messages, so the tick still runs while PerformClick is blocked inside the box.
            Timer t = new Timer();
            t.Interval = 100;
            t.Tick += (s, e) =>
            {
                // The boxes are gathered first so Application.OpenForms isn't enumerated while one
                // of them closes.
                List<Form> boxes = new List<Form>();
                foreach (Form f in Application.OpenForms)
                {
                    // The message box's form is matched by its type name, as the type itself isn't
                    // public.
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        boxes.Add(f);
                    }
                }
                foreach (Form f in boxes)
                {
                    // The timer keeps polling every 100 ms until a box turns up and stops after
                    // answering it, so one call answers one box.
                    t.Stop();
                    f.DialogResult = r;
                }
            };
            t.Start();
        }

        // Waits for the solver runs started from this folder (their command lines name its calc.exe) to end.
        static void wait_solver()
        {
            // Up to 6000 polls of 10 ms, about a minute, scanning Linux /proc for a process whose
            // command line holds this folder's calc.exe; on timeout the loop just ends, so a run
            // still going is not reported here.
            for (int n = 0; n < 6000 && Directory.GetDirectories("/proc").Any(p => cmdline(p).Contains(dir + "\\calc.exe")); n++)
            {
                System.Threading.Thread.Sleep(10);
            }
        }

        // Waits for a run started from this folder to write trj (deleted before the start) and end.
        static void wait_trj(string trj)
        {
            // The file existing shows only that the run has begun writing, so the process exit is
            // awaited too; each wait has its own one-minute limit.
            for (int n = 0; n < 6000 && !File.Exists(trj); n++)
            {
                System.Threading.Thread.Sleep(10);
            }
            wait_solver();
        }

        static string cmdline(string p)
        {
            // cmdline holds the arguments separated by NUL characters, and Contains matches within
            // one argument; entries with no readable cmdline, such as non-process folders or
            // processes that ended meanwhile, count as empty.
            try { return File.ReadAllText(p + "/cmdline"); } catch (Exception) { return ""; }
        }

        static calc open()
        {
            // Static state shared by every form: two storeys with w_floor 2.9 and 5.8, and an
            // empty AUTO_filename so showing the form doesn't start a run by itself, as the last
            // test shows it does when set.
            mw.floor_number = 2;
            mw.w_floor[1] = 2.9;
            mw.w_floor[2] = 5.8;
            mw.AUTO_filename = "";
            // Clears file names an earlier test or run may have left in calc's statics.
            calc.model = calc.parm = calc.load = calc.trj = calc.dataout = calc.default1 = calc.mn = "";
            calc f = new calc();
            f.Show();
            // Lets pending window messages run before the test touches the form.
            Application.DoEvents();
            return f;
        }

        // A ground displacement record whose second difference is the given acceleration.
        static void write_record(string path, double[] a)
        {
            // Starts with two zero samples and builds each next one as 2·d1 − d0 + a·0.01², so (d2
            // − 2·d1 + d0)/0.01² gives back a; e.g. a = {1, 1} gives 0, 0, 0.0001, 0.0003, whose
            // second differences are 1 and 1. A record of n accelerations has n + 2 lines.
            double d0 = 0, d1 = 0, d2;
            StringBuilder sb = new StringBuilder("0\r\n0\r\n");
            foreach (double v in a)
            {
                d2 = 2 * d1 - d0 + v * 0.01 * 0.01;
                // "R" formats the double so it parses back to the same value, keeping the second
                // difference from losing digits to formatting.
                sb.Append(d2.ToString("R")).Append("\r\n");
                d0 = d1;
                d1 = d2;
            }
            File.WriteAllText(path, sb.ToString());
        }

        static double[] sine(int n, double period, double amp)
        {
            double[] a = new double[n];
            for (int i = 0; i < n; i++)
            {
                // Samples at 0.01 s; the amplitude ramps linearly over the first 10 s and then
                // holds, e.g. t = 5 s gives half of amp.
                double t = i * 0.01;
                a[i] = amp * Math.Min(t / 10, 1) * Math.Sin(2 * Math.PI * t / period);
            }
            return a;
        }

        [Fact]
        public void SineRecordPeaksAtItsPeriodAndGivesItsSIValue()
        {
            // A 60 s record of a 0.5 s sine ramped in over 10 s; the spectrum from X alone must
            // peak within 0.48..0.52 s.
            string path = Path.Combine(Path.GetTempPath(), "calc_sine_d.csv");
            write_record(path, sine(6000, 0.5, 1.0));
            // Calc_Spectrum leaves its result in the static arrays T and Sa and sets wave.dt to
            // 0.01 here.
            calc.Calc_Spectrum(0.01, path, "", "", 0, "d");

            int peak = 0;
            // Only the first 860 entries are searched, the same count the spectrum chart shows.
            for (int j = 0; j < 860; j++)
            {
                if (calc.Sa[j] > calc.Sa[peak]) peak = j;
            }
            Assert.InRange(calc.T[peak], 0.48, 0.52);
            Assert.Equal(0.01, wave.dt);

            // The same record as Y, ending in a blank line: the horizontal resultant is sqrt(2) times.
            double sa = calc.Sa[peak];
            string path_y = Path.Combine(Path.GetTempPath(), "calc_sine_y.csv");
            // The same record with a trailing blank line, which must neither break the read nor
            // change the Y response.
            File.WriteAllText(path_y, File.ReadAllText(path) + "\r\n");
            calc.Calc_Spectrum(0.01, path, path_y, "", 1, "d");
            File.Delete(path_y);
            Assert.Equal(sa * Math.Sqrt(2), calc.Sa[peak], 6);
            File.Delete(path);

            // Steady state of the 20 % damped oscillator under 100 gal at 0.5 s, over 0.1..2.5 s.
            double w = 2 * Math.PI / 0.5, si = 0, sv0 = 0;
            for (int j = 0; j <= 240; j++)
            {
                double wn = 2 * Math.PI / (0.1 + j * 0.01);
                double sv = 100 * w / Math.Sqrt((wn * wn - w * w) * (wn * wn - w * w) + (0.4 * wn * w) * (0.4 * wn * w));
                if (j > 0) si += (sv + sv0) / 2 * 0.01;
                sv0 = sv;
            }
            // The number is the second space-separated word, between the "SI値 " prefix and the "
            // kine" suffix, and must lie within 5 % of that mean.
            string text = wave.calc_SI(100, 100000);
            Assert.StartsWith("SI値 ", text);
            Assert.EndsWith(" kine", text);
            Assert.InRange(double.Parse(text.Split(' ')[1]), si / 2.4 * 0.95, si / 2.4 * 1.05);
        }

        [Fact]
        public void CodeWavesDrawSpectrumHistoryCodeSpectrumAndSI()
        {
            calc f = open();
            try
            {
                ComboBox waves = get<ComboBox>(f, "waves"), soil = get<ComboBox>(f, "soil"), direction = get<ComboBox>(f, "direction");
                Chart chart1 = get<Chart>(f, "chart1"), chart2 = get<Chart>(f, "chart2");
                Assert.Equal("極稀地震", waves.Items[0]);
                Assert.Equal("稀地震", waves.Items[1]);

                // Code spectrum at 0.4 s and 1.0 s for classes 1, 2, 3: the plateau ends at 0.58, 0.86, 1.15 s.
                double[] at1 = { 2 * Math.PI * 0.815 * 1.35 * 100 * 0.85, 2 * Math.PI * 0.815 * 2.025 * 100 * 0.85, 1020 };
                double[] si = new double[3];
                for (int k = 0; k < 3; k++)
                {
                    // Each soil index sets calc.soil1 to k + 1, and reselecting wave 0 redraws
                    // both charts for that class, with the X factor 0.85 in textBox1.
                    soil.SelectedIndex = k;
                    Assert.Equal(k + 1, calc.soil1);
                    waves.SelectedIndex = 0;
                    Assert.Equal("0.85", get<TextBox>(f, "textBox1").Text);
                    Assert.Equal(860, chart1.Series["x"].Points.Count);
                    Assert.Empty(chart1.Series["y"].Points);
                    // The history chart shows two samples fewer than calc.imax, and the record
                    // must hold at least 2000 of them.
                    Assert.Equal(calc.imax - 2, chart2.Series["x"].Points.Count);
                    Assert.True(calc.imax - 2 >= 2000);
                    Series code = chart1.Series["告示スペクトル"];
                    Assert.Equal(700, code.Points.Count);
                    // Indices 199 and 499 are the 0.4 s and 1.0 s points of the 700-point code
                    // spectrum; 0.4 s is on the plateau for all three classes.
                    Assert.Equal(1020, code.Points[199].YValues[0], 6);
                    Assert.Equal(at1[k], code.Points[499].YValues[0], 6);
                    // The record follows the code spectrum and has a peak ground acceleration of its order.
                    Assert.InRange(chart1.Series["x"].Points[199].YValues[0], 1020 * 0.8, 1020 * 1.25);
                    Assert.InRange(chart1.Series["x"].Points[499].YValues[0], at1[k] * 0.8, at1[k] * 1.25);
                    double pga = 0;
                    foreach (DataPoint p in chart2.Series["x"].Points) pga = Math.Max(pga, Math.Abs(p.YValues[0]));
                    Assert.InRange(pga, 300, 800);
                    // The SI value is the second space-separated word of label30.
                    si[k] = double.Parse(get<Label>(f, "label30").Text.Split(' ')[1]);
                    Assert.InRange(si[k], 30, 150);
                }
                // Softer soil, longer periods, larger SI.
                Assert.True(si[0] < si[1] && si[1] < si[2]);

                // Point 300 of the class 3 spectrum, kept to compare with 稀地震 on the same soil.
                double large = chart1.Series["x"].Points[300].YValues[0];
                waves.SelectedIndex = 1;
                direction.SelectedIndex = 1;
                // Switching to 稀地震 in Y clears the X series and draws Y at exactly 0.2 times, with
                // an SI of 0.2 times within ±0.1.
                Assert.Empty(chart1.Series["x"].Points);
                Assert.Equal(860, chart1.Series["y"].Points.Count);
                Assert.Equal(large * 0.2, chart1.Series["y"].Points[300].YValues[0], 6);
                Assert.InRange(double.Parse(get<Label>(f, "label30").Text.Split(' ')[1]), si[2] * 0.2 - 0.1, si[2] * 0.2 + 0.1);
                Assert.Equal(calc.imax - 2, chart2.Series["y"].Points.Count);
            }
            finally
            {
                f.Close();
            }
        }

        [Fact]
        public void CodeWaveRunWritesLoadCsvOnceConfirmed()
        {
            string load = Path.Combine(dir, "load.csv");
            // Deleted first so the assertions see only what this click wrote.
            File.Delete(load);
            calc f = open();
            try
            {
                // straight after opening: 極稀地震 on 第2種地盤 in X
                answer(DialogResult.OK);
                get<Button>(f, "button3").PerformClick();
                // One line each for X, Y and Z: type 1, the record file, 100, amplitude 1 and the
                // factor, which is non-zero only in the chosen direction.
                Assert.Equal("1, BSL2_d.csv, 100, 1, 0.85\r\n1, BSL2_d.csv, 100, 1, 0\r\n1, BSL2_d.csv, 100, 1, 0\r\n", File.ReadAllText(load));
                // The run is awaited before load.csv is deleted, since calc.exe reads that file.
                wait_solver();
                File.Delete(load);
                get<ComboBox>(f, "soil").SelectedIndex = 1;
                get<ComboBox>(f, "direction").SelectedIndex = 1;
                get<ComboBox>(f, "waves").SelectedIndex = 1;
                // Cancel leaves load.csv unwritten.
                answer(DialogResult.Cancel);
                get<Button>(f, "button3").PerformClick();
                Assert.False(File.Exists(load));

                // A name set before the run is used once and then cleared, along with default1,
                // while model falls back to test.mod in the startup folder.
                calc.trj = "x.trj";
                answer(DialogResult.OK);
                get<Button>(f, "button3").PerformClick();
                // 稀地震 in Y: factor 0.17, that is 0.2 × 0.85, on the Y line only.
                Assert.Equal("1, BSL2_d.csv, 100, 1, 0\r\n1, BSL2_d.csv, 100, 1, 0.17\r\n1, BSL2_d.csv, 100, 1, 0\r\n", File.ReadAllText(load));
                Assert.Equal("", calc.default1);
                Assert.Equal(dir + "\\test.mod", calc.model);
                Assert.Equal("", calc.trj);
            }
            finally
            {
                // Waits so no calc.exe from this test is still running when the form closes and
                // the next test starts.
                wait_solver();
                f.Close();
            }
        }

        [Fact]
        public void TrialRunPushesInTheChosenDirectionIntoOutTrj()
        {
            string load = Path.Combine(dir, "load.csv"), trj = Path.Combine(dir, "out.trj");
            File.Delete(trj);
            calc f = open();
            try
            {
                // Trial run with button5 in Y at speed 2: every line is type 3 with no file, and
                // only the Y line carries 2 as its factor.
                get<ComboBox>(f, "direction").SelectedIndex = 1;
                get<TextBox>(f, "speed").Text = "2";
                answer(DialogResult.OK);
                get<Button>(f, "button5").PerformClick();
                Assert.Equal("3, 0, 0, 0, 0\r\n3, 0, 0, 0, 2\r\n3, 0, 0, 0, 0\r\n", File.ReadAllText(load));
                // the next run gets its own names again
                Assert.Equal("", calc.trj);
                Assert.Equal("", calc.default1);
                // out.trj was deleted before opening, so its appearance marks this run; its
                // header's second field is the number of steps reached.
                wait_trj(trj);
                // default.ini: 30 s in steps of 0.01 s
                Assert.Equal("3000", File.ReadAllLines(trj)[0].Split(',')[1]);
            }
            finally
            {
                f.Close();
            }
        }

        [Fact]
        public void FileNameDialogShowsTheNamesAndWritesThemBackOnOK()
        {
            calc f = open();
            try
            {
                calc.trj = "a.trj";
                // button1 opens the file_name dialog without blocking; DoEvents lets it appear so
                // it can be found among the open forms.
                get<Button>(f, "button1").PerformClick();
                Application.DoEvents();
                file_name d = null;
                foreach (Form o in Application.OpenForms)
                {
                    if (o is file_name) d = (file_name)o;
                }
                // The dialog keeps six name boxes in a private array; box 0 shows the model name
                // and box 2 the trj name.
                TextBox[] boxes = (TextBox[])typeof(file_name).GetField("boxes", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(d);
                Assert.Equal(6, boxes.Length);
                Assert.Equal("a.trj", boxes[2].Text);
                Assert.Equal("", boxes[0].Text);
                boxes[0].Text = "b.mod";
                boxes[2].Text = "";
                ((Button)d.AcceptButton).PerformClick();
                Assert.Equal("b.mod", calc.model);
                Assert.Equal("", calc.trj);
                Assert.False(d.Visible);
            }
            finally
            {
                f.Close();
            }
        }

        [Fact]
        public void RecordedWaveDrawsItsLinesAndItsRunWritesLoadCsvAndSteps()
        {
            string wdir = Path.Combine(dir, "wave");
            // The run rewrites default1.ini; its text is restored from ini_text at the end.
            string ini = Path.Combine(dir, "default1.ini");
            string ini_text = File.ReadAllText(ini);
            Directory.CreateDirectory(wdir);
            // 1999-sample records (2001 lines) of a 0.3 s sine at 2 and a 1.0 s sine at 1;
            // load_t.csv takes t_x.csv for X at factor 1, t_y.csv for Y at 0.5, and a third line
            // at factor 0.
            write_record(Path.Combine(wdir, "t_x.csv"), sine(1999, 0.3, 2.0));
            write_record(Path.Combine(wdir, "t_y.csv"), sine(1999, 1.0, 1.0));
            File.WriteAllText(Path.Combine(wdir, "load_t.csv"), "1,t_x.csv,100,1,1\r\n1,t_y.csv,100,1,0.5\r\n4,t_x.csv,100,1,0\r\n");
            calc f = open();
            try
            {
                ComboBox waves = get<ComboBox>(f, "waves");
                Chart chart1 = get<Chart>(f, "chart1"), chart2 = get<Chart>(f, "chart2");
                // The recorded wave is listed as "t" after the two code waves; choosing it hides
                // the soil choice and shows end_time.
                waves.SelectedIndex = waves.Items.IndexOf("t");
                Assert.True(waves.SelectedIndex >= 2);
                Assert.False(get<ComboBox>(f, "soil").Visible);
                Assert.True(get<TextBox>(f, "end_time").Visible);
                Assert.Equal("20.0", get<TextBox>(f, "end_time").Text);
                Assert.Equal(860, chart1.Series["x"].Points.Count);
                Assert.Equal(860, chart1.Series["y"].Points.Count);
                // Z stays empty because its line has factor 0; each history chart shows 1998
                // points of the 1999 accelerations.
                Assert.Empty(chart1.Series["z"].Points);
                Assert.Equal(1998, chart2.Series["x"].Points.Count);
                Assert.Equal(1998, chart2.Series["y"].Points.Count);
                Assert.Equal(700, chart1.Series["告示スペクトル"].Points.Count);
                // wave_a holds line 1 in column 0, line 2 in column 1 and the unused line 3 as zeros.
                int peak = 0;
                for (int j = 0; j < 860; j++)
                {
                    if (chart1.Series["y"].Points[j].YValues[0] > chart1.Series["y"].Points[peak].YValues[0]) peak = j;
                }
                Assert.InRange(chart1.Series["y"].Points[peak].XValue, 0.97, 1.03);
                // Sample 1525 is t = 15.25 s, past the 10 s ramp, so X is 2·sin(2π·15.25/0.3) and
                // Y is sin(2π·15.25) = sin(π/2) = 1; Y holds 1, not 0.5, so the line's 0.5 factor
                // is not applied in wave_a.
                Assert.Equal(2 * Math.Sin(2 * Math.PI * 15.25 / 0.3), calc.wave_a[1525, 0], 6);
                Assert.Equal(1.0, calc.wave_a[1525, 1], 6);
                Assert.Equal(0.0, calc.wave_a[1525, 2]);
                Assert.StartsWith("SI値 ", get<Label>(f, "label30").Text);

                answer(DialogResult.OK);
                get<Button>(f, "button3").PerformClick();
                // Expected paths are quoted and absolute: the startup folder without its last
                // seven characters, then \studio\wave\.
                string root = dir.Remove(dir.Length - 7, 7) + "\\studio\\wave\\";
                Assert.Equal("1,\"" + root + "t_x.csv\",100,1,1\r\n1,\"" + root + "t_y.csv\",100,1,0.5\r\n4,\"" + root + "t_x.csv\",100,1,0\r\n",
                    File.ReadAllText(Path.Combine(dir, "load.csv")));
                // Only the first field of default1.ini's first line changes, to 2000000 for 20.0
                // s; the other two stay, with the \r left by splitting on \n trimmed.
                Assert.Equal("2000000," + ini_text.Split('\n')[0].Split(',')[1] + "," + ini_text.Split('\n')[0].Split(',')[2].TrimEnd('\r'),
                    File.ReadAllLines(ini)[0]);
                Assert.Equal("", calc.default1);
                wait_solver();
                // a code wave run next passes default.ini again: 30 s, not the 20 s set above
                string trj = Path.Combine(dir, "out.trj");
                File.Delete(trj);
                waves.SelectedIndex = 0;
                answer(DialogResult.OK);
                get<Button>(f, "button3").PerformClick();
                wait_trj(trj);
                Assert.Equal("3000", File.ReadAllLines(trj)[0].Split(',')[1]);
                // This form is closed and replaced by one built for a command-line run.
                f.Close();

                // From the command line the run starts without a question, with the given time also for Y.
                File.Delete(Path.Combine(dir, "load.csv"));
                File.Delete(trj);
                // With AUTO_filename, WAVE_name, WAVE_time and WAVE_direction set, showing the
                // form writes default1.ini (1500000 for 15 s) and load.csv and starts the run with
                // no confirmation box, so answer isn't armed.
                mw.AUTO_filename = "house.mod";
                mw.WAVE_name = "t";
                mw.WAVE_time = "15";
                mw.WAVE_direction = "Y";
                f = new calc();
                f.Show();
                Application.DoEvents();
                Assert.Equal("15", get<TextBox>(f, "end_time").Text);
                Assert.StartsWith("1500000,", File.ReadAllLines(ini)[0]);
                Assert.True(File.Exists(Path.Combine(dir, "load.csv")));
                // the run takes default1.ini and stops at 15 s
                wait_trj(trj);
                // 1500 steps are 15 s at the ini file's 0.01 s step.
                Assert.Equal("1500", File.ReadAllLines(trj)[0].Split(',')[1]);
            }
            finally
            {
                // Statics are cleared so later forms don't start runs by themselves; the solver is
                // awaited before default1.ini is restored and the records deleted, while the wave
                // folder itself stays.
                mw.AUTO_filename = mw.WAVE_name = mw.WAVE_time = mw.WAVE_direction = "";
                wait_solver();
                f.Close();
                File.WriteAllText(ini, ini_text);
                File.Delete(Path.Combine(wdir, "load_t.csv"));
                File.Delete(Path.Combine(wdir, "t_x.csv"));
                File.Delete(Path.Combine(wdir, "t_y.csv"));
            }
        }
    }
}
