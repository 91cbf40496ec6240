namespace wallstat1 {
    using System;
    using System.Windows.Forms;

    public partial class dialog1 : System.Windows.Forms.Form {
        public static bool direction_change = false;

        private System.ComponentModel.IContainer components = null;
        internal Label name, j1_label, label6, namec, label3;
        Label j2_label, label1, ratio_label, ratio_j_label;
        internal CheckBox e1_1, e2_1;
        CheckBox cc;
        internal TextBox b, h, j1_x, j1_y, j1_z, j2_x, j2_y, j2_z, ratio;
        TextBox ratio_j1, ratio_j2, textBox2;
        internal ComboBox direction, comboBox2;
        DataGridView dataGridView1, dataGridView2, dataGridView3, dataGridView1c;
        TabControl tabControl1, tabControl2;
        PictureBox pictureBox1, pictureBox2, pictureBox3;
        internal System.Collections.Generic.List<Item> _points = new System.Collections.Generic.List<Item>();
        System.Drawing.Image s_t, s_c, s_s;

        public dialog1() {
            InitializeComponent();
            s_t = new System.Drawing.Bitmap(pictureBox1.Width, pictureBox1.Height);
            s_c = new System.Drawing.Bitmap(pictureBox2.Width, pictureBox2.Height);
            s_s = new System.Drawing.Bitmap(pictureBox3.Width, pictureBox3.Height);
        }

        void InitializeComponent() {
            components = new System.ComponentModel.Container();
            tabControl1 = new TabControl();
            tabControl2 = new TabControl();
            TabPage page1 = new TabPage("部材"), page2 = new TabPage("接合部"), page3 = new TabPage("寸法・座標"),
                page4 = new TabPage("屋根"), page5 = new TabPage("CLT"), pagec = new TabPage("CLT");
            name = new Label(); j1_label = new Label(); j2_label = new Label(); label1 = new Label(); label3 = new Label();
            label6 = new Label(); ratio_label = new Label(); ratio_j_label = new Label(); namec = new Label();
            cc = new CheckBox(); e1_1 = new CheckBox(); e2_1 = new CheckBox();
            b = new TextBox(); h = new TextBox(); j1_x = new TextBox(); j1_y = new TextBox(); j1_z = new TextBox();
            j2_x = new TextBox(); j2_y = new TextBox(); j2_z = new TextBox();
            ratio = new TextBox(); ratio_j1 = new TextBox(); ratio_j2 = new TextBox(); textBox2 = new TextBox();
            direction = new ComboBox(); comboBox2 = new ComboBox();
            dataGridView1 = new DataGridView(); dataGridView2 = new DataGridView(); dataGridView3 = new DataGridView(); dataGridView1c = new DataGridView();
            pictureBox1 = new PictureBox(); pictureBox2 = new PictureBox(); pictureBox3 = new PictureBox();
            Button button3 = new Button(), button2 = new Button(), button_3 = new Button();
            Button button1 = new Button(), button4 = new Button(), button5 = new Button();
            this.SuspendLayout();

            // 部材
            name.Location = new System.Drawing.Point(8, 8);
            name.Size = new System.Drawing.Size(200, 20);
            name.Font = new System.Drawing.Font(this.Font.FontFamily, 11, System.Drawing.FontStyle.Bold);
            button3.Text = "仕様を記憶";
            button3.Location = new System.Drawing.Point(300, 4);
            button3.Size = new System.Drawing.Size(110, 24);
            button3.Click += button3_Click;
            grid(dataGridView1, "仕様");
            dataGridView1.Location = new System.Drawing.Point(8, 34);
            dataGridView1.DoubleClick += dataGridView1_DoubleClick;
            label1.Text = "剛性倍率";
            label1.Location = new System.Drawing.Point(8, 540);
            label1.Size = new System.Drawing.Size(70, 20);
            ratio.Location = new System.Drawing.Point(80, 537);
            ratio.Size = new System.Drawing.Size(60, 20);
            ratio.TextChanged += ratio_TextChanged;
            ratio_label.Text = "倍 (1 = 標準)";
            ratio_label.Location = new System.Drawing.Point(145, 540);
            ratio_label.Size = new System.Drawing.Size(120, 20);
            label6.Visible = false;
            label6.TextChanged += label6_TextChanged;
            page1.Controls.AddRange(new Control[] { name, button3, dataGridView1, label1, ratio, ratio_label, label6 });

            // 接合部
            j1_label.Location = new System.Drawing.Point(8, 10);
            j1_label.Size = new System.Drawing.Size(150, 20);
            j1_label.TextChanged += j1_label_TextChanged;
            j2_label.Text = "他端接合部";
            j2_label.Location = new System.Drawing.Point(218, 10);
            j2_label.Size = new System.Drawing.Size(100, 20);
            button2.Text = "接合部を記憶";
            button2.Location = new System.Drawing.Point(320, 4);
            button2.Size = new System.Drawing.Size(100, 24);
            button2.Click += button2_Click;
            grid(dataGridView2, "接合部の種類");
            dataGridView2.Location = new System.Drawing.Point(8, 34);
            dataGridView2.DoubleClick += dataGridView2_DoubleClick;
            grid(dataGridView3, "接合部の種類");
            dataGridView3.Location = new System.Drawing.Point(218, 34);
            dataGridView3.DoubleClick += dataGridView3_DoubleClick;
            ratio_j_label.Text = "剛域";
            ratio_j_label.Location = new System.Drawing.Point(8, 540);
            ratio_j_label.Size = new System.Drawing.Size(50, 20);
            ratio_j1.Location = new System.Drawing.Point(60, 537);
            ratio_j1.Size = new System.Drawing.Size(60, 20);
            ratio_j1.TextChanged += ratio_j1_TextChanged;
            ratio_j2.Location = new System.Drawing.Point(218, 537);
            ratio_j2.Size = new System.Drawing.Size(60, 20);
            ratio_j2.TextChanged += ratio_j2_TextChanged;
            page2.Controls.AddRange(new Control[] { j1_label, j2_label, button2, dataGridView2, dataGridView3, ratio_j_label, ratio_j1, ratio_j2 });

            // 寸法・座標
            page3.Controls.Add(caption("幅 b", 8, 12));
            b.Location = new System.Drawing.Point(90, 10);
            b.Size = new System.Drawing.Size(80, 20);
            b.TextChanged += b_TextChanged;
            page3.Controls.Add(caption("せい h", 8, 40));
            h.Location = new System.Drawing.Point(90, 38);
            h.Size = new System.Drawing.Size(80, 20);
            h.TextChanged += h_TextChanged;
            button_3.Text = "寸法を記憶";
            button_3.Location = new System.Drawing.Point(190, 22);
            button_3.Size = new System.Drawing.Size(100, 24);
            button_3.Click += button_3_Click;
            page3.Controls.Add(caption("1端 X, Y, Z", 8, 80));
            page3.Controls.Add(caption("2端 X, Y, Z", 8, 108));
            TextBox[] xyz = { j1_x, j1_y, j1_z, j2_x, j2_y, j2_z };
            for (int i = 0; i < 6; i++) {
                xyz[i].Location = new System.Drawing.Point(90 + i % 3 * 85, 78 + i / 3 * 28);
                xyz[i].Size = new System.Drawing.Size(80, 20);
            }
            j1_x.TextChanged += j1_x_TextChanged;
            j1_y.TextChanged += j1_y_TextChanged;
            j1_z.TextChanged += j1_z_TextChanged;
            j2_x.TextChanged += j2_x_TextChanged;
            j2_y.TextChanged += j2_y_TextChanged;
            j2_z.TextChanged += j2_z_TextChanged;
            e1_1.Text = "1端 接合条件";
            e1_1.Location = new System.Drawing.Point(8, 146);
            e1_1.Size = new System.Drawing.Size(150, 22);
            e1_1.CheckedChanged += e1_1_CheckedChanged;
            e2_1.Text = "2端 接合条件";
            e2_1.Location = new System.Drawing.Point(170, 146);
            e2_1.Size = new System.Drawing.Size(150, 22);
            e2_1.CheckedChanged += e2_1_CheckedChanged;
            cc.Text = "通し柱 (2階の床まで)";
            cc.Location = new System.Drawing.Point(8, 176);
            cc.Size = new System.Drawing.Size(250, 22);
            cc.Click += cc_Click;
            cc.CheckedChanged += cc_CheckedChanged;
            label3.Text = "傾斜の向き";
            label3.Location = new System.Drawing.Point(8, 212);
            label3.Size = new System.Drawing.Size(80, 20);
            label3.Visible = false;
            direction.DropDownStyle = ComboBoxStyle.DropDownList;
            direction.Items.AddRange(new object[] { "X方向", "Y方向" });
            direction.Location = new System.Drawing.Point(90, 208);
            direction.Size = new System.Drawing.Size(100, 22);
            direction.Visible = false;
            direction.SelectionChangeCommitted += direction_SelectionChangeCommitted;
            page3.Controls.AddRange(new Control[] { b, h, button_3, j1_x, j1_y, j1_z, j2_x, j2_y, j2_z, e1_1, e2_1, cc, label3, direction });

            // 屋根
            Button[] roof = { button1, button4, button5 };
            string[] roof_text = { "屋根を登録", "屋根の点を一覧", "水平投影面積" };
            for (int i = 0; i < 3; i++) {
                roof[i].Text = roof_text[i];
                roof[i].Location = new System.Drawing.Point(8, 10 + i * 34);
                roof[i].Size = new System.Drawing.Size(160, 26);
            }
            button1.Click += button1_Click_1;
            button4.Click += button2_Click_1;
            button5.Click += button3_Click_1;
            page4.Controls.AddRange(roof);

            // CLT
            namec.Location = new System.Drawing.Point(8, 8);
            namec.Size = new System.Drawing.Size(200, 20);
            namec.Font = name.Font;
            namec.TextChanged += namec_TextChanged;
            grid(dataGridView1c, "CLT の仕様");
            dataGridView1c.Location = new System.Drawing.Point(8, 34);
            pagec.Controls.Add(caption("幅 b", 8, 360));
            textBox2.Location = new System.Drawing.Point(90, 357);
            textBox2.Size = new System.Drawing.Size(80, 20);
            pagec.Controls.Add(caption("タイプ", 190, 360));
            comboBox2.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox2.Items.AddRange(new object[] { "0", "1", "2", "3" });
            comboBox2.Location = new System.Drawing.Point(275, 357);
            comboBox2.Size = new System.Drawing.Size(60, 22);
            PictureBox[] pic = { pictureBox1, pictureBox2, pictureBox3 };
            for (int i = 0; i < 3; i++) {
                pic[i].Location = new System.Drawing.Point(8 + i * 130, 390);
                pic[i].Size = new System.Drawing.Size(120, 120);
                pic[i].BorderStyle = BorderStyle.FixedSingle;
            }
            pagec.Controls.AddRange(new Control[] { namec, dataGridView1c, textBox2, comboBox2, pictureBox1, pictureBox2, pictureBox3 });
            tabControl2.TabPages.Add(pagec);
            page5.Controls.Add(tabControl2);

            tabControl1.Location = new System.Drawing.Point(4, 4);
            tabControl1.TabPages.AddRange(new TabPage[] { page1, page2, page3, page4, page5 });
            this.Controls.Add(tabControl1);
            this.Text = "プロパティ";
            this.ShowInTaskbar = false;
            this.KeyPreview = true;
            this.KeyDown += dialog1_KeyDown;
            this.SizeChanged += dialog1_SizeChanged;
            this.VisibleChanged += dialog1_VisibleChanged;
            this.Size = new System.Drawing.Size(460, 640);
            this.ResumeLayout(false);
        }

        // The grids: one read-only text column, whole rows selected, the marked row yellow on red;
        // a selected row keeps its own colours, so only the mark shows.
        void grid(DataGridView g, string header) {
            g.Columns.Add("c0", header);
            g.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            g.ReadOnly = true;
            g.AllowUserToAddRows = false;
            g.AllowUserToDeleteRows = false;
            g.RowHeadersVisible = false;
            g.MultiSelect = false;
            g.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            g.CellFormatting += (s, e) => { e.CellStyle.SelectionBackColor = e.CellStyle.BackColor; e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor; };
        }

        Label caption(string text, int x, int y) {
            Label l = new Label();
            l.Text = text;
            l.Location = new System.Drawing.Point(x, y);
            l.Size = new System.Drawing.Size(80, 20);
            return l;
        }

        // The specs in use, the selected element's own spec marked (for one element or none).
        void list_update() {
            int[] id = null;
            switch (name.Text) {
            case "柱": case "横架材": id = mw.f_ParmID; break;
            case "壁": case "床": id = mw.w_ParmID; break;
            case "壁2": case "床2": id = mw.w2_ParmID; break;
            case "壁3": id = mw.w3_ParmID; break;
            case "筋かい": id = mw.b_ParmID; break;
            case "制振壁": id = mw.d_ParmID; break;
            case "床構面": id = mw.p_ParmID; break;
            case "任意バネ": id = mw.a_ParmID; break;
            }
            dataGridView1.Rows.Clear();
            for (int j = 1; j <= mw.parm_N; j++) {
                if (mw.parm_use[j]) {
                    dataGridView1.Rows.Add(new[] { mw.parm_name[mw.parm_id[j]] });
                    DataGridViewRow row = dataGridView1.Rows[dataGridView1.Rows.Count - 1];
                    if (id != null && mw.range_N <= 1 && id[mw.selected_N] == mw.parm_id[j]) {
                        row.Selected = true;
                        row.DefaultCellStyle.BackColor = System.Drawing.Color.Yellow;
                        row.DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
                    } else {
                        row.Selected = false;
                        row.DefaultCellStyle.BackColor = System.Drawing.Color.White;
                        row.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
                    }
                }
            }
        }

        private void b_TextChanged(object sender, EventArgs e) {
            // 部材 b スペース && 0.001 < B < 5
            if (double.TryParse(b.Text, out _) && double.Parse(b.Text) > 0.001 && double.Parse(b.Text) < 5
                // 接合部 b スペース && 0 <= B < 10
                || double.TryParse(b.Text, out _) && double.Parse(b.Text) >= 0 && double.Parse(b.Text) < 10 && mw.element == 14
                // スラブ b スペース && 0 <= B < 500
                || double.TryParse(b.Text, out _) && double.Parse(b.Text) >= 0 && double.Parse(b.Text) < 500 && mw.element == 15) {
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
            if (double.TryParse(h.Text, out _) && double.Parse(h.Text) > 0.001 && double.Parse(h.Text) < 1
                // 接合部 h スペース && 0 <= B < 50
                || double.TryParse(h.Text, out _) && double.Parse(h.Text) >= 0 && double.Parse(h.Text) < 50 && mw.element == 14) {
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
            if (double.TryParse(j1_x.Text, out _)) {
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
            if (double.TryParse(j1_y.Text, out _)) {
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
            if (double.TryParse(j1_z.Text, out _)) {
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
                        case "床": j1_z.Text = mw.w_z1[mw.range[mw.range_N]].ToString(); break;
                        case "床2": j1_z.Text = mw.w2_z1[mw.range[mw.range_N]].ToString(); break;
                        case "床構面": j1_z.Text = mw.p_z1[mw.range[mw.range_N]].ToString(); break;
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
            if (double.TryParse(j2_x.Text, out _)) {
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
            if (double.TryParse(j2_y.Text, out _)) {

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
            if (double.TryParse(j2_z.Text, out _)) {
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
