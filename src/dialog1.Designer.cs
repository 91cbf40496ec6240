namespace wallstat1 {
    using System;
    using System.Windows.Forms;

    public partial class dialog1 : System.Windows.Forms.Form {
        public static bool direction_change = false;

        private System.ComponentModel.IContainer components = null;
        internal Label name, j1_label, label6, namec;
        Label j2_label, label1, label3, ratio_label, ratio_j_label;
        internal CheckBox e1_1, e2_1;
        CheckBox cc;
        internal TextBox b, h, j1_x, j1_y, j1_z, j2_x, j2_y, j2_z, ratio;
        TextBox ratio_j1, ratio_j2, textBox2;
        ComboBox direction, comboBox2;
        DataGridView dataGridView1, dataGridView2, dataGridView3, dataGridView1c;
        TabControl tabControl1, tabControl2;
        PictureBox pictureBox1, pictureBox2, pictureBox3;
        internal System.Collections.Generic.List<Item> _points = new System.Collections.Generic.List<Item>();
        System.Drawing.Image s_t, s_c, s_s;

        public dialog1() {
            InitializeComponent();
        }

        void InitializeComponent() {
        }

        void list_update() {
        }

        private void b_TextChanged(object sender, EventArgs e) {
            // 部材 b スペース && 0.001 < B < 5
            if (b.Text != "" && double.Parse(b.Text) > 0.001 && double.Parse(b.Text) < 5
                // 接合部 b スペース && 0 <= B < 10
                || b.Text != "" && double.Parse(b.Text) >= 0 && double.Parse(b.Text) < 10 && mw.element == 14
                // スラブ b スペース && 0 <= B < 500
                || b.Text != "" && double.Parse(b.Text) >= 0 && double.Parse(b.Text) < 500 && mw.element == 15) {
                mw.undo = 3;

                if (mw.selected_N > 0) {
                    switch (mw.element) {
                    case 1:
                    case 2://柱、横架材
                        mw.past_changed_value = mw.f_b[mw.selected_N];
                        mw.f_b[mw.selected_N] = double.Parse(b.Text);
                        mw.past_changed_N = mw.selected_N;
                        mw.past_changed_element = 31; // 31=b
                        break;
                    case 14: // 外周接合
                        mw.past_changed_value = mw.o_z2[mw.selected_N] - mw.w_floor[mw.view_floor];
                        mw.o_z2[mw.selected_N] = double.Parse(b.Text) + mw.w_floor[mw.view_floor];
                        mw.past_changed_N = mw.selected_N;
                        mw.past_changed_element = 314;
                        mw.last_o_b = double.Parse(b.Text);
                        break;
                    case 15: // スラブ
                        mw.past_changed_value = mw.m_g[mw.selected_N];
                        mw.m_g[mw.selected_N] = double.Parse(b.Text);
                        mw.past_changed_N = mw.selected_N;
                        mw.last_m_g = mw.m_g[mw.selected_N];
                        mw.past_changed_element = 315;
                        break;
                    }
                }
                if (mw.range_N > 0) {
                    for (int i = 1; i <= mw.range_N; i++) {
                        switch (mw.element) {
                        case 1:
                        case 2:
                            mw.past_changed_value = mw.f_b[mw.range[i]];
                            mw.f_b[mw.range[i]] = double.Parse(b.Text);
                            mw.past_changed_N = mw.range[i];
                            mw.past_changed_element = 31;
                            break;
                        case 14: // 外周接合
                            mw.past_changed_value = mw.o_z2[mw.range[i]] - mw.w_floor[mw.view_floor];
                            mw.o_z2[mw.range[i]] = double.Parse(b.Text) + mw.w_floor[mw.view_floor];
                            mw.past_changed_N = mw.range[i];
                            mw.past_changed_element = 314;
                            mw.last_o_b = double.Parse(b.Text);
                            break;
                        case 15: // スラブ
                            mw.past_changed_value = mw.m_g[mw.range[i]];
                            mw.m_g[mw.range[i]] = double.Parse(b.Text);
                            mw.past_changed_N = mw.range[i];
                            mw.past_changed_element = 315;
                            mw.last_m_g = mw.m_g[mw.range[i]];
                            break;
                        }
                    }
                }

                switch (j1_label.Text) {
                case "柱脚接合部":
                    if (cc.Checked) {
                        mw.last_cc_b = double.Parse(b.Text);
                    } else {
                        mw.last_c_b = double.Parse(b.Text);
                    }
                    break;
                case "1端接合部":
                    if (mw.view_floor == 0 && mw.view_mode == 0) {
                        mw.last_s_b = double.Parse(b.Text);
                    } else {
                        mw.last_f_b = double.Parse(b.Text);
                    }
                    break;
                }
            }
            ((mw)this.Owner).model_show();
        }
        private void h_TextChanged(object sender, EventArgs e) {
            // 部材 h スペース && 0.001 < B < 1
            if (h.Text != "" && double.Parse(h.Text) > 0.001 && double.Parse(h.Text) < 1
                // 接合部 h スペース && 0 <= B < 50
                || h.Text != "" && double.Parse(h.Text) >= 0 && double.Parse(h.Text) < 50 && mw.element == 14) {
                mw.undo = 3;
                if (mw.selected_N > 0) {
                    switch (mw.element) {
                    case 1:
                    case 2://柱、横架材
                        mw.past_changed_value = mw.f_h[mw.selected_N];
                        mw.f_h[mw.selected_N] = double.Parse(h.Text);
                        mw.past_changed_N = mw.selected_N;
                        mw.past_changed_element = 32; // 32=h
                        break;
                    case 14: // 外周接合
                        mw.past_changed_value = mw.o_z1[mw.selected_N] - mw.w_floor[mw.view_floor];
                        mw.o_z1[mw.selected_N] = double.Parse(h.Text) + mw.w_floor[mw.view_floor];
                        mw.past_changed_N = mw.selected_N;
                        mw.past_changed_element = 324;
                        mw.last_o_h = double.Parse(h.Text);
                        break;
                    case 15: // スラブ
                        mw.past_changed_value = mw.m_g[mw.selected_N];
                        mw.m_g[mw.selected_N] = double.Parse(h.Text);
                        mw.past_changed_N = mw.selected_N;
                        mw.past_changed_element = 325;
                        mw.last_m_g = double.Parse(h.Text);
                        break;
                    }
                }
                if (mw.range_N > 0) {
                    for (int i = 1; i <= mw.range_N; i++) {
                        switch (mw.element) {
                        case 1:
                        case 2:
                            mw.past_changed_value = mw.f_h[mw.range[i]];
                            mw.f_h[mw.range[i]] = double.Parse(h.Text);
                            mw.past_changed_N = mw.range[i];
                            mw.past_changed_element = 32;
                            break;
                        case 14: // 外周接合
                            mw.past_changed_value = mw.o_z1[mw.range[i]] - mw.w_floor[mw.view_floor];
                            mw.o_z1[mw.range[i]] = double.Parse(h.Text) + mw.w_floor[mw.view_floor];
                            mw.past_changed_N = mw.range[i];
                            mw.past_changed_element = 324;
                            mw.last_o_h = double.Parse(h.Text);
                            break;
                        case 15: // スラブ
                            mw.past_changed_value = mw.m_g[mw.range[i]];
                            mw.m_g[mw.range[i]] = double.Parse(h.Text);
                            mw.past_changed_N = mw.range[i];
                            mw.past_changed_element = 325;
                            mw.last_m_g = double.Parse(h.Text);
                            break;
                        }
                    }
                }

                switch (j1_label.Text) {
                case "柱脚接合部":
                    if (cc.Checked) {
                        mw.last_cc_h = double.Parse(h.Text);
                    } else {
                        mw.last_c_h = double.Parse(h.Text);
                    }
                    break;
                case "1端接合部":
                    if (mw.view_floor == 0 && mw.view_mode == 0) {
                        mw.last_s_h = double.Parse(h.Text);
                    } else {
                        mw.last_f_h = double.Parse(h.Text);
                    }
                    break;
                }
            }
            ((mw)this.Owner).model_show();
        }

        private void j1_x_TextChanged(object sender, EventArgs e) {
            if (j1_x.Text != "" && j1_x.Text != "-") {
                if (mw.selected_N > 0) {
                    switch (name.Text) {
                    case "柱": mw.f_x1[mw.selected_N] = double.Parse(j1_x.Text); break;
                    case "任意バネ": mw.a_x1[mw.selected_N] = double.Parse(j1_x.Text); break;
                    case "横架材": mw.f_x1[mw.selected_N] = double.Parse(j1_x.Text); break;
                    case "壁": mw.w_x1[mw.selected_N] = double.Parse(j1_x.Text); break;
                    case "床": mw.w_x1[mw.selected_N] = double.Parse(j1_x.Text); break;
                    case "床2": mw.w2_x1[mw.selected_N] = double.Parse(j1_x.Text); break;
                    case "床構面": mw.p_x1[mw.selected_N] = double.Parse(j1_x.Text); break;
                    case "壁2": mw.w2_x1[mw.selected_N] = double.Parse(j1_x.Text); break;
                    case "壁3": mw.w3_x1[mw.selected_N] = double.Parse(j1_x.Text); break;
                    case "筋かい": mw.b_x1[mw.selected_N] = double.Parse(j1_x.Text); break;
                    case "制振壁": mw.d_x1[mw.selected_N] = double.Parse(j1_x.Text); break;
                    case "開口": mw.o_x1[mw.selected_N] = double.Parse(j1_x.Text); break;
                    case "重量エリア": mw.m_x1[mw.selected_N] = double.Parse(j1_x.Text); break;
                    }
                }
                if (mw.range_N > 0) {
                    for (int i = 1; i <= mw.range_N; i++) {
                        switch (name.Text) {
                        case "柱": mw.f_x1[mw.range[i]] = double.Parse(j1_x.Text); break;
                        case "任意バネ": mw.a_x1[mw.range[i]] = double.Parse(j1_x.Text); break;
                        case "横架材": mw.f_x1[mw.range[i]] = double.Parse(j1_x.Text); break;
                        case "壁": mw.w_x1[mw.range[i]] = double.Parse(j1_x.Text); break;
                        case "床": mw.w_x1[mw.range[i]] = double.Parse(j1_x.Text); break;
                        case "床2": mw.w2_x1[mw.range[i]] = double.Parse(j1_x.Text); break;
                        case "床構面": mw.p_x1[mw.range[i]] = double.Parse(j1_x.Text); break;
                        case "壁2": mw.w2_x1[mw.range[i]] = double.Parse(j1_x.Text); break;
                        case "壁3": mw.w3_x1[mw.range[i]] = double.Parse(j1_x.Text); break;
                        case "筋かい": mw.b_x1[mw.range[i]] = double.Parse(j1_x.Text); break;
                        case "制振壁": mw.d_x1[mw.range[i]] = double.Parse(j1_x.Text); break;
                        case "開口": mw.o_x1[mw.range[i]] = double.Parse(j1_x.Text); break;
                        case "重量エリア": mw.m_x1[mw.range[i]] = double.Parse(j1_x.Text); break;
                        }
                    }
                }
            }
        }
        private void j1_y_TextChanged(object sender, EventArgs e) {
            if (j1_y.Text != "" && j1_y.Text != "-") {
                if (mw.selected_N > 0) {
                    switch (name.Text) {
                    case "柱": mw.f_y1[mw.selected_N] = double.Parse(j1_y.Text); break;
                    case "任意バネ": mw.a_y1[mw.selected_N] = double.Parse(j1_y.Text); break;
                    case "横架材": mw.f_y1[mw.selected_N] = double.Parse(j1_y.Text); break;
                    case "壁": mw.w_y1[mw.selected_N] = double.Parse(j1_y.Text); break;
                    case "床": mw.w_y1[mw.selected_N] = double.Parse(j1_y.Text); break;
                    case "床2": mw.w2_y1[mw.selected_N] = double.Parse(j1_y.Text); break;
                    case "床構面": mw.p_y1[mw.selected_N] = double.Parse(j1_y.Text); break;
                    case "壁2": mw.w2_y1[mw.selected_N] = double.Parse(j1_y.Text); break;
                    case "壁3": mw.w3_y1[mw.selected_N] = double.Parse(j1_y.Text); break;
                    case "筋かい": mw.b_y1[mw.selected_N] = double.Parse(j1_y.Text); break;
                    case "制振壁": mw.d_y1[mw.selected_N] = double.Parse(j1_y.Text); break;
                    case "開口": mw.o_y1[mw.selected_N] = double.Parse(j1_y.Text); break;
                    case "重量エリア": mw.m_y1[mw.selected_N] = double.Parse(j1_y.Text); break;
                    }
                }
                if (mw.range_N > 0) {
                    for (int i = 1; i <= mw.range_N; i++) {
                        switch (name.Text) {
                        case "柱": mw.f_y1[mw.range[i]] = double.Parse(j1_y.Text); break;
                        case "任意バネ": mw.a_y1[mw.range[i]] = double.Parse(j1_y.Text); break;
                        case "横架材": mw.f_y1[mw.range[i]] = double.Parse(j1_y.Text); break;
                        case "壁": mw.w_y1[mw.range[i]] = double.Parse(j1_y.Text); break;
                        case "床": mw.w_y1[mw.range[i]] = double.Parse(j1_y.Text); break;
                        case "床2": mw.w2_y1[mw.range[i]] = double.Parse(j1_y.Text); break;
                        case "床構面": mw.p_y1[mw.range[i]] = double.Parse(j1_y.Text); break;
                        case "壁2": mw.w2_y1[mw.range[i]] = double.Parse(j1_y.Text); break;
                        case "壁3": mw.w3_y1[mw.range[i]] = double.Parse(j1_y.Text); break;
                        case "筋かい": mw.b_y1[mw.range[i]] = double.Parse(j1_y.Text); break;
                        case "制振壁": mw.d_y1[mw.range[i]] = double.Parse(j1_y.Text); break;
                        case "開口": mw.o_y1[mw.range[i]] = double.Parse(j1_y.Text); break;
                        case "重量エリア": mw.m_y1[mw.range[i]] = double.Parse(j1_y.Text); break;
                        }
                    }
                }
            }
        }
        private void j1_z_TextChanged(object sender, EventArgs e) {
            if (j1_z.Text != "" && j1_z.Text != "-") {
                if (mw.selected_N > 0) {
                    switch (name.Text) {
                    case "柱": mw.f_z1[mw.selected_N] = double.Parse(j1_z.Text); break;
                    case "任意バネ": mw.a_z1[mw.selected_N] = double.Parse(j1_z.Text); break;
                    case "横架材": mw.f_z1[mw.selected_N] = double.Parse(j1_z.Text); break;
                    case "壁": mw.w_z1[mw.selected_N] = double.Parse(j1_z.Text); break;
                    case "床": j1_z.Text = mw.w_z1[mw.selected_N].ToString(); break;
                    case "床2": j1_z.Text = mw.w2_z1[mw.selected_N].ToString(); break;
                    case "床構面": j1_z.Text = mw.p_z1[mw.selected_N].ToString(); break;
                    case "壁2": mw.w2_z1[mw.selected_N] = double.Parse(j1_z.Text); break;
                    case "壁3": mw.w3_z1[mw.selected_N] = double.Parse(j1_z.Text); break;
                    case "筋かい": mw.b_z1[mw.selected_N] = double.Parse(j1_z.Text); break;
                    case "制振壁": mw.d_z1[mw.selected_N] = double.Parse(j1_z.Text); break;
                    case "開口": mw.o_z1[mw.selected_N] = double.Parse(j1_z.Text); break;
                    case "重量エリア": mw.m_z1[mw.selected_N] = double.Parse(j1_z.Text); break;
                    }
                }
                if (mw.range_N > 0) {
                    for (int i = 1; i <= mw.range_N; i++) {
                        switch (name.Text) {
                        case "柱": mw.f_z1[mw.range[i]] = double.Parse(j1_z.Text); break;
                        case "任意バネ": mw.a_z1[mw.range[i]] = double.Parse(j1_z.Text); break;
                        case "横架材": mw.f_z1[mw.range[i]] = double.Parse(j1_z.Text); break;
                        case "壁": mw.w_z1[mw.range[i]] = double.Parse(j1_z.Text); break;
                        case "床": j1_z.Text = mw.w_z1[mw.range[i]].ToString(); break;
                        case "床2": j1_z.Text = mw.w2_z1[mw.range[i]].ToString(); break;
                        case "床構面": j1_z.Text = mw.p_z1[mw.range[i]].ToString(); break;
                        case "壁2": mw.w2_z1[mw.range[i]] = double.Parse(j1_z.Text); break;
                        case "壁3": mw.w3_z1[mw.range[i]] = double.Parse(j1_z.Text); break;
                        case "筋かい": mw.b_z1[mw.range[i]] = double.Parse(j1_z.Text); break;
                        case "制振壁": mw.d_z1[mw.range[i]] = double.Parse(j1_z.Text); break;
                        case "開口": mw.o_z1[mw.range[i]] = double.Parse(j1_z.Text); break;
                        case "重量エリア": mw.m_z1[mw.range[i]] = double.Parse(j1_z.Text); break;
                        }
                    }
                }
            }
        }
        private void j2_x_TextChanged(object sender, EventArgs e) {
            if (j2_x.Text != "" && j2_x.Text != "-") {
                if (mw.selected_N > 0) {
                    switch (name.Text) {
                    case "柱": mw.f_x2[mw.selected_N] = double.Parse(j2_x.Text); break;
                    case "任意バネ": mw.a_x2[mw.selected_N] = double.Parse(j2_x.Text); break;
                    case "横架材": mw.f_x2[mw.selected_N] = double.Parse(j2_x.Text); break;
                    case "壁": mw.w_x2[mw.selected_N] = double.Parse(j2_x.Text); break;
                    case "床": mw.w_x2[mw.selected_N] = double.Parse(j2_x.Text); break;
                    case "床2": mw.w2_x2[mw.selected_N] = double.Parse(j2_x.Text); break;
                    case "床構面": mw.p_x2[mw.selected_N] = double.Parse(j2_x.Text); break;
                    case "壁2": mw.w2_x2[mw.selected_N] = double.Parse(j2_x.Text); break;
                    case "壁3": mw.w3_x2[mw.selected_N] = double.Parse(j2_x.Text); break;
                    case "筋かい": mw.b_x2[mw.selected_N] = double.Parse(j2_x.Text); break;
                    case "制振壁": mw.d_x2[mw.selected_N] = double.Parse(j2_x.Text); break;
                    case "開口": mw.o_x2[mw.selected_N] = double.Parse(j2_x.Text); break;
                    case "重量エリア": mw.m_x2[mw.selected_N] = double.Parse(j2_x.Text); break;
                    }
                }
                if (mw.range_N > 0) {
                    for (int i = 1; i <= mw.range_N; i++) {
                        switch (name.Text) {
                        case "柱": mw.f_x2[mw.range[i]] = double.Parse(j2_x.Text); break;
                        case "横架材": mw.f_x2[mw.range[i]] = double.Parse(j2_x.Text); break;
                        case "任意バネ": mw.a_x2[mw.range[i]] = double.Parse(j2_x.Text); break;
                        case "壁": mw.w_x2[mw.range[i]] = double.Parse(j2_x.Text); break;
                        case "床": mw.w_x2[mw.range[i]] = double.Parse(j2_x.Text); break;
                        case "床2": mw.w2_x2[mw.range[i]] = double.Parse(j2_x.Text); break;
                        case "床構面": mw.p_x2[mw.range[i]] = double.Parse(j2_x.Text); break;
                        case "壁2": mw.w2_x2[mw.range[i]] = double.Parse(j2_x.Text); break;
                        case "壁3": mw.w3_x2[mw.range[i]] = double.Parse(j2_x.Text); break;
                        case "筋かい": mw.b_x2[mw.range[i]] = double.Parse(j2_x.Text); break;
                        case "制振壁": mw.d_x2[mw.range[i]] = double.Parse(j2_x.Text); break;
                        case "開口": mw.o_x2[mw.range[i]] = double.Parse(j2_x.Text); break;
                        case "重量エリア": mw.m_x2[mw.range[i]] = double.Parse(j2_x.Text); break;
                        }
                    }
                }
            }
        }
        private void j2_y_TextChanged(object sender, EventArgs e) {
            if (j2_y.Text != "" && j2_y.Text != "-") {

                if (mw.selected_N > 0) {
                    switch (name.Text) {
                    case "柱": mw.f_y2[mw.selected_N] = double.Parse(j2_y.Text); break;
                    case "横架材": mw.f_y2[mw.selected_N] = double.Parse(j2_y.Text); break;
                    case "任意バネ": mw.a_y2[mw.selected_N] = double.Parse(j2_y.Text); break;
                    case "壁": mw.w_y2[mw.selected_N] = double.Parse(j2_y.Text); break;
                    case "床": mw.w_y2[mw.selected_N] = double.Parse(j2_y.Text); break;
                    case "床2": mw.w2_y2[mw.selected_N] = double.Parse(j2_y.Text); break;
                    case "床構面": mw.p_y2[mw.selected_N] = double.Parse(j2_y.Text); break;
                    case "壁2": mw.w2_y2[mw.selected_N] = double.Parse(j2_y.Text); break;
                    case "壁3": mw.w3_y2[mw.selected_N] = double.Parse(j2_y.Text); break;
                    case "筋かい": mw.b_y2[mw.selected_N] = double.Parse(j2_y.Text); break;
                    case "制振壁": mw.d_y2[mw.selected_N] = double.Parse(j2_y.Text); break;
                    case "開口": mw.o_y2[mw.selected_N] = double.Parse(j2_y.Text); break;
                    case "重量エリア": mw.m_y2[mw.selected_N] = double.Parse(j2_y.Text); break;
                    }
                }
                if (mw.range_N > 0) {
                    for (int i = 1; i <= mw.range_N; i++) {
                        switch (name.Text) {
                        case "柱": mw.f_y2[mw.range[i]] = double.Parse(j2_y.Text); break;
                        case "横架材": mw.f_y2[mw.range[i]] = double.Parse(j2_y.Text); break;
                        case "任意バネ": mw.a_y2[mw.range[i]] = double.Parse(j2_y.Text); break;
                        case "壁": mw.w_y2[mw.range[i]] = double.Parse(j2_y.Text); break;
                        case "床": mw.w_y2[mw.range[i]] = double.Parse(j2_y.Text); break;
                        case "床2": mw.w2_y2[mw.range[i]] = double.Parse(j2_y.Text); break;
                        case "床構面": mw.p_y2[mw.range[i]] = double.Parse(j2_y.Text); break;
                        case "壁2": mw.w2_y2[mw.range[i]] = double.Parse(j2_y.Text); break;
                        case "壁3": mw.w3_y2[mw.range[i]] = double.Parse(j2_y.Text); break;
                        case "筋かい": mw.b_y2[mw.range[i]] = double.Parse(j2_y.Text); break;
                        case "制振壁": mw.d_y2[mw.range[i]] = double.Parse(j2_y.Text); break;
                        case "開口": mw.o_y2[mw.range[i]] = double.Parse(j2_y.Text); break;
                        case "重量エリア": mw.m_y2[mw.range[i]] = double.Parse(j2_y.Text); break;
                        }
                    }
                }
            }
        }
        private void j2_z_TextChanged(object sender, EventArgs e) {
            if (j2_z.Text != "" && j2_z.Text != "-") {
                if (mw.selected_N > 0) {
                    switch (name.Text) {
                    case "柱": mw.f_z2[mw.selected_N] = double.Parse(j2_z.Text); break;
                    case "横架材": mw.f_z2[mw.selected_N] = double.Parse(j2_z.Text); break;
                    case "任意バネ": mw.a_z2[mw.selected_N] = double.Parse(j2_z.Text); break;
                    case "壁": mw.w_z2[mw.selected_N] = double.Parse(j2_z.Text); break;
                    case "床":
                        if (Math.Abs(mw.w_z1[mw.selected_N] - double.Parse(j2_z.Text)) > 0.0001) {
                            mw.w_zm[mw.selected_N] = double.Parse(j2_z.Text) - mw.w_z1[mw.selected_N];
                            direction.Visible = true;
                            label3.Visible = true;
                            if (direction_change) {
                                if (direction.Text == "X方向") {
                                    mw.w_diag[mw.selected_N] = 3;
                                } else {
                                    mw.w_diag[mw.selected_N] = 2;
                                }
                            }
                        } else {
                            mw.w_zm[mw.selected_N] = 0;
                            direction.Visible = false;
                            label3.Visible = false;
                            mw.w_diag[mw.selected_N] = 0;
                        }
                        break;
                    case "床2":
                        if (Math.Abs(mw.w2_z1[mw.selected_N] - double.Parse(j2_z.Text)) > 0.0001) {
                            mw.w2_zm[mw.selected_N] = double.Parse(j2_z.Text) - mw.w2_z1[mw.selected_N];
                            direction.Visible = true;
                            label3.Visible = true;
                            if (direction_change) {
                                if (direction.Text == "X方向") {
                                    mw.w2_diag[mw.selected_N] = 3;
                                } else {
                                    mw.w2_diag[mw.selected_N] = 2;
                                }
                            }
                        } else {
                            mw.w2_zm[mw.selected_N] = 0;
                            direction.Visible = false;
                            label3.Visible = false;
                            mw.w2_diag[mw.selected_N] = 0;
                        }
                        break;
                    case "床構面": mw.p_z2[mw.selected_N] = double.Parse(j2_z.Text); break;
                    case "壁2": mw.w2_z2[mw.selected_N] = double.Parse(j2_z.Text); break;
                    case "壁3": mw.w3_z2[mw.selected_N] = double.Parse(j2_z.Text); break;
                    case "筋かい": mw.b_z2[mw.selected_N] = double.Parse(j2_z.Text); break;
                    case "制振壁": mw.d_z2[mw.selected_N] = double.Parse(j2_z.Text); break;
                    case "開口": mw.o_z2[mw.selected_N] = double.Parse(j2_z.Text); break;
                    case "重量エリア": mw.m_z2[mw.selected_N] = double.Parse(j2_z.Text); break;
                    }
                }
                if (mw.range_N > 0) {
                    for (int i = 1; i <= mw.range_N; i++) {
                        switch (name.Text) {
                        case "柱": mw.f_z2[mw.range[i]] = double.Parse(j2_z.Text); break;
                        case "横架材": mw.f_z2[mw.range[i]] = double.Parse(j2_z.Text); break;
                        case "任意バネ": mw.a_z2[mw.range[i]] = double.Parse(j2_z.Text); break;
                        case "壁": mw.w_z2[mw.range[i]] = double.Parse(j2_z.Text); break;

                        case "床":
                            if (Math.Abs(mw.w_z1[mw.range[i]] - double.Parse(j2_z.Text)) > 0.0001) {
                                mw.w_zm[mw.range[i]] = double.Parse(j2_z.Text) - mw.w_z1[mw.range[i]];
                                direction.Visible = true;
                                label3.Visible = true;
                                if (direction_change) {
                                    if (direction.Text == "X方向") {
                                        mw.w_diag[mw.range[i]] = 3;
                                    } else {
                                        mw.w_diag[mw.range[i]] = 2;
                                    }
                                }
                            } else {
                                mw.w_zm[mw.range[i]] = 0;
                                direction.Visible = false;
                                label3.Visible = false;
                                mw.w_diag[mw.range[i]] = 0;
                            }
                            break;
                        case "床2":
                            if (Math.Abs(mw.w2_z1[mw.range[i]] - double.Parse(j2_z.Text)) > 0.0001) {
                                mw.w2_zm[mw.range[i]] = double.Parse(j2_z.Text) - mw.w2_z1[mw.range[i]];
                                direction.Visible = true;
                                label3.Visible = true;
                                if (direction_change) {
                                    if (direction.Text == "X方向") {
                                        mw.w2_diag[mw.range[i]] = 3;
                                    } else {
                                        mw.w2_diag[mw.range[i]] = 2;
                                    }
                                }
                            } else {
                                mw.w2_zm[mw.range[i]] = 0;
                                direction.Visible = false;
                                label3.Visible = false;
                                mw.w2_diag[mw.range[i]] = 0;
                            }
                            break;
                        case "床構面": mw.p_z2[mw.range[i]] = double.Parse(j2_z.Text); break;

                        case "壁2": mw.w2_z2[mw.range[i]] = double.Parse(j2_z.Text); break;
                        case "壁3": mw.w3_z2[mw.range[i]] = double.Parse(j2_z.Text); break;
                        case "筋かい": mw.b_z2[mw.range[i]] = double.Parse(j2_z.Text); break;
                        case "制振壁": mw.d_z2[mw.range[i]] = double.Parse(j2_z.Text); break;
                        case "開口": mw.o_z2[mw.range[i]] = double.Parse(j2_z.Text); break;
                        case "重量エリア": mw.m_z2[mw.range[i]] = double.Parse(j2_z.Text); break;
                        }
                    }
                }
            }
        }
        private void e1_1_CheckedChanged(object sender, EventArgs e) {
            if (mw.selected_N > 0) {
                if (e1_1.Checked) {
                    mw.f_e1[mw.selected_N] = 1;
                } else {
                    mw.f_e1[mw.selected_N] = 0;
                }
            }
            if (mw.range_N > 0) {
                for (int i = 1; i <= mw.range_N; i++) {
                    if (e1_1.Checked) {
                        mw.f_e1[mw.range[i]] = 1;
                    } else {
                        mw.f_e1[mw.range[i]] = 0;
                    }
                }
            }
        }
    }
}
