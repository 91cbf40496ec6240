/*
 * Computes a spectrum intensity value from the first column of calc.wave_a. For each of 241
 * periods, it steps a damped single-degree-of-freedom oscillator through the record with time step
 * dt and keeps the peak absolute velocity. It then integrates those peaks over period by the
 * trapezoid rule. The static fields dt and nin must be set before calling calc_SI, and nin caps
 * how many samples are read.
 */
using System;

namespace wallstat1
{
    public class wave
    {
        public static double dt;
        public static int nin;

        // The SI value of calc.wave_a column 0 times scale (gal): the velocity response at 20 %
        // damping averaged over the periods 0.1 to 2.5 s, (1/2.4) times its integral, in kine.
        public static string calc_SI(double scale, int n)
        {
            int i, j, m;
            double pi = 3.14159265359;
            double h = 0.2;
            double Tj, ae, ay, vy, y, atemp, vtemp, ytemp;
            double sv, sv0 = 0, si = 0;

            // When n or nin is zero or less, the inner loop never runs, every peak stays 0 and the
            // result is 0.0.
            m = Math.Min(n, nin);
            for (j = 0; j <= 240; j++)
            {
                // j from 0 to 240 gives Tj = 0.10, 0.11, …, 2.50.
                Tj = 0.1 + j * 0.01;
                ay = 0;
                vy = 0;
                y = 0;
                sv = 0;
                for (i = 0; i < m; i++)
                {
                    ae = calc.wave_a[i, 0] * scale;
                    atemp = ay;
                    vtemp = vy;
                    ytemp = y;
                    // The same Newmark step (β=1/4) as calc.Calc_Spectrum.
                    ay = -(ae + 4 * pi * h / Tj * (vtemp + atemp * dt / 2)
                              + 4 * pi * pi / Tj / Tj * (ytemp + vtemp * dt + atemp * dt * dt / 4)) / (1 + 2 * pi * h / Tj * dt + pi * pi / Tj / Tj * dt * dt);
                    vy = vtemp + (atemp + ay) / 2 * dt;
                    y = ytemp + vtemp * dt + (atemp + ay) * dt * dt / 4;
                    if (Math.Abs(vy) > sv)
                    {
                        sv = Math.Abs(vy);
                    }
                }
                // j = 0 only seeds sv0; for example, peaks 10 and 12 add (10 + 12) / 2 * 0.01 =
                // 0.11.
                if (j > 0)
                {
                    si += (sv + sv0) / 2 * 0.01;
                }
                sv0 = sv;
            }
            return "SI値 " + (si / 2.4).ToString("F1") + " kine";
        }
    }
}
