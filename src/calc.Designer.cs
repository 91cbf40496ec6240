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
        GroupBox groupBox2;
        Button button1, button2, button3, button4, button5, button6, button7, button8, button9, button10;

        public calc()
        {
            InitializeComponent();
        }

        void InitializeComponent()
        {
        }

        void input_wave()
        {
        }

        void Chart_initial2(Chart chart, string xTitle, string yTitle, string s1, string s2, string s3)
        {
        }

        void bsl2(Chart chart, double scale)
        {
        }
    }
}
