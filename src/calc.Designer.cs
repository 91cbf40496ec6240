using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace wallstat1
{
    public partial class calc : Form
    {
        const int NT = 100001;   // periods and pushover steps
        const int NW = 1000000;  // wave samples
        const int NF = 101;      // storeys

        public static calc calcins;
        public static string str = "", judge = "", ARG = "", model = "", parm = "", load = "", trj = "", dataout = "", default1 = "", mn = "";
        public static int mode, imax, check, load_N, di, soil1 = 2, ult_step, large_step, medium_step, damage_min, safe_min, C0_min, Ds_min;
        public static double dt, d, damage_angle = 120, safe_angle = 30, C0 = 0.2, Z = 1.0, Rt = 1.0, Fs = 1.0, Fe = 1.0, Ds = 0.3, p = 0.85, q = 1.0, g1 = 0.2;
        public static bool push, graph = true;
        public static System.Diagnostics.Process proc;
        public static double[] T = new double[NT], Sa = new double[NT], Sd = new double[NT], Sv = new double[NT], Sah = new double[NT], Sdh = new double[NT];
        public static double[] single_dx = new double[NT], single_dy = new double[NT], single_Ax = new double[NT], single_Ay = new double[NT];
        public static double[] single_dx1 = new double[NT], single_dy1 = new double[NT], single_myu_x = new double[NT], single_myu_y = new double[NT];
        public static double[] single_h = new double[NT], single_Fh = new double[NT];
        public static double[] wave_ax = new double[NW];
        public static double[,] wave_a = new double[NW, 3], wave_v = new double[NW, 3];
        public static double[] h = new double[5], ay = new double[3], vy = new double[3], y = new double[3], ae = new double[3];
        public static string[] load_x = new string[1000], load_y = new string[1000], load_z = new string[1000], load_name = new string[1000];
        public static int[] load_type_x = new int[1000], load_type_y = new int[1000], load_type_z = new int[1000];
        public static double[] phase_x = new double[1000], phase_y = new double[1000], phase_z = new double[1000];
        public static int[] x1 = new int[NF], x2 = new int[NF], y1 = new int[NF], y2 = new int[NF];
        public static int[] damage_step = new int[NF], safe_step = new int[NF], C0_step = new int[NF], Ds_step = new int[NF];
        public static double[] dx1 = new double[NF], dx2 = new double[NF], dy1 = new double[NF], dy2 = new double[NF], w = new double[NF], sigma_w = new double[NF];
        public static double[] Ai = new double[NF], Ci = new double[NF], Qud = new double[NF], x_max = new double[NF], y_max = new double[NF];
        public static string[] plot_x = new string[NF], plot_y = new string[NF];

        private System.ComponentModel.IContainer components = null;
        TextBox textBox1, textBox2, textBox3, textBox4, textBox5, textBox6, textBox7, start_time, end_time, h_value, speed;
        Chart chart1, chart2;
        ComboBox comboBox1, comboBox2, comboBox3, comboBox4, comboBox5, waves, soil, direction, push_direction;
        CheckBox checkBox2, checkBox3, checkBox4, checkBox5;
        Label soil_label, direction_label, time1, time2, time3, time4, label6, label8, label9, label22, label28, label29, label30;
        Label label1, label2, label3, label4, label5, label7, label10, label11, label12, label13, label14, label15, label16, label17, status_label;
        GroupBox groupBox1, groupBox2, groupBox3;
        Button button1, button2, button3, button4, button5, button6, button7, button8, button9, button10;
        ProgressBar progressBar1;

        public calc()
        {
            InitializeComponent();
        }

        void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.groupBox2 = new GroupBox();
            this.groupBox3 = new GroupBox();
            this.label1 = new Label();
            this.waves = new ComboBox();
            this.soil_label = new Label();
            this.soil = new ComboBox();
            this.direction_label = new Label();
            this.direction = new ComboBox();
            this.label28 = new Label();
            this.comboBox4 = new ComboBox();
            this.label2 = new Label();
            this.textBox1 = new TextBox();
            this.label30 = new Label();
            this.time1 = new Label();
            this.start_time = new TextBox();
            this.time4 = new Label();
            this.time2 = new Label();
            this.end_time = new TextBox();
            this.time3 = new Label();
            this.button10 = new Button();
            this.button3 = new Button();
            this.button1 = new Button();
            this.button2 = new Button();
            this.label3 = new Label();
            this.comboBox1 = new ComboBox();
            this.label4 = new Label();
            this.speed = new TextBox();
            this.label6 = new Label();
            this.label5 = new Label();
            this.push_direction = new ComboBox();
            this.label7 = new Label();
            this.h_value = new TextBox();
            this.label10 = new Label();
            this.label11 = new Label();
            this.textBox7 = new TextBox();
            this.label12 = new Label();
            this.label13 = new Label();
            this.textBox6 = new TextBox();
            this.checkBox3 = new CheckBox();
            this.label14 = new Label();
            this.textBox4 = new TextBox();
            this.label15 = new Label();
            this.textBox5 = new TextBox();
            this.label16 = new Label();
            this.comboBox2 = new ComboBox();
            this.label8 = new Label();
            this.textBox2 = new TextBox();
            this.label22 = new Label();
            this.label9 = new Label();
            this.textBox3 = new TextBox();
            this.label17 = new Label();
            this.comboBox3 = new ComboBox();
            this.checkBox4 = new CheckBox();
            this.checkBox2 = new CheckBox();
            this.checkBox5 = new CheckBox();
            this.button4 = new Button();
            this.button5 = new Button();
            this.button7 = new Button();
            this.button8 = new Button();
            this.button6 = new Button();
            this.progressBar1 = new ProgressBar();
            this.status_label = new Label();
            this.chart1 = new Chart();
            this.chart2 = new Chart();
            this.label29 = new Label();
            this.comboBox5 = new ComboBox();
            this.button9 = new Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            //
            // groupBox1 (地震波)
            //
            this.groupBox1.Controls.AddRange(new Control[] { this.label1, this.waves, this.soil_label, this.soil, this.direction_label, this.direction,
                this.label28, this.comboBox4, this.label2, this.textBox1, this.label30, this.time1, this.start_time, this.time4,
                this.time2, this.end_time, this.time3, this.button10, this.button3, this.button1, this.button2 });
            this.groupBox1.Location = new System.Drawing.Point(12, 8);
            this.groupBox1.Size = new System.Drawing.Size(400, 290);
            this.groupBox1.Text = "時刻歴応答解析";
            this.label1.Location = new System.Drawing.Point(12, 27);
            this.label1.Size = new System.Drawing.Size(80, 20);
            this.label1.Text = "入力波";
            this.waves.DropDownStyle = ComboBoxStyle.DropDownList;
            this.waves.Items.AddRange(new object[] { "極稀地震", "稀地震" });
            this.waves.Location = new System.Drawing.Point(100, 24);
            this.waves.Size = new System.Drawing.Size(200, 20);
            this.waves.SelectedIndexChanged += new System.EventHandler(this.wave_SelectedIndexChanged);
            this.soil_label.Location = new System.Drawing.Point(12, 57);
            this.soil_label.Size = new System.Drawing.Size(80, 20);
            this.soil_label.Text = "地盤種別";
            this.soil.DropDownStyle = ComboBoxStyle.DropDownList;
            this.soil.Items.AddRange(new object[] { "第1種地盤", "第2種地盤", "第3種地盤" });
            this.soil.Location = new System.Drawing.Point(100, 54);
            this.soil.Size = new System.Drawing.Size(120, 20);
            this.soil.SelectedIndexChanged += new System.EventHandler(this.soil_SelectedIndexChanged);
            this.direction_label.Location = new System.Drawing.Point(12, 87);
            this.direction_label.Size = new System.Drawing.Size(80, 20);
            this.direction_label.Text = "加振方向";
            this.direction.DropDownStyle = ComboBoxStyle.DropDownList;
            this.direction.Items.AddRange(new object[] { "X方向", "Y方向" });
            this.direction.Location = new System.Drawing.Point(100, 84);
            this.direction.Size = new System.Drawing.Size(120, 20);
            this.direction.SelectedIndexChanged += new System.EventHandler(this.direction_SelectedIndexChanged);
            this.label28.Location = new System.Drawing.Point(12, 117);
            this.label28.Size = new System.Drawing.Size(80, 20);
            this.label28.Text = "波形の向き";
            this.comboBox4.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox4.Items.AddRange(new object[] { "1行目をX、2行目をY", "1行目をY、2行目をX" });
            this.comboBox4.Location = new System.Drawing.Point(100, 114);
            this.comboBox4.Size = new System.Drawing.Size(200, 20);
            this.comboBox4.SelectedIndex = 0;
            this.label2.Location = new System.Drawing.Point(12, 147);
            this.label2.Size = new System.Drawing.Size(80, 20);
            this.label2.Text = "倍率";
            this.textBox1.Location = new System.Drawing.Point(100, 144);
            this.textBox1.Size = new System.Drawing.Size(60, 20);
            this.textBox1.Text = "1";
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.label30.Location = new System.Drawing.Point(180, 147);
            this.label30.Size = new System.Drawing.Size(200, 20);
            this.time1.Location = new System.Drawing.Point(12, 177);
            this.time1.Size = new System.Drawing.Size(80, 20);
            this.time1.Text = "開始時間";
            this.start_time.Location = new System.Drawing.Point(100, 174);
            this.start_time.Size = new System.Drawing.Size(60, 20);
            this.start_time.Text = "0";
            this.time4.Location = new System.Drawing.Point(166, 177);
            this.time4.Size = new System.Drawing.Size(30, 20);
            this.time4.Text = "秒";
            this.time2.Location = new System.Drawing.Point(12, 207);
            this.time2.Size = new System.Drawing.Size(80, 20);
            this.time2.Text = "計算時間";
            this.end_time.Location = new System.Drawing.Point(100, 204);
            this.end_time.Size = new System.Drawing.Size(60, 20);
            this.end_time.Text = "20";
            this.time3.Location = new System.Drawing.Point(166, 207);
            this.time3.Size = new System.Drawing.Size(30, 20);
            this.time3.Text = "秒";
            this.button10.Location = new System.Drawing.Point(12, 245);
            this.button10.Size = new System.Drawing.Size(86, 28);
            this.button10.Text = "再描画";
            this.button10.Click += new System.EventHandler(this.button10_Click);
            this.button3.Location = new System.Drawing.Point(104, 245);
            this.button3.Size = new System.Drawing.Size(86, 28);
            this.button3.Text = "計算開始";
            this.button3.Click += new System.EventHandler(this.button3_Click);
            this.button1.Location = new System.Drawing.Point(196, 245);
            this.button1.Size = new System.Drawing.Size(86, 28);
            this.button1.Text = "ファイル名";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.button2.Location = new System.Drawing.Point(300, 245);
            this.button2.Size = new System.Drawing.Size(86, 28);
            this.button2.Text = "閉じる";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            //
            // groupBox3 (静的増分解析)
            //
            this.groupBox3.Controls.AddRange(new Control[] { this.label3, this.comboBox1, this.label4, this.speed, this.label6, this.label5,
                this.push_direction, this.label7, this.h_value, this.label10, this.label11, this.textBox7, this.label12, this.label13,
                this.textBox6, this.checkBox3, this.groupBox2, this.label16, this.comboBox2, this.label8, this.textBox2, this.label22,
                this.label9, this.textBox3, this.label17, this.comboBox3, this.checkBox4, this.checkBox2, this.checkBox5, this.button4,
                this.button5, this.button7, this.button8, this.button6, this.progressBar1, this.status_label });
            this.groupBox3.Location = new System.Drawing.Point(12, 306);
            this.groupBox3.Size = new System.Drawing.Size(400, 446);
            this.groupBox3.Text = "静的増分解析";
            this.label3.Location = new System.Drawing.Point(12, 27);
            this.label3.Size = new System.Drawing.Size(80, 20);
            this.label3.Text = "荷重形式";
            this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox1.Items.AddRange(new object[] { "荷重", "加速度" });
            this.comboBox1.Location = new System.Drawing.Point(100, 24);
            this.comboBox1.Size = new System.Drawing.Size(100, 20);
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            this.label4.Location = new System.Drawing.Point(12, 57);
            this.label4.Size = new System.Drawing.Size(80, 20);
            this.label4.Text = "加力速度";
            this.speed.Location = new System.Drawing.Point(100, 54);
            this.speed.Size = new System.Drawing.Size(60, 20);
            this.speed.Text = "10";
            this.label6.Location = new System.Drawing.Point(166, 57);
            this.label6.Size = new System.Drawing.Size(60, 20);
            this.label6.Text = "kN/sec";
            this.label5.Location = new System.Drawing.Point(12, 87);
            this.label5.Size = new System.Drawing.Size(80, 20);
            this.label5.Text = "加力方向";
            this.push_direction.DropDownStyle = ComboBoxStyle.DropDownList;
            this.push_direction.Items.AddRange(new object[] { "X方向", "Y方向" });
            this.push_direction.Location = new System.Drawing.Point(100, 84);
            this.push_direction.Size = new System.Drawing.Size(100, 20);
            this.label7.Location = new System.Drawing.Point(12, 117);
            this.label7.Size = new System.Drawing.Size(80, 20);
            this.label7.Text = "建物高さ";
            this.h_value.Location = new System.Drawing.Point(100, 114);
            this.h_value.Size = new System.Drawing.Size(60, 20);
            this.h_value.Text = "0";
            this.label10.Location = new System.Drawing.Point(166, 117);
            this.label10.Size = new System.Drawing.Size(30, 20);
            this.label10.Text = "m";
            this.label11.Location = new System.Drawing.Point(12, 147);
            this.label11.Size = new System.Drawing.Size(80, 20);
            this.label11.Text = "計算時間";
            this.textBox7.Location = new System.Drawing.Point(100, 144);
            this.textBox7.Size = new System.Drawing.Size(60, 20);
            this.textBox7.Text = "30";
            this.label12.Location = new System.Drawing.Point(166, 147);
            this.label12.Size = new System.Drawing.Size(30, 20);
            this.label12.Text = "秒";
            this.label13.Location = new System.Drawing.Point(12, 177);
            this.label13.Size = new System.Drawing.Size(80, 20);
            this.label13.Text = "開始ステップ";
            this.textBox6.Location = new System.Drawing.Point(100, 174);
            this.textBox6.Size = new System.Drawing.Size(60, 20);
            this.textBox6.Text = "0";
            this.checkBox3.Location = new System.Drawing.Point(220, 24);
            this.checkBox3.Size = new System.Drawing.Size(160, 20);
            this.checkBox3.Text = "加力位置を指定";
            this.checkBox3.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
            this.groupBox2.Controls.AddRange(new Control[] { this.label14, this.textBox4, this.label15, this.textBox5 });
            this.groupBox2.Location = new System.Drawing.Point(220, 48);
            this.groupBox2.Size = new System.Drawing.Size(160, 80);
            this.groupBox2.Text = "加力位置 [m]";
            this.groupBox2.Visible = false;
            this.label14.Location = new System.Drawing.Point(12, 23);
            this.label14.Size = new System.Drawing.Size(30, 20);
            this.label14.Text = "X";
            this.textBox4.Location = new System.Drawing.Point(48, 20);
            this.textBox4.Size = new System.Drawing.Size(60, 20);
            this.textBox4.Text = "0";
            this.label15.Location = new System.Drawing.Point(12, 51);
            this.label15.Size = new System.Drawing.Size(30, 20);
            this.label15.Text = "Y";
            this.textBox5.Location = new System.Drawing.Point(48, 48);
            this.textBox5.Size = new System.Drawing.Size(60, 20);
            this.textBox5.Text = "0";
            this.label16.Location = new System.Drawing.Point(12, 207);
            this.label16.Size = new System.Drawing.Size(80, 20);
            this.label16.Text = "柱脚";
            this.comboBox2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox2.Items.AddRange(new object[] { "固定", "フリー" });
            this.comboBox2.Location = new System.Drawing.Point(100, 204);
            this.comboBox2.Size = new System.Drawing.Size(100, 20);
            this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            this.label8.Location = new System.Drawing.Point(12, 237);
            this.label8.Size = new System.Drawing.Size(80, 20);
            this.label8.Text = "静止摩擦";
            this.textBox2.Location = new System.Drawing.Point(100, 234);
            this.textBox2.Size = new System.Drawing.Size(60, 20);
            this.textBox2.Text = "0";
            this.label22.Location = new System.Drawing.Point(166, 237);
            this.label22.Size = new System.Drawing.Size(30, 20);
            this.label22.Text = "kN";
            this.label9.Location = new System.Drawing.Point(200, 237);
            this.label9.Size = new System.Drawing.Size(70, 20);
            this.label9.Text = "動摩擦";
            this.textBox3.Location = new System.Drawing.Point(276, 234);
            this.textBox3.Size = new System.Drawing.Size(60, 20);
            this.textBox3.Text = "0";
            this.label17.Location = new System.Drawing.Point(12, 267);
            this.label17.Size = new System.Drawing.Size(80, 20);
            this.label17.Text = "計算速度";
            this.comboBox3.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox3.Items.AddRange(new object[] { "自動選択", "高速x25", "高速x20", "高速x15", "高速x10", "高速x5", "安定x2", "最安定x1" });
            this.comboBox3.Location = new System.Drawing.Point(100, 264);
            this.comboBox3.Size = new System.Drawing.Size(100, 20);
            this.comboBox3.SelectedIndexChanged += new System.EventHandler(this.comboBox3_SelectedIndexChanged);
            this.checkBox4.Location = new System.Drawing.Point(220, 264);
            this.checkBox4.Size = new System.Drawing.Size(160, 20);
            this.checkBox4.Text = "精度優先";
            this.checkBox4.CheckedChanged += new System.EventHandler(this.checkBox4_CheckedChanged);
            this.checkBox2.Location = new System.Drawing.Point(12, 294);
            this.checkBox2.Size = new System.Drawing.Size(190, 20);
            this.checkBox2.Text = "前回のモデルで計算";
            this.checkBox5.Location = new System.Drawing.Point(220, 294);
            this.checkBox5.Size = new System.Drawing.Size(170, 20);
            this.checkBox5.Text = "グラフを表示しない";
            this.checkBox5.CheckedChanged += new System.EventHandler(this.checkBox5_CheckedChanged);
            this.button4.Location = new System.Drawing.Point(12, 326);
            this.button4.Size = new System.Drawing.Size(86, 28);
            this.button4.Text = "計算開始";
            this.button4.Click += new System.EventHandler(this.button4_Click);
            this.button5.Location = new System.Drawing.Point(104, 326);
            this.button5.Size = new System.Drawing.Size(86, 28);
            this.button5.Text = "試計算";
            this.button5.Click += new System.EventHandler(this.button5_Click);
            this.button7.Location = new System.Drawing.Point(196, 326);
            this.button7.Size = new System.Drawing.Size(86, 28);
            this.button7.Text = "ファイル名";
            this.button7.Click += new System.EventHandler(this.button7_Click);
            this.button6.Location = new System.Drawing.Point(300, 326);
            this.button6.Size = new System.Drawing.Size(86, 28);
            this.button6.Text = "閉じる";
            this.button6.Click += new System.EventHandler(this.button6_Click);
            this.button8.Location = new System.Drawing.Point(300, 362);
            this.button8.Size = new System.Drawing.Size(86, 28);
            this.button8.Text = "停止";
            this.button8.Visible = false;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            this.progressBar1.Location = new System.Drawing.Point(12, 366);
            this.progressBar1.Size = new System.Drawing.Size(278, 20);
            this.status_label.Location = new System.Drawing.Point(12, 396);
            this.status_label.Size = new System.Drawing.Size(374, 40);
            //
            // charts
            //
            this.chart1.Location = new System.Drawing.Point(424, 14);
            this.chart1.Size = new System.Drawing.Size(744, 390);
            this.chart2.Location = new System.Drawing.Point(424, 412);
            this.chart2.Size = new System.Drawing.Size(744, 300);
            this.label29.Location = new System.Drawing.Point(424, 727);
            this.label29.Size = new System.Drawing.Size(60, 20);
            this.label29.Text = "グラフ";
            this.label29.Visible = false;
            this.comboBox5.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox5.Items.AddRange(new object[] { "荷重変形", "性能曲線" });
            this.comboBox5.Location = new System.Drawing.Point(490, 724);
            this.comboBox5.Size = new System.Drawing.Size(120, 20);
            this.comboBox5.Visible = false;
            this.comboBox5.SelectedIndexChanged += new System.EventHandler(this.comboBox5_SelectedIndexChanged);
            this.button9.Location = new System.Drawing.Point(1068, 720);
            this.button9.Size = new System.Drawing.Size(100, 28);
            this.button9.Text = "結果表示";
            this.button9.Click += new System.EventHandler(this.button9_Click);
            //
            // calc
            //
            this.ClientSize = new System.Drawing.Size(1180, 760);
            this.Controls.AddRange(new Control[] { this.groupBox1, this.groupBox3, this.chart1, this.chart2, this.label29, this.comboBox5, this.button9 });
            this.Text = "計算";
            this.Load += new System.EventHandler(this.calc_Load);
            this.comboBox2.SelectedIndex = 0;
            this.comboBox3.SelectedIndex = 0;
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        void Chart_initial2(Chart chart, string xTitle, string yTitle, string s1, string s2, string s3)
        {
            chart.Series.Clear();
            chart.ChartAreas.Clear();
            chart.ChartAreas.Add(new ChartArea("Area1"));
            chart.ChartAreas[0].AxisX.Title = xTitle;
            chart.ChartAreas[0].AxisY.Title = yTitle;
            chart.Series.Add(s1);
            chart.Series[s1].ChartType = SeriesChartType.Line;
            chart.Series.Add(s2);
            chart.Series[s2].ChartType = SeriesChartType.Line;
            chart.Series.Add(s3);
            chart.Series[s3].ChartType = SeriesChartType.Line;
        }

        // The code design spectrum (p = q = Z = 1) of the chosen soil class, in gal times scale.
        void bsl2(Chart chart, double scale)
        {
            int a;
            double pi = 3.141592653589;
            double Gs = 2.7;
            double sa;
            if (soil.SelectedIndex + 1 == 1)
            {
                Gs = 1.35;
            }
            else if (soil.SelectedIndex + 1 == 2)
            {
                Gs = 2.025;
            }
            chart.Series.Add("告示スペクトル");
            chart.Series["告示スペクトル"].ChartType = SeriesChartType.Line;
            for (a = 0; a < 860 && T[a] <= 3; a++)
            {
                if (T[a] <= 0.16)
                {
                    sa = 12.0 * (3.75 * T[a] + 0.4);
                }
                else if (T[a] <= ((2.0 * pi * 0.815 * Gs) / 8.0) / 1.5)
                {
                    sa = 12.0;
                }
                else
                {
                    sa = 2.0 * pi * 0.815 * Gs / T[a];
                }
                chart.Series["告示スペクトル"].Points.Add(new DataPoint(T[a], sa * 100 * scale));
            }
        }
    }
}
