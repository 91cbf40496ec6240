/*
 * Generates rectangular floor panels from the floor segments held in mw and appends them to mw's
 * w_ arrays for the floor chosen by mw.view_floor. auto_floor first takes the bounding box of the
 * endpoints of segments 1 to mw.f_Inc and snaps it outward onto a grid whose step is half of
 * mw.module. It then lists each grid node that lies within 0.01 of an endpoint at that floor's
 * height. Finally it looks for rectangles up to ten steps wide and ten deep whose four corners are
 * all listed nodes, and records at most one rectangle per lower-left node.
 */
namespace wallstat1
{
    public partial class input
    {
        /// <summary>
        /// After auto_floor, the min and max fields hold the endpoint bounding box and module_x and
        /// module_y hold the grid step, which is half of mw.module.
        /// </summary>
        public static double module_x, module_y, min_x, min_y, min_z, max_x, max_y, max_z, start_x, start_y;

        public static void auto_floor()
        {
            module_x = mw.module;
            module_y = mw.module;
            int a;
            int b;
            int c;
            int f;
            int g;
            int j;
            // The node lists are filled from index 1, with room for two entries per segment.
            int[] zx = new int[2 * mw.f_Inc + 1];
            int[] zy = new int[2 * mw.f_Inc + 1];
            int[] zc = new int[2 * mw.f_Inc + 1];
            // zg has a fixed size, so the grid must span fewer than 1000 nodes per axis and
            // mw.view_floor must stay below 10.
            bool[,,] zg = new bool[1000, 1000, 10];
            // These start values let the first endpoint replace them.
            min_x = 10000.0;
            min_y = 10000.0;
            min_z = 10000.0;
            max_x = -10000.0;
            max_y = -10000.0;
            max_z = -10000.0;
            for (a = 1; a <= mw.f_Inc; a++)
            {
                if (mw.f_x1[a] < min_x) min_x = mw.f_x1[a];
                if (mw.f_x1[a] > max_x) max_x = mw.f_x1[a];
                if (mw.f_y1[a] < min_y) min_y = mw.f_y1[a];
                if (mw.f_y1[a] > max_y) max_y = mw.f_y1[a];
                if (mw.f_z1[a] < min_z) min_z = mw.f_z1[a];
                if (mw.f_z1[a] > max_z) max_z = mw.f_z1[a];

                if (mw.f_x2[a] < min_x) min_x = mw.f_x2[a];
                if (mw.f_x2[a] > max_x) max_x = mw.f_x2[a];
                if (mw.f_y2[a] < min_y) min_y = mw.f_y2[a];
                if (mw.f_y2[a] > max_y) max_y = mw.f_y2[a];
                if (mw.f_z2[a] < min_z) min_z = mw.f_z2[a];
                if (mw.f_z2[a] > max_z) max_z = mw.f_z2[a];
            }

            start_x = start_x / 1000.0;
            start_y = start_y / 1000.0;
            // Halving gives a node at every half module, so a mw.module of 2.0 puts nodes at 0,
            // 1.0, 2.0 and so on.
            module_x = module_x / 2.0;
            module_y = module_y / 2.0;

            int min_xl = 100;
            int max_xl = -100;
            int min_yl = 100;
            int max_yl = -100;
            // -a counts down from 100, so the scan picks the largest whole k with k times the step
            // at or below min_x; with a step of 1.0 and min_x of -2.5 that is -3.
            for (a = -100; a < 100; a++) { if (-a * module_x <= min_x) { min_xl = -a; break; } }
            for (a = -100; a < 100; a++) { if (-a * module_y <= min_y) { min_yl = -a; break; } }
            // This scan counts upward for a ceiling instead, so a max_x of 3.2 with a step of 1.0
            // gives 4.
            for (a = -100; a < 100; a++) { if (a * module_x >= max_x) { max_xl = a; break; } }
            for (a = -100; a < 100; a++) { if (a * module_y >= max_y) { max_yl = a; break; } }

            bool x1, x2, x3, x4;
            x1 = false;
            x2 = false;
            x3 = false;
            x4 = false;
            int z = 0;

            c = mw.view_floor;
            for (b = min_yl; b < max_yl + 1; b++)
            {
                for (a = min_xl; a < max_xl + 1; a++)
                {
                    for (f = 1; f <= mw.f_Inc; f++)
                    {
                        // A squared distance under 0.0001 means the endpoint is within 0.01 of the
                        // node; a node that several endpoints touch is added once per endpoint.
                        if ((mw.f_x1[f] - a * module_x) * (mw.f_x1[f] - a * module_x) +
                            (mw.f_y1[f] - b * module_y) * (mw.f_y1[f] - b * module_y) +
                            (mw.f_z1[f] - mw.w_floor[c]) * (mw.f_z1[f] - mw.w_floor[c]) < 0.0001)
                        {
                            z++;
                            zx[z] = a;
                            zy[z] = b;
                            zc[z] = c;
                        }
                        if ((mw.f_x2[f] - a * module_x) * (mw.f_x2[f] - a * module_x) +
                            (mw.f_y2[f] - b * module_y) * (mw.f_y2[f] - b * module_y) +
                            (mw.f_z2[f] - mw.w_floor[c]) * (mw.f_z2[f] - mw.w_floor[c]) < 0.0001)
                        {
                            z++;
                            zx[z] = a;
                            zy[z] = b;
                            zc[z] = c;
                        }
                    }
                    // zg is indexed from the lower grid bounds, so a negative index (ground left of
                    // or below the origin) can be used there.
                    zg[a - min_xl, b - min_yl, c] = false;
                }
            }
            double x = 0.0;
            double y = 0.0;
            double z0 = 0.0;
            double u = 0.0;
            double v = 0.0;
            double w = 0.0;
            // b is reused here as the width in grid steps and g as the depth. Because b is the
            // outer loop, a node's first match is the narrowest rectangle, then the shallowest for
            // that width. With nodes at (0,0), (2,0), (4,0), (0,3), (2,3) and (4,3), node (0,0)
            // takes the 2 by 3 rectangle and never the 4 by 3 one.
            for (b = 1; b < 11; b++)
            {
                for (g = 1; g < 11; g++)
                {
                    for (j = min_yl; j < max_yl + 1; j++)
                    {
                        for (a = min_xl; a < max_xl + 1; a++)
                        {
                            x1 = false;
                            x2 = false;
                            x3 = false;
                            x4 = false;
                            // This is a linear scan of the listed nodes; the x1 and x4 hits also
                            // record the lower-left and upper-right corners for the new entry.
                            for (f = 1; f < z + 1; f++)
                            {
                                if (zx[f] == a && zy[f] == j && zc[f] == c)
                                {
                                    x1 = true;
                                    x = a * module_x;
                                    y = j * module_y;
                                    z0 = mw.w_floor[c];
                                }
                                if (zx[f] == a + b && zy[f] == j && zc[f] == c) x2 = true;
                                if (zx[f] == a && zy[f] == j + g && zc[f] == c) x3 = true;
                                if (zx[f] == a + b && zy[f] == j + g && zc[f] == c)
                                {
                                    x4 = true;
                                    u = (a + b) * module_x;
                                    v = (j + g) * module_y;
                                    w = mw.w_floor[c];
                                }
                            }
                            if (x1 == true && x2 == true && x3 == true && x4 == true)
                            {
                                // Marking the lower-left node lets each node start at most one
                                // rectangle per call, though neighbouring rectangles can still
                                // share edges.
                                if (zg[a - min_xl, j - min_yl, c] == false)
                                {
                                    zg[a - min_xl, j - min_yl, c] = true;
                                    // w_Inc is raised before use, so entries start at index 1 and
                                    // w_Inc stays the count.
                                    mw.w_Inc = mw.w_Inc + 1;
                                    mw.w_exist[mw.w_Inc] = true;
                                    mw.w_x1[mw.w_Inc] = x;
                                    mw.w_y1[mw.w_Inc] = y;
                                    mw.w_z1[mw.w_Inc] = z0;
                                    mw.w_x2[mw.w_Inc] = u;
                                    mw.w_y2[mw.w_Inc] = v;
                                    mw.w_z2[mw.w_Inc] = w;
                                    mw.w_ParmID[mw.w_Inc] = mw.last_fl_ParmID;
                                }
                            }
                        }
                    }
                }
            }
        }
    }

}
