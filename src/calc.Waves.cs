/*
 * Lets the user choose an input ground motion, plots its response spectrum and acceleration
 * history, then writes the load files and starts calc.exe to run the analysis. Items 0 and 1 of
 * the waves list are built-in motions read from the BSL*_d.csv files. Items from 2 up map, with an
 * offset of 2, onto load_*.csv files that calc_Load or wave_update read into the load_x/y/z,
 * load_type_* and phase_* arrays. Each selection change calls wave_change, which calls
 * Calc_Spectrum and then plots from the T, Sa, wave_a and imax fields. input_wave writes files
 * from the same selection before it launches the solver. The solver's console lines and its exit
 * are turned into a mode value and a verdict, and setPB is marshalled onto the UI thread.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.IO;
using System.Diagnostics;

namespace wallstat1
{
    public partial class calc : System.Windows.Forms.Form
    {
        /// <summary>
        /// Handles each line of redirected console output, which arrives off the UI thread. It
        /// sorts the line into a progress update (mode 1), a verdict (judge), or any other output
        /// (mode 2).
        /// </summary>
        private void dataReceived(object sender, System.Diagnostics.DataReceivedEventArgs e)
        {
            str = e.Data;
            // A null Data marks the end of the redirected stream, so no mode or verdict changes
            // for it.
            if (str != null)
            {
                // The order of the tests matters. A line that contains "%" counts as progress even
                // if it also contains OK or NG.
                if (str.Length > 0 && str.Contains("%"))
                {
                    mode = 1;
                    // Invoke runs setPB on the form's thread and blocks this reader until it
                    // returns. mode is assigned first, so setPB runs with the new value.
                    this.Invoke(new PB(this.setPB));
                }
                else if (str.Contains("OK"))
                {
                    // The verdict is only stored here. No setPB call is made for OK or NG lines.
                    judge = "OK";
                }
                else if (str.Contains("NG"))
                {
                    judge = "NG";
                }
                else
                {
                    // Every other line ends up here, including an empty line, which fails the
                    // Length check above.
                    mode = 2;
                    this.Invoke(new PB(this.setPB));
                }
            }
        }
        /// <summary>
        /// checkBox4 is hidden only for the first entry. Any other index, including -1 with no
        /// selection, shows it.
        /// </summary>
        private void comboBox3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBox3.SelectedIndex == 0)
            {
                checkBox4.Visible = false;
            }
            else
            {
                checkBox4.Visible = true;
            }
        }
        /// <summary>
        /// Shows the result window the first time, or when it has been hidden, with now_path set to
        /// the program folder beforehand. BringToFront runs in either case, so an open window is
        /// raised.
        /// </summary>
        private void button9_Click(object sender, EventArgs e)
        {
            if (mw.result.Visible == false)
            {
                result.now_path = Application.StartupPath;
                mw.result.Show();
            }
            mw.result.BringToFront();
        }

        private void button8_Click(object sender, EventArgs e)
        {
            proc.Kill();
            button8.Visible = false;
        }

        /// <summary>
        /// Exited is raised on a worker thread, which is why the final update goes through Invoke
        /// like the output handler.
        /// </summary>
        private void process_Exited(object sender, EventArgs e)
        {
            // The parameterless WaitForExit also waits for asynchronous output reading to finish,
            // so dataReceived has handled the last lines before mode 3 is set.
            proc.WaitForExit();
            mode = 3;
            this.Invoke(new PB(this.setPB));
        }
        /// <summary>
        /// The parameter mode hides the form's mode field inside this method. With 1 (the default),
        /// the scale in textBox1 and the end time are reset to their defaults. With 2 (button10),
        /// the values the user typed are kept and only the plots are redrawn.
        /// </summary>
        private void wave_change(int mode = 1)
        {
            // textBox1 must hold a number on entry, or double.Parse throws before anything is
            // redrawn.
            double ax = double.Parse(this.textBox1.Text);
            double A1 = 1, A2 = 1, A3 = 1;
            int a1 = 1, a2 = 1, a3 = 1;
            int a;
            double dF1 = 100, dF2 = 100, dF3 = 100;
            double C1 = 100, C2 = 100, C3 = 100;
            string name1 = "", name2 = "", name3 = "";
            StreamReader sr1;
            // -1 (no selection) and 0 are the first built-in motion, 1 is the second built-in
            // motion at one fifth strength, and anything else is a motion from a load_ file.
            switch (waves.SelectedIndex)
            {
                case -1:
                case 0:
                    soil.Visible = true;
                    soil_label.Visible = true;
                    direction.Visible = true;
                    direction_label.Visible = true;
                    start_time.Visible = false;
                    end_time.Visible = false;
                    time1.Visible = false;
                    time2.Visible = false;
                    time3.Visible = false;
                    time4.Visible = false;
                    comboBox4.Visible = false;
                    label28.Visible = false;
                    // The default scale depends on the floor count: 1 floor gives 0.8, 2 give
                    // 0.85, 3 give 0.9, 4 give 0.95, and any other count gives 1.
                    if (mode == 1)
                    {
                        switch (mw.floor_number)
                        {
                            case 1:
                                this.textBox1.Text = "0.8";
                                break;
                            case 2:
                                this.textBox1.Text = "0.85";
                                break;
                            case 3:
                                this.textBox1.Text = "0.9";
                                break;
                            case 4:
                                this.textBox1.Text = "0.95";
                                break;
                            default:
                                this.textBox1.Text = "1";
                                break;
                        }
                    }
                    // Parsed again because the switch above may have just replaced the text.
                    ax = double.Parse(this.textBox1.Text);
                    // The soil choice is matched by its display text. Any text other than the
                    // first two options falls through to BSL3_d.csv. The loops below read T, Sa,
                    // wave_a and imax after this call.
                    if (soil.Text == "第1種地盤")
                    {
                        Calc_Spectrum(0.01, Application.StartupPath + "\\BSL1_d.csv", "", "", 0, "d");
                    }
                    else if (soil.Text == "第2種地盤")
                    {
                        Calc_Spectrum(0.01, Application.StartupPath + "\\BSL2_d.csv", "", "", 0, "d");
                    }
                    else
                    {
                        Calc_Spectrum(0.01, Application.StartupPath + "\\BSL3_d.csv", "", "", 0, "d");
                    }
                    // The built-in records are handled at a 0.01 s step, which matches the a / 100
                    // time axis below.
                    dt = 0.01;
                    this.end_time.Text = "20";

                    // Both charts are set up with x, y and z series before any points are added.
                    Chart_initial2(this.chart1, "周期[秒] 減衰5%", "加速度応答スペクトル[gal]", "x", "y", "z");
                    Chart_initial2(this.chart2, "時間[秒]", "加速度 [gal]", "x", "y", "z");

                    // Plots the first 860 spectrum entries. Sa[a] = 0.5 with ax = 0.9 is drawn at
                    // 0.5 * 100 * 0.9 = 45.
                    for (a = 0;a < 860;a++)
                    {
                        DataPoint data = new DataPoint(T[a], Sa[a] * 100 * ax);
                        // Only the chosen direction gets points, so the other horizontal series
                        // and z stay empty for built-in motions.
                        if (direction.Text == "X方向")
                        {
                            this.chart1.Series["x"].Points.Add(data);
                        }
                        else if (direction.Text == "Y方向")
                        {
                            this.chart1.Series["y"].Points.Add(data);
                        }
                    }
                    // Sample a is drawn at a / 100 seconds, e.g. sample 250 at 2.5 s. The loop
                    // stops two samples short of imax.
                    for (a = 0;a < imax - 2;a++)
                    {
                        DataPoint data2 = new DataPoint((double)a / 100, wave_a[a, 0] * 100 * ax);
                        if (direction.Text == "X方向")
                        {
                            this.chart2.Series["x"].Points.Add(data2);
                        }
                        else if (direction.Text == "Y方向")
                        {
                            this.chart2.Series["y"].Points.Add(data2);
                        }
                    }
                    // bsl2 is given the scale currently in textBox1, the same value as ax.
                    bsl2(chart1, double.Parse(this.textBox1.Text));
                    this.chart1.ChartAreas[0].AxisX.Maximum = 3;
                    this.chart2.ChartAreas[0].AxisX.Maximum = 20;
                    // Built-in motions act in one direction only, so the second and third
                    // components of wave_a are cleared for later use.
                    for (a = 0; a < imax; a++)
                    {
                        wave_a[a, 1] = 0;
                        wave_a[a, 2] = 0;
                    }
                    break;
                // Same steps as the first built-in motion, except that every plotted value is
                // multiplied by 0.2.
                case 1:
                    soil.Visible = true;
                    soil_label.Visible = true;
                    direction.Visible = true;
                    direction_label.Visible = true;
                    start_time.Visible = false;
                    end_time.Visible = false;
                    time1.Visible = false;
                    time2.Visible = false;
                    time3.Visible = false;
                    time4.Visible = false;
                    comboBox4.Visible = false;
                    label28.Visible = false;
                    if (mode == 1)
                    {
                        switch (mw.floor_number)
                        {
                            case 1:
                                this.textBox1.Text = "0.8";
                                break;
                            case 2:
                                this.textBox1.Text = "0.85";
                                break;
                            case 3:
                                this.textBox1.Text = "0.9";
                                break;
                            case 4:
                                this.textBox1.Text = "0.95";
                                break;
                            default:
                                this.textBox1.Text = "1";
                                break;
                        }
                    }
                    ax = double.Parse(this.textBox1.Text);
                    if (soil.Text == "第1種地盤")
                    {
                        Calc_Spectrum(0.01, Application.StartupPath + "\\BSL1_d.csv", "", "", 0, "d");
                    }
                    else if (soil.Text == "第2種地盤")
                    {
                        Calc_Spectrum(0.01, Application.StartupPath + "\\BSL2_d.csv", "", "", 0, "d");
                    }
                    else
                    {
                        Calc_Spectrum(0.01, Application.StartupPath + "\\BSL3_d.csv", "", "", 0, "d");
                    }

                    Chart_initial2(this.chart1, "周期[秒] 減衰5%", "加速度応答スペクトル[gal]", "x", "y", "z");
                    Chart_initial2(this.chart2, "時間[秒]", "加速度 [gal]", "x", "y", "z");
                    dt = 0.01;
                    this.end_time.Text = "20";

                    for (a = 0; a < 860; a++)
                    {
                        // With ax = 1 and Sa[a] = 0.5, the point is drawn at 0.5 * 100 * 1 * 0.2 =
                        // 10.
                        DataPoint data = new DataPoint(T[a], Sa[a] * 100 * ax * 0.2);
                        if (direction.Text == "X方向")
                        {
                            this.chart1.Series["x"].Points.Add(data);
                        }
                        else if (direction.Text == "Y方向")
                        {
                            this.chart1.Series["y"].Points.Add(data);
                        }
                    }
                    bsl2(chart1, double.Parse(this.textBox1.Text));
                    for (a = 0; a < imax - 2; a++)
                    {
                        DataPoint data2 = new DataPoint((double)a / 100, wave_a[a, 0] * 100 * ax * 0.2);
                        if (direction.Text == "X方向")
                        {
                            this.chart2.Series["x"].Points.Add(data2);
                        }
                        else if (direction.Text == "Y方向")
                        {
                            this.chart2.Series["y"].Points.Add(data2);
                        }
                    }
                    this.chart1.ChartAreas[0].AxisX.Maximum = 3;
                    this.chart2.ChartAreas[0].AxisX.Maximum = 20;
                    for (a = 0; a < imax; a++)
                    {
                        wave_a[a, 1] = 0;
                        wave_a[a, 2] = 0;
                    }
                    break;
                // A motion from wave\load_<name>.csv, where each of its three lines gives one
                // component as type, file name, sampling rate dF, amplitude A and coefficient C.
                default:
                    soil.Visible = false;
                    soil_label.Visible = false;
                    direction.Visible = false;
                    direction_label.Visible = false;
                    start_time.Visible = false;
                    end_time.Visible = true;
                    time1.Visible = false;
                    time2.Visible = true;
                    time3.Visible = true;
                    time4.Visible = false;
                    comboBox4.Visible = true;
                    label28.Visible = true;
                    // Only a reset (mode 1) forces the scale to 1. Otherwise ax keeps the value
                    // parsed at the top of the method.
                    if (mode == 1)
                    {
                        this.textBox1.Text = "1";
                        ax = 1;
                    }

                    Chart_initial2(this.chart1, "周期[秒] 減衰5%", "加速度応答スペクトル[gal]", "x", "y", "z");
                    Chart_initial2(this.chart2, "時間[秒]", "加速度 [gal]", "x", "y", "z");

                    // waves.Text must match a load_ file name. The file must have at least three
                    // lines of at least five fields each, or the reads and parses below throw.
                    sr1 = new StreamReader(Application.StartupPath + "\\wave\\load_" + waves.Text + ".csv", Encoding.Default);
                    string[] line = sr1.ReadLine().Split(',');
                    a1 = int.Parse(line[0]);
                    name1 = line[1];
                    dF1 = double.Parse(line[2]);
                    A1 = double.Parse(line[3]);
                    C1 = double.Parse(line[4]);
                    // A component is drawn only if its coefficient is nonzero and its type is
                    // positive. The non-short-circuit & is harmless here because neither side has
                    // side effects.
                    if (Math.Abs(C1) > 0 & a1 > 0)
                    {
                        // Type 1 is calculated with the "d" option and type 4 with the "a" option.
                        // The time step passed in is 1 / dF, e.g. dF = 100 gives 0.01 s.
                        if (a1 == 1)
                        {
                            Calc_Spectrum(1 / dF1, Application.StartupPath + "\\wave\\" + name1, "", "", 0, "d");

                        }
                        else if (a1 == 4)
                        {
                            Calc_Spectrum(1 / dF1, Application.StartupPath + "\\wave\\" + name1, "", "", 0, "a");
                        }
                        dt = 1 / dF1;
                        for (a = 0; a < 860; a++)
                        {
                            DataPoint data = new DataPoint(T[a], Sa[a] * 100 * ax * Math.Abs(C1) * A1);
                            // comboBox4 index 0 sends the first line to x. Any other index sends
                            // it to y, and the second line goes the other way.
                            if (this.comboBox4.SelectedIndex == 0)
                            {
                                this.chart1.Series["x"].Points.Add(data);
                            }
                            else
                            {
                                this.chart1.Series["y"].Points.Add(data);
                            }
                        }
                        for (a = 0; a < imax - 2; a++)
                        {
                            // The time axis uses the file's own rate. At dF1 = 200, sample 300 is
                            // drawn at 1.5 s.
                            DataPoint data2 = new DataPoint(a / dF1, wave_a[a, 0] * 100 * ax * Math.Abs(C1) * A1);
                            if (this.comboBox4.SelectedIndex == 0)
                            {
                                this.chart2.Series["x"].Points.Add(data2);
                            }
                            else
                            {
                                this.chart2.Series["y"].Points.Add(data2);
                            }
                        }
                        // Column 0 is read again after each Calc_Spectrum call, so the first
                        // component is saved in wave_ax before the next line's calculation refills
                        // it.
                        for (a = 0; a < imax; a++)
                        {
                            wave_ax[a] = wave_a[a, 0];
                        }
                    }
                    else
                    {
                        // An inactive first component leaves column 0 as zeros.
                        for (a = 0; a < imax; a++)
                        {
                            wave_a[a, 0] = 0;
                        }
                    }
                    string[] line2 = sr1.ReadLine().Split(',');
                    a2 = int.Parse(line2[0]);
                    name2 = line2[1];
                    dF2 = double.Parse(line2[2]);
                    A2 = double.Parse(line2[3]);
                    C2 = double.Parse(line2[4]);
                    // Same test as for the first line, now for the second component.
                    if (Math.Abs(C2) > 0 & a2 > 0)
                    {
                        if (a2 == 1)
                        {
                            Calc_Spectrum(1 / dF2, Application.StartupPath + "\\wave\\" + name2, "", "", 0, "d");
                        }
                        else if (a2 == 4)
                        {
                            Calc_Spectrum(1 / dF2, Application.StartupPath + "\\wave\\" + name2, "", "", 0, "a");
                        }
                        for (a = 0; a < 860; a++)
                        {
                            DataPoint data = new DataPoint(T[a], Sa[a] * 100 * ax * Math.Abs(C2) * A2);
                            if (this.comboBox4.SelectedIndex == 0)
                            {
                                this.chart1.Series["y"].Points.Add(data);
                            }
                            else
                            {
                                this.chart1.Series["x"].Points.Add(data);
                            }
                        }
                        for (a = 0; a < imax - 2; a++)
                        {
                            DataPoint data2 = new DataPoint(a / dF2, wave_a[a, 0] * 100 * ax * Math.Abs(C2) * A2);
                            if (this.comboBox4.SelectedIndex == 0)
                            {
                                this.chart2.Series["y"].Points.Add(data2);
                            }
                            else
                            {
                                this.chart2.Series["x"].Points.Add(data2);
                            }
                        }
                        // The second component is kept in column 1 of wave_a.
                        for (a = 0; a < imax; a++)
                        {
                            wave_a[a, 1] = wave_a[a, 0];
                        }
                    }
                    else
                    {
                        for (a = 0; a < imax; a++)
                        {
                            wave_a[a, 1] = 0;
                        }
                    }
                    string[] line3 = sr1.ReadLine().Split(',');
                    a3 = int.Parse(line3[0]);
                    name3 = line3[1];
                    dF3 = double.Parse(line3[2]);
                    A3 = double.Parse(line3[3]);
                    C3 = double.Parse(line3[4]);
                    // The third line is always plotted on the z series, whatever comboBox4 says.
                    if (Math.Abs(C3) > 0 & a3 > 0)
                    {
                        if (a3 == 1)
                        {
                            Calc_Spectrum(1 / dF3, Application.StartupPath + "\\wave\\" + name3, "", "", 0, "d");
                        }
                        else if (a3 == 4)
                        {
                            Calc_Spectrum(1 / dF3, Application.StartupPath + "\\wave\\" + name3, "", "", 0, "a");
                        }
                        for (a = 0; a < 860; a++)
                        {
                            DataPoint data = new DataPoint(T[a], Sa[a] * 100 * ax * Math.Abs(C3) * A3);
                            this.chart1.Series["z"].Points.Add(data);
                        }
                        for (a = 0; a < imax - 2; a++)
                        {
                            DataPoint data2 = new DataPoint(a / dF3, wave_a[a, 0] * 100 * ax * Math.Abs(C3) * A3);
                            this.chart2.Series["z"].Points.Add(data2);
                        }
                        for (a = 0; a < imax; a++)
                        {
                            // The third component is kept in column 2 of wave_a.
                            wave_a[a, 2] = wave_a[a, 0];
                        }
                    }
                    else
                    {
                        for (a = 0; a < imax; a++)
                        {
                            wave_a[a, 2] = 0;
                        }
                    }
                    sr1.Close();
                    // dt is set back to the first component's step even after the second and third
                    // lines used their own rates.
                    dt = 1 / dF1;
                    if (mode == 1)
                    {
                        // On a reset, the end time is the record length, imax * dt. For example,
                        // 6000 samples at dF1 = 100 give "60.0".
                        this.end_time.Text = (imax * dt).ToString("0.0");
                    }
                    bsl2(chart1, 1);
                    this.chart1.ChartAreas[0].AxisX.Maximum = 3;
                    // start_time is hidden in every branch here but is still parsed, so it must
                    // keep holding a number.
                    this.chart2.ChartAreas[0].AxisX.Maximum = double.Parse(this.end_time.Text);
                    this.chart2.ChartAreas[0].AxisX.Minimum = double.Parse(this.start_time.Text);

                    // Restores the saved first component into column 0, which the second and third
                    // calculations overwrote.
                    if (Math.Abs(C1) > 0 & a1 > 0)
                    {
                        for (a = 0; a < imax; a++)
                        {
                            wave_a[a, 0] = wave_ax[a];
                        }
                    }
                    break;
            }
            // The SI value is taken over end_time / dt samples and scaled by ax, A1 and 100, and by
            // the 0.2 of the second code-defined motion as its plot is.
            this.label30.Text = wave.calc_SI(ax * A1 * 100 * (waves.SelectedIndex == 1 ? 0.2 : 1), (int)(double.Parse(this.end_time.Text) / dt));
        }

        private void 気象庁波形ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void kNETToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        public static void wave_start()
        {
        }
        /// <summary>
        /// The 30 written here is replaced in every branch of wave_change, since each one sets its
        /// own end time when mode is 1.
        /// </summary>
        private void wave_SelectedIndexChanged(object sender, EventArgs e)
        {
            end_time.Text = "30";
            wave_change(1);
        }
        /// <summary>
        /// Rebuilds the waves list from the load_ files and reloads their per-component settings.
        /// It does the same work as the listing in calc_Load.
        /// </summary>
        private void wave_update()
        {
            int i;
            // The relative folder "wave" is resolved against the process's current directory, and
            // subfolders are searched too.
            string[] file = Directory.GetFiles("wave", "load_*", System.IO.SearchOption.AllDirectories);
            StreamReader sr;
            load_N = file.Length;
            waves.Items.Clear();
            // The two built-in entries come first, so file i appears at list index i + 2.
            // input_wave relies on this offset.
            waves.Items.Add("極稀地震");
            waves.Items.Add("稀地震");
            for (i = 0; i < load_N; i++)
            {
                sr = new StreamReader(file[i], Encoding.Default);

                try
                {
                    // Each line is reduced to its parts. For "1,a.csv,100,1,0.5", the type is 1,
                    // the phase is 0.5, and the stored text is a.csv", 100 and 1 joined by commas:
                    // the name, a quote, a comma, then the second and third fields.
                    load_x[i] = sr.ReadLine();
                    load_type_x[i] = int.Parse(load_x[i].Split(',')[0]);
                    phase_x[i] = double.Parse(load_x[i].Split(',')[4]);
                    load_x[i] = load_x[i].Split(',')[1] + "\"," + load_x[i].Split(',')[2] + "," + load_x[i].Split(',')[3];

                    load_y[i] = sr.ReadLine();
                    load_type_y[i] = int.Parse(load_y[i].Split(',')[0]);
                    phase_y[i] = double.Parse(load_y[i].Split(',')[4]);
                    load_y[i] = load_y[i].Split(',')[1] + "\"," + load_y[i].Split(',')[2] + "," + load_y[i].Split(',')[3];

                    load_z[i] = sr.ReadLine();
                    load_type_z[i] = int.Parse(load_z[i].Split(',')[0]);
                    phase_z[i] = double.Parse(load_z[i].Split(',')[4]);
                    load_z[i] = load_z[i].Split(',')[1] + "\"," + load_z[i].Split(',')[2] + "," + load_z[i].Split(',')[3];
                }
                finally
                {
                    // The reader is closed even when a line is missing or fails to parse, and the
                    // exception still propagates.
                    sr.Close();
                }
                // For a top-level file, "wave\load_kobe.csv" loses its first ten characters to
                // give "kobe.csv". The text before the first dot, "kobe", then becomes the list
                // entry that wave_change turns back into load_kobe.csv.
                load_name[i] = file[i].Remove(0, 10);
                load_name[i] = load_name[i].Split('.')[0];
                waves.Items.Add(load_name[i]);

            }
            // Selects the first built-in motion after the list has been rebuilt.
            waves.SelectedIndex = 0;

        }
        /// <summary>
        /// Sets up the form when it loads. It clears the charts, picks the default selections,
        /// lists the load_ files, and may start a calculation automatically.
        /// </summary>
        private void calc_Load(object sender, EventArgs e)
        {
            // Stores this form instance in calcins, outside the form.
            calcins = this;
            // Series and chart areas are removed here, and Chart_initial2 recreates them whenever
            // a motion is drawn.
            chart1.Series.Clear();
            chart1.ChartAreas.Clear();
            chart2.Series.Clear();
            chart2.ChartAreas.Clear();
            // The second soil option and the first direction are the defaults.
            soil.SelectedIndex = 1;
            direction.SelectedIndex = 0;
            waves.SelectedIndex = 0;
            comboBox1.SelectedIndex = 0;
            push_direction.SelectedIndex = 0;
            // h_value shows the floor-count entry of w_floor.
            h_value.Text = mw.w_floor[mw.floor_number].ToString();

            int i;
            // The same listing and parsing as wave_update, with the same index offset of 2 into
            // the waves list.
            string[] file = Directory.GetFiles("wave", "load_*", System.IO.SearchOption.AllDirectories);
            StreamReader sr;
            load_N = file.Length;
            waves.Items.Clear();
            waves.Items.Add("極稀地震");
            waves.Items.Add("稀地震");
            for (i = 0; i < load_N; i++)
            {
                sr = new StreamReader(file[i], Encoding.Default);

                try
                {
                    load_x[i] = sr.ReadLine();
                    load_type_x[i] = int.Parse(load_x[i].Split(',')[0]);
                    phase_x[i] = double.Parse(load_x[i].Split(',')[4]);
                    load_x[i] = load_x[i].Split(',')[1] + "\"," + load_x[i].Split(',')[2] + "," + load_x[i].Split(',')[3];

                    load_y[i] = sr.ReadLine();
                    load_type_y[i] = int.Parse(load_y[i].Split(',')[0]);
                    phase_y[i] = double.Parse(load_y[i].Split(',')[4]);
                    load_y[i] = load_y[i].Split(',')[1] + "\"," + load_y[i].Split(',')[2] + "," + load_y[i].Split(',')[3];

                    load_z[i] = sr.ReadLine();
                    load_type_z[i] = int.Parse(load_z[i].Split(',')[0]);
                    phase_z[i] = double.Parse(load_z[i].Split(',')[4]);
                    load_z[i] = load_z[i].Split(',')[1] + "\"," + load_z[i].Split(',')[2] + "," + load_z[i].Split(',')[3];
                }
                finally
                {
                    sr.Close();
                }
                load_name[i] = file[i].Remove(0, 10);
                load_name[i] = load_name[i].Split('.')[0];
                waves.Items.Add(load_name[i]);

            }

            // When mw.ufo is set, comboBox2 is rebuilt with a third option after the two usual
            // ones.
            if (mw.ufo)
            {
                comboBox2.Items.Clear();
                comboBox2.Items.Add("固定");
                comboBox2.Items.Add("フリー");
                comboBox2.Items.Add("UFO-E");
            }
            bool wave_bl = false;
            // An automatic run needs both a file name and a wave name from the main window.
            if (mw.AUTO_filename != "" && mw.WAVE_name != "")
            {
                for (i = 0; i < waves.Items.Count; i++)
                {
                    // The wave is matched by its display text, so a built-in motion or a load_
                    // file name both work.
                    if (waves.Items[i].ToString() == mw.WAVE_name)
                    {
                        waves.SelectedIndex = i;
                        wave_bl = true;
                        break;
                    }
                }
                if (mw.WAVE_direction == "Y")
                {
                    direction.SelectedIndex = 1;
                }
                // Assigned after the wave is selected, so WAVE_time is the end time that
                // input_wave uses.
                if (mw.WAVE_time != "")
                {
                    end_time.Text = mw.WAVE_time;
                }
                if (wave_bl == true)
                {
                    // The solver is started without the confirmation dialog of button3, and only
                    // when the named wave was found.
                    input_wave();
                }
            }
        }

        /// <summary>
        /// Opens the file_name window without blocking this form.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            file_name file_Name = new file_name();
            file_Name.Show();
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// soil1 is one-based: the first soil option gives 1. The redraw uses mode 1, so the scale
        /// is reset as well.
        /// </summary>
        private void soil_SelectedIndexChanged(object sender, EventArgs e)
        {
            soil1 = soil.SelectedIndex + 1;
            wave_change();
        }

        /// <summary>
        /// The default mode of 1 also resets the scale in textBox1 for built-in motions.
        /// </summary>
        private void direction_SelectedIndexChanged(object sender, EventArgs e)
        {
            wave_change();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Redraws with mode 2, keeping the scale and end time that were typed in.
        /// </summary>
        private void button10_Click(object sender, EventArgs e)
        {
            wave_change(2);
        }

        /// <summary>
        /// Button2 is the default, so pressing Enter in the dialog cancels the run.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("試計算を開始しますか？", "計算開始", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
            {
                return;
            }
            input_wave();
        }

        /// <summary>
        /// Writes load.csv for the selected motion, and for file-based motions also updates
        /// default1.ini. It then fills in default paths and starts calc.exe with them.
        /// </summary>
        void input_wave()
        {
            // Holds the lines of default1.ini while that file is rewritten.
            string[] line = new string[1000];
            switch (waves.SelectedIndex)
            {
                case -1:
                case 0:
                    // Overwrites load.csv rather than appending to it.
                    StreamWriter sw1 = new StreamWriter(Application.StartupPath + "\\load.csv", false, Encoding.Default);
                    // The scale goes on the line for the chosen direction. The other two lines get
                    // a coefficient of 0, so wave_change treats them as inactive.
                    if (direction.SelectedIndex == 0)
                    {
                        switch (soil.SelectedIndex)
                        {
                            case 0:
                                // The fields follow the order that wave_change reads: type, file
                                // name, rate, amplitude, coefficient.
                                sw1.Write("1, BSL1_d.csv, 100, 1, {0}\r\n", double.Parse(textBox1.Text));
                                sw1.Write("1, BSL1_d.csv, 100, 1, 0\r\n");
                                sw1.Write("1, BSL1_d.csv, 100, 1, 0\r\n");
                                break;
                            case 1:
                                sw1.Write("1, BSL2_d.csv, 100, 1, {0}\r\n", double.Parse(textBox1.Text));
                                sw1.Write("1, BSL2_d.csv, 100, 1, 0\r\n");
                                sw1.Write("1, BSL2_d.csv, 100, 1, 0\r\n");
                                break;
                            case 2:
                                sw1.Write("1, BSL3_d.csv, 100, 1, {0}\r\n", double.Parse(textBox1.Text));
                                sw1.Write("1, BSL3_d.csv, 100, 1, 0\r\n");
                                sw1.Write("1, BSL3_d.csv, 100, 1, 0\r\n");
                                break;
                        }
                    }
                    else
                    {
                        switch (soil.SelectedIndex)
                        {
                            case 0:
                                sw1.Write("1, BSL1_d.csv, 100, 1, 0\r\n");
                                sw1.Write("1, BSL1_d.csv, 100, 1, {0}\r\n", double.Parse(textBox1.Text));
                                sw1.Write("1, BSL1_d.csv, 100, 1, 0\r\n");
                                break;
                            case 1:
                                sw1.Write("1, BSL2_d.csv, 100, 1, 0\r\n");
                                sw1.Write("1, BSL2_d.csv, 100, 1, {0}\r\n", double.Parse(textBox1.Text));
                                sw1.Write("1, BSL2_d.csv, 100, 1, 0\r\n");
                                break;
                            case 2:
                                sw1.Write("1, BSL3_d.csv, 100, 1, 0\r\n");
                                sw1.Write("1, BSL3_d.csv, 100, 1, {0}\r\n", double.Parse(textBox1.Text));
                                sw1.Write("1, BSL3_d.csv, 100, 1, 0\r\n");
                                break;
                        }
                    }


                    sw1.Close();
                    break;
                // The second built-in motion writes the scale times 0.2. A typed 0.9 becomes 0.18.
                case 1:
                    StreamWriter sw2 = new StreamWriter(Application.StartupPath + "\\load.csv", false, Encoding.Default);
                    if (direction.SelectedIndex == 0)
                    {
                        switch (soil.SelectedIndex)
                        {
                            case 0:
                                sw2.Write("1, BSL1_d.csv, 100, 1, {0}\r\n", double.Parse(textBox1.Text) * 0.2);
                                sw2.Write("1, BSL1_d.csv, 100, 1, 0\r\n");
                                sw2.Write("1, BSL1_d.csv, 100, 1, 0\r\n");
                                break;
                            case 1:
                                sw2.Write("1, BSL2_d.csv, 100, 1, {0}\r\n", double.Parse(textBox1.Text) * 0.2);
                                sw2.Write("1, BSL2_d.csv, 100, 1, 0\r\n");
                                sw2.Write("1, BSL2_d.csv, 100, 1, 0\r\n");
                                break;
                            case 2:
                                sw2.Write("1, BSL3_d.csv, 100, 1, {0}\r\n", double.Parse(textBox1.Text) * 0.2);
                                sw2.Write("1, BSL3_d.csv, 100, 1, 0\r\n");
                                sw2.Write("1, BSL3_d.csv, 100, 1, 0\r\n");
                                break;
                        }
                    }
                    else
                    {
                        switch (soil.SelectedIndex)
                        {
                            case 0:
                                sw2.Write("1, BSL1_d.csv, 100, 1, 0\r\n");
                                sw2.Write("1, BSL1_d.csv, 100, 1, {0}\r\n", double.Parse(textBox1.Text) * 0.2);
                                sw2.Write("1, BSL1_d.csv, 100, 1, 0\r\n");
                                break;
                            case 1:
                                sw2.Write("1, BSL2_d.csv, 100, 1, 0\r\n");
                                sw2.Write("1, BSL2_d.csv, 100, 1, {0}\r\n", double.Parse(textBox1.Text) * 0.2);
                                sw2.Write("1, BSL2_d.csv, 100, 1, 0\r\n");
                                break;
                            case 2:
                                sw2.Write("1, BSL3_d.csv, 100, 1, 0\r\n");
                                sw2.Write("1, BSL3_d.csv, 100, 1, {0}\r\n", double.Parse(textBox1.Text) * 0.2);
                                sw2.Write("1, BSL3_d.csv, 100, 1, 0\r\n");
                                break;
                        }
                    }
                    sw2.Close();
                    break;
            }
            // The file-based path is selected with the same index offset of 2 used when the list
            // was built.
            if (waves.SelectedIndex >= 2)
            {
                StreamReader sr = new StreamReader(Application.StartupPath + "\\default1.ini", Encoding.Default);
                int i = 0;
                line[0] = sr.ReadLine();
                // Only the first field of the first line changes, to end_time * 100000 truncated
                // to an integer: 60 gives 6000000. Fields after the third are dropped from that
                // line.
                line[0] = ((int)(double.Parse(end_time.Text) * 100000)).ToString() + "," + line[0].Split(',')[1] + "," + line[0].Split(',')[2];
                // The remaining lines are copied unchanged, and i ends at the index of the last
                // line read.
                while (sr.Peek() > -1)
                {
                    i++;
                    line[i] = sr.ReadLine();
                }
                sr.Close();
                // Writes every stored line, 0 through i, back to default1.ini.
                StreamWriter sw = new StreamWriter(Application.StartupPath + "\\default1.ini", false, Encoding.Default);
                for (int j = 0; j <= i; j++)
                {
                    sw.WriteLine(line[j]);
                }
                sw.Close();
                // Replaces load.csv with the three components stored for this load_ file.
                StreamWriter sw3 = new StreamWriter(Application.StartupPath + "\\load.csv", false, Encoding.Default);

               

                // Each line is the stored type, an opening quote, the studio\wave path, then the
                // stored name + "\"," + second and third fields from the load_ file, then the
                // stored fifth field (phase_x/y/z) times the textBox1 scale.
                sw3.Write(load_type_x[waves.SelectedIndex - 2] + ",\"" + Application.StartupPath.Remove(Application.StartupPath.Length - 7, 7) + "\\studio\\wave\\" + load_x[waves.SelectedIndex - 2] + ",{0}\r\n", phase_x[waves.SelectedIndex - 2] * double.Parse(textBox1.Text));
                sw3.Write(load_type_y[waves.SelectedIndex - 2] + ",\"" + Application.StartupPath.Remove(Application.StartupPath.Length - 7, 7) + "\\studio\\wave\\" + load_y[waves.SelectedIndex - 2] + ",{0}\r\n", phase_y[waves.SelectedIndex - 2] * double.Parse(textBox1.Text));
                sw3.Write(load_type_z[waves.SelectedIndex - 2] + ",\"" + Application.StartupPath.Remove(Application.StartupPath.Length - 7, 7) + "\\studio\\wave\\" + load_z[waves.SelectedIndex - 2] + ",{0}\r\n", phase_z[waves.SelectedIndex - 2] * double.Parse(textBox1.Text));
                sw3.Close();
                // File-based motions always point the solver at default1.ini. Built-in ones keep
                // whatever default1 already holds, or fall back to default.ini below.
                default1 = Application.StartupPath + "\\default1.ini";
            }

            // Paths that have not been set fall back to files in the program folder.
            if (model == "")
            {
                model = Application.StartupPath + "\\test.mod";
            }
            if (parm == "")
            {
                parm = Application.StartupPath + "\\parm.csv";
            }
            if (load == "")
            {
                load = Application.StartupPath + "\\load.csv";
            }
            if (trj == "")
            {
                trj = Application.StartupPath + "\\out.trj";
            }
            if (dataout == "")
            {
                dataout = Application.StartupPath + "\\dataout.csv";
            }
            if (default1 == "")
            {
                default1 = Application.StartupPath + "\\default.ini";
            }
            // Process.Start returns without waiting for the solver. Each path is quoted, so
            // folders with spaces reach calc.exe as a single argument.
            System.Diagnostics.Process.Start(Application.StartupPath + "\\calc.exe", "-t \"" + model + "\" " + "-o \"" + trj + "\" " + "-p \"" + parm + "\" " + "-d \"" + dataout + "\""
            + " -i \"" + default1 + "\" -df 1 -calc 1 -mode 1 ");
            // trj, dataout, mn and default1 are cleared after launch so the next run falls back to
            // its own defaults unless they are set again.
            trj = "";
            dataout = "";
            mn = "";
            default1 = "";
        }

        private void checkBox4_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// graph is the inverse of checkBox5.
        /// </summary>
        private void checkBox5_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox5.Checked == true)
            {
                graph = false;
            }
            else
            {
                graph = true;
            }
        }

        /// <summary>
        /// Index 0 redraws chart1 with option 1. Any other index, including -1, uses option 2.
        /// </summary>
        private void comboBox5_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBox5.SelectedIndex == 0)
            {
                Graph_update(chart1, 1);
            }
            else
            {
                Graph_update(chart1, 2);
            }
        }
    }
}
