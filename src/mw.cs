using System;
using System.IO;
using System.Windows.Forms;

namespace wallstat1
{
    // The main window: holds the model and the analysis model in static arrays that every other
    // file reads and writes, the menu, and the 3D view.
    public partial class mw : Form
    {
        const int NE = 10001;    // elements of each kind
        const int NN = 50001;    // nodes
        const int NS = 100001;   // springs
        const int NP = 10001;    // parameters (ids)
        const int NF = 101;      // storeys

        public enum E_TYPE { KABE_B = 6, SB = 7, SC = 70 }
        public enum J_Type { KHC = 2, CPOST_S = 20, CPOST_UK = 30 }

        public static result result = new result();

        public static string title = "", AUTO_filename = "", WAVE_name = "", WAVE_time = "", WAVE_direction = "";
        public static bool ufo, mouse_range;

        public static int EleInc, SprInc, floor_number, f_Inc, w_Inc, w2_Inc, w3_Inc, b_Inc, d_Inc, p_Inc, o_Inc, m_Inc, c_Inc, a_Inc;
        public static int r_Inc = 1, roof_N, bx_N, by_N, bz_N, parm_N, selected_N, range_N, element, undo, view_floor, view_mode, traj, model_number;
        public static int M_line_max, M_max, w_er_Inc, past_changed_N, past_changed_element, past_changed_id, past_changed_range_N;

        public static int last_a_ParmID, last_b_ParmID, last_c_ParmID, last_cc_ParmID, last_d_ParmID, last_f_ParmID, last_fl_ParmID, last_fl2_ParmID,
            last_p_ParmID, last_s_ParmID, last_w_ParmID, last_w2_ParmID, last_w3_ParmID;
        public static int last_c_SParmID1, last_c_SParmID2, last_f_SParmID1, last_f_SParmID2;

        public static double module, past_changed_value;
        public static double last_c_b, last_c_h, last_cc_b, last_cc_h, last_f_b, last_f_h, last_s_b, last_s_h, last_m_g, last_o_b, last_o_h;
        public static double GL_x_start, GL_y_start, GL_z_start, Max_x, Max_y, Max_z, Min_x, Min_y, Min_z, Center_x, Center_y, Center_z;

        // Nodes
        public static double[] x = new double[NN], y = new double[NN], z = new double[NN], x0 = new double[NN], y0 = new double[NN], z0 = new double[NN];
        public static double[] mg = new double[NN], b = new double[NN], h = new double[NN], e_gap = new double[NN];
        public static double[] fx = new double[NN], fy = new double[NN], fz = new double[NN];
        public static double[] Gx = new double[NF], Gy = new double[NF], w_floor = new double[NF], w_weight = new double[NF];
        public static double[] GL_x = new double[NN], GL_y = new double[NN], GL_z = new double[NN];
        public static double[,] t_z = new double[NN, 1];

        // Springs
        public static int[] S_i = new int[NS], S_j = new int[NS], typ = new int[NS], ParmID = new int[NS], p1 = new int[NS], p2 = new int[NS];
        public static int[] br = new int[NS], br1 = new int[NS], br2 = new int[NS], SprInc_models = new int[NF];
        public static double[] s_gap = new double[NS], lx0 = new double[NS], mx0 = new double[NS], nx0 = new double[NS];
        public static double[] ly0 = new double[NS], my0 = new double[NS], ny0 = new double[NS], lz0 = new double[NS], mz0 = new double[NS], nz0 = new double[NS];
        public static double[] my1 = new double[NS], my2 = new double[NS], mz1 = new double[NS], mz2 = new double[NS];
        public static double[] px1 = new double[NS], py1 = new double[NS], pz1 = new double[NS], en = new double[NS], un = new double[NS];
        public static double[] pf_y1 = new double[NS], pf_y2 = new double[NS], pf_z1 = new double[NS], pf_z2 = new double[NS];
        public static double[] mf_y1 = new double[NS], mf_y2 = new double[NS], mf_z1 = new double[NS], mf_z2 = new double[NS];

        // Model elements
        public static double[] f_x1 = new double[NE], f_y1 = new double[NE], f_z1 = new double[NE], f_x2 = new double[NE], f_y2 = new double[NE], f_z2 = new double[NE];
        public static double[] w_x1 = new double[NE], w_y1 = new double[NE], w_z1 = new double[NE], w_x2 = new double[NE], w_y2 = new double[NE], w_z2 = new double[NE];
        public static double[] w2_x1 = new double[NE], w2_y1 = new double[NE], w2_z1 = new double[NE], w2_x2 = new double[NE], w2_y2 = new double[NE], w2_z2 = new double[NE];
        public static double[] w3_x1 = new double[NE], w3_y1 = new double[NE], w3_z1 = new double[NE], w3_x2 = new double[NE], w3_y2 = new double[NE], w3_z2 = new double[NE];
        public static double[] b_x1 = new double[NE], b_y1 = new double[NE], b_z1 = new double[NE], b_x2 = new double[NE], b_y2 = new double[NE], b_z2 = new double[NE];
        public static double[] d_x1 = new double[NE], d_y1 = new double[NE], d_z1 = new double[NE], d_x2 = new double[NE], d_y2 = new double[NE], d_z2 = new double[NE];
        public static double[] p_x1 = new double[NE], p_y1 = new double[NE], p_z1 = new double[NE], p_x2 = new double[NE], p_y2 = new double[NE], p_z2 = new double[NE];
        public static double[] o_x1 = new double[NE], o_y1 = new double[NE], o_z1 = new double[NE], o_x2 = new double[NE], o_y2 = new double[NE], o_z2 = new double[NE];
        public static double[] m_x1 = new double[NE], m_y1 = new double[NE], m_z1 = new double[NE], m_x2 = new double[NE], m_y2 = new double[NE], m_z2 = new double[NE];
        public static double[] c_x1 = new double[NE], c_y1 = new double[NE], c_z1 = new double[NE], c_x2 = new double[NE], c_y2 = new double[NE], c_z2 = new double[NE];
        public static double[] a_x1 = new double[NE], a_y1 = new double[NE], a_z1 = new double[NE], a_x2 = new double[NE], a_y2 = new double[NE], a_z2 = new double[NE];
        public static int[] f_ele = new int[NE], f_e1 = new int[NE], f_e2 = new int[NE], f_ParmID = new int[NE];
        public static int[] f_SParmID1 = new int[NE], f_SParmID1b = new int[NE], f_SParmID2 = new int[NE], f_SParmID2b = new int[NE];
        public static int[] w_ParmID = new int[NE], w_diag = new int[NE], w2_ParmID = new int[NE], w2_diag = new int[NE], w3_ParmID = new int[NE];
        public static int[] b_ParmID = new int[NE], d_ParmID = new int[NE], p_ParmID = new int[NE], c_ParmID = new int[NE], c_type = new int[NE];
        public static int[] m_type = new int[NE], a_ParmID = new int[NE], a_e1 = new int[NE], a_e2 = new int[NE];
        public static double[] f_b = new double[NE], f_h = new double[NE], f_r1 = new double[NE], f_r2 = new double[NE];
        public static double[] w_r = new double[NE], w_zm = new double[NE], w2_r = new double[NE], w2_zm = new double[NE], w3_r = new double[NE];
        public static double[] b_r = new double[NE], p_r = new double[NE], m_g = new double[NE], c_b = new double[NE], c_h = new double[NE];
        public static double[] bx = new double[NE], by = new double[NE], bz = new double[NE];
        public static bool[] w_exist = new bool[NE], m_exist = new bool[NE];
        public static int[,] T_ParmID = new int[NE, 5], S_ParmID = new int[NE, 5];

        // Parameters
        public static int[] parm_id = new int[NP], parm_type = new int[NP], parm_hN = new int[NP];
        public static bool[] parm_use = new bool[NP];
        public static string[] parm_name = new string[NP], parm_value = new string[NP];
        public static int[,] parm_hid = new int[NP, 21];

        // Selection and undo
        public static int[] range = new int[NE], past_changed_range = new int[NE], past_changed_range_id = new int[NE];

        // Roofs
        public static int[] roof_number = new int[1001];
        public static float[,] roof_x = new float[1001, 101], roof_y = new float[1001, 101], roof_z = new float[1001, 101];
        public static int[,] roof_EleID = new int[1001, 101];

        // Measurement and wall marks
        public static double[] M_x = new double[NE], M_y = new double[NE], M_z = new double[NE], M_x0 = new double[NE], M_y0 = new double[NE], M_z0 = new double[NE];
        public static int[] M_line1 = new int[NE], M_line2 = new int[NE];
        public static double[] w_er_x1 = new double[NE], w_er_y1 = new double[NE], w_er_z1 = new double[NE], w_er_x2 = new double[NE], w_er_y2 = new double[NE], w_er_z2 = new double[NE];

        internal model_view model_view1 = new model_view();
        internal dialog1 dialog = new dialog1();

        public mw(string[] args)
        {
        }

        // Selects element n of the kind `element` (the codes dialog1 reads), added to the range
        // when add is true, and shows it in the property dialog.
        internal void select(int element, int n, bool add)
        {
        }

        public void model_show()
        {
        }

        public void Undo()
        {
        }

        public static void wall_capacity(int mode)
        {
        }
    }
}
