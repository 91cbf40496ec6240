/*
 * Shows a small window that loads a result file through Movie and lets a track bar pick a step.
 * Each step moves the main window's nodes horizontally by displacements interpolated from
 * per-floor values and repaints the main view. The folder of the last opened file becomes the next
 * dialog's starting folder.
 */
using System.IO;
using System.Windows.Forms;
using main_data;

namespace wallstat1
{
    // The result window: opens a result file and steps the model through it.
    public partial class result : Form
    {
        public static string now_path = "";
        public static bool abs;
        public static int now_j;

        Button button1;
        TrackBar trackBar1;
        Label label1;

        public result()
        {
            button1 = new Button();
            button1.Text = "開く";
            button1.SetBounds(10, 10, 80, 25);
            button1.Click += new System.EventHandler(button1_Click);
            label1 = new Label();
            label1.SetBounds(100, 15, 250, 20);
            trackBar1 = new TrackBar();
            trackBar1.SetBounds(10, 45, 360, 45);
            // A Maximum of 0 keeps the bar at step 0 until a file is loaded.
            trackBar1.Maximum = 0;
            trackBar1.TickStyle = TickStyle.None;
            trackBar1.ValueChanged += new System.EventHandler(trackBar1_ValueChanged);
            Controls.Add(button1);
            Controls.Add(label1);
            Controls.Add(trackBar1);
            Text = "結果";
            ClientSize = new System.Drawing.Size(380, 95);
        }

        private void button1_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.InitialDirectory = now_path;
            dialog.Filter = "結果ファイル (*.trj)|*.trj|すべてのファイル (*.*)|*.*";
            if (dialog.ShowDialog() != DialogResult.OK) return;
            Movie.load(dialog.FileName);
            now_path = Path.GetDirectoryName(dialog.FileName);
            // Value is reset before Maximum changes, and the handler is called directly because
            // ValueChanged does not fire when the value was already 0.
            trackBar1.Value = 0;
            trackBar1.Maximum = Movie.imax;
            trackBar1_ValueChanged(null, null);
        }

        // Moves the nodes by the floor displacements of the step, linear in height between the
        // levels and 0 at the ground, and repaints the main view.
        private void trackBar1_ValueChanged(object sender, System.EventArgs e)
        {
            int i, k;
            double r, dx, dy;
            now_j = trackBar1.Value;
            for (i = 1; i <= mw.EleInc; i++)
            {
                dx = 0;
                dy = 0;
                // This loop finds the first level at or above the node, or else the last level.
                // With levels 0, 3 and 6 and z0 = 4.5, k = 2 and r = 0.5, so dx is the mean of the
                // level 1 and level 2 values. A node above the top gets the last k with r clamped
                // to 1.
                for (k = 1; k <= Movie.floor_number_r; k++)
                {
                    if (mw.z0[i] <= Movie.w_floor_r[k] || k == Movie.floor_number_r)
                    {
                        r = (mw.z0[i] - Movie.w_floor_r[k - 1]) / (Movie.w_floor_r[k] - Movie.w_floor_r[k - 1]);
                        if (r < 0) r = 0;
                        if (r > 1) r = 1;
                        dx = Movie.x0A[now_j, k - 1] * (1 - r) + Movie.x0A[now_j, k] * r;
                        dy = Movie.y0A[now_j, k - 1] * (1 - r) + Movie.y0A[now_j, k] * r;
                        break;
                    }
                }
                // Only x and y move and z keeps its value; with floor_number_r at 0, every node
                // returns to x0, y0.
                mw.x[i] = mw.x0[i] + dx;
                mw.y[i] = mw.y0[i] + dy;
            }
            label1.Text = "ステップ " + now_j + " / " + Movie.imax;
            ((mw)Owner).model_view1.Invalidate();
        }
    }
}
