/*
 * Builds in code a dialog of six labelled text boxes that edit the static file-name strings of
 * calc. On load each box is filled from its calc field; OK writes all six back and closes, while
 * Cancel closes and leaves the fields as they were. Box i pairs with label i, and both handlers
 * map boxes to model, parm, trj, dataout, mn and default1 by that index.
 */
using System;
using System.Windows.Forms;

namespace wallstat1
{
    // The file-name dialog of the calc form: the names the next run uses. An empty box keeps
    // the default that the run fills in.
    public partial class file_name : Form
    {
        TextBox[] boxes = new TextBox[6];

        public file_name()
        {
            string[] names = { "モデル", "パラメータ", "結果", "応力出力", "MN出力", "設定" };
            int i;
            Label label;
            Button button;
            // Each row is 30 pixels below the last, and each box starts 3 pixels above its label.
            for (i = 0; i < 6; i++)
            {
                label = new Label();
                label.Location = new System.Drawing.Point(12, 15 + i * 30);
                label.Size = new System.Drawing.Size(90, 20);
                label.Text = names[i];
                boxes[i] = new TextBox();
                boxes[i].Location = new System.Drawing.Point(108, 12 + i * 30);
                boxes[i].Size = new System.Drawing.Size(400, 20);
                Controls.Add(label);
                Controls.Add(boxes[i]);
            }
            button = new Button();
            button.Location = new System.Drawing.Point(326, 195);
            button.Size = new System.Drawing.Size(86, 28);
            button.Text = "OK";
            button.Click += new EventHandler(ok_Click);
            Controls.Add(button);
            // Pressing Enter in any box runs ok_Click, so the names are saved.
            AcceptButton = button;
            button = new Button();
            button.Location = new System.Drawing.Point(422, 195);
            button.Size = new System.Drawing.Size(86, 28);
            button.Text = "キャンセル";
            button.Click += new EventHandler(cancel_Click);
            Controls.Add(button);
            ClientSize = new System.Drawing.Size(520, 235);
            Text = "ファイル名";
            Load += new EventHandler(file_name_Load);
        }

        private void file_name_Load(object sender, EventArgs e)
        {
            boxes[0].Text = calc.model;
            boxes[1].Text = calc.parm;
            boxes[2].Text = calc.trj;
            boxes[3].Text = calc.dataout;
            boxes[4].Text = calc.mn;
            boxes[5].Text = calc.default1;
        }

        /// <summary>
        /// Copies every box, unchanged or not, so a box cleared by the user sets its calc field to
        /// the empty string.
        /// </summary>
        private void ok_Click(object sender, EventArgs e)
        {
            calc.model = boxes[0].Text;
            calc.parm = boxes[1].Text;
            calc.trj = boxes[2].Text;
            calc.dataout = boxes[3].Text;
            calc.mn = boxes[4].Text;
            calc.default1 = boxes[5].Text;
            Close();
        }

        private void cancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
