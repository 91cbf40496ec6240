/*
 * Builds one chart from the pushover results held in Movie and in the class's static arrays. First
 * it lumps the mw.mg masses onto floor levels by height and sums the weight carried by each
 * storey. From that it works out the Ai distribution, two drift limits and two shear limits per
 * storey, and the first step at which each storey passes each limit. A push run in mode 1 may then
 * cut Movie.imax back at the drop after peak shear. Modes 1 and 3 draw per-storey shear–drift
 * curves. Any other mode, when result.abs and push hold, turns the storey results into an
 * equivalent single-mass capacity curve and finds where it meets two scaled demand spectra. The
 * step markers are worked out before either plotting path and are read by both of them.
 */
namespace wallstat1
{
    using main_data;
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;

    public partial class calc : Form
    {
        /// <summary>
        /// Clears chart1 and redraws it for the given mode. Mode 1 and mode 3 plot storey curves,
        /// and any other mode plots the single-mass capacity spectrum. The method writes static
        /// arrays such as w, sigma_w, Ai, Ci, Qud, the *_step arrays and the single_* arrays. Code
        /// run after it reads those values, and in a push run Movie.imax as well.
        /// </summary>
        public static void Graph_update(Chart chart1, int mode = 1)
        {
            int i;
            int j;
            double limit_damage;
            double limit_safe;
            double shear_Ci;
            double shear_Qud;
            double sum_w;
            double upper_w;
            double building_h;
            // This local constant is used for every period and spectrum term below. It matches
            // Math.PI to about twelve digits.
            double pi = 3.141592653589;
            // The two offsets are used only in the single-mass path. They start at 0, so a curve
            // that never crosses to the wrong side of the origin is not shifted.
            double offset_x = 0.0;
            double offset_y = 0.0;
            chart1.Series.Clear();
            chart1.ChartAreas.Clear();
            Font font = new Font("Arial", 8f);
            // A zero storey count is filled in from mw.floor_number. The new value stays in Movie,
            // so later calls skip this step.
            if (Movie.floor_number_r == 0)
            {
                Movie.floor_number_r = mw.floor_number;
            }
            // Level 0 is pinned to height 0. The first weight band and the first storey height are
            // both measured from it.
            Movie.w_floor_r[0] = 0.0;
            // w and sigma_w are static and build up with +=, so they must be reset on every call.
            // Only indexes 0 to 99 are cleared.
            for (i = 0; i < 100; i++)
            {
                w[i] = 0.0;
                sigma_w[i] = 0.0;
            }
            // Nodes are read from index 1 to Movie.EleInc_r inclusive, so index 0 of mw.z0 and
            // mw.mg never adds weight.
            i = 1;
            // Each node mass mg goes to the level whose band holds its height z0. Band edges are
            // midway between adjacent levels, and a node on an edge goes to the upper level. With
            // levels 0, 3 and 6 and two storeys, a node at 1.4 goes to w[0], one at 1.5 or 4.0
            // goes to w[1], and one at or above 4.5 goes to the top w[2].
            while (i <= Movie.EleInc_r)
            {
                // This is the ground band. The 0.0001 tolerance lets a node sitting at level 0, or
                // a rounding step below it, count toward w[0]. With levels rising, a node lower
                // than that matches no band and adds no weight.
                if ((mw.z0[i] > (Movie.w_floor_r[0] - 0.0001)) && (mw.z0[i] < ((Movie.w_floor_r[0] + Movie.w_floor_r[1]) / 2.0)))
                {
                    w[0] += mw.mg[i];
                }
                j = 1;
                while (j < Movie.floor_number_r)
                {
                    // The lower edge is inclusive and the upper one strict, so a node lying
                    // exactly on a midpoint is added to the level above it, once.
                    if ((mw.z0[i] >= ((Movie.w_floor_r[j] + Movie.w_floor_r[j - 1]) / 2.0)) && (mw.z0[i] < ((Movie.w_floor_r[j + 1] + Movie.w_floor_r[j]) / 2.0)))
                    {
                        w[j] += mw.mg[i];
                    }
                    j++;
                }
                // The top band has no upper edge, so every node at or above the last midpoint, for
                // example a roof node, goes to w[floor_number_r].
                if (mw.z0[i] >= ((Movie.w_floor_r[Movie.floor_number_r] + Movie.w_floor_r[Movie.floor_number_r - 1]) / 2.0))
                {
                    w[Movie.floor_number_r] += mw.mg[i];
                }
                i++;
            }
            // sigma_w[i] is the weight from level i up to the roof, so it is the weight each
            // storey carries. For example, w[1]=200 and w[2]=150 give sigma_w[1]=350 and
            // sigma_w[2]=150. w[0] never enters this sum.
            for (i = 1; i <= Movie.floor_number_r; i++)
            {
                j = i;
                while (j <= Movie.floor_number_r)
                {
                    sigma_w[i] += w[j];
                    j++;
                }
            }
            // The bottom storey's Ai is fixed at 1. Upper storeys follow Ai = 1 + (1/sqrt(alpha) -
            // alpha)·2T/(1+3T), where alpha is the share of the weight above and T = 0.03·building_h.
            // For example, alpha=0.4 and T=0.18 give 1 + (1.581 - 0.4)·0.36/1.54 ≈ 1.276.
            Ai[1] = 1.0;
            // Only storeys 2 and up use the formula, because Ai[1] is set to 1 just above.
            i = 2;
            while (i <= Movie.floor_number_r)
            {
                // sum_w and building_h are worked out again for every storey and come out the same
                // each time. sum_w is the total of w[1..top], which equals sigma_w[1].
                sum_w = 0.0;
                upper_w = 0.0;
                building_h = 0.0;
                j = 1;
                while (j <= Movie.floor_number_r)
                {
                    sum_w += w[j];
                    // building_h ends as the height of the top level.
                    building_h = Movie.w_floor_r[j];
                    j++;
                }
                j = i + 1;
                while (j <= Movie.floor_number_r)
                {
                    upper_w += w[j];
                    j++;
                }
                // After this line upper_w equals sigma_w[i], so the ratio used below is
                // sigma_w[i]/sigma_w[1]. It shrinks toward the roof, and that makes Ai grow
                // upward.
                upper_w += w[i];
                Ai[i] = 1.0 + (1.0 / Math.Sqrt(upper_w / sum_w) - upper_w / sum_w) * (2.0 * 0.03 * building_h / (1.0 + 0.09 * building_h));
                i++;
            }
            // The four step markers are reset to 0 for each storey. A 0 that is still there after
            // the scan means the storey never passed that limit. Both plotting paths test for 0 in
            // this way.
            for (i = 1; i <= Movie.floor_number_r; i++)
            {
                damage_step[i] = 0;
                safe_step[i] = 0;
                C0_step[i] = 0;
                Ds_step[i] = 0;
                // The drift limits are the storey height divided by damage_angle and safe_angle.
                // For example, levels at 2.9 and 5.8 with damage_angle 120 give 2.9/120 ≈ 0.02417.
                // That value is compared with the displacements in Movie.x0 or Movie.y0 for the
                // same storey.
                limit_damage = (Movie.w_floor_r[i] - Movie.w_floor_r[i - 1]) / damage_angle;
                limit_safe = (Movie.w_floor_r[i] - Movie.w_floor_r[i - 1]) / safe_angle;
                // Both shear limits scale the carried weight sigma_w[i] by Ai[i]. Ci uses the
                // product C0·Z·Rt. Qud uses Fs·Fe·Ds·Rt·Z. Both are also kept in the Ci and Qud
                // arrays.
                shear_Ci = sigma_w[i] * C0 * Z * Rt * Ai[i];
                Ci[i] = shear_Ci;
                shear_Qud = sigma_w[i] * Fs * Fe * Ds * Rt * Z * Ai[i];
                Qud[i] = shear_Qud;
                j = 1;
                // Steps are scanned from 1 to Movie.imax inclusive. In a push run this happens
                // before the cut below, so the markers are found over the full run.
                while (j <= Movie.imax)
                {
                    // The direction is picked once from the level-1 peaks. When the two magnitudes
                    // are equal, Y is used. The plotting branches repeat the same test, so the
                    // markers and the curves come from the same direction.
                    if (Math.Abs(Movie.x0_max[1]) > Math.Abs(Movie.y0_max[1]))
                    {
                        if (Math.Abs(Movie.x0[j, i]) > limit_damage)
                        {
                            // Only the first step whose value is strictly above the limit is kept.
                            // A value exactly on the limit does not count, and later steps never
                            // move the marker.
                            if (damage_step[i] == 0)
                            {
                                damage_step[i] = j;
                            }
                        }
                        if (Math.Abs(Movie.x0[j, i]) > limit_safe)
                        {
                            if (safe_step[i] == 0)
                            {
                                safe_step[i] = j;
                            }
                        }
                        if (Math.Abs(Movie.Qx[j, i]) > shear_Ci)
                        {
                            if (C0_step[i] == 0)
                            {
                                C0_step[i] = j;
                            }
                        }
                        if (Math.Abs(Movie.Qx[j, i]) > shear_Qud)
                        {
                            if (Ds_step[i] == 0)
                            {
                                Ds_step[i] = j;
                            }
                        }
                    }
                    else
                    {
                        if (Math.Abs(Movie.y0[j, i]) > limit_damage)
                        {
                            if (damage_step[i] == 0)
                            {
                                damage_step[i] = j;
                            }
                        }
                        if (Math.Abs(Movie.y0[j, i]) > limit_safe)
                        {
                            if (safe_step[i] == 0)
                            {
                                safe_step[i] = j;
                            }
                        }
                        if (Math.Abs(Movie.Qy[j, i]) > shear_Ci)
                        {
                            if (C0_step[i] == 0)
                            {
                                C0_step[i] = j;
                            }
                        }
                        if (Math.Abs(Movie.Qy[j, i]) > shear_Qud)
                        {
                            if (Ds_step[i] == 0)
                            {
                                Ds_step[i] = j;
                            }
                        }
                    }
                    j++;
                }
            }
            // The post-peak cut happens only in push mode 1. Modes 3 and the single-mass mode keep
            // Movie.imax as they find it.
            if (push & (mode == 1))
            {
                int cut_step = 0;
                i = 1;
                while (i <= Movie.floor_number_r)
                {
                    // reached is reset for each storey, so each storey must first come near its
                    // own peak before a drop can count.
                    bool reached = false;
                    j = 0;
                    // This scan starts at step 0 and stops before Movie.imax, unlike the scans
                    // above that run from 1 up to and including imax.
                    while (j < Movie.imax)
                    {
                        // Here the direction is chosen from each storey's own peaks, x0_max[i] and
                        // y0_max[i], not from level 1.
                        if (Math.Abs(Movie.x0_max[i]) > Math.Abs(Movie.y0_max[i]))
                        {
                            // A storey is near its peak once |Q| reaches 90% of its stored peak
                            // shear.
                            if ((Math.Abs(Movie.Qx[j, i]) >= (Movie.Qx_max[i] * 0.9)) & !reached)
                            {
                                reached = true;
                            }
                            // After that, the first step below 80% of the peak ends the storey's
                            // scan. With a peak of 100, the storey is marked near peak at 95, a
                            // later 85 is ignored, and a later 79 sets cut_step.
                            if ((Math.Abs(Movie.Qx[j, i]) < (Movie.Qx_max[i] * 0.8)) & reached)
                            {
                                // cut_step is shared across storeys and is not reset. Each storey
                                // that finds a drop overwrites it, so the value left comes from
                                // the last storey in loop order that has a drop.
                                cut_step = j;
                                break;
                            }
                        }
                        else
                        {
                            if ((Math.Abs(Movie.Qy[j, i]) >= (Movie.Qy_max[i] * 0.9)) & !reached)
                            {
                                reached = true;
                            }
                            if ((Math.Abs(Movie.Qy[j, i]) < (Movie.Qy_max[i] * 0.8)) & reached)
                            {
                                cut_step = j;
                                break;
                            }
                        }
                        j++;
                    }
                    i++;
                }
                // Movie.imax is shortened for good here, so later plotting and later calls stop at
                // the larger of cut_step and the ultimate step. If no drop is found, cut_step
                // stays 0 and imax becomes ultimate_step; with neither, imax is kept.
                if (cut_step < Movie.ultimate_step)
                {
                    Movie.imax = Movie.ultimate_step;
                }
                else if (cut_step > 0)
                {
                    Movie.imax = cut_step;
                }
            }
            // Mode 1 and mode 3 draw storey shear against drift. The chart area is rebuilt from
            // scratch so that settings from an earlier mode do not carry over.
            if ((mode == 1) | (mode == 3))
            {
                chart1.ChartAreas.Clear();
                chart1.ChartAreas.Add(new ChartArea("Area1"));
                // In the chart's axis array, index 0 is X and index 1 is Y. These lines style the
                // same axes that AxisX and AxisY set further down.
                chart1.ChartAreas[0].Axes[0].Title = "d[mm]";
                chart1.ChartAreas[0].Axes[1].Title = "Q[kN]";
                chart1.ChartAreas[0].Axes[0].TitleFont = font;
                chart1.ChartAreas[0].Axes[1].TitleFont = font;
                chart1.ChartAreas[0].Axes[0].TitleAlignment = StringAlignment.Far;
                chart1.ChartAreas[0].Axes[1].TitleAlignment = StringAlignment.Far;
                chart1.ChartAreas[0].AxisX.MajorGrid.Enabled = false;
                chart1.ChartAreas[0].AxisY.MajorGrid.Enabled = false;
                // A crossing of 0 draws each axis through the other axis's zero, so negative
                // drifts show left of the vertical axis.
                chart1.ChartAreas[0].Axes[0].Crossing = 0.0;
                chart1.ChartAreas[0].Axes[1].Crossing = 0.0;
                chart1.ChartAreas[0].AxisX.LabelStyle.Font = font;
                chart1.ChartAreas[0].AxisY.LabelStyle.Font = font;
                // "F0" rounds the tick labels to whole numbers.
                chart1.ChartAreas[0].AxisX.LabelStyle.Format = "F0";
                chart1.ChartAreas[0].AxisY.LabelStyle.Format = "F0";
                // Push mode 1 draws one curve per storey, in the direction chosen from level 1,
                // and adds the limit markers.
                if (push & (mode == 1))
                {
                    // ult_step becomes the smaller of Movie.imax and a positive ultimate_step. For
                    // example, imax 120 and ultimate_step 90 give 90. It is a field, and this
                    // branch does not read it again.
                    ult_step = Movie.imax;
                    if ((Movie.imax > Movie.ultimate_step) & (Movie.ultimate_step > 0))
                    {
                        ult_step = Movie.ultimate_step;
                    }
                    i = 1;
                    while (i <= Movie.floor_number_r)
                    {
                        if (Math.Abs(Movie.x0_max[1]) > Math.Abs(Movie.y0_max[1]))
                        {
                            // The series name is built from the storey number and a direction
                            // suffix. It is kept in plot_x or plot_y so the point loop below can
                            // find the same series by name.
                            plot_x[i] = i.ToString() + "層X";
                            chart1.Series.Add(plot_x[i]);
                            chart1.Series[plot_x[i]].ChartType = SeriesChartType.Line;
                            chart1.Series[plot_x[i]].MarkerStyle = MarkerStyle.Circle;
                            chart1.Series[plot_x[i]].MarkerSize = 3;
                        }
                        else
                        {
                            plot_y[i] = i.ToString() + "層Y";
                            chart1.Series.Add(plot_y[i]);
                            chart1.Series[plot_y[i]].ChartType = SeriesChartType.Line;
                            chart1.Series[plot_y[i]].MarkerStyle = MarkerStyle.Circle;
                            chart1.Series[plot_y[i]].MarkerSize = 3;
                        }
                        // x_max and y_max are set to zero here. Nothing later in this method
                        // writes to them.
                        x_max[i] = 0.0;
                        y_max[i] = 0.0;
                        i++;
                    }
                    // The yield and ultimate series are dashed lines. Each gets one point per
                    // storey, added in storey order, so the dashes join the same step across the
                    // storey curves.
                    chart1.Series.Add("降伏");
                    chart1.Series["降伏"].ChartType = SeriesChartType.Line;
                    chart1.Series["降伏"].Color = Color.Orange;
                    chart1.Series["降伏"].MarkerStyle = MarkerStyle.Circle;
                    chart1.Series["降伏"].MarkerSize = 8;
                    chart1.Series["降伏"].MarkerBorderColor = Color.Black;
                    chart1.Series["降伏"].MarkerBorderWidth = 1;
                    chart1.Series["降伏"].BorderDashStyle = ChartDashStyle.Dash;
                    chart1.Series.Add("終局");
                    chart1.Series["終局"].ChartType = SeriesChartType.Line;
                    chart1.Series["終局"].Color = Color.Red;
                    chart1.Series["終局"].MarkerStyle = MarkerStyle.Square;
                    chart1.Series["終局"].MarkerSize = 8;
                    chart1.Series["終局"].MarkerBorderColor = Color.Black;
                    chart1.Series["終局"].MarkerBorderWidth = 1;
                    chart1.Series["終局"].BorderDashStyle = ChartDashStyle.Dash;
                    // The four limit series are Point charts. Their markers stand alone, one for
                    // each storey that passed that limit.
                    chart1.Series.Add("損傷限界");
                    chart1.Series["損傷限界"].ChartType = SeriesChartType.Point;
                    chart1.Series["損傷限界"].Color = Color.Orange;
                    chart1.Series["損傷限界"].MarkerStyle = MarkerStyle.Triangle;
                    chart1.Series["損傷限界"].MarkerSize = 10;
                    chart1.Series["損傷限界"].MarkerBorderColor = Color.Black;
                    chart1.Series["損傷限界"].MarkerBorderWidth = 1;
                    chart1.Series.Add("安全限界");
                    chart1.Series["安全限界"].ChartType = SeriesChartType.Point;
                    chart1.Series["安全限界"].Color = Color.Red;
                    chart1.Series["安全限界"].MarkerStyle = MarkerStyle.Diamond;
                    chart1.Series["安全限界"].MarkerSize = 10;
                    chart1.Series["安全限界"].MarkerBorderColor = Color.Black;
                    chart1.Series["安全限界"].MarkerBorderWidth = 1;
                    chart1.Series.Add("Ci 時");
                    chart1.Series["Ci 時"].ChartType = SeriesChartType.Point;
                    chart1.Series["Ci 時"].Color = Color.Orange;
                    chart1.Series["Ci 時"].MarkerStyle = MarkerStyle.Cross;
                    chart1.Series["Ci 時"].MarkerSize = 8;
                    chart1.Series["Ci 時"].MarkerBorderColor = Color.Black;
                    chart1.Series["Ci 時"].MarkerBorderWidth = 1;
                    chart1.Series.Add("Ds 時");
                    chart1.Series["Ds 時"].ChartType = SeriesChartType.Point;
                    chart1.Series["Ds 時"].Color = Color.DarkGreen;
                    chart1.Series["Ds 時"].MarkerStyle = MarkerStyle.Star6;
                    chart1.Series["Ds 時"].MarkerSize = 8;
                    chart1.Series["Ds 時"].MarkerBorderColor = Color.Black;
                    chart1.Series["Ds 時"].MarkerBorderWidth = 1;
                    // Each storey's curve is filled first, then its markers. The curve uses every
                    // step up to the Movie.imax that may have just been cut.
                    i = 1;
                    while (i <= Movie.floor_number_r)
                    {
                        j = 1;
                        while (j <= Movie.imax)
                        {
                            if (Math.Abs(Movie.x0_max[1]) > Math.Abs(Movie.y0_max[1]))
                            {
                                // Displacement is multiplied by 1000 to fit the d[mm] axis title.
                                // Shear is plotted as stored, against the Q[kN] title.
                                chart1.Series[plot_x[i]].Points.Add(new DataPoint(Movie.x0[j, i] * 1000.0, Movie.Qx[j, i]));
                            }
                            else
                            {
                                chart1.Series[plot_y[i]].Points.Add(new DataPoint(Movie.y0[j, i] * 1000.0, Movie.Qy[j, i]));
                            }
                            j++;
                        }
                        // This test is always true here, because the branch that encloses it
                        // already requires push and mode 1.
                        if (push & (mode == 1))
                        {
                            if (Math.Abs(Movie.x0_max[1]) > Math.Abs(Movie.y0_max[1]))
                            {
                                // yield_step and ultimate_step are single step numbers shared by
                                // all storeys. Each is plotted on every storey curve when it is
                                // positive.
                                if (Movie.yield_step > 0)
                                {
                                    chart1.Series["降伏"].Points.Add(new DataPoint(Movie.x0[Movie.yield_step, i] * 1000.0, Movie.Qx[Movie.yield_step, i]));
                                }
                                if (Movie.ultimate_step > 0)
                                {
                                    chart1.Series["終局"].Points.Add(new DataPoint(Movie.x0[Movie.ultimate_step, i] * 1000.0, Movie.Qx[Movie.ultimate_step, i]));
                                }
                                // These markers use each storey's own first-crossing steps from
                                // the scan above, so different storeys can be marked at different
                                // steps.
                                if (damage_step[i] > 0)
                                {
                                    chart1.Series["損傷限界"].Points.Add(new DataPoint(Movie.x0[damage_step[i], i] * 1000.0, Movie.Qx[damage_step[i], i]));
                                }
                                if (safe_step[i] > 0)
                                {
                                    chart1.Series["安全限界"].Points.Add(new DataPoint(Movie.x0[safe_step[i], i] * 1000.0, Movie.Qx[safe_step[i], i]));
                                }
                                if (C0_step[i] > 0)
                                {
                                    chart1.Series["Ci 時"].Points.Add(new DataPoint(Movie.x0[C0_step[i], i] * 1000.0, Movie.Qx[C0_step[i], i]));
                                }
                                if (Ds_step[i] > 0)
                                {
                                    chart1.Series["Ds 時"].Points.Add(new DataPoint(Movie.x0[Ds_step[i], i] * 1000.0, Movie.Qx[Ds_step[i], i]));
                                }
                            }
                            else
                            {
                                if (Movie.yield_step > 0)
                                {
                                    chart1.Series["降伏"].Points.Add(new DataPoint(Movie.y0[Movie.yield_step, i] * 1000.0, Movie.Qy[Movie.yield_step, i]));
                                }
                                if (Movie.ultimate_step > 0)
                                {
                                    chart1.Series["終局"].Points.Add(new DataPoint(Movie.y0[Movie.ultimate_step, i] * 1000.0, Movie.Qy[Movie.ultimate_step, i]));
                                }
                                if (damage_step[i] > 0)
                                {
                                    chart1.Series["損傷限界"].Points.Add(new DataPoint(Movie.y0[damage_step[i], i] * 1000.0, Movie.Qy[damage_step[i], i]));
                                }
                                if (safe_step[i] > 0)
                                {
                                    chart1.Series["安全限界"].Points.Add(new DataPoint(Movie.y0[safe_step[i], i] * 1000.0, Movie.Qy[safe_step[i], i]));
                                }
                                if (C0_step[i] > 0)
                                {
                                    chart1.Series["Ci 時"].Points.Add(new DataPoint(Movie.y0[C0_step[i], i] * 1000.0, Movie.Qy[C0_step[i], i]));
                                }
                                if (Ds_step[i] > 0)
                                {
                                    chart1.Series["Ds 時"].Points.Add(new DataPoint(Movie.y0[Ds_step[i], i] * 1000.0, Movie.Qy[Ds_step[i], i]));
                                }
                            }
                        }
                        i++;
                    }
                }
                else
                {
                    // This branch covers mode 3, and also mode 1 without push. It plots both
                    // directions for every storey, adds no markers, and leaves Movie.imax uncut.
                    i = 1;
                    while (i <= Movie.floor_number_r)
                    {
                        plot_x[i] = i.ToString() + "層X";
                        chart1.Series.Add(plot_x[i]);
                        chart1.Series[plot_x[i]].ChartType = SeriesChartType.Line;
                        chart1.Series[plot_x[i]].MarkerStyle = MarkerStyle.Circle;
                        chart1.Series[plot_x[i]].MarkerSize = 3;
                        plot_y[i] = i.ToString() + "層Y";
                        chart1.Series.Add(plot_y[i]);
                        chart1.Series[plot_y[i]].ChartType = SeriesChartType.Line;
                        chart1.Series[plot_y[i]].MarkerStyle = MarkerStyle.Circle;
                        chart1.Series[plot_y[i]].MarkerSize = 3;
                        x_max[i] = 0.0;
                        y_max[i] = 0.0;
                        i++;
                    }
                    i = 1;
                    while (i <= Movie.floor_number_r)
                    {
                        j = 1;
                        while (j <= Movie.imax)
                        {
                            // The X and Y points for one step are added together, so the two
                            // series for a storey always have the same number of points.
                            chart1.Series[plot_x[i]].Points.Add(new DataPoint(Movie.x0[j, i] * 1000.0, Movie.Qx[j, i]));
                            chart1.Series[plot_y[i]].Points.Add(new DataPoint(Movie.y0[j, i] * 1000.0, Movie.Qy[j, i]));
                            j++;
                        }
                        i++;
                    }
                }
            }
            else
            {
                // Every other mode shows the equivalent single-mass spectrum. The chart is cleared
                // again and gets a new empty area.
                chart1.Series.Clear();
                chart1.ChartAreas.Clear();
                chart1.ChartAreas.Add(new ChartArea("Area1"));
                // The spectrum is drawn only when result.abs and push both hold. Otherwise the
                // chart keeps its empty area and the method ends.
                if (result.abs & push)
                {
                    // The axes are equivalent displacement in mm and acceleration in gal. Those
                    // are the units single_dx and single_Ax are built in below.
                    chart1.ChartAreas[0].Axes[0].Title = "d[mm]";
                    chart1.ChartAreas[0].Axes[1].Title = "A[gal]";
                    chart1.ChartAreas[0].Axes[0].TitleFont = font;
                    chart1.ChartAreas[0].Axes[1].TitleFont = font;
                    chart1.ChartAreas[0].Axes[0].TitleAlignment = StringAlignment.Far;
                    chart1.ChartAreas[0].Axes[1].TitleAlignment = StringAlignment.Far;
                    chart1.ChartAreas[0].AxisX.MajorGrid.Enabled = false;
                    chart1.ChartAreas[0].AxisY.MajorGrid.Enabled = false;
                    chart1.ChartAreas[0].Axes[0].Crossing = 0.0;
                    chart1.ChartAreas[0].Axes[1].Crossing = 0.0;
                    chart1.ChartAreas[0].AxisX.LabelStyle.Font = font;
                    chart1.ChartAreas[0].AxisY.LabelStyle.Font = font;
                    chart1.ChartAreas[0].AxisX.LabelStyle.Format = "F0";
                    chart1.ChartAreas[0].AxisY.LabelStyle.Format = "F0";
                    // Only slot 1 of plot_x and plot_y is used for the two curve names. Only the
                    // dominant direction's series receives points.
                    plot_x[1] = "X等価一自由度";
                    plot_y[1] = "Y等価一自由度";
                    chart1.Series.Add(plot_x[1]);
                    chart1.Series[plot_x[1]].ChartType = SeriesChartType.Line;
                    chart1.Series[plot_x[1]].MarkerStyle = MarkerStyle.Circle;
                    chart1.Series[plot_x[1]].MarkerSize = 3;
                    chart1.Series.Add(plot_y[1]);
                    chart1.Series[plot_y[1]].ChartType = SeriesChartType.Line;
                    chart1.Series[plot_y[1]].MarkerStyle = MarkerStyle.Circle;
                    chart1.Series[plot_y[1]].MarkerSize = 3;
                    // soil1 picks the names of the two demand series. Any value other than 1, 2 or
                    // 3 keeps the defaults, which are the same as the soil1 == 2 names. The
                    // spectrum formula below uses the same three-way split.
                    string medium_name = "稀第二種";
                    string large_name = "極稀第二種";
                    if (soil1 == 1)
                    {
                        large_name = "極稀第一種";
                    }
                    if (soil1 == 2)
                    {
                        large_name = "極稀第二種";
                    }
                    if (soil1 == 3)
                    {
                        large_name = "極稀第三種";
                    }
                    if (soil1 == 1)
                    {
                        medium_name = "稀第一種";
                    }
                    if (soil1 == 2)
                    {
                        medium_name = "稀第二種";
                    }
                    if (soil1 == 3)
                    {
                        medium_name = "稀第三種";
                    }
                    // The large demand is drawn in darker gray points. The medium demand is drawn
                    // lighter and at one fifth scale below.
                    chart1.Series.Add(large_name);
                    chart1.Series[large_name].ChartType = SeriesChartType.Point;
                    chart1.Series[large_name].Color = Color.Gray;
                    chart1.Series[large_name].MarkerSize = 4;
                    chart1.Series.Add(medium_name);
                    chart1.Series[medium_name].ChartType = SeriesChartType.Point;
                    chart1.Series[medium_name].Color = Color.LightGray;
                    chart1.Series[medium_name].MarkerSize = 4;
                    // This series receives the Fh-reduced demand points. Only steps after the peak
                    // reduced acceleration are added to it.
                    chart1.Series.Add("Fh遷移曲線");
                    chart1.Series["Fh遷移曲線"].ChartType = SeriesChartType.Point;
                    chart1.Series["Fh遷移曲線"].Color = Color.LightBlue;
                    chart1.Series["Fh遷移曲線"].MarkerSize = 3;
                    x_max[1] = 0.0;
                    y_max[1] = 0.0;
                    // The elastic–perfectly-plastic line gets at most three points: the origin, a
                    // yield corner and an end point at ult_step.
                    chart1.Series.Add("完全弾塑性");
                    chart1.Series["完全弾塑性"].ChartType = SeriesChartType.Line;
                    chart1.Series["完全弾塑性"].Color = Color.Black;
                    chart1.Series.Add("降伏");
                    chart1.Series["降伏"].ChartType = SeriesChartType.Line;
                    chart1.Series["降伏"].Color = Color.Orange;
                    chart1.Series["降伏"].MarkerStyle = MarkerStyle.Circle;
                    chart1.Series["降伏"].MarkerSize = 8;
                    chart1.Series["降伏"].MarkerBorderColor = Color.Black;
                    chart1.Series["降伏"].MarkerBorderWidth = 1;
                    chart1.Series["降伏"].BorderDashStyle = ChartDashStyle.Dash;
                    chart1.Series.Add("終局");
                    chart1.Series["終局"].ChartType = SeriesChartType.Line;
                    chart1.Series["終局"].Color = Color.Red;
                    chart1.Series["終局"].MarkerStyle = MarkerStyle.Square;
                    chart1.Series["終局"].MarkerSize = 8;
                    chart1.Series["終局"].MarkerBorderColor = Color.Black;
                    chart1.Series["終局"].MarkerBorderWidth = 1;
                    chart1.Series["終局"].BorderDashStyle = ChartDashStyle.Dash;
                    chart1.Series.Add("損傷限界");
                    chart1.Series["損傷限界"].ChartType = SeriesChartType.Point;
                    chart1.Series["損傷限界"].Color = Color.Orange;
                    chart1.Series["損傷限界"].MarkerStyle = MarkerStyle.Triangle;
                    chart1.Series["損傷限界"].MarkerSize = 10;
                    chart1.Series["損傷限界"].MarkerBorderColor = Color.Black;
                    chart1.Series["損傷限界"].MarkerBorderWidth = 1;
                    chart1.Series.Add("安全限界");
                    chart1.Series["安全限界"].ChartType = SeriesChartType.Point;
                    chart1.Series["安全限界"].Color = Color.Red;
                    chart1.Series["安全限界"].MarkerStyle = MarkerStyle.Diamond;
                    chart1.Series["安全限界"].MarkerSize = 10;
                    chart1.Series["安全限界"].MarkerBorderColor = Color.Black;
                    chart1.Series["安全限界"].MarkerBorderWidth = 1;
                    chart1.Series.Add("極稀応答");
                    chart1.Series["極稀応答"].ChartType = SeriesChartType.Point;
                    chart1.Series["極稀応答"].Color = Color.Red;
                    chart1.Series["極稀応答"].MarkerStyle = MarkerStyle.Triangle;
                    chart1.Series["極稀応答"].MarkerSize = 10;
                    chart1.Series["極稀応答"].MarkerBorderColor = Color.Black;
                    chart1.Series["極稀応答"].MarkerBorderWidth = 1;
                    chart1.Series.Add("稀応答");
                    chart1.Series["稀応答"].ChartType = SeriesChartType.Point;
                    chart1.Series["稀応答"].Color = Color.Orange;
                    chart1.Series["稀応答"].MarkerStyle = MarkerStyle.Diamond;
                    chart1.Series["稀応答"].MarkerSize = 10;
                    chart1.Series["稀応答"].MarkerBorderColor = Color.Black;
                    chart1.Series["稀応答"].MarkerBorderWidth = 1;
                    chart1.Series.Add("Ci 時");
                    chart1.Series["Ci 時"].ChartType = SeriesChartType.Point;
                    chart1.Series["Ci 時"].Color = Color.Orange;
                    chart1.Series["Ci 時"].MarkerStyle = MarkerStyle.Cross;
                    chart1.Series["Ci 時"].MarkerSize = 8;
                    chart1.Series["Ci 時"].MarkerBorderColor = Color.Black;
                    chart1.Series["Ci 時"].MarkerBorderWidth = 1;
                    chart1.Series.Add("Ds 時");
                    chart1.Series["Ds 時"].ChartType = SeriesChartType.Point;
                    chart1.Series["Ds 時"].Color = Color.DarkGreen;
                    chart1.Series["Ds 時"].MarkerStyle = MarkerStyle.Star6;
                    chart1.Series["Ds 時"].MarkerSize = 8;
                    chart1.Series["Ds 時"].MarkerBorderColor = Color.Black;
                    chart1.Series["Ds 時"].MarkerBorderWidth = 1;
                    // T[0] is set to 0.04. The loops below write T only from index 1 up.
                    T[0] = 0.04;
                    double energy_x = 0.0;
                    double energy_y = 0.0;
                    // start_step will hold the last step whose weighted displacement sum is near
                    // zero in the dominant direction. Periods, ductilities and plotted points are
                    // taken only after it.
                    int start_step = 0;
                    j = 1;
                    // The first pass turns each step's storey displacements into one equivalent
                    // displacement and acceleration per direction.
                    while (j <= Movie.imax)
                    {
                        double sum_x2 = 0.0;
                        double sum_x = 0.0;
                        double sum_y2 = 0.0;
                        double sum_y = 0.0;
                        i = 1;
                        while (i <= Movie.floor_number_r)
                        {
                            // The sums weight each storey by w[i]. The displacements are
                            // multiplied by 100, and they are taken from Movie.x0A and Movie.y0A,
                            // not from the x0 and y0 used for the storey plots.
                            sum_x2 += w[i] * (Movie.x0A[j, i] * 100.0) * (Movie.x0A[j, i] * 100.0);
                            sum_x += w[i] * Movie.x0A[j, i] * 100.0;
                            sum_y2 += w[i] * (Movie.y0A[j, i] * 100.0) * (Movie.y0A[j, i] * 100.0);
                            sum_y += w[i] * Movie.y0A[j, i] * 100.0;
                            i++;
                        }
                        // A sum with magnitude below 1 is replaced by its sign, which is −1, 0 or
                        // +1. In the dominant direction that step also becomes start_step.
                        if (Math.Abs(sum_x) < 1.0)
                        {
                            sum_x = Math.Sign(sum_x);
                            if (Math.Abs(Movie.x0_max[1]) > Math.Abs(Movie.y0_max[1]))
                            {
                                start_step = j;
                            }
                        }
                        // The equivalent displacement is 10·Σw·x²/Σw·x. For example, w=100 on two
                        // levels with 1 and 2 after the ×100 scaling gives sum_x2=500 and
                        // sum_x=300, so single_dx = 10·500/300 ≈ 16.67.
                        single_dx[j] = (10.0 * sum_x2) / sum_x;
                        // The acceleration is the level-1 shear times 980 times Σw·x²/(Σw·x)².
                        // Carrying on the example with Qx=50, that is 500/90000·50·980 ≈ 272.2.
                        single_Ax[j] = 1.0 / (sum_x * sum_x) * sum_x2 * Movie.Qx[j, 1] * 980.0;
                        if (Math.Abs(sum_y) < 1.0)
                        {
                            sum_y = Math.Sign(sum_y);
                            if (Math.Abs(Movie.x0_max[1]) < Math.Abs(Movie.y0_max[1]))
                            {
                                start_step = j;
                            }
                        }
                        single_dy[j] = (10.0 * sum_y2) / sum_y;
                        single_Ay[j] = 1.0 / (sum_y * sum_y) * sum_y2 * Movie.Qy[j, 1] * 980.0;
                        // For a positive peak, offset_x ends as the smaller of 0 and the lowest
                        // single_dx. For a negative peak it ends as the larger of 0 and the
                        // highest. For example, a positive run with values −0.5, 3 and 8 gets an
                        // offset of −0.5.
                        if ((Movie.x0_max[1] > 0.0) && (offset_x > single_dx[j]))
                        {
                            offset_x = single_dx[j];
                        }
                        if ((Movie.x0_max[1] < 0.0) && (offset_x < single_dx[j]))
                        {
                            offset_x = single_dx[j];
                        }
                        if ((Movie.y0_max[1] > 0.0) && (offset_y > single_dy[j]))
                        {
                            offset_y = single_dy[j];
                        }
                        if ((Movie.y0_max[1] < 0.0) && (offset_y < single_dy[j]))
                        {
                            offset_y = single_dy[j];
                        }
                        j++;
                    }
                    // The second pass shifts every step by the offsets before integrating, so the
                    // energy and yield points are measured from the shifted origin. In the example
                    // above, −0.5, 3 and 8 become 0, 3.5 and 8.5.
                    j = 1;
                    while (j <= Movie.imax)
                    {
                        single_dx[j] = single_dx[j] - offset_x;
                        single_dy[j] = single_dy[j] - offset_y;
                        // Energy builds up by the trapezoid rule over each step's change in
                        // displacement. For example, moving from 2 to 4 while acceleration goes
                        // from 100 to 150 adds 2·125 = 250. Step 1 pairs with index 0 of the
                        // arrays.
                        if (Math.Abs(single_dx[j] - single_dx[j - 1]) > 0.0)
                        {
                            energy_x += (single_dx[j] - single_dx[j - 1]) * (single_Ax[j] + single_Ax[j - 1]) / 2.0;
                        }
                        if (Math.Abs(single_dy[j] - single_dy[j - 1]) > 0.0)
                        {
                            energy_y += (single_dy[j] - single_dy[j - 1]) * (single_Ay[j] + single_Ay[j - 1]) / 2.0;
                        }
                        // single_dx1 is the yield displacement of the elastic–perfectly-plastic
                        // curve with the same area up to this point, 2·(d − E/A). For example,
                        // d=10, A=200 and E=1200 give 2·(10 − 6) = 8. Check: 200·(10 − 8/2) =
                        // 1200.
                        single_dx1[j] = 2.0 * (single_dx[j] - (energy_x / single_Ax[j]));
                        single_dy1[j] = 2.0 * (single_dy[j] - (energy_y / single_Ay[j]));
                        if (j > start_step)
                        {
                            if (Math.Abs(Movie.x0_max[1]) > Math.Abs(Movie.y0_max[1]))
                            {
                                // The period comes from the secant stiffness A/(d/10), where d/10
                                // puts displacement in the same length unit as gal. For the
                                // example above, 272.2/1.667 ≈ 163.3, which gives T ≈ 2π/12.78 ≈
                                // 0.49.
                                T[j] = (2.0 * pi) / Math.Sqrt(Math.Abs(single_Ax[j] / (single_dx[j] / 10.0)));
                                chart1.Series[plot_x[1]].Points.Add(new DataPoint(single_dx[j], single_Ax[j]));
                            }
                            else
                            {
                                T[j] = (2.0 * pi) / Math.Sqrt(Math.Abs(single_Ay[j] / (single_dy[j] / 10.0)));
                                chart1.Series[plot_y[1]].Points.Add(new DataPoint(single_dy[j], single_Ay[j]));
                            }
                            // The ductility single_myu is displacement over yield displacement,
                            // floored at 1. Both directions are worked out at each step, whichever
                            // one is plotted.
                            if ((single_dx[j] / single_dx1[j]) > 1.0)
                            {
                                single_myu_x[j] = single_dx[j] / single_dx1[j];
                            }
                            else
                            {
                                single_myu_x[j] = 1.0;
                            }
                            if ((single_dy[j] / single_dy1[j]) > 1.0)
                            {
                                single_myu_y[j] = single_dy[j] / single_dy1[j];
                            }
                            else
                            {
                                single_myu_y[j] = 1.0;
                            }
                        }
                        // Sa[j] has three parts: a linear rise, a flat plateau and a 1/T tail. The
                        // corner period and the tail constant change with soil1, and every part is
                        // multiplied by p·q·Z.
                        if (soil1 == 1)
                        {
                            // The rise is 12·(3.75T + 0.4). It goes from 4.8 at T=0 to exactly 12
                            // at T=0.16, so it meets the plateau with no jump.
                            if (T[j] <= 0.16)
                            {
                                Sa[j] = 12.0 * (3.75 * T[j] + 0.4) * p * q * Z;
                            }
                            else if (T[j] <= 2.0 * pi * 0.815 * 1.35 / 8.0 / 1.5)
                            {
                                // The plateau ends at the tail's constant divided by 12. Here that
                                // is 2π·0.815·1.35/12 ≈ 0.576, so the tail also starts at exactly
                                // 12.
                                Sa[j] = 12.0 * p * q * Z;
                            }
                            else
                            {
                                // Past the corner, Sa falls off as 1/T. At T=1.152 the soil1 == 1
                                // constant of about 6.91 gives about 6.0 before p·q·Z.
                                Sa[j] = 2.0 * pi * 0.815 * 1.35 / T[j] * p * q * Z;
                            }
                        }
                        else if (soil1 == 2)
                        {
                            // soil1 == 2 has the same shape with a constant of 2.025, which moves
                            // the plateau end to about 0.864.
                            if (T[j] <= 0.16)
                            {
                                Sa[j] = 12.0 * (3.75 * T[j] + 0.4) * p * q * Z;
                            }
                            else if (T[j] <= 2.0 * pi * 0.815 * 2.025 / 8.0 / 1.5)
                            {
                                Sa[j] = 12.0 * p * q * Z;
                            }
                            else
                            {
                                Sa[j] = 2.0 * pi * 0.815 * 2.025 / T[j] * p * q * Z;
                            }
                        }
                        else if (T[j] <= 0.16)
                        {
                            // Any other soil1 uses a constant of 2.7, with the plateau ending near
                            // 1.152.
                            Sa[j] = 12.0 * (3.75 * T[j] + 0.4) * p * q * Z;
                        }
                        else if (T[j] <= 2.0 * pi * 0.815 * 2.7 / 8.0 / 1.5)
                        {
                            Sa[j] = 12.0 * p * q * Z;
                        }
                        else
                        {
                            Sa[j] = 2.0 * pi * 0.815 * 2.7 / T[j] * p * q * Z;
                        }
                        j++;
                    }
                    // The demand curves and the crossing search run only when the run has a
                    // positive ultimate_step.
                    if (Movie.ultimate_step > 0)
                    {
                        double max_Sah = 0.0;
                        int max_Sah_step = 0;
                        j = 1;
                        while (j <= Movie.imax)
                        {
                            if (j > start_step)
                            {
                                // Fh starts at 1 for each plotted step. Sah and Sdh are written
                                // only when the ductility is above 1.
                                single_Fh[j] = 1.0;
                                if (Math.Abs(Movie.x0_max[1]) > Math.Abs(Movie.y0_max[1]))
                                {
                                    // The demand takes the sign of the dominant peak, so its
                                    // points fall on the same side of the origin as the capacity
                                    // curve.
                                    Sa[j] = Math.Sign(Movie.x0_max[1]) * Sa[j];
                                    // Sd is |Sa|·(T/2π)², with the sign of the peak. For example,
                                    // Sa=12 and T=0.5 give about 0.076. That is plotted at 76 on
                                    // the mm axis against 1200 on the gal axis.
                                    Sd[j] = Math.Sign(Movie.x0_max[1]) * Math.Abs(Sa[j]) / (2.0 * pi) * T[j] / (2.0 * pi) * T[j];
                                    if (single_myu_x[j] > 1.0)
                                    {
                                        // Damping is g1·(1 − 1/√μ) + 0.05 and Fh is 1.5/(1 + 10h).
                                        // With g1=0.25 and μ=4, h=0.175 and Fh≈0.545. At μ=1, Fh
                                        // would be exactly 1.
                                        single_h[j] = (g1 * (1.0 - (1.0 / Math.Sqrt(single_myu_x[j])))) + 0.05;
                                        single_Fh[j] = 1.5 / (1.0 + (10.0 * single_h[j]));
                                        Sah[j] = Sa[j] * single_Fh[j];
                                        Sdh[j] = Sd[j] * single_Fh[j];
                                        // max_Sah keeps the reduced acceleration with the largest
                                        // magnitude, along with its sign. On a tie the earlier
                                        // step wins.
                                        if (Math.Abs(max_Sah) < Math.Abs(Sah[j]))
                                        {
                                            max_Sah = Sah[j];
                                            max_Sah_step = j;
                                        }
                                    }
                                    // The large demand is plotted at ×1000 and ×100 to match the
                                    // axis units. The medium demand is the same point scaled by
                                    // 0.2 on both axes.
                                    chart1.Series[large_name].Points.Add(new DataPoint(Sd[j] * 1000.0, Sa[j] * 100.0));
                                    chart1.Series[medium_name].Points.Add(new DataPoint(Sd[j] * 1000.0 * 0.2, (Sa[j] * 100.0) * 0.2));
                                    // The axis limit is rewritten at every step, so it ends at 1.2
                                    // times the displacement of the last step processed. The sign
                                    // of the peak decides whether the maximum or the minimum is
                                    // set.
                                    if (Movie.x0_max[1] > 0.0)
                                    {
                                        chart1.ChartAreas[0].AxisX.Maximum = single_dx[j] * 1.2;
                                    }
                                    else
                                    {
                                        chart1.ChartAreas[0].AxisX.Minimum = single_dx[j] * 1.2;
                                    }
                                }
                                else
                                {
                                    // This is the Y-direction copy of the steps above and uses
                                    // y0_max[1] and single_myu_y.
                                    Sa[j] = Math.Sign(Movie.y0_max[1]) * Sa[j];
                                    Sd[j] = Math.Sign(Movie.y0_max[1]) * Math.Abs(Sa[j]) / (2.0 * pi) * T[j] / (2.0 * pi) * T[j];
                                    if (single_myu_y[j] > 1.0)
                                    {
                                        single_h[j] = (g1 * (1.0 - (1.0 / Math.Sqrt(single_myu_y[j])))) + 0.05;
                                        single_Fh[j] = 1.5 / (1.0 + (10.0 * single_h[j]));
                                        Sah[j] = Sa[j] * single_Fh[j];
                                        Sdh[j] = Sd[j] * single_Fh[j];
                                        if (Math.Abs(max_Sah) < Math.Abs(Sah[j]))
                                        {
                                            max_Sah = Sah[j];
                                            max_Sah_step = j;
                                        }
                                    }
                                    chart1.Series[large_name].Points.Add(new DataPoint(Sd[j] * 1000.0, Sa[j] * 100.0));
                                    chart1.Series[medium_name].Points.Add(new DataPoint(Sd[j] * 1000.0 * 0.2, (Sa[j] * 100.0) * 0.2));
                                    if (Movie.y0_max[1] > 0.0)
                                    {
                                        chart1.ChartAreas[0].AxisX.Maximum = single_dy[j] * 1.2;
                                    }
                                    else
                                    {
                                        chart1.ChartAreas[0].AxisX.Minimum = single_dy[j] * 1.2;
                                    }
                                }
                            }
                            j++;
                        }
                        // The meeting points are found by comparing squared distances from the
                        // origin in plotted units, mm and gal. The capacity point and the demand
                        // point are taken at the same step index, not along a shared period.
                        double r_curve = 0.0;
                        double r_large = 0.0;
                        double r_medium = 0.0;
                        bool large_found = false;
                        bool medium_found = false;
                        large_step = 0;
                        medium_step = 0;
                        j = 1;
                        while (j <= Movie.imax)
                        {
                            r_curve = 0.0;
                            r_large = 0.0;
                            r_medium = 0.0;
                            if (j > start_step)
                            {
                                if (Math.Abs(Movie.x0_max[1]) > Math.Abs(Movie.y0_max[1]))
                                {
                                    // r_curve is the squared distance of the shifted capacity
                                    // point from the origin.
                                    r_curve = (single_dx[j] * single_dx[j]) + (single_Ax[j] * single_Ax[j]);
                                }
                                else
                                {
                                    r_curve = (single_dy[j] * single_dy[j]) + (single_Ay[j] * single_Ay[j]);
                                }
                                // The reduced demand is plotted and compared only after the step
                                // of peak reduced acceleration.
                                if (j > max_Sah_step)
                                {
                                    chart1.Series["Fh遷移曲線"].Points.Add(new DataPoint(Sdh[j] * 1000.0, Sah[j] * 100.0));
                                    r_large = (Sdh[j] * 1000.0) * (Sdh[j] * 1000.0) + (Sah[j] * 100.0) * (Sah[j] * 100.0);
                                    // large_step is the first step where capacity reaches farther
                                    // out than the reduced demand. For example, 40000 against
                                    // 52000 does not count, while a later 61000 against 58000 sets
                                    // it. Later crossings are ignored.
                                    if ((r_curve > r_large) & !large_found)
                                    {
                                        large_step = j;
                                        large_found = true;
                                    }
                                }
                                // The medium demand is compared without reduction, at 0.2 scale,
                                // from the first step after start_step.
                                r_medium = (Sd[j] * 1000.0 * 0.2) * (Sd[j] * 1000.0 * 0.2) + (Sa[j] * 100.0 * 0.2) * (Sa[j] * 100.0 * 0.2);
                                if ((r_curve > r_medium) & !medium_found)
                                {
                                    medium_step = j;
                                    medium_found = true;
                                }
                            }
                            j++;
                        }
                    }
                    // The elastic–perfectly-plastic line always begins at the origin, even when
                    // the other two points are left out.
                    chart1.Series["完全弾塑性"].Points.Add(new DataPoint(0.0, 0.0));
                    // The per-storey first-crossing steps are reduced to the earliest positive
                    // step over all storeys. A 0 left at the end means no storey crossed.
                    damage_min = 0;
                    safe_min = 0;
                    C0_min = 0;
                    Ds_min = 0;
                    i = 1;
                    while (i <= Movie.floor_number_r)
                    {
                        if (damage_step[i] > 0)
                        {
                            // The first positive value is taken, and after that any smaller one.
                            // For example, storey steps 0, 34 and 21 give 21.
                            if ((damage_min > damage_step[i]) | (damage_min == 0))
                            {
                                damage_min = damage_step[i];
                            }
                        }
                        if (safe_step[i] > 0)
                        {
                            if ((safe_min > safe_step[i]) | (safe_min == 0))
                            {
                                safe_min = safe_step[i];
                            }
                        }
                        if (C0_step[i] > 0)
                        {
                            if ((C0_min > C0_step[i]) | (C0_min == 0))
                            {
                                C0_min = C0_step[i];
                            }
                        }
                        if (Ds_step[i] > 0)
                        {
                            if ((Ds_min > Ds_step[i]) | (Ds_min == 0))
                            {
                                Ds_min = Ds_step[i];
                            }
                        }
                        i++;
                    }
                    // The end step is capped in two stages: first by a positive ultimate_step,
                    // then by a positive safe_min. For example, imax 150, ultimate_step 120 and
                    // safe_min 95 give 95.
                    ult_step = Movie.imax;
                    if ((Movie.imax > Movie.ultimate_step) & (Movie.ultimate_step > 0))
                    {
                        ult_step = Movie.ultimate_step;
                    }
                    if ((ult_step > safe_min) & (safe_min > 0))
                    {
                        ult_step = safe_min;
                    }
                    // The line goes from the origin to the yield corner (dy, A) and then flat to
                    // (d, A), both taken at ult_step. The flat part has the same acceleration as
                    // the capacity curve at that step.
                    if (Movie.ultimate_step > 0)
                    {
                        if (Math.Abs(Movie.x0_max[1]) > Math.Abs(Movie.y0_max[1]))
                        {
                            chart1.Series["完全弾塑性"].Points.Add(new DataPoint(single_dx1[ult_step], single_Ax[ult_step]));
                            chart1.Series["完全弾塑性"].Points.Add(new DataPoint(single_dx[ult_step], single_Ax[ult_step]));
                        }
                        else
                        {
                            chart1.Series["完全弾塑性"].Points.Add(new DataPoint(single_dy1[ult_step], single_Ay[ult_step]));
                            chart1.Series["完全弾塑性"].Points.Add(new DataPoint(single_dy[ult_step], single_Ay[ult_step]));
                        }
                    }
                    // A tie in peak size picks Y here too, matching the direction tests used in
                    // the rest of the method.
                    if (Math.Abs(Movie.x0_max[1]) <= Math.Abs(Movie.y0_max[1]))
                    {
                        if (Movie.yield_step > 0)
                        {
                            // The yield marker sits on the shifted capacity curve at the global
                            // yield_step.
                            chart1.Series["降伏"].Points.Add(new DataPoint(single_dy[Movie.yield_step], single_Ay[Movie.yield_step]));
                        }
                        if (Movie.ultimate_step > 0)
                        {
                            // The ultimate marker is placed at ultimate_step when that falls
                            // inside imax. Otherwise it goes on the last plotted step.
                            if ((Movie.imax > Movie.ultimate_step) & (Movie.ultimate_step > 0))
                            {
                                chart1.Series["終局"].Points.Add(new DataPoint(single_dy[Movie.ultimate_step], single_Ay[Movie.ultimate_step]));
                            }
                            else
                            {
                                chart1.Series["終局"].Points.Add(new DataPoint(single_dy[Movie.imax], single_Ay[Movie.imax]));
                            }
                        }
                        // The storey-level limit steps are shown on the single-mass curve at the
                        // earliest step any storey reached them.
                        if (C0_min > 0)
                        {
                            chart1.Series["Ci 時"].Points.Add(new DataPoint(single_dy[C0_min], single_Ay[C0_min]));
                        }
                        if (Ds_min > 0)
                        {
                            chart1.Series["Ds 時"].Points.Add(new DataPoint(single_dy[Ds_min], single_Ay[Ds_min]));
                        }
                        if (damage_min > 0)
                        {
                            chart1.Series["損傷限界"].Points.Add(new DataPoint(single_dy[damage_min], single_Ay[damage_min]));
                        }
                        if (safe_min > 0)
                        {
                            chart1.Series["安全限界"].Points.Add(new DataPoint(single_dy[safe_min], single_Ay[safe_min]));
                        }
                        // Both response markers are placed on the capacity curve at the crossing
                        // steps, not on the demand curves.
                        if (medium_step > 0)
                        {
                            chart1.Series["稀応答"].Points.Add(new DataPoint(single_dy[medium_step], single_Ay[medium_step]));
                        }
                        if (large_step > 0)
                        {
                            chart1.Series["極稀応答"].Points.Add(new DataPoint(single_dy[large_step], single_Ay[large_step]));
                        }
                    }
                    else
                    {
                        // This is the X-direction copy of the marker placement above and uses
                        // single_dx and single_Ax.
                        if (Movie.yield_step > 0)
                        {
                            chart1.Series["降伏"].Points.Add(new DataPoint(single_dx[Movie.yield_step], single_Ax[Movie.yield_step]));
                        }
                        if (Movie.ultimate_step > 0)
                        {
                            if ((Movie.imax > Movie.ultimate_step) & (Movie.ultimate_step > 0))
                            {
                                chart1.Series["終局"].Points.Add(new DataPoint(single_dx[Movie.ultimate_step], single_Ax[Movie.ultimate_step]));
                            }
                            else
                            {
                                chart1.Series["終局"].Points.Add(new DataPoint(single_dx[Movie.imax], single_Ax[Movie.imax]));
                            }
                        }
                        if (C0_min > 0)
                        {
                            chart1.Series["Ci 時"].Points.Add(new DataPoint(single_dx[C0_min], single_Ax[C0_min]));
                        }
                        if (Ds_min > 0)
                        {
                            chart1.Series["Ds 時"].Points.Add(new DataPoint(single_dx[Ds_min], single_Ax[Ds_min]));
                        }
                        if (damage_min > 0)
                        {
                            chart1.Series["損傷限界"].Points.Add(new DataPoint(single_dx[damage_min], single_Ax[damage_min]));
                        }
                        if (safe_min > 0)
                        {
                            chart1.Series["安全限界"].Points.Add(new DataPoint(single_dx[safe_min], single_Ax[safe_min]));
                        }
                        if (medium_step > 0)
                        {
                            chart1.Series["稀応答"].Points.Add(new DataPoint(single_dx[medium_step], single_Ax[medium_step]));
                        }
                        if (large_step > 0)
                        {
                            chart1.Series["極稀応答"].Points.Add(new DataPoint(single_dx[large_step], single_Ax[large_step]));
                            return;
                        }
                    }
                }
            }
        }
    }
}
