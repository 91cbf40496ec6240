// Stand-in for the analysis solver calc.exe that the calc form starts (the solver itself is not
// to be had). It reads the storeys of the model (first three lines) and the loads the calc form
// writes beside it (load.csv, ai.csv) and answers with a plain shear building:
// - with -g (pushover): storey k of height h_k carries W_k (its floor and all above), stiffness
//   K_k = 0.2 W_k / (h_k/120), yields at a shear of 0.3 W_k, then stiffens at K_k/20; the floor
//   forces rise each step until a storey drift passes h_k/15 (ultimate step; the last step if the
//   ini file's step count comes first);
// - without -g (time history): the building as one oscillator of period 0.03 H with 5 % damping,
//   driven by the X and Y ground accelerations (type 1 lines: displacement records, type 4:
//   acceleration records, times amplitude and factor), Newmark average acceleration, up to the
//   ini file's end time (in 1e-5 s).
// It prints N% as it goes, then OK (no storey drift past h_k/30) or NG, and writes the result
// file (-o), the storey shears a step (-d) and the storey drifts a step (-mn).
using System;
using System.IO;
using System.Text;
using System.Threading;

namespace calc_stub
{
    class Program
    {
        // the folder it lies in (started as ...\calc.exe, under Mono its path holds a backslash)
        static string dir = Path.GetDirectoryName(typeof(Program).Assembly.Location.Replace('\\', Path.DirectorySeparatorChar));

        static int Main(string[] args)
        {
            string model = "", trj = "", dataout = "", mn = "", ini = "";
            bool push = false;
            int i, j, k, n, steps;
            for (i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "-t": model = args[++i]; break;
                    case "-o": trj = args[++i]; break;
                    case "-d": dataout = args[++i]; break;
                    case "-mn": mn = args[++i]; break;
                    case "-i": ini = args[++i]; break;
                    case "-g": push = true; i += 1 + 8 * int.Parse(args[i + 1]); break;
                }
            }
            if (model == "") model = Path.Combine(dir, "test.mod");
            try
            {
                // the model: storey count, level heights 0..n, floor weights 0..n
                string[] lines = File.ReadAllLines(model, Encoding.Default);
                n = int.Parse(lines[0].Split(',')[1]);
                double[] lv = new double[n + 1], wf = new double[n + 1], W = new double[n + 1], K = new double[n + 1], hk = new double[n + 1];
                for (k = 0; k <= n; k++)
                {
                    lv[k] = double.Parse(lines[1].Split(',')[k]);
                    wf[k] = double.Parse(lines[2].Split(',')[k]);
                }
                for (k = n; k >= 1; k--)
                {
                    W[k] = (k < n ? W[k + 1] : 0) + wf[k];
                    hk[k] = lv[k] - lv[k - 1];
                    K[k] = 0.2 * W[k] / (hk[k] / 120);
                }
                string[] f = File.ReadAllLines(ini, Encoding.Default)[0].Split(',');
                double dt = double.Parse(f[1]);
                steps = push ? int.Parse(f[0]) : (int)Math.Round(double.Parse(f[0]) * 1e-5 / dt);

                // load.csv: X, Y, Z lines "type, file, Hz, amplitude, factor"
                string[] load = File.ReadAllLines(Path.Combine(dir, "load.csv"), Encoding.Default);
                int dir_p = -1;                         // pushover: 0 X, 1 Y
                double[] inc = new double[n + 1];       // pushover: floor force added a step
                double[][] acc = new double[2][];       // time history: ground acceleration a sample
                double[] hz = new double[2], ramp = new double[2];
                for (int c = 0; c < 3; c++)
                {
                    f = load[c].Split(',');
                    int type = int.Parse(f[0].Trim());
                    string file = f[1].Trim().Trim('"');
                    double factor = double.Parse(f[4]);
                    if (push && dir_p < 0 && type == 6 && (factor != 0 || File.Exists(Path.Combine(dir, "ai.csv"))))
                    {
                        // ai.csv line 3: rate in kN a second, force ratios of floors 2..n
                        string[] ai = File.ReadAllLines(Path.Combine(dir, "ai.csv"), Encoding.Default)[2].Split(',');
                        for (k = 1; k <= n; k++)
                            inc[k] = double.Parse(ai[0]) * dt * (k == 1 ? 1 : double.Parse(ai[k - 1]));
                        dir_p = c;
                    }
                    else if (push && dir_p < 0 && type == 3 && factor != 0)
                    {
                        for (k = 1; k <= n; k++)
                            inc[k] = wf[k] * factor * dt;
                        dir_p = c;
                    }
                    else if (!push && c < 2 && (type == 1 || type == 4) && factor != 0)
                    {
                        string[] rec = File.ReadAllLines(Path.Combine(dir, file), Encoding.Default);
                        double[] d = new double[rec.Length];
                        int m = 0;
                        foreach (string s in rec)
                            if (s.Trim() != "") d[m++] = double.Parse(s.Split(',')[0]) * double.Parse(f[3]) * factor;
                        hz[c] = double.Parse(f[2]);
                        int e = type == 4 ? 0 : 2;      // a displacement record loses two samples to its second difference
                        acc[c] = new double[m - e];
                        for (j = 0; j < m - e; j++)
                            acc[c][j] = type == 4 ? d[j] : (d[j + 2] - 2 * d[j + 1] + d[j]) * hz[c] * hz[c];
                        steps = Math.Min(steps, (int)((m - e - 1) / (hz[c] * dt) + 1e-9));
                    }
                    else if (!push && c < 2 && type == 3)
                    {
                        ramp[c] = factor * 9.8;
                    }
                }

                // one oscillator for the time history
                double H = lv[n], T = 0.03 * H, hd = 0.05, pi = Math.PI;
                double[] u = new double[2], v = new double[2], a = new double[2];
                double[] F = new double[n + 1];
                double[,] drift = new double[n + 1, 2], Q = new double[n + 1, 2], D = new double[n + 1, 2];
                int yield_step = 0, ultimate_step = 0, pct = -1, imax = 0;
                bool ng = false;
                StringBuilder res = new StringBuilder(), sq = new StringBuilder(), sd = new StringBuilder();
                for (j = 1; j <= steps && ultimate_step == 0; j++)
                {
                    if (push)
                    {
                        for (k = 1; k <= n; k++) F[k] += inc[k];
                        double sum = 0;
                        for (k = n; k >= 1; k--)
                        {
                            sum += F[k];
                            double q = sum, qy = 0.3 * W[k];
                            double d = q <= qy ? q / K[k] : qy / K[k] + (q - qy) / (K[k] / 20);
                            for (int c = 0; c < 2; c++)
                            {
                                Q[k, c] = c == dir_p ? q : 0;
                                drift[k, c] = c == dir_p ? d : 0;
                            }
                        }
                        for (k = 1; k <= n; k++)
                            for (int c = 0; c < 2; c++) D[k, c] = D[k - 1, c] + drift[k, c];
                    }
                    else
                    {
                        for (int c = 0; c < 2; c++)
                        {
                            double ae = ramp[c] * j * dt;
                            if (acc[c] != null) ae = acc[c][(int)(j * dt * hz[c] + 1e-9)];
                            double a0 = a[c], v0 = v[c], u0 = u[c];
                            a[c] = -(ae + 4 * pi * hd / T * (v0 + a0 * dt / 2) + 4 * pi * pi / T / T * (u0 + v0 * dt + a0 * dt * dt / 4))
                                / (1 + 2 * pi * hd / T * dt + pi * pi / T / T * dt * dt);
                            v[c] = v0 + (a0 + a[c]) / 2 * dt;
                            u[c] = u0 + v0 * dt + (a0 + a[c]) * dt * dt / 4;
                            for (k = 1; k <= n; k++)
                            {
                                D[k, c] = u[c] * lv[k] / H;
                                drift[k, c] = u[c] * hk[k] / H;
                                Q[k, c] = K[k] * drift[k, c];
                            }
                        }
                    }
                    res.Append(j);
                    sq.Append(j);
                    sd.Append(j);
                    for (k = 1; k <= n; k++)
                    {
                        res.Append("," + drift[k, 0] + "," + drift[k, 1] + "," + Q[k, 0] + "," + Q[k, 1] + "," + D[k, 0] + "," + D[k, 1]);
                        sq.Append("," + Q[k, 0] + "," + Q[k, 1]);
                        sd.Append("," + drift[k, 0] + "," + drift[k, 1]);
                        double dm = Math.Max(Math.Abs(drift[k, 0]), Math.Abs(drift[k, 1]));
                        if (yield_step == 0 && Math.Max(Math.Abs(Q[k, 0]), Math.Abs(Q[k, 1])) > 0.3 * W[k]) yield_step = j;
                        if (dm > hk[k] / 30) ng = true;
                        if (push && ultimate_step == 0 && dm > hk[k] / 15) ultimate_step = j;
                    }
                    res.Append("\r\n");
                    sq.Append("\r\n");
                    sd.Append("\r\n");
                    imax = j;
                    if (100 * j / steps != pct)
                    {
                        pct = 100 * j / steps;
                        Console.WriteLine(pct + "%");
                        Thread.Sleep(50);   // a run takes a few seconds, so its progress can be seen and stopped
                    }
                }
                if (pct < 100) Console.WriteLine("100%");
                if (push && ultimate_step == 0) ultimate_step = imax;

                StringBuilder head = new StringBuilder();
                head.Append(n + "," + imax + "," + yield_step + "," + ultimate_step + "\r\n");
                for (k = 1; k <= n; k++) head.Append((k > 1 ? "," : "") + lv[k]);
                head.Append("\r\n");
                File.WriteAllText(trj, head.ToString() + res.ToString());
                if (dataout != "") File.WriteAllText(dataout, sq.ToString());
                if (mn != "") File.WriteAllText(mn, sd.ToString());
                Console.WriteLine(ng ? "NG" : "OK");
                return 0;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                Console.WriteLine("NG");
                return 1;
            }
        }
    }
}
