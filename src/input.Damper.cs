/*
 * Reads a comma-separated damper list and turns each record into spring entries in the shared
 * model state held on mw, tying each damper end to an existing node found by coordinates. Each
 * record is stored in the d_* arrays, then nodes 1 to EleInc are scanned. Parameter types 501, 503
 * and 517 give a pair of crossing springs, and other types give one spring. For types 452, 4521
 * and 4522 that one spring is split at a new midpoint node into two springs in series. Nodes (x,
 * y, z, EleInc) and parm_type must be filled before this runs, since matching and type lookup read
 * them; all counters are 1-based and grow in place.
 */
using System;
using System.Windows.Forms;
using System.IO;


namespace wallstat1
{
    public partial class input
    {
        public static double[] d;


        /// <summary>
        /// Expects lines of x1,y1,z1,x2,y2,z2,parameter index; fields after the seventh are
        /// ignored. A field that fails to parse throws out of the method, and records already read
        /// stay in mw.
        /// </summary>
        public static void damper(string damper_file)
        {
            int i, k;
            double x1, y1, z1, x2, y2, z2;
            string[] s;
            int mn;

            using StreamReader sr = new StreamReader(damper_file, System.Text.Encoding.Default);//damper


            // mn counts every physical line, comment lines included, so the error message gives
            // the 1-based line number in the file.
            mn = 0;
            while (sr.Peek() > -1)
            {
                mn = mn + 1;
                // Fields are split on commas only; spaces around a number are accepted by
                // double.Parse and int.Parse with their default number styles.
                s = sr.ReadLine().Split(new char[] { ',' });
                // A line starting with '#' is skipped.
                if (s[0].Length > 0 && s[0].ToCharArray()[0] == '#')
                {
                    // コメント行スキップ
                    continue;
                }
                // A blank line splits into one empty field, so it is not skipped as a comment but
                // reported here as a read error.
                if (s.Length < 7)
                {
                    MessageBox.Show("[damper] File Read Error Line:" + mn.ToString());
                    continue;
                }

                // d_Inc is raised before storing, so the first damper lands at index 1; it counts
                // each well-formed record even when no spring results.
                mw.d_Inc = mw.d_Inc + 1;

                x1 = double.Parse(s[0]);
                y1 = double.Parse(s[1]);
                z1 = double.Parse(s[2]);
                x2 = double.Parse(s[3]);
                y2 = double.Parse(s[4]);
                z2 = double.Parse(s[5]);

                // The raw damper coordinates are kept as read from the file, independent of
                // whether any node matches.
                mw.d_x1[mw.d_Inc] = double.Parse(s[0]);
                mw.d_y1[mw.d_Inc] = double.Parse(s[1]);
                mw.d_z1[mw.d_Inc] = double.Parse(s[2]);
                mw.d_x2[mw.d_Inc] = double.Parse(s[3]);
                mw.d_y2[mw.d_Inc] = double.Parse(s[4]);
                mw.d_z2[mw.d_Inc] = double.Parse(s[5]);
                // The same index also selects the entry of parm_type, so a value outside that
                // array throws.
                mw.d_ParmID[mw.d_Inc] = int.Parse(s[6]);
                // These types make two springs in slots SprInc-1 and SprInc. The first runs from
                // end 1 (x1,y1,z1) to end 2 (x2,y2,z2), and the second runs from (x2,y2,z1) to
                // (x1,y1,z2). For the record 0,0,0,1,0,3, the first joins nodes near (0,0,0) and
                // (1,0,3), and the second joins nodes near (1,0,0) and (0,0,3).
                if (mw.parm_type[int.Parse(s[6])] == 501 || mw.parm_type[int.Parse(s[6])] == 503 || mw.parm_type[int.Parse(s[6])] == 517)
                {

                    // k marks that this record has already reserved its two slots, so SprInc grows
                    // by 2 only on the first match and later matches write into the same pair. If
                    // no node matches, SprInc is unchanged and the record adds no spring.
                    k = 0;
                    for (i = 1; i <= mw.EleInc; i++)
                    {
                        // A node matches end 1 when its horizontal distance is under about 0.0316
                        // (squared 0.001) and it sits between 0.001 and 0.2 above z1. With z1 =
                        // 3.0 this accepts z = 3.1 but not 3.0 or 3.25. Because every node is
                        // checked, a later matching index overwrites an earlier one.
                        if ((x1 - mw.x[i]) * (x1 - mw.x[i]) + (y1 - mw.y[i]) * (y1 - mw.y[i]) < 0.001 && mw.z[i] - z1 > 0.001
                            && mw.z[i] - z1 < 0.2)
                        {
                            if (k == 0)
                            {
                                mw.SprInc = mw.SprInc + 2;
                            }
                            k = 1;
                            mw.S_i[mw.SprInc - 1] = i;
                            mw.p1[mw.SprInc - 1] = 0;
                            mw.ParmID[mw.SprInc - 1] = int.Parse(s[6]);
                            mw.typ[mw.SprInc - 1] = mw.parm_type[int.Parse(s[6])];

                        }
                        else if (Math.Abs(x1 - x2) > 0.001 && (x1 - mw.x[i]) * (x1 - mw.x[i]) + (z1 - mw.z[i])
                            * (z1 - mw.z[i]) + (y1 - mw.y[i]) * (y1 - mw.y[i]) <
                          0.001)
                        {
                            // This fallback takes a node that coincides with end 1 in 3D when the
                            // damper runs along x; the next branch does the same for a damper
                            // running along y. A damper with equal x and equal y ends can match
                            // only through the height window above.
                            if (k == 0)
                            {
                                mw.SprInc = mw.SprInc + 2;
                            }
                            k = 1;
                            mw.S_i[mw.SprInc - 1] = i;
                            mw.p1[mw.SprInc - 1] = 0;
                            mw.ParmID[mw.SprInc - 1] = int.Parse(s[6]);
                            mw.typ[mw.SprInc - 1] = mw.parm_type[int.Parse(s[6])];
                        }
                        else if (Math.Abs(y1 - y2) > 0.001 && (x1 - mw.x[i]) * (x1 - mw.x[i]) + (z1 - mw.z[i])
                            * (z1 - mw.z[i]) + (y1 - mw.y[i]) * (y1 - mw.y[i]) <
                          0.001)
                        {
                            if (k == 0)
                            {
                                mw.SprInc = mw.SprInc + 2;
                            }

                            k = 1;
                            mw.S_i[mw.SprInc - 1] = i;
                            mw.p1[mw.SprInc - 1] = 0;
                            mw.ParmID[mw.SprInc - 1] = int.Parse(s[6]);
                            mw.typ[mw.SprInc - 1] = mw.parm_type[int.Parse(s[6])];
                        }

                        // End 2 mirrors end 1 with the window reversed: the node must lie 0.001 to
                        // 0.2 below z2. Only S_j and p2 are written here, while ParmID and typ
                        // come from the end-1 branches.
                        if ((x2 - mw.x[i]) * (x2 - mw.x[i]) + (y2 - mw.y[i]) * (y2 - mw.y[i]) < 0.001 && z2 - mw.z[i] > 0.001
                            && z2 - mw.z[i] < 0.2)
                        {
                            if (k == 0)
                            {
                                mw.SprInc = mw.SprInc + 2;
                            }

                            k = 1;
                            mw.S_j[mw.SprInc - 1] = i;
                            mw.p2[mw.SprInc - 1] = 0;
                        }
                        else if (Math.Abs(x1 - x2) > 0.001 && (x2 - mw.x[i]) * (x2 - mw.x[i]) + (z2 - mw.z[i])
                            * (z2 - mw.z[i]) + (y2 - mw.y[i]) * (y2 - mw.y[i]) <
                          0.001)
                        {
                            if (k == 0)
                            {
                                mw.SprInc = mw.SprInc + 2;
                            }

                            k = 1;
                            mw.S_j[mw.SprInc - 1] = i;
                            mw.p2[mw.SprInc - 1] = 0;
                        }
                        else if (Math.Abs(y1 - y2) > 0.001 && (x2 - mw.x[i]) * (x2 - mw.x[i]) + (z2 - mw.z[i])
                            * (z2 - mw.z[i]) + (y2 - mw.y[i]) * (y2 - mw.y[i]) <
                          0.001)
                        {
                            if (k == 0)
                            {
                                mw.SprInc = mw.SprInc + 2;
                            }

                            k = 1;
                            mw.S_j[mw.SprInc - 1] = i;
                            mw.p2[mw.SprInc - 1] = 0;
                        }

                        // The second diagonal starts at (x2,y2) horizontally but measures its
                        // height window from z1, so it begins under end 2 at the height of end 1.
                        if ((x2 - mw.x[i]) * (x2 - mw.x[i]) + (y2 - mw.y[i]) * (y2 - mw.y[i]) < 0.001 && mw.z[i] - z1 > 0.001
                            && mw.z[i] - z1 < 0.2)
                        {
                            if (k == 0)
                            {
                                mw.SprInc = mw.SprInc + 2;
                            }

                            k = 1;
                            mw.S_i[mw.SprInc] = i;
                            mw.p1[mw.SprInc] = 0;
                            mw.ParmID[mw.SprInc] = int.Parse(s[6]);
                            mw.typ[mw.SprInc] = mw.parm_type[int.Parse(s[6])];

                        }
                        else if (Math.Abs(x1 - x2) > 0.001 && (x2 - mw.x[i]) * (x2 - mw.x[i]) + (z1 - mw.z[i])
                            * (z1 - mw.z[i]) + (y2 - mw.y[i]) * (y2 - mw.y[i]) <
                          0.001)
                        {
                            // This fallback compares the node with the 3D point (x2, y2, z1)
                            // rather than with either damper end.
                            if (k == 0)
                            {
                                mw.SprInc = mw.SprInc + 2;
                            }

                            k = 1;
                            mw.S_i[mw.SprInc] = i;
                            mw.p1[mw.SprInc] = 0;
                            mw.ParmID[mw.SprInc] = int.Parse(s[6]);
                            mw.typ[mw.SprInc] = mw.parm_type[int.Parse(s[6])];
                        }
                        else if (Math.Abs(y1 - y2) > 0.001 && (x2 - mw.x[i]) * (x2 - mw.x[i]) + (z1 - mw.z[i])
                            * (z1 - mw.z[i]) + (y2 - mw.y[i]) * (y2 - mw.y[i]) <
                          0.001)
                        {
                            if (k == 0)
                            {
                                mw.SprInc = mw.SprInc + 2;
                            }

                            k = 1;
                            mw.S_i[mw.SprInc] = i;
                            mw.p1[mw.SprInc] = 0;
                            mw.ParmID[mw.SprInc] = int.Parse(s[6]);
                            mw.typ[mw.SprInc] = mw.parm_type[int.Parse(s[6])];
                        }

                        // The second diagonal ends at (x1,y1) horizontally, using the window below
                        // z2. Its fallbacks compare with the point (x1, y1, z2).
                        if ((x1 - mw.x[i]) * (x1 - mw.x[i]) + (y1 - mw.y[i]) * (y1 - mw.y[i]) < 0.001 && z2 - mw.z[i] > 0.001
                            && z2 - mw.z[i] < 0.2)
                        {
                            if (k == 0)
                            {
                                mw.SprInc = mw.SprInc + 2;
                            }

                            k = 1;
                            mw.S_j[mw.SprInc] = i;
                            mw.p2[mw.SprInc] = 0;
                        }
                        else if (Math.Abs(x1 - x2) > 0.001 && (x1 - mw.x[i]) * (x1 - mw.x[i]) + (z2 - mw.z[i])
                            * (z2 - mw.z[i]) + (y1 - mw.y[i]) * (y1 - mw.y[i]) <
                          0.001)
                        {
                            if (k == 0)
                            {
                                mw.SprInc = mw.SprInc + 2;
                            }

                            k = 1;
                            mw.S_j[mw.SprInc] = i;
                            mw.p2[mw.SprInc] = 0;
                        }
                        else if (Math.Abs(y1 - y2) > 0.001 && (x1 - mw.x[i]) * (x1 - mw.x[i]) + (z2 - mw.z[i])
                            * (z2 - mw.z[i]) + (y1 - mw.y[i]) * (y1 - mw.y[i]) <
                          0.001)
                        {
                            if (k == 0)
                            {
                                mw.SprInc = mw.SprInc + 2;
                            }

                            k = 1;
                            mw.S_j[mw.SprInc] = i;
                            mw.p2[mw.SprInc] = 0;
                        }
                    }

                }
                else
                {
                    // Other types reserve exactly one slot before the scan, so the slot is taken
                    // even if neither end matches a node.
                    mw.SprInc = mw.SprInc + 1;

                    for (i = 1; i <= mw.EleInc; i++)
                    {
                        // Matching uses the same rules as the first diagonal, and the last
                        // matching node in index order wins.
                        if ((x1 - mw.x[i]) * (x1 - mw.x[i]) + (y1 - mw.y[i]) * (y1 - mw.y[i]) < 0.001 && mw.z[i] - z1 > 0.001
                            && mw.z[i] - z1 < 0.2)
                        {
                            mw.S_i[mw.SprInc] = i;
                            mw.p1[mw.SprInc] = 0;
                            mw.ParmID[mw.SprInc] = int.Parse(s[6]);
                            mw.typ[mw.SprInc] = mw.parm_type[int.Parse(s[6])];
                        }
                        else if (Math.Abs(x1 - x2) > 0.001 && (x1 - mw.x[i]) * (x1 - mw.x[i]) + (z1 - mw.z[i])
                            * (z1 - mw.z[i]) + (y1 - mw.y[i]) * (y1 - mw.y[i]) <
                          0.001)
                        {
                            mw.S_i[mw.SprInc] = i;
                            mw.p1[mw.SprInc] = 0;
                            mw.ParmID[mw.SprInc] = int.Parse(s[6]);
                            mw.typ[mw.SprInc] = mw.parm_type[int.Parse(s[6])];
                        }
                        else if (Math.Abs(y1 - y2) > 0.001 && (x1 - mw.x[i]) * (x1 - mw.x[i]) + (z1 - mw.z[i])
                            * (z1 - mw.z[i]) + (y1 - mw.y[i]) * (y1 - mw.y[i]) <
                          0.001)
                        {
                            mw.S_i[mw.SprInc] = i;
                            mw.p1[mw.SprInc] = 0;
                            mw.ParmID[mw.SprInc] = int.Parse(s[6]);
                            mw.typ[mw.SprInc] = mw.parm_type[int.Parse(s[6])];
                        }

                        if ((x2 - mw.x[i]) * (x2 - mw.x[i]) + (y2 - mw.y[i]) * (y2 - mw.y[i]) < 0.001 && z2 - mw.z[i] > 0.001
                            && z2 - mw.z[i] < 0.2)
                        {
                            mw.S_j[mw.SprInc] = i;
                            mw.p2[mw.SprInc] = 0;
                        }
                        else if (Math.Abs(x1 - x2) > 0.001 && (x2 - mw.x[i]) * (x2 - mw.x[i]) + (z2 - mw.z[i])
                            * (z2 - mw.z[i]) + (y2 - mw.y[i]) * (y2 - mw.y[i]) <
                          0.001)
                        {
                            mw.S_j[mw.SprInc] = i;
                            mw.p2[mw.SprInc] = 0;
                        }
                        else if (Math.Abs(y1 - y2) > 0.001 && (x2 - mw.x[i]) * (x2 - mw.x[i]) + (z2 - mw.z[i])
                            * (z2 - mw.z[i]) + (y2 - mw.y[i]) * (y2 - mw.y[i]) <
                          0.001)
                        {
                            mw.S_j[mw.SprInc] = i;
                            mw.p2[mw.SprInc] = 0;
                        }
                    }

                    // For these types the spring is split in series at a new node. Spring SprInc
                    // keeps its S_i but is redirected to end at the new node. A new spring of type
                    // 453 runs from the new node to the original S_j. The original end must be
                    // copied into the new spring before S_j of the first spring is overwritten.
                    if (mw.parm_type[int.Parse(s[6])] == 452 || mw.parm_type[int.Parse(s[6])] == 4521 ||
                        mw.parm_type[int.Parse(s[6])] == 4522)
                    {
                        mw.EleInc = mw.EleInc + 1;
                        // With end nodes at z = 0 and z = 3, the new node gets z = 1.5. Its mg, b
                        // and h are copied from the end-2 node.
                        mw.x[mw.EleInc] = (mw.x[mw.S_i[mw.SprInc]] + mw.x[mw.S_j[mw.SprInc]]) / 2.0;
                        mw.y[mw.EleInc] = (mw.y[mw.S_i[mw.SprInc]] + mw.y[mw.S_j[mw.SprInc]]) / 2.0;
                        mw.z[mw.EleInc] = (mw.z[mw.S_i[mw.SprInc]] + mw.z[mw.S_j[mw.SprInc]]) / 2.0;
                        mw.mg[mw.EleInc] = mw.mg[mw.S_j[mw.SprInc]];
                        mw.b[mw.EleInc] = mw.b[mw.S_j[mw.SprInc]];
                        mw.h[mw.EleInc] = mw.h[mw.S_j[mw.SprInc]];
                        mw.SprInc = mw.SprInc + 1;
                        mw.S_i[mw.SprInc] = mw.EleInc;
                        mw.S_j[mw.SprInc] = mw.S_j[mw.SprInc - 1];
                        mw.ParmID[mw.SprInc] = mw.ParmID[mw.SprInc - 1];
                        mw.typ[mw.SprInc] = 453;
                        // The type-453 spring stores the index of its partner spring in p2, where
                        // plain springs hold 0.
                        mw.p2[mw.SprInc] = mw.SprInc - 1;
                        mw.S_j[mw.SprInc - 1] = mw.EleInc;
                    }
                }


            }
            sr.Close();

        }

    }
}
