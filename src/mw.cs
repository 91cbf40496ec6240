/*
 * Builds and runs the main window of a structural model viewer, keeping every model element, node,
 * spring and parameter in public static arrays that other windows and the input code read and
 * write directly. Loading goes through open, which fills the element arrays via input.edit and
 * then calls model_show. model_show turns elements into nodes and springs, spreads storey weights
 * onto nodes and sets the drawing bounds. A click on the 3D view picks the nearest element
 * midpoint (or, in roof mode, the nearest node) and hands it to select, which fills the property
 * dialog; Undo restores one recorded change and rebuilds through model_show. Indices in all these
 * arrays start at 1, with slot 0 left unused.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace wallstat1
{
    // The main window: holds the model and the analysis model in static arrays that every other
    // file reads and writes, the menu, and the 3D view.
    public partial class mw : Form
    {
        /// <summary>
        /// Each size is one more than the usable count because every loop indexes from 1, so NE =
        /// 10001 leaves slots 1 to 10000 for each element kind.
        /// </summary>
        const int NE = 10001;    // elements of each kind
        const int NN = 50001;    // nodes
        const int NS = 100001;   // springs
        const int NP = 10001;    // parameters (ids)
        const int NF = 101;      // storeys

        public enum E_TYPE { KABE_B = 6, SB = 7, SC = 70 }
        public enum J_Type { KHC = 2, CPOST_S = 20, CPOST_UK = 30 }

        /// <summary>
        /// One result window serves the whole program; its close button only hides it, so this
        /// instance is reused.
        /// </summary>
        public static result result = new result();

        /// <summary>
        /// The wave fields stay empty unless command-line arguments supply them.
        /// </summary>
        public static string title = "", AUTO_filename = "", WAVE_name = "", WAVE_time = "", WAVE_direction = "";
        public static bool ufo, mouse_range;

        /// <summary>
        /// EleInc counts nodes (the x, y, z arrays) and SprInc counts springs; the other *_Inc
        /// fields count the entries of each element kind, all numbered from 1.
        /// </summary>
        public static int EleInc, SprInc, floor_number, f_Inc, w_Inc, w2_Inc, w3_Inc, b_Inc, d_Inc, p_Inc, o_Inc, m_Inc, c_Inc, a_Inc;
        /// <summary>
        /// r_Inc starts at 1 and is the roof number given to new roof points; the 新しい屋根 menu item
        /// raises it.
        /// </summary>
        public static int r_Inc = 1, roof_N, bx_N, by_N, bz_N, parm_N, selected_N, range_N, element, undo, view_floor, view_mode, traj, model_number;
        public static int M_line_max, M_max, w_er_Inc, past_changed_N, past_changed_element, past_changed_id, past_changed_range_N;

        public static int last_a_ParmID, last_b_ParmID, last_c_ParmID, last_cc_ParmID, last_d_ParmID, last_f_ParmID, last_fl_ParmID, last_fl2_ParmID,
            last_p_ParmID, last_s_ParmID, last_w_ParmID, last_w2_ParmID, last_w3_ParmID;
        public static int last_c_SParmID1, last_c_SParmID2, last_f_SParmID1, last_f_SParmID2;

        public static double module, past_changed_value;
        public static double last_c_b = 0.105, last_c_h = 0.105, last_cc_b = 0.105, last_cc_h = 0.105, last_f_b = 0.105, last_f_h = 0.24, last_s_b = 0.105, last_s_h = 0.24, last_m_g, last_o_b, last_o_h;
        public static double GL_x_start, GL_y_start, GL_z_start, Max_x, Max_y, Max_z, Min_x, Min_y, Min_z, Center_x, Center_y, Center_z;

        // Nodes
        public static double[] x = new double[NN], y = new double[NN], z = new double[NN], x0 = new double[NN], y0 = new double[NN], z0 = new double[NN];
        /// <summary>
        /// model_show fills mg as each node's mass; b and h are set only on the extra start nodes
        /// model_show makes for frames, and are 0 elsewhere.
        /// </summary>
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

        /// <summary>
        /// Internal so the result window can repaint this view through its owner.
        /// </summary>
        internal model_view model_view1 = new model_view();
        internal dialog1 dialog = new dialog1();
        /// <summary>
        /// open rebuilds this menu with one entry per storey from 0 to floor_number.
        /// </summary>
        ToolStripMenuItem floor_menu = new ToolStripMenuItem("階");
        /// <summary>
        /// While checked, clicks on the view add roof points instead of selecting elements.
        /// </summary>
        ToolStripMenuItem roof_menu = new ToolStripMenuItem("屋根入力");

        /// <summary>
        /// Lays out the view and menus and keeps dialog and result alive across user closes. When
        /// given command-line arguments, it opens the model and stores the wave settings in the
        /// static fields.
        /// </summary>
        public mw(string[] args)
        {
            Text = "木造住宅 構造解析";
            Width = 1000;
            Height = 750;
            model_view1.Dock = DockStyle.Fill;
            model_view1.MouseClick += model_view1_MouseClick;
            Controls.Add(model_view1);

            MenuStrip menu = new MenuStrip();
            ToolStripMenuItem file = new ToolStripMenuItem("ファイル");
            file.DropDownItems.Add("開く...", null, (s, e) => open_dialog());
            file.DropDownItems.Add("終了", null, (s, e) => Close());
            ToolStripMenuItem edit = new ToolStripMenuItem("編集");
            ToolStripMenuItem undo_item = new ToolStripMenuItem("元に戻す", null, (s, e) => Undo());
            undo_item.ShortcutKeys = Keys.Control | Keys.Z;
            edit.DropDownItems.Add(undo_item);
            // Runs input.auto_floor and then model_show so that its result becomes springs and is
            // drawn at once.
            edit.DropDownItems.Add("床自動配置", null, (s, e) => { input.auto_floor(); model_show(); });
            roof_menu.CheckOnClick = true;
            edit.DropDownItems.Add(roof_menu);
            // Roof points clicked after this carry the new r_Inc and so start a separate roof.
            edit.DropDownItems.Add("新しい屋根", null, (s, e) => r_Inc = r_Inc + 1);
            ToolStripMenuItem show = new ToolStripMenuItem("表示");
            // Every public bool field of on_off1 becomes a checkable item named after the field.
            // GetValue and SetValue take null because the fields are static, and the view is
            // repainted on each toggle.
            foreach (System.Reflection.FieldInfo f in typeof(on_off1).GetFields())
            {
                if (f.FieldType != typeof(bool)) continue;
                ToolStripMenuItem item = new ToolStripMenuItem(f.Name);
                item.CheckOnClick = true;
                item.Checked = (bool)f.GetValue(null);
                // foreach gives each iteration its own f and item, so each handler writes back to
                // its own field.
                item.CheckedChanged += (s, e) => { f.SetValue(null, item.Checked); model_view1.Invalidate(); };
                show.DropDownItems.Add(item);
            }
            // A new calc window, owned by this form, is created on every click.
            ToolStripMenuItem calc_item = new ToolStripMenuItem("計算...", null, (s, e) => new calc { Owner = this }.Show());
            ToolStripMenuItem result_item = new ToolStripMenuItem("結果", null, (s, e) => { result.Show(); result.BringToFront(); });
            menu.Items.AddRange(new ToolStripItem[] { file, edit, floor_menu, show, calc_item, result_item });
            Controls.Add(menu);
            MainMenuStrip = menu;

            dialog.Owner = this;
            // Only a close by the user is cancelled and turned into Hide, so the dialog keeps its
            // state and can be shown again; closes for other reasons, such as the application
            // ending, go through.
            dialog.FormClosing += (s, e) => { if (e.CloseReason == CloseReason.UserClosing) { e.Cancel = true; dialog.Hide(); } };
            result.Owner = this;
            result.FormClosing += (s, e) => { if (e.CloseReason == CloseReason.UserClosing) { e.Cancel = true; result.Hide(); } };

            // studio.exe [model [wave name [end time [X|Y]]]]
            if (args.Length > 0)
            {
                // Argument 0 is loaded at once and kept as AUTO_filename; arguments 1 to 3 are
                // stored only when present, otherwise the empty defaults stay.
                open(args[0]);
                AUTO_filename = args[0];
                if (args.Length > 1) WAVE_name = args[1];
                if (args.Length > 2) WAVE_time = args[2];
                if (args.Length > 3) WAVE_direction = args[3];
                // With a wave name given, calc opens when the form first appears rather than
                // during construction.
                if (WAVE_name != "") Shown += (s, e) => new calc { Owner = this }.Show();
            }
        }

        void open_dialog()
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "モデルファイル (*.*)|*.*";
            // Only an OK result loads the chosen file; cancelling leaves the current model in
            // place.
            if (ofd.ShowDialog() == DialogResult.OK) open(ofd.FileName);
        }

        // Reads a model file, names the run after it, hands it to the solver as test.mod and shows it.
        internal void open(string path)
        {
            input.edit(path);
            title = Path.GetFileNameWithoutExtension(path);
            string mod = Path.Combine(Application.StartupPath, "test.mod");
            // File.Copy throws when source and destination are the same file, so the copy is
            // skipped when the model already is test.mod; otherwise any existing test.mod is
            // overwritten.
            if (Path.GetFullPath(path) != Path.GetFullPath(mod)) File.Copy(path, mod, true);
            view_floor = 0;
            floor_menu.DropDownItems.Clear();
            // There is one entry per storey from 0 through floor_number; storey 0 starts checked
            // to match view_floor = 0.
            for (int k = 0; k <= floor_number; k++)
            {
                // n copies k because a for-loop variable is shared by all lambdas, which would all
                // see its final value, floor_number + 1.
                int n = k;
                ToolStripMenuItem item = new ToolStripMenuItem(k.ToString() + "階", null, (s, e) =>
                {
                    view_floor = n;
                    // The sender s is the clicked item, so only that item stays checked.
                    foreach (ToolStripMenuItem other in floor_menu.DropDownItems) other.Checked = other == s;
                });
                item.Checked = k == 0;
                floor_menu.DropDownItems.Add(item);
            }
            // With undo cleared, Undo does nothing until a new change is recorded; clearing the
            // selection drops indices that belonged to the previous model.
            undo = selected_N = range_N = 0;
            dialog.Hide();
            model_show();
        }

        // The node at (px, py, pz), added when no node lies within 0.001 or when own.
        static int node(double px, double py, double pz, bool own = false)
        {
            // This is a linear search of every existing node by its initial position, where each
            // axis must lie within 0.001, so node(1.0005, 0, 0) returns a node at (1, 0, 0). With
            // own, the loop is skipped and a new node is always made.
            for (int i = 1; i <= EleInc && !own; i++)
            {
                if (Math.Abs(x0[i] - px) < 0.001 && Math.Abs(y0[i] - py) < 0.001 && Math.Abs(z0[i] - pz) < 0.001) return i;
            }
            // A new node starts with equal current and initial positions and with no mass or
            // section.
            EleInc = EleInc + 1;
            x[EleInc] = x0[EleInc] = px;
            y[EleInc] = y0[EleInc] = py;
            z[EleInc] = z0[EleInc] = pz;
            mg[EleInc] = 0;
            b[EleInc] = 0;
            h[EleInc] = 0;
            return EleInc;
        }

        /// <summary>
        /// Appends spring SprInc + 1 between nodes i and j. Only S_i, S_j, typ and ParmID are
        /// written; other spring arrays keep whatever they held.
        /// </summary>
        static void spring(int i, int j, int type, int id)
        {
            SprInc = SprInc + 1;
            S_i[SprInc] = i;
            S_j[SprInc] = j;
            typ[SprInc] = type;
            ParmID[SprInc] = id;
        }

        // A panel becomes two crossed springs: corners S_i[k], S_i[k+1], S_j[k], S_j[k+1].
        static void panel(double x1, double y1, double z1, double x2, double y2, double z2, int id)
        {
            // A panel whose ends differ in height crosses between bottom and top corners. For
            // example, a wall from (0, 0, 0) to (0.91, 0, 2.7) gives (0, 0, 0)–(0.91, 0, 2.7) and
            // (0.91, 0, 0)–(0, 0, 2.7). The spring type comes from parm_type of the panel's id.
            if (Math.Abs(z2 - z1) > 0.001)
            {
                spring(node(x1, y1, z1), node(x2, y2, z2), parm_type[id], id);
                spring(node(x2, y2, z1), node(x1, y1, z2), parm_type[id], id);
            }
            else
            {
                // A flat panel crosses in plan instead, swapping x only: (0, 0, h)–(2, 3, h) and
                // (2, 0, h)–(0, 3, h).
                spring(node(x1, y1, z1), node(x2, y2, z2), parm_type[id], id);
                spring(node(x2, y1, z1), node(x1, y2, z2), parm_type[id], id);
            }
        }

        // Builds the nodes and springs that model_view draws from the element arrays, then repaints.
        public void model_show()
        {
            int i, k;
            // Counts restart at zero, so every call rebuilds nodes and springs wholly from the
            // element arrays; S_i, S_j and typ are cleared so no entry from an earlier, larger
            // model remains past the new count.
            EleInc = 0;
            SprInc = 0;
            Array.Clear(S_i, 0, S_i.Length);
            Array.Clear(S_j, 0, S_j.Length);
            Array.Clear(typ, 0, typ.Length);
            // Frames go first so that frame i is spring i; the loop near the end relies on this
            // when it replaces S_i[i].
            for (i = 1; i <= f_Inc; i++)
            {
                spring(node(f_x1[i], f_y1[i], f_z1[i]), node(f_x2[i], f_y2[i], f_z2[i]), 1, f_ParmID[i]);
            }
            for (i = 1; i <= w_Inc; i++) panel(w_x1[i], w_y1[i], w_z1[i], w_x2[i], w_y2[i], w_z2[i], w_ParmID[i]);
            for (i = 1; i <= w2_Inc; i++) panel(w2_x1[i], w2_y1[i], w2_z1[i], w2_x2[i], w2_y2[i], w2_z2[i], w2_ParmID[i]);
            for (i = 1; i <= w3_Inc; i++) panel(w3_x1[i], w3_y1[i], w3_z1[i], w3_x2[i], w3_y2[i], w3_z2[i], w3_ParmID[i]);
            for (i = 1; i <= p_Inc; i++) panel(p_x1[i], p_y1[i], p_z1[i], p_x2[i], p_y2[i], p_z2[i], p_ParmID[i]);
            // Brace end nodes are made now so they share in the storey weights below, while the
            // brace springs are appended only after the damper step.
            int[] bi = new int[b_Inc + 1], bj = new int[b_Inc + 1];
            for (i = 1; i <= b_Inc; i++)
            {
                bi[i] = node(b_x1[i], b_y1[i], b_z1[i]);
                bj[i] = node(b_x2[i], b_y2[i], b_z2[i]);
            }
            // Each storey's w_weight, for storeys 0 through floor_number, is split evenly over the
            // nodes within 0.01 of its level: 100 over 4 nodes gives 25 each. When no node lies on
            // a level, n stays 0 and the second loop assigns nothing, so no division takes place.
            for (k = 0; k <= floor_number; k++)
            {
                int n = 0;
                for (i = 1; i <= EleInc; i++) if (Math.Abs(z[i] - w_floor[k]) < 0.01) n++;
                for (i = 1; i <= EleInc; i++) if (Math.Abs(z[i] - w_floor[k]) < 0.01) mg[i] = w_weight[k] / n;
            }
            if (d_Inc > 0)
            {
                // Each damper element is written to damper.csv beside the executable as one CSV
                // line holding both end points and its parameter id, in the system default
                // encoding.
                string damper_file = Path.Combine(Application.StartupPath, "damper.csv");
                StreamWriter sw = new StreamWriter(damper_file, false, System.Text.Encoding.Default);
                for (i = 1; i <= d_Inc; i++)
                {
                    sw.WriteLine(d_x1[i] + "," + d_y1[i] + "," + d_z1[i] + "," + d_x2[i] + "," + d_y2[i] + "," + d_z2[i] + "," + d_ParmID[i]);
                }
                sw.Close();
                // d_Inc is zeroed before input.damper reads the file back.
                d_Inc = 0;
                input.damper(damper_file);
            }
            for (i = 1; i <= b_Inc; i++) spring(bi[i], bj[i], parm_type[b_ParmID[i]], b_ParmID[i]);
            // Each frame (spring i) is drawn from a start node of its own, without mass, that
            // holds its section.
            for (i = 1; i <= f_Inc; i++)
            {
                // own forces a new node even where one already exists, so the frame's section in b
                // and h does not land on a node shared with other springs.
                S_i[i] = node(f_x1[i], f_y1[i], f_z1[i], true);
                b[S_i[i]] = f_b[i];
                h[S_i[i]] = f_h[i];
            }

            // The ±1e9 seeds are replaced by the first node; with no nodes they stay as they are.
            Max_x = Max_y = Max_z = -1e9;
            Min_x = Min_y = Min_z = 1e9;
            for (i = 1; i <= EleInc; i++)
            {
                Max_x = Math.Max(Max_x, x[i]); Min_x = Math.Min(Min_x, x[i]);
                Max_y = Math.Max(Max_y, y[i]); Min_y = Math.Min(Min_y, y[i]);
                Max_z = Math.Max(Max_z, z[i]); Min_z = Math.Min(Min_z, z[i]);
            }
            model_number = 1;
            traj = 0;
            model_view1.initial = 1;
            model_view1.Invalidate();
        }

        // Puts back what dialog1 recorded for the last change.
        public void Undo()
        {
            // Only an undo state of 3 is acted on. After one restore undo becomes 0, so a second
            // Ctrl+Z does nothing until another change is recorded.
            if (undo != 3) return;
            switch (past_changed_element)
            {
                case 31: f_b[past_changed_N] = past_changed_value; break;
                case 32: f_h[past_changed_N] = past_changed_value; break;
                // select shows these two heights relative to the viewed floor level, so
                // w_floor[view_floor] is added back to give the stored absolute height.
                case 314: o_z2[past_changed_N] = past_changed_value + w_floor[view_floor]; break;
                case 324: o_z1[past_changed_N] = past_changed_value + w_floor[view_floor]; break;
                // Both codes restore m_g, just as select shows m_g in both boxes for code 15.
                case 315:
                case 325: m_g[past_changed_N] = past_changed_value; break;
                default:
                    // Any other code is looked up as a parameter-id array; a code with no array is
                    // ignored.
                    int[] ids = id_array(past_changed_element);
                    if (ids == null) break;
                    // A positive past_changed_N restores one element. Zero means a range change,
                    // whose indices and old ids sit in paired arrays from 1 to
                    // past_changed_range_N.
                    if (past_changed_N > 0) ids[past_changed_N] = past_changed_id;
                    else for (int i = 1; i <= past_changed_range_N; i++) ids[past_changed_range[i]] = past_changed_range_id[i];
                    break;
            }
            undo = 0;
            // Rebuilding carries the restored values into the nodes and springs.
            model_show();
        }

        /// <summary>
        /// Maps a kind code to its parameter-id array. Paired codes such as 1 and 2, 3 and 4, or 6
        /// and 11 share one array because select splits one element kind into two codes. 21 and 22
        /// give f_SParmID1 and f_SParmID2, and an unknown code gives null.
        /// </summary>
        static int[] id_array(int kind)
        {
            switch (kind)
            {
                case 1: case 2: return f_ParmID;
                case 3: case 4: return w_ParmID;
                case 5: return b_ParmID;
                case 6: case 11: return w2_ParmID;
                case 8: return d_ParmID;
                case 9: return p_ParmID;
                case 10: return w3_ParmID;
                case 12: return a_ParmID;
                case 21: return f_SParmID1;
                case 22: return f_SParmID2;
            }
            return null;
        }

        // The mg-weighted centre of each storey.
        public static void wall_capacity(int mode)
        {
            // Storey 0 is skipped, and a node counts when its current z lies within 0.01 of the
            // level. Masses 10 at x = 0 and 30 at x = 4 give Gx = (0 + 120) / 40 = 3.
            for (int k = 1; k <= floor_number; k++)
            {
                double m = 0, mx = 0, my = 0;
                for (int i = 1; i <= EleInc; i++)
                {
                    if (Math.Abs(z[i] - w_floor[k]) < 0.01)
                    {
                        m = m + mg[i];
                        mx = mx + mg[i] * x[i];
                        my = my + mg[i] * y[i];
                    }
                }
                Gx[k] = mx / m;
                Gy[k] = my / m;
            }
        }

        // The element kinds a click can pick: code, label, count and end points.
        static object[][] kinds()
        {
            // The table is rebuilt on every call, so each count is read at that moment, while the
            // coordinate arrays are the live ones. Codes 2, 4 and 11 are absent because select
            // derives them from 1, 3 and 6.
            return new object[][] {
                new object[] { 1, "柱", f_Inc, f_x1, f_y1, f_z1, f_x2, f_y2, f_z2 },
                new object[] { 3, "壁", w_Inc, w_x1, w_y1, w_z1, w_x2, w_y2, w_z2 },
                new object[] { 5, "筋かい", b_Inc, b_x1, b_y1, b_z1, b_x2, b_y2, b_z2 },
                new object[] { 6, "壁2", w2_Inc, w2_x1, w2_y1, w2_z1, w2_x2, w2_y2, w2_z2 },
                new object[] { 8, "制振壁", d_Inc, d_x1, d_y1, d_z1, d_x2, d_y2, d_z2 },
                new object[] { 9, "床構面", p_Inc, p_x1, p_y1, p_z1, p_x2, p_y2, p_z2 },
                new object[] { 10, "壁3", w3_Inc, w3_x1, w3_y1, w3_z1, w3_x2, w3_y2, w3_z2 },
                new object[] { 12, "任意バネ", a_Inc, a_x1, a_y1, a_z1, a_x2, a_y2, a_z2 },
                new object[] { 13, "CLT", c_Inc, c_x1, c_y1, c_z1, c_x2, c_y2, c_z2 },
                new object[] { 14, "開口", o_Inc, o_x1, o_y1, o_z1, o_x2, o_y2, o_z2 },
                new object[] { 15, "重量エリア", m_Inc, m_x1, m_y1, m_z1, m_x2, m_y2, m_z2 },
            };
        }

        void model_view1_MouseClick(object sender, MouseEventArgs e)
        {
            // Squared screen distances are compared; they rank points the same as true distances
            // without a square root.
            double best = double.MaxValue;
            int code = 0, n = 0;
            // In roof mode the nearest node, however far, becomes a new point of roof r_Inc in
            // dialog._points, and no element is selected.
            if (roof_menu.Checked)
            {
                for (int i = 1; i <= EleInc; i++)
                {
                    System.Drawing.PointF p = model_view1.to_screen(x[i], y[i], z[i]);
                    double d2 = (p.X - e.X) * (p.X - e.X) + (p.Y - e.Y) * (p.Y - e.Y);
                    if (d2 < best) { best = d2; n = i; }
                }
                if (n > 0) dialog._points.Add(new Item { Inc = r_Inc, Point = new OpenTK.Vector3d(x[n], y[n], z[n]), exist = true });
                return;
            }
            foreach (object[] k in kinds())
            {
                // Columns 3 to 8 of the row are the end-point arrays, and each element is judged
                // by the screen position of its 3D midpoint.
                double[][] c = { (double[])k[3], (double[])k[4], (double[])k[5], (double[])k[6], (double[])k[7], (double[])k[8] };
                for (int i = 1; i <= (int)k[2]; i++)
                {
                    System.Drawing.PointF p = model_view1.to_screen((c[0][i] + c[3][i]) / 2, (c[1][i] + c[4][i]) / 2, (c[2][i] + c[5][i]) / 2);
                    double d2 = (p.X - e.X) * (p.X - e.X) + (p.Y - e.Y) * (p.Y - e.Y);
                    // Strict < keeps the earliest kind and index on a tie.
                    if (d2 < best) { best = d2; code = (int)k[0]; n = i; }
                }
            }
            // n stays 0 only when no element of any kind exists; holding Ctrl extends the
            // selection instead of replacing it.
            if (n > 0) select(code, n, (ModifierKeys & Keys.Control) == Keys.Control);
        }

        // Selects element n of the kind `element` (the codes dialog1 reads), added to the range
        // when add is true, and shows it in the property dialog.
        internal void select(int code, int n, bool add)
        {
            // The boxes are filled with nothing selected, so their handlers change no element
            // and no undo record.
            int kept = range_N, u = undo;
            // kept and u save the range count and undo state before the selection is cleared; undo
            // is put back once the boxes are filled.
            selected_N = 0;
            range_N = 0;
            // The derived codes 2, 4 and 11 are mapped back to their base kind to find the row,
            // then derived again from the element itself, so the caller's code only chooses the
            // kind.
            int kind = code == 2 ? 1 : code == 4 ? 3 : code == 11 ? 6 : code;
            object[] k = Array.Find(kinds(), a => (int)a[0] == kind);
            code = kind;
            double[] x1 = (double[])k[3], y1 = (double[])k[4], z1 = (double[])k[5], x2 = (double[])k[6], y2 = (double[])k[7], z2 = (double[])k[8];
            bool flat = Math.Abs(z2[n] - z1[n]) < 0.001;
            string label = (string)k[1];
            // A frame whose f_ele is 2 becomes code 2 under the 横架材 label; walls whose two ends
            // lie within 0.001 in height count as floors, codes 4 and 11.
            if (code == 1 && f_ele[n] == 2) { code = 2; label = "横架材"; }
            if (code == 3 && flat) { code = 4; label = "床"; }
            if (code == 6 && flat) { code = 11; label = "床2"; }
            element = code;

            dialog.Show();
            dialog.name.Text = label;
            dialog.j1_x.Text = x1[n].ToString();
            dialog.j1_y.Text = y1[n].ToString();
            dialog.j1_z.Text = z1[n].ToString();
            dialog.j2_x.Text = x2[n].ToString();
            dialog.j2_y.Text = y2[n].ToString();
            // 床, 床2: 2端 Z is the top of the slope.
            double[] zm = code == 4 ? w_zm : code == 11 ? w2_zm : null;
            // For floors the box shows z1 + zm rather than z2, so z1 = 3 and zm = 0.3 reads 3.3.
            dialog.j2_z.Text = (zm == null ? z2[n] : z1[n] + zm[n]).ToString();
            // Direction index 0 is shown for a diag value of 3 and index 1 for any other; the
            // control appears only when zm is non-zero.
            if (zm != null) dialog.direction.SelectedIndex = (code == 4 ? w_diag : w2_diag)[n] == 3 ? 0 : 1;
            dialog.label3.Visible = dialog.direction.Visible = zm != null && zm[n] != 0;
            bool frame = code == 1 || code == 2;
            // Frames show their section, and code 14 shows o_z2 and o_z1 relative to the viewed
            // floor, which Undo reverses. Code 15 shows m_g in both boxes, and other codes leave
            // the boxes blank.
            dialog.b.Text = frame ? f_b[n].ToString() : code == 14 ? (o_z2[n] - w_floor[view_floor]).ToString() : code == 15 ? m_g[n].ToString() : "";
            dialog.h.Text = frame ? f_h[n].ToString() : code == 14 ? (o_z1[n] - w_floor[view_floor]).ToString() : code == 15 ? m_g[n].ToString() : "";
            if (frame)
            {
                dialog.e1_1.Checked = f_e1[n] == 1;
                dialog.e2_1.Checked = f_e2[n] == 1;
            }
            // The ratio box takes its array by code; kinds without one show blank.
            double[] r = code == 3 || code == 4 ? w_r : code == 6 || code == 11 ? w2_r : code == 10 ? w3_r : code == 5 ? b_r : code == 9 ? p_r : null;
            dialog.ratio.Text = r == null ? "" : r[n].ToString();
            undo = u;
            if (add)
            {
                // Adding appends n after the kept range: with two items already chosen, a
                // Ctrl-click makes range_N 3 and range[3] = n. range holds indices only, not the
                // kind.
                range_N = kept + 1;
                range[range_N] = n;
                mouse_range = true;
            }
            else
            {
                // A plain click leaves the range empty and makes n the single selection.
                mouse_range = false;
                selected_N = n;
            }
            dialog.j1_label.Text = "";
            dialog.j1_label.Text = code == 1 ? "柱脚接合部" : code == 2 ? "1端接合部" : "";
            dialog.namec.Text = "";
            if (code == 13) dialog.namec.Text = "CLT";
            dialog.label6.Text = "aaa";
            dialog.label6.Text = "";
        }
    }
}
