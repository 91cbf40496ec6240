using System;
using System.IO;
using wallstat1;

namespace main_data
{
    // The analysis result on show: storey drifts, shears and floor displacements a step.
    public static class Movie
    {
        public static int EleInc_r, floor_number_r, imax, yield_step, ultimate_step;
        public static bool Measure;
        public static double[,] x0, y0, Qx, Qy, x0A, y0A;
        public static double[] x0_max, y0_max, Qx_max, Qy_max, w_floor_r;

        // Reads a result file: line 1 storeys,steps,yield_step,ultimate_step; line 2 the level
        // heights of storeys 1..n; then a line a step: j and x0,y0,Qx,Qy,x0A,y0A a storey.
        public static void load(string path)
        {
            int i, j, k;
            StreamReader sr = new StreamReader(path, System.Text.Encoding.Default);
            string[] str = sr.ReadLine().Split(',');
            floor_number_r = int.Parse(str[0]);
            imax = int.Parse(str[1]);
            yield_step = int.Parse(str[2]);
            ultimate_step = int.Parse(str[3]);
            EleInc_r = mw.EleInc;
            // No spring has passed d1 or d2 yet: model_view lowers br1/br2 to the first step it does.
            for (i = 1; i <= mw.SprInc; i++) mw.br1[i] = mw.br2[i] = imax + 1;
            x0 = new double[imax + 1, floor_number_r + 1];
            y0 = new double[imax + 1, floor_number_r + 1];
            Qx = new double[imax + 1, floor_number_r + 1];
            Qy = new double[imax + 1, floor_number_r + 1];
            x0A = new double[imax + 1, floor_number_r + 1];
            y0A = new double[imax + 1, floor_number_r + 1];
            x0_max = new double[floor_number_r + 1];
            y0_max = new double[floor_number_r + 1];
            Qx_max = new double[floor_number_r + 1];
            Qy_max = new double[floor_number_r + 1];
            w_floor_r = new double[floor_number_r + 1];
            str = sr.ReadLine().Split(',');
            for (k = 1; k <= floor_number_r; k++)
            {
                w_floor_r[k] = double.Parse(str[k - 1]);
            }
            for (j = 1; j <= imax; j++)
            {
                str = sr.ReadLine().Split(',');
                for (k = 1; k <= floor_number_r; k++)
                {
                    i = 1 + (k - 1) * 6;
                    x0[j, k] = double.Parse(str[i]);
                    y0[j, k] = double.Parse(str[i + 1]);
                    Qx[j, k] = double.Parse(str[i + 2]);
                    Qy[j, k] = double.Parse(str[i + 3]);
                    x0A[j, k] = double.Parse(str[i + 4]);
                    y0A[j, k] = double.Parse(str[i + 5]);
                    if (Math.Abs(x0[j, k]) > Math.Abs(x0_max[k])) x0_max[k] = x0[j, k];
                    if (Math.Abs(y0[j, k]) > Math.Abs(y0_max[k])) y0_max[k] = y0[j, k];
                    if (Math.Abs(Qx[j, k]) > Qx_max[k]) Qx_max[k] = Math.Abs(Qx[j, k]);
                    if (Math.Abs(Qy[j, k]) > Qy_max[k]) Qy_max[k] = Math.Abs(Qy[j, k]);
                }
            }
            sr.Close();
            // the result holds floor displacements, so the capacity chart can be drawn
            result.abs = true;
        }
    }
}
