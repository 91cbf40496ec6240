/*
 * Loads a comma-separated model file into the static arrays and counters on mw, reading the same
 * file twice. The first pass zeroes the section counts and reads three fixed header rows: the
 * floor count with the module, one height per level, and one weight per level. It then scans the
 * remaining lines; whenever the first field is a bracketed tag such as [frame], [wall], [ratio] or
 * [parm], it reads exactly the number of rows given in that tag row's second field. Element rows
 * are stored from index 1, and most element kinds are reordered so that point 1 has the lower z.
 * Parameter rows are appended after the input.parm_N_old entries already present. The second pass
 * reopens the file only to resolve type-59 parameter rows, whose names are built from names the
 * first pass has already set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;


namespace wallstat1
{
    public partial class input
    {
        public static double[] w;
        /// <summary>
        /// Number of parameter slots already filled before edit runs. edit reads this value but
        /// never changes it. Rows from the file's [parm] section are placed from parm_N_old + 1
        /// onward, so entries at lower indices stay as they are. For example, with parm_N_old = 10
        /// and a header of [parm],5, the rows go to slots 11 to 15.
        /// </summary>
        public static int parm_N_old;
        //EDIT-----------------------------------------------------------
        public static void edit(string edit_file)
        {
            // Cleared at the start of every load and set back to true only when an [area] section
            // is read. The flag therefore follows the file just loaded, not an earlier one.
            weight.detail = false;  //壁面積の自動計算は行わない

            // Every section count is zeroed before reading, so a section missing from this file
            // leaves its count at 0. Element data from an earlier load may remain in the arrays,
            // but it falls outside the count. A section that appears twice overwrites its count
            // and refills from index 1. mw.parm_N is not reset here; it changes only when a [parm]
            // header is read.
            mw.f_Inc = 0;
            mw.w_Inc = 0;
            mw.w2_Inc = 0;
            mw.w3_Inc = 0;
            mw.b_Inc = 0;
            mw.d_Inc = 0;
            mw.p_Inc = 0;
            mw.a_Inc = 0;
            mw.bx_N = 0;
            mw.by_N = 0;
            mw.bz_N = 0;
            mw.m_Inc = 0;
            mw.o_Inc = 0; //開口部
            mw.c_Inc = 0; //CLT

            // Holds the fields of the current row. Each ReadLine result is split on commas and
            // replaces this array, so its length is the field count of that row, not 100.
            string[] str = new string[100]; //,のついたテキスト分割読み込み
            // Shared loop index. Each section loop restarts it, and it also serves as the 1-based
            // slot for the row being stored.
            int i;

            using System.IO.StreamReader sr = new System.IO.StreamReader(edit_file, System.Text.Encoding.Default);

            // 1行目 層数
            str = sr.ReadLine().Split(',');
            // Header row 1: field 0 is ignored, field 1 is the floor count and field 2 is the
            // module. Each ReadLine assumes the row exists; at end of file it returns null, and
            // Split then throws. Parse uses the current culture, so decimal separators in the file
            // must match it.
            mw.floor_number = int.Parse(str[1]);
            mw.module = double.Parse(str[2]);

            // 2行目 高さ
            str = sr.ReadLine().Split(',');
            // Header row 2 holds floor_number + 1 heights, read from fields 0 through
            // floor_number. For floor_number = 2 that is fields 0, 1 and 2. Extra fields are
            // ignored, and a shorter row throws IndexOutOfRangeException.
            for (i = 0; i <= mw.floor_number; i++)
            {
                mw.w_floor[i] = double.Parse(str[i]);
            }

            // 3行目 重量
            str = sr.ReadLine().Split(',');
            // Header row 3 has the same layout as row 2: one weight per level, from field 0 up to
            // field floor_number.
            for (i = 0; i <= mw.floor_number; i++)
            {
                mw.w_weight[i] = double.Parse(str[i]);
            }


            // Peek returns -1 at end of stream, so the scan stops after the last line. The section
            // checks below are separate ifs, not else-ifs. After a section consumes its rows, str
            // holds that section's last data row, and the later checks compare its first field.
            // That row matches no tag as long as data rows never begin with a bracketed tag name.
            // Unrecognised lines, including blank ones that split to a single empty field, fall
            // through every check and are skipped.
            while (sr.Peek() > -1)
            {
                // A comma inside a value always starts a new field, so names and other text fields
                // must not contain commas.
                str = sr.ReadLine().Split(',');//,のついたテキスト分割読み込み
                // フレーム
                if (str[0] == "[frame]")
                {
                    // Frame rows are laid out as follows. Field 0 is the element kind. Fields 1-6
                    // hold the two end points and fields 7-8 the end joint conditions. Fields 9-11
                    // hold two section dimensions and the placement parameter id, and fields 12-13
                    // hold the end parameter ids. A count of 0 runs no rows and leaves str on the
                    // tag row.
                    mw.f_Inc = int.Parse(str[1]);//個数
                    for (i = 1; i <= mw.f_Inc; i++)
                    {
                        str = sr.ReadLine().Split(',');//,のついたテキスト分割読み込み
                        // The kind sits in field 0, ahead of the coordinates. That is why frame
                        // point fields start at index 1, while the other element sections start at
                        // 0.
                        mw.f_ele[i] = int.Parse(str[0]);//種類
                        // Both ratios are zeroed for each frame row read. A [ratio] section that
                        // sets f1 or f2 must therefore come after [frame] in the file, or these
                        // lines overwrite its values.
                        mw.f_r1[i] = 0;
                        mw.f_r2[i] = 0;
                        // Ends are stored so that point 1 has the lower or equal z. When field 3,
                        // the z of the first listed point, exceeds field 6, the points swap and so
                        // do all per-end values. For example, z values of 2800 then 0 put the
                        // second listed point into f_x1/f_y1/f_z1, field 8 into f_e1 and field 13
                        // into f_SParmID1. Equal z keeps the listed order.
                        if (Double.Parse(str[3]) <= Double.Parse(str[6]))
                        {
                            mw.f_x1[i] = Double.Parse(str[1]);//始点
                            mw.f_y1[i] = Double.Parse(str[2]);
                            mw.f_z1[i] = Double.Parse(str[3]);
                            mw.f_x2[i] = Double.Parse(str[4]);//終点
                            mw.f_y2[i] = Double.Parse(str[5]);
                            mw.f_z2[i] = Double.Parse(str[6]);
                            mw.f_e1[i] = int.Parse(str[7]);//接合条件
                            mw.f_e2[i] = int.Parse(str[8]);
                            // An end parameter field may hold two ids joined by a hyphen. "12-3"
                            // stores 12 as the main id and 3 in the b slot, while a plain "12"
                            // stores 12 and 0. Only the first two hyphen-separated parts are read.
                            if (str[12].Contains("-") == true)
                            {
                                mw.f_SParmID1[i] = int.Parse(str[12].Split('-')[0]);
                                mw.f_SParmID1b[i] = int.Parse(str[12].Split('-')[1]);
                            }
                            else
                            {
                                mw.f_SParmID1[i] = int.Parse(str[12]);
                                mw.f_SParmID1b[i] = 0;
                            }
                            if (str[13].Contains("-") == true)
                            {
                                mw.f_SParmID2[i] = int.Parse(str[13].Split('-')[0]);
                                mw.f_SParmID2b[i] = int.Parse(str[13].Split('-')[1]);
                            }
                            else
                            {
                                mw.f_SParmID2[i] = int.Parse(str[13]);
                                mw.f_SParmID2b[i] = 0;
                            }
                        }
                        else
                        {
                            // Swapped branch: it mirrors the branch above, writing each per-end
                            // field to the opposite end, so end 1 always describes the lower
                            // point.
                            mw.f_x2[i] = Double.Parse(str[1]);//始点
                            mw.f_y2[i] = Double.Parse(str[2]);
                            mw.f_z2[i] = Double.Parse(str[3]);
                            mw.f_x1[i] = Double.Parse(str[4]);//終点
                            mw.f_y1[i] = Double.Parse(str[5]);
                            mw.f_z1[i] = Double.Parse(str[6]);
                            mw.f_e2[i] = int.Parse(str[7]);//接合条件
                            mw.f_e1[i] = int.Parse(str[8]);
                            if (str[12].Contains("-") == true)
                            {
                                mw.f_SParmID2[i] = int.Parse(str[12].Split('-')[0]);
                                mw.f_SParmID2b[i] = int.Parse(str[12].Split('-')[1]);
                            }
                            else
                            {
                                mw.f_SParmID2[i] = int.Parse(str[12]);
                                mw.f_SParmID2b[i] = 0;
                            }
                            if (str[13].Contains("-") == true)
                            {
                                mw.f_SParmID1[i] = int.Parse(str[13].Split('-')[0]);
                                mw.f_SParmID1b[i] = int.Parse(str[13].Split('-')[1]);
                            }
                            else
                            {
                                mw.f_SParmID1[i] = int.Parse(str[13]);
                                mw.f_SParmID1b[i] = 0;
                            }
                        }
                        // The two dimensions and the placement parameter id do not depend on end
                        // order, so they are stored after either branch.
                        mw.f_b[i] = Double.Parse(str[9]);//見付
                        mw.f_h[i] = Double.Parse(str[10]);//見込
                        mw.f_ParmID[i] = int.Parse(str[11]);//配置パラメータ番号
                    }
                }
                // 壁
                if (str[0] == "[wall]")
                {
                    // Wall rows hold two points in fields 0-5 and the placement parameter id in
                    // field 6. Optional fields 7-8 hold a diag value and zm. w_r is zeroed per
                    // row, so any [ratio] entries with key w must follow this section.
                    mw.w_Inc = int.Parse(str[1]);//個数
                    for (i = 1; i <= mw.w_Inc; i++)
                    {
                        str = sr.ReadLine().Split(',');//,のついたテキスト分割読み込み
                        mw.w_r[i] = 0;
                        // Same end-ordering rule as frames: the point with the lower z, comparing
                        // field 2 with field 5, becomes point 1. Walls have no per-end fields, so
                        // only coordinates swap.
                        if (Double.Parse(str[2]) <= Double.Parse(str[5]))
                        {
                            mw.w_x1[i] = Double.Parse(str[0]);//始点
                            mw.w_y1[i] = Double.Parse(str[1]);
                            mw.w_z1[i] = Double.Parse(str[2]);
                            mw.w_x2[i] = Double.Parse(str[3]);//終点
                            mw.w_y2[i] = Double.Parse(str[4]);
                            mw.w_z2[i] = Double.Parse(str[5]);
                        }
                        else
                        {
                            mw.w_x2[i] = Double.Parse(str[0]);//始点
                            mw.w_y2[i] = Double.Parse(str[1]);
                            mw.w_z2[i] = Double.Parse(str[2]);
                            mw.w_x1[i] = Double.Parse(str[3]);//終点
                            mw.w_y1[i] = Double.Parse(str[4]);
                            mw.w_z1[i] = Double.Parse(str[5]);
                        }
                        mw.w_ParmID[i] = int.Parse(str[6]);//配置パラメータ番号

                        // Fields 7 and 8 are optional. A row with only seven fields, or with an
                        // empty field 7, stores diag 0 and zm 0.0. When field 7 is present and
                        // non-empty, field 8 must also be present, or the row throws.
                        if (str.Length > 7)
                        {
                            if (str[7] != "" && str[7] != null)
                            {
                                mw.w_diag[i] = int.Parse(str[7]);
                                mw.w_zm[i] = Double.Parse(str[8]);
                            }
                            else
                            {
                                mw.w_diag[i] = 0;
                                mw.w_zm[i] = 0.0;
                            }
                        }
                        else
                        {
                            mw.w_diag[i] = 0;
                            mw.w_zm[i] = 0.0;
                        }
                    }
                }
                // 壁2
                if (str[0] == "[wall2]")
                {
                    // [wall2] uses the same row layout and rules as [wall], including the z
                    // ordering and the optional diag/zm pair. It fills the separate w2_ arrays and
                    // count.
                    mw.w2_Inc = int.Parse(str[1]);//個数
                    for (i = 1; i <= mw.w2_Inc; i++)
                    {
                        mw.w2_r[i] = 0;
                        str = sr.ReadLine().Split(',');//,のついたテキスト分割読み込み
                        if (Double.Parse(str[2]) <= Double.Parse(str[5]))
                        {
                            mw.w2_x1[i] = Double.Parse(str[0]);//始点
                            mw.w2_y1[i] = Double.Parse(str[1]);
                            mw.w2_z1[i] = Double.Parse(str[2]);
                            mw.w2_x2[i] = Double.Parse(str[3]);//終点
                            mw.w2_y2[i] = Double.Parse(str[4]);
                            mw.w2_z2[i] = Double.Parse(str[5]);
                        }
                        else
                        {
                            mw.w2_x2[i] = Double.Parse(str[0]);//始点
                            mw.w2_y2[i] = Double.Parse(str[1]);
                            mw.w2_z2[i] = Double.Parse(str[2]);
                            mw.w2_x1[i] = Double.Parse(str[3]);//終点
                            mw.w2_y1[i] = Double.Parse(str[4]);
                            mw.w2_z1[i] = Double.Parse(str[5]);
                        }
                        mw.w2_ParmID[i] = int.Parse(str[6]);//配置パラメータ番号

                        // Same optional-field handling as [wall]: a missing or empty field 7 gives
                        // 0 and 0.0.
                        if (str.Length > 7)
                        {
                            if (str[7] != "" && str[7] != null)
                            {
                                mw.w2_diag[i] = int.Parse(str[7]);
                                mw.w2_zm[i] = Double.Parse(str[8]);
                            }
                            else
                            {
                                mw.w2_diag[i] = 0;
                                mw.w2_zm[i] = 0.0;
                            }
                        }
                        else
                        {
                            mw.w2_diag[i] = 0;
                            mw.w2_zm[i] = 0.0;
                        }
                    }
                }
                // 壁3
                if (str[0] == "[wall3]")
                {
                    // [wall3] rows carry only the two points and a parameter id, with no optional
                    // diag/zm pair. w3_r is reset to 0 per row, so [ratio] w3 entries belong after
                    // this section.
                    mw.w3_Inc = int.Parse(str[1]);//個数
                    for (i = 1; i <= mw.w3_Inc; i++)
                    {
                        mw.w3_r[i] = 0;
                        str = sr.ReadLine().Split(',');//,のついたテキスト分割読み込み
                        if (Double.Parse(str[2]) <= Double.Parse(str[5]))
                        {
                            mw.w3_x1[i] = Double.Parse(str[0]);//始点
                            mw.w3_y1[i] = Double.Parse(str[1]);
                            mw.w3_z1[i] = Double.Parse(str[2]);
                            mw.w3_x2[i] = Double.Parse(str[3]);//終点
                            mw.w3_y2[i] = Double.Parse(str[4]);
                            mw.w3_z2[i] = Double.Parse(str[5]);
                        }
                        else
                        {
                            mw.w3_x2[i] = Double.Parse(str[0]);//始点
                            mw.w3_y2[i] = Double.Parse(str[1]);
                            mw.w3_z2[i] = Double.Parse(str[2]);
                            mw.w3_x1[i] = Double.Parse(str[3]);//終点
                            mw.w3_y1[i] = Double.Parse(str[4]);
                            mw.w3_z1[i] = Double.Parse(str[5]);
                        }
                        mw.w3_ParmID[i] = int.Parse(str[6]);//配置パラメータ番号
                    }
                }

                // ブレース
                if (str[0] == "[brace]")
                {
                    // [brace] rows hold two z-ordered points and a parameter id in field 6. b_r is
                    // reset per row, so [ratio] b entries belong after this section.
                    mw.b_Inc = int.Parse(str[1]);//個数
                    for (i = 1; i <= mw.b_Inc; i++)
                    {
                        mw.b_r[i] = 0;
                        str = sr.ReadLine().Split(',');//,のついたテキスト分割読み込み
                        if (Double.Parse(str[2]) <= Double.Parse(str[5]))
                        {
                            mw.b_x1[i] = Double.Parse(str[0]);//始点
                            mw.b_y1[i] = Double.Parse(str[1]);
                            mw.b_z1[i] = Double.Parse(str[2]);
                            mw.b_x2[i] = Double.Parse(str[3]);//終点
                            mw.b_y2[i] = Double.Parse(str[4]);
                            mw.b_z2[i] = Double.Parse(str[5]);
                        }
                        else
                        {
                            mw.b_x2[i] = Double.Parse(str[0]);//始点
                            mw.b_y2[i] = Double.Parse(str[1]);
                            mw.b_z2[i] = Double.Parse(str[2]);
                            mw.b_x1[i] = Double.Parse(str[3]);//終点
                            mw.b_y1[i] = Double.Parse(str[4]);
                            mw.b_z1[i] = Double.Parse(str[5]);
                        }
                        mw.b_ParmID[i] = int.Parse(str[6]);//配置パラメータ番号
                    }
                }

                // 制振ダンパー
                if (str[0] == "[damper]")
                {
                    // [damper] rows use the same seven-field layout. Unlike most other element
                    // kinds, no ratio is reset here, and [ratio] has no damper key.
                    mw.d_Inc = int.Parse(str[1]);//個数
                    for (i = 1; i <= mw.d_Inc; i++)
                    {
                        str = sr.ReadLine().Split(',');//,のついたテキスト分割読み込み
                        if (Double.Parse(str[2]) <= Double.Parse(str[5]))
                        {
                            mw.d_x1[i] = Double.Parse(str[0]);//始点
                            mw.d_y1[i] = Double.Parse(str[1]);
                            mw.d_z1[i] = Double.Parse(str[2]);
                            mw.d_x2[i] = Double.Parse(str[3]);//終点
                            mw.d_y2[i] = Double.Parse(str[4]);
                            mw.d_z2[i] = Double.Parse(str[5]);
                        }
                        else
                        {
                            mw.d_x2[i] = Double.Parse(str[0]);//始点
                            mw.d_y2[i] = Double.Parse(str[1]);
                            mw.d_z2[i] = Double.Parse(str[2]);
                            mw.d_x1[i] = Double.Parse(str[3]);//終点
                            mw.d_y1[i] = Double.Parse(str[4]);
                            mw.d_z1[i] = Double.Parse(str[5]);
                        }
                        mw.d_ParmID[i] = int.Parse(str[6]);//配置パラメータ番号
                    }
                }

                // 面材
                if (str[0] == "[panel]")
                {
                    // [panel] rows hold two z-ordered points and a parameter id. p_r is zeroed per
                    // row, so [ratio] p entries must follow this section.
                    mw.p_Inc = int.Parse(str[1]);//個数
                    for (i = 1; i <= mw.p_Inc; i++)
                    {
                        mw.p_r[i] = 0;
                        str = sr.ReadLine().Split(',');//,のついたテキスト分割読み込み
                        if (Double.Parse(str[2]) <= Double.Parse(str[5]))
                        {
                            mw.p_x1[i] = Double.Parse(str[0]);//始点
                            mw.p_y1[i] = Double.Parse(str[1]);
                            mw.p_z1[i] = Double.Parse(str[2]);
                            mw.p_x2[i] = Double.Parse(str[3]);//終点
                            mw.p_y2[i] = Double.Parse(str[4]);
                            mw.p_z2[i] = Double.Parse(str[5]);
                        }
                        else
                        {
                            mw.p_x2[i] = Double.Parse(str[0]);//始点
                            mw.p_y2[i] = Double.Parse(str[1]);
                            mw.p_z2[i] = Double.Parse(str[2]);
                            mw.p_x1[i] = Double.Parse(str[3]);//終点
                            mw.p_y1[i] = Double.Parse(str[4]);
                            mw.p_z1[i] = Double.Parse(str[5]);
                        }
                        mw.p_ParmID[i] = int.Parse(str[6]);//配置パラメータ番号
                    }
                }

                // 開口部
                if (str[0] == "[opening]")
                {
                    // [opening] rows need only fields 0-5, two points ordered by z. Further fields
                    // are ignored, and no parameter id is read.
                    mw.o_Inc = int.Parse(str[1]);//個数
                    for (i = 1; i <= mw.o_Inc; i++)
                    {
                        str = sr.ReadLine().Split(',');//,のついたテキスト分割読み込み
                        if (Double.Parse(str[2]) <= Double.Parse(str[5]))
                        {
                            mw.o_x1[i] = Double.Parse(str[0]);//始点
                            mw.o_y1[i] = Double.Parse(str[1]);
                            mw.o_z1[i] = Double.Parse(str[2]);
                            mw.o_x2[i] = Double.Parse(str[3]);//終点
                            mw.o_y2[i] = Double.Parse(str[4]);
                            mw.o_z2[i] = Double.Parse(str[5]);
                        }
                        else
                        {
                            mw.o_x2[i] = Double.Parse(str[0]);//始点
                            mw.o_y2[i] = Double.Parse(str[1]);
                            mw.o_z2[i] = Double.Parse(str[2]);
                            mw.o_x1[i] = Double.Parse(str[3]);//終点
                            mw.o_y1[i] = Double.Parse(str[4]);
                            mw.o_z1[i] = Double.Parse(str[5]);
                        }
                    }
                }
                // 剛性比等
                if (str[0] == "[ratio]")
                {
                    // [ratio] rows give a key, a 1-based element index and a value. For example,
                    // "w,3,0.5" sets w_r[3] = 0.5. The index is used as given, whatever the
                    // element count. Keys other than f1, f2, w, w2, w3, b and p are skipped but
                    // still count toward n. The count is copied into n because str is overwritten
                    // by the first data row.
                    int n = int.Parse(str[1]);//個数
                    for (i = 1; i <= n; i++)
                    {
                        str = sr.ReadLine().Split(',');//,のついたテキスト分割読み込み
                        switch (str[0])
                        {
                            case "f1":
                                // The index comes from field 1 and the value from field 2. For
                                // example, "f1,7,0.8" sets f_r1[7] = 0.8, and an f2 key writes
                                // f_r2 the same way.
                                mw.f_r1[int.Parse(str[1])] = Double.Parse(str[2]);
                                break;
                            case "f2":
                                mw.f_r2[int.Parse(str[1])] = Double.Parse(str[2]);
                                break;
                            case "w":
                                mw.w_r[int.Parse(str[1])] = Double.Parse(str[2]);
                                break;
                            case "w2":
                                mw.w2_r[int.Parse(str[1])] = Double.Parse(str[2]);
                                break;
                            case "w3":
                                mw.w3_r[int.Parse(str[1])] = Double.Parse(str[2]);
                                break;
                            case "b":
                                mw.b_r[int.Parse(str[1])] = Double.Parse(str[2]);
                                break;
                            case "p":
                                mw.p_r[int.Parse(str[1])] = Double.Parse(str[2]);
                                break;
                        }
                    }
                }

                //any
                if (str[0] == "[any]")
                {
                    // [any] rows are stored in listed order, with no z swap. Fields 0-5 are the
                    // two points and field 6 is a parameter id.
                    mw.a_Inc = int.Parse(str[1]);//個数
                    for (i = 1; i <= mw.a_Inc; i++)
                    {
                        str = sr.ReadLine().Split(',');//,のついたテキスト分割読み込み
                        mw.a_x1[i] = Double.Parse(str[0]);//始点
                        mw.a_y1[i] = Double.Parse(str[1]);
                        mw.a_z1[i] = Double.Parse(str[2]);
                        mw.a_x2[i] = Double.Parse(str[3]);//終点
                        mw.a_y2[i] = Double.Parse(str[4]);
                        mw.a_z2[i] = Double.Parse(str[5]);
                        mw.a_ParmID[i] = int.Parse(str[6]);//配置パラメータ番号
                        //点要素に以下を追加
                        if (Math.Sqrt((mw.a_x2[i] - mw.a_x1[i]) * (mw.a_x2[i] - mw.a_x1[i]) + (mw.a_y2[i] - mw.a_y1[i]) * (mw.a_y2[i] - mw.a_y1[i]) + (mw.a_z2[i] - mw.a_z1[i]) * (mw.a_z2[i] - mw.a_z1[i])) < 0.0001)
                        {
                            // The extra integers are read only when the row has at least nine
                            // fields. A shorter point row leaves a_e1 and a_e2 at this slot
                            // unchanged.
                            if (str.Length > 8)
                            {
                                mw.a_e1[i] = int.Parse(str[7]);
                                mw.a_e2[i] = int.Parse(str[8]);
                            }
                        }
                    }
                }

                // 基点
                if (str[0] == "[base_line]")
                {
                    // [base_line] is followed by exactly three rows, for x, y and z. Each row
                    // starts with its count and then lists that many coordinates. For example,
                    // "3,0,910,1820" gives bx_N = 3 and bx[1..3] = 0, 910, 1820. Coordinate k
                    // lives in field k, so a count larger than the listed values throws.
                    str = sr.ReadLine().Split(',');//,のついたテキスト分割読み込み nx
                    mw.bx_N = int.Parse(str[0]);
                    for (i = 1; i <= mw.bx_N; i++)
                    {
                        mw.bx[i] = Double.Parse(str[i]);//
                    }
                    // The y row uses the same count-then-values layout, and the z row below does
                    // too.
                    str = sr.ReadLine().Split(',');//,のついたテキスト分割読み込み nx
                    mw.by_N = int.Parse(str[0]);
                    for (i = 1; i <= mw.by_N; i++)
                    {
                        mw.by[i] = Double.Parse(str[i]);//
                    }
                    str = sr.ReadLine().Split(',');//,のついたテキスト分割読み込み nx
                    mw.bz_N = int.Parse(str[0]);
                    for (i = 1; i <= mw.bz_N; i++)
                    {
                        mw.bz[i] = Double.Parse(str[i]);//
                    }
                }

                // 壁軸
                if (str[0] == "[area]")
                {
                    // [area] rows switch weight.detail on for this load. Each row holds two points
                    // in fields 0-5 and a value in field 6 stored as m_g. An optional integer type
                    // in field 7 defaults to 0 when it is absent or empty. Points keep their
                    // listed order.
                    mw.m_Inc = int.Parse(str[1]);//個数
                    weight.detail = true;
                    for (i = 1; i <= mw.m_Inc; i++)
                    {
                        str = sr.ReadLine().Split(',');//,のついたテキスト分割読み込み
                        mw.m_x1[i] = Double.Parse(str[0]);//始点
                        mw.m_y1[i] = Double.Parse(str[1]);
                        mw.m_z1[i] = Double.Parse(str[2]);
                        mw.m_x2[i] = Double.Parse(str[3]);//終点
                        mw.m_y2[i] = Double.Parse(str[4]);
                        mw.m_z2[i] = Double.Parse(str[5]);
                        mw.m_g[i] = Double.Parse(str[6]);

                        if (str.Length > 7)
                        {
                            if (str[7] != "" && str[7] != null)
                            {
                                mw.m_type[i] = int.Parse(str[7]);//タイプ
                            }
                            else
                            {
                                mw.m_type[i] = 0;//タイプ
                            }
                        }
                        else
                        {
                            mw.m_type[i] = 0;//タイプ
                        }

                        // Each slot read here is marked present. Slots beyond m_Inc keep whatever
                        // flag they already had.
                        mw.m_exist[i] = true;
                    }
                }
                // CLT
                if (str[0] == "[CLT]")
                {
                    // [CLT] rows need at least 18 fields. They hold two points, two dimensions in
                    // fields 6-7, a type in field 8 and a placement parameter id in field 9. The
                    // remaining eight are ids: fields 10-13 go to T_ParmID columns 1-4 and fields
                    // 14-17 to S_ParmID columns 1-4, all at row i. Points keep their listed order.
                    mw.c_Inc = int.Parse(str[1]);//個数
                    for (i = 1; i <= mw.c_Inc; i++)
                    {
                        str = sr.ReadLine().Split(',');//,のついたテキスト分割読み込み
                        mw.c_x1[i] = Double.Parse(str[0]);//始点
                        mw.c_y1[i] = Double.Parse(str[1]);
                        mw.c_z1[i] = Double.Parse(str[2]);
                        mw.c_x2[i] = Double.Parse(str[3]);//終点
                        mw.c_y2[i] = Double.Parse(str[4]);
                        mw.c_z2[i] = Double.Parse(str[5]);
                        mw.c_b[i] = Double.Parse(str[6]);
                        mw.c_h[i] = Double.Parse(str[7]);
                        mw.c_type[i] = int.Parse(str[8]);//タイプ
                        mw.c_ParmID[i] = int.Parse(str[9]);//配置パラメータ番号

                        mw.T_ParmID[i, 1] = int.Parse(str[10]);//タイヤ
                        mw.T_ParmID[i, 2] = int.Parse(str[11]);//タイヤ
                        mw.T_ParmID[i, 3] = int.Parse(str[12]);//タイヤ
                        mw.T_ParmID[i, 4] = int.Parse(str[13]);//タイヤ
                        mw.S_ParmID[i, 1] = int.Parse(str[14]);//継手
                        mw.S_ParmID[i, 2] = int.Parse(str[15]);//継手
                        mw.S_ParmID[i, 3] = int.Parse(str[16]);//継手
                        mw.S_ParmID[i, 4] = int.Parse(str[17]);//継手
                    }
                }

                //パラメータ
                if (str[0] == "[parm]")
                {
                    // The file's count is added to parm_N_old. For parm_N_old = 10 and "[parm],5",
                    // the new total is 15 and rows fill slots 11 to 15. The total is set before
                    // the rows are read and is not reduced if the loop stops early.
                    mw.parm_N = input.parm_N_old + int.Parse(str[1]);//既存パラメータ数 + 個数

                    for (i = (input.parm_N_old + 1); i <= mw.parm_N; i++)
                    {
                        str = sr.ReadLine().Split(',');//,のついたテキスト分割読み込み
                        // A row with four or fewer fields ends the section at once. That row has
                        // already been consumed, so the outer scan resumes with the next line.
                        // Every row that is stored therefore has at least five fields.
                        if (str.Length <= 4)
                        {
                            break;
                        }
                        // Two indexing schemes meet here. parm_id, parm_use and parm_value are
                        // indexed by the running slot i, while parm_type and parm_name are indexed
                        // by the id in field 0. They refer to the same entry when ids are numbered
                        // to match their slots.
                        mw.parm_id[i] = int.Parse(str[0]);
                        mw.parm_type[int.Parse(str[0])] = int.Parse(str[1]);
                        mw.parm_use[i] = true;
                        // parm_value keeps every field from index 2 onward, each followed by a
                        // comma. For example, "101,1,a,b,c" stores "a,b,c,". The value is emptied
                        // first so that a reused slot does not keep text from an earlier load.
                        mw.parm_value[i] = "";
                        for (int j = 2; j < str.Length; j++)
                        {
                            mw.parm_value[i] = mw.parm_value[i] + str[j] + ",";
                        }

                        //名称（実際の配置必要）
                        switch (int.Parse(str[1]))	//タイプ
                        {
                            // Type 1 reads its name from field 8, so it needs at least nine fields
                            // to avoid the fallback.
                            case 1:
                                if (str.Length > 8)
                                {
                                    mw.parm_name[int.Parse(str[0])] = str[8];//名前
                                }
                                else
                                {
                                    mw.parm_name[int.Parse(str[0])] = "id:" + str[0] ;//名前
                                }

                                break;
                            case 10:
                                // Rows reaching this switch have at least five fields, so field 4
                                // always exists. Type 10, like the other types named from field 4,
                                // never takes the fallback branch.
                                if (str.Length > 4)
                                {
                                    mw.parm_name[int.Parse(str[0])] = str[4];//名前
                                }
                                else
                                {
                                    mw.parm_name[int.Parse(str[0])] = "id:" + str[0];//名前
                                }
                                break;
                            case 2:
                                if (str.Length > 7)
                                {
                                    mw.parm_name[int.Parse(str[0])] = str[7];//名前
                                }
                                else
                                {
                                    mw.parm_name[int.Parse(str[0])] = "id:" + str[0];//名前
                                }
                                break;
                            case 210:
                                if (str.Length > 8)
                                {
                                    mw.parm_name[int.Parse(str[0])] = str[8];//名前
                                }
                                else
                                {
                                    mw.parm_name[int.Parse(str[0])] = "id:" + str[0];//名前
                                }
                                break;
                            case 213:
                                if (str.Length > 10)
                                {
                                    mw.parm_name[int.Parse(str[0])] = str[10];//名前
                                }
                                else
                                {
                                    mw.parm_name[int.Parse(str[0])] = "id:" + str[0];//名前
                                }
                                break;
                            case 219:
                                if (str.Length > 9)
                                {
                                    mw.parm_name[int.Parse(str[0])] = str[9];//名前
                                }
                                else
                                {
                                    mw.parm_name[int.Parse(str[0])] = "id:" + str[0];//名前
                                }
                                break;
                            case 211:
                                if (str.Length > 8)
                                {
                                    mw.parm_name[int.Parse(str[0])] = str[8];//名前
                                }
                                else
                                {
                                    mw.parm_name[int.Parse(str[0])] = "id:" + str[0];//名前
                                }
                                break;
                            case 215:
                                if (str.Length > 5)
                                {
                                    mw.parm_name[int.Parse(str[0])] = str[5];//名前
                                }
                                else
                                {
                                    mw.parm_name[int.Parse(str[0])] = "id:" + str[0];//名前
                                }
                                break;//パネル
                            case 214:
                                if (str.Length > 7)
                                {
                                    mw.parm_name[int.Parse(str[0])] = str[7];//名前
                                }
                                else
                                {
                                    mw.parm_name[int.Parse(str[0])] = "id:" + str[0];//名前
                                }
                                break;//パネル
                            case 218:
                                if (str.Length > 6)
                                {
                                    mw.parm_name[int.Parse(str[0])] = str[6];//名前
                                }
                                else
                                {
                                    mw.parm_name[int.Parse(str[0])] = "id:" + str[0];//名前
                                }
                                break;//パネル
                            case 216:
                                if (str.Length > 5)
                                {
                                    mw.parm_name[int.Parse(str[0])] = str[5];//名前
                                }
                                else
                                {
                                    mw.parm_name[int.Parse(str[0])] = "id:" + str[0];//名前
                                }
                                break;//パネル
                            case 217:
                                if (str.Length > 12)
                                {
                                    mw.parm_name[int.Parse(str[0])] = str[12];//名前
                                }
                                else
                                {
                                    mw.parm_name[int.Parse(str[0])] = "id:" + str[0];//名前
                                }
                                break;//パネル

                            case 220:
                            case 221:
                                if (str.Length > 9)
                                {
                                    mw.parm_name[int.Parse(str[0])] = str[9];//名前
                                }
                                else
                                {
                                    mw.parm_name[int.Parse(str[0])] = "id:" + str[0];//名前
                                }
                                break;//パネル
                            case 222:
                                if (str.Length > 11)
                                {
                                    mw.parm_name[int.Parse(str[0])] = str[11];//名前
                                }
                                else
                                {
                                    mw.parm_name[int.Parse(str[0])] = "id:" + str[0];//名前
                                }
                                break;//パネル
                            case 21:
                                if (str.Length > 8)
                                {
                                    mw.parm_name[int.Parse(str[0])] = str[8];//名前
                                }
                                else
                                {
                                    mw.parm_name[int.Parse(str[0])] = "id:" + str[0];//名前
                                }
                                break;//柱
                            case 24:
                                if (str.Length > 8)
                                {
                                    mw.parm_name[int.Parse(str[0])] = str[8];//名前
                                }
                                else
                                {
                                    mw.parm_name[int.Parse(str[0])] = "id:" + str[0];//名前
                                }
                                break;//柱
                            case 25:
                                if (str.Length > 9)
                                {
                                    mw.parm_name[int.Parse(str[0])] = str[9];//名前
                                }
                                else
                                {
                                    mw.parm_name[int.Parse(str[0])] = "id:" + str[0];//名前
                                }
                                break;//柱
                            case 26:
                                if (str.Length > 10)
                                {
                                    mw.parm_name[int.Parse(str[0])] = str[10];//名前
                                }
                                else
                                {
                                    mw.parm_name[int.Parse(str[0])] = "id:" + str[0];//名前
                                }
                                break;//柱
                            case 262:
                                if (str.Length > 12)
                                {
                                    mw.parm_name[int.Parse(str[0])] = str[12];//名前
                                }
                                else
                                {
                                    mw.parm_name[int.Parse(str[0])] = "id:" + str[0];//名前
                                }
                                break;//柱
                            case 3:
                            case 31:
                                if (str.Length > 7)
                                {
                                    mw.parm_name[int.Parse(str[0])] = str[7];//名前
                                }
                                else
                                {
                                    mw.parm_name[int.Parse(str[0])] = "id:" + str[0];//名前
                                }
                                break;//間柱
                            case 32:
                                if (str.Length > 12)
                                {
                                    mw.parm_name[int.Parse(str[0])] = str[12];//名前
                                }
                                else
                                {
                                    mw.parm_name[int.Parse(str[0])] = "id:" + str[0];//名前
                                }
                                break;//間柱
                            case 33:
                            case 350:
                                if (str.Length > 8)
                                {
                                    mw.parm_name[int.Parse(str[0])] = str[8];//名前
                                }
                                else
                                {
                                    mw.parm_name[int.Parse(str[0])] = "id:" + str[0];//名前
                                }
                                break;//間柱
                            case 34:
                                if (str.Length > 7)
                                {
                                    mw.parm_name[int.Parse(str[0])] = str[7];//名前
                                }
                                else
                                {
                                    mw.parm_name[int.Parse(str[0])] = "id:" + str[0];//名前
                                }
                                break;//間柱
                            case 35:
                            case 310:
                                if (str.Length > 9)
                                {
                                    mw.parm_name[int.Parse(str[0])] = str[9];//名前
                                }
                                else
                                {
                                    mw.parm_name[int.Parse(str[0])] = "id:" + str[0];//名前
                                }
                                break;//間柱
                            case 36:
                                if (str.Length > 9)
                                {
                                    mw.parm_name[int.Parse(str[0])] = str[9];//名前
                                }
                                else
                                {
                                    mw.parm_name[int.Parse(str[0])] = "id:" + str[0];//名前
                                }
                                break;//間柱
                            case 37:
                            case 38:
                            case 39:
                                if (str.Length > 7)
                                {
                                    mw.parm_name[int.Parse(str[0])] = str[7];//名前
                                }
                                else
                                {
                                    mw.parm_name[int.Parse(str[0])] = "id:" + str[0];//名前
                                }
                                break;//間柱
                            case 50:
                                if (str.Length > 13)
                                {
                                    mw.parm_name[int.Parse(str[0])] = str[13];//名前
                                }
                                else
                                {
                                    mw.parm_name[int.Parse(str[0])] = "id:" + str[0];//名前
                                }
                                break;//横架材
                            case 55:
                                if (str.Length > 12)
                                {
                                    mw.parm_name[int.Parse(str[0])] = str[12];//名前
                                }
                                else
                                {
                                    mw.parm_name[int.Parse(str[0])] = "id:" + str[0];//名前
                                }
                                break;//横架材
                            case 501:
                                if (str.Length > 12)
                                {
                                    mw.parm_name[int.Parse(str[0])] = str[12];//名前
                                }
                                else
                                {
                                    mw.parm_name[int.Parse(str[0])] = "id:" + str[0];//名前
                                }
                                break;//横架材
                            case 503:
                                if (str.Length > 11)
                                {
                                    mw.parm_name[int.Parse(str[0])] = str[11];//名前
                                }
                                else
                                {
                                    mw.parm_name[int.Parse(str[0])] = "id:" + str[0];//名前
                                }
                                break;//横架材
                            case 517:
                                if (str.Length > 12)
                                {
                                    mw.parm_name[int.Parse(str[0])] = str[12];//名前
                                }
                                else
                                {
                                    mw.parm_name[int.Parse(str[0])] = "id:" + str[0];//名前
                                }
                                break;//横架材
                            case 504:
                                if (str.Length > 14)
                                {
                                    mw.parm_name[int.Parse(str[0])] = str[14];//名前
                                }
                                else
                                {
                                    mw.parm_name[int.Parse(str[0])] = "id:" + str[0];//名前
                                }
                                break;//横架材
                            case 513:
                                if (str.Length > 12)
                                {
                                    mw.parm_name[int.Parse(str[0])] = str[12];//名前
                                }
                                else
                                {
                                    mw.parm_name[int.Parse(str[0])] = "id:" + str[0];//名前
                                }
                                break;//横架材
                            case 510:
                                if (str.Length > 18)
                                {
                                    mw.parm_name[int.Parse(str[0])] = str[18];//名前
                                }
                                else
                                {
                                    mw.parm_name[int.Parse(str[0])] = "id:" + str[0];//名前
                                }
                                break;//横架材
                            case 5:
                                if (str.Length > 11)
                                {
                                    mw.parm_name[int.Parse(str[0])] = str[11];//名前
                                }
                                else
                                {
                                    mw.parm_name[int.Parse(str[0])] = "id:" + str[0];//名前
                                }
                                break;//継手
                            case 6:
                                if (str.Length > 11)
                                {
                                    mw.parm_name[int.Parse(str[0])] = str[11];//名前
                                }
                                else
                                {
                                    mw.parm_name[int.Parse(str[0])] = "id:" + str[0];//名前
                                }
                                break;//横架材
                            case 7:
                                if (str.Length > 11)
                                {
                                    mw.parm_name[int.Parse(str[0])] = str[11];//名前
                                }
                                else
                                {
                                    mw.parm_name[int.Parse(str[0])] = "id:" + str[0];//名前
                                }
                                break;//横架材
                            case 70:
                                if (str.Length > 13)
                                {
                                    mw.parm_name[int.Parse(str[0])] = str[13];//名前
                                }
                                else
                                {
                                    mw.parm_name[int.Parse(str[0])] = "id:" + str[0];//名前
                                }
                                break;//横架材
                            case 704:
                                if (str.Length > 14)
                                {
                                    mw.parm_name[int.Parse(str[0])] = str[14];//名前
                                }
                                else
                                {
                                    mw.parm_name[int.Parse(str[0])] = "id:" + str[0];//名前
                                }
                                break;//横架材
                            case 75:
                                if (str.Length > 12)
                                {
                                    mw.parm_name[int.Parse(str[0])] = str[12];//名前
                                }
                                else
                                {
                                    mw.parm_name[int.Parse(str[0])] = "id:" + str[0];//名前
                                }
                                break;//横架材
                            case 60:
                                if (str.Length > 13)
                                {
                                    mw.parm_name[int.Parse(str[0])] = str[13];//名前
                                }
                                else
                                {
                                    mw.parm_name[int.Parse(str[0])] = "id:" + str[0];//名前
                                }
                                break;//横架材
                            case 40:
                                if (str.Length > 6)
                                {
                                    mw.parm_name[int.Parse(str[0])] = str[6];//名前
                                }
                                else
                                {
                                    mw.parm_name[int.Parse(str[0])] = "id:" + str[0];//名前
                                }
                                break;//継手 
                            case 41:
                                if (str.Length > 7)
                                {
                                    mw.parm_name[int.Parse(str[0])] = str[7];//名前
                                }
                                else
                                {
                                    mw.parm_name[int.Parse(str[0])] = "id:" + str[0];//名前
                                }
                                break;//継手
                            case 401:
                            case 410:
                                if (str.Length > 8)
                                {
                                    mw.parm_name[int.Parse(str[0])] = str[8];//名前
                                }
                                else
                                {
                                    mw.parm_name[int.Parse(str[0])] = "id:" + str[0];//名前
                                }
                                break;//継手
                            case 450:
                                // Types 450, 4521, 4522 and 42 all read their name from field 4,
                                // which every row that gets this far contains.
                                if (str.Length > 4)
                                {
                                    mw.parm_name[int.Parse(str[0])] = str[4];//名前
                                }
                                else
                                {
                                    mw.parm_name[int.Parse(str[0])] = "id:" + str[0];//名前
                                }
                                break;//ボルト
                            case 451:
                                // Types 451 and 452 have the longest rows, with names in fields 36
                                // and 46. Shorter rows get the "id:" fallback.
                                if (str.Length > 36)
                                {
                                    mw.parm_name[int.Parse(str[0])] = str[36];//名前
                                }
                                else
                                {
                                    mw.parm_name[int.Parse(str[0])] = "id:" + str[0];//名前
                                }
                                break;//ボルト
                            case 452:
                                if (str.Length > 46)
                                {
                                    mw.parm_name[int.Parse(str[0])] = str[46];//名前
                                }
                                else
                                {
                                    mw.parm_name[int.Parse(str[0])] = "id:" + str[0];//名前
                                }
                                break;//ボルト
                            case 4521:
                                if (str.Length > 4)
                                {
                                    mw.parm_name[int.Parse(str[0])] = str[4];//名前
                                }
                                else
                                {
                                    mw.parm_name[int.Parse(str[0])] = "id:" + str[0];//名前
                                }
                                break;//ボルト
                            case 4522:
                                if (str.Length > 4)
                                {
                                    mw.parm_name[int.Parse(str[0])] = str[4];//名前
                                }
                                else
                                {
                                    mw.parm_name[int.Parse(str[0])] = "id:" + str[0];//名前
                                }
                                break;//ボルト
                            case 42:
                                if (str.Length > 4)
                                {
                                    mw.parm_name[int.Parse(str[0])] = str[4];//名前
                                }
                                else
                                {
                                    mw.parm_name[int.Parse(str[0])] = "id:" + str[0];//名前
                                }
                                break;//かど金物
                            case 421:
                                if (str.Length > 5)
                                {
                                    mw.parm_name[int.Parse(str[0])] = str[5];//名前
                                }
                                else
                                {
                                    mw.parm_name[int.Parse(str[0])] = "id:" + str[0];//名前
                                }
                                break;//牽引ボルト
                            case 8:
                                if (str.Length > 5)
                                {
                                    mw.parm_name[int.Parse(str[0])] = str[5];//名前
                                }
                                else
                                {
                                    mw.parm_name[int.Parse(str[0])] = "id:" + str[0];//名前
                                }
                                break;//木摺補強
                            default:
                                // Any type not listed, including 59, is named from its id alone,
                                // for example "id:101".
                                mw.parm_name[int.Parse(str[0])] = "id:" + str[0];//名前
                                break;
                        }
                    }
                }


            }
            // Closes the first reader before the file is opened a second time, so both readers are
            // not held open together.
            sr.Close();

            // 3D要素用の入力確認のためもう一度開く
            using System.IO.StreamReader sr2 = new System.IO.StreamReader(edit_file, System.Text.Encoding.Default);

            // 1行目 層数
            str = sr2.ReadLine().Split(',');
            // 2行目 高さ
            str = sr2.ReadLine().Split(',');
            // 3行目 重量
            str = sr2.ReadLine().Split(',');

            // Second pass: the three header rows are skipped without parsing, and only [parm]
            // sections are acted on. A second pass is needed because a composite row can refer to
            // parameters listed after it. By this point the first pass has named all of them.
            while (sr2.Peek() > -1)
            {
                // Lines outside a [parm] section, element rows included, are read only to move the
                // stream forward.
                str = sr2.ReadLine().Split(',');

                //パラメータの複合材の対象読み
                if (str[0] == "[parm]")
                {
                    // The slot range repeats the first pass, from parm_N_old + 1 to the parm_N it
                    // computed, with the same short-row break. For a file with one [parm] section,
                    // both passes therefore consume the same rows.
                    for (i = (input.parm_N_old + 1); i <= mw.parm_N; i++)
                    {
                        str = sr2.ReadLine().Split(',');//,のついたテキスト分割読み込み
                        if (str.Length <= 4)
                        {
                            break;
                        }

                       
                        // Type 59 rows list other parameter ids from field 2 onward, and empty
                        // fields are skipped. For the row "120,59,101,105" this gives parm_hN[120]
                        // = 2, parm_hid[120,1] = 101 and parm_hid[120,2] = 105. The name becomes
                        // the referenced names joined by "+", such as "A+B" when 101 and 105 are
                        // named A and B.
                        if (int.Parse(str[1]) == 59)
                        {
                            mw.parm_use[i] = true;
                            // The count and name are reset first, so the composite starts empty
                            // instead of keeping the "id:" name the first pass gave it.
                            mw.parm_hN[int.Parse(str[0])] = 0;
                            mw.parm_name[int.Parse(str[0])] = "";
                            // At least one non-empty id field is required. With none, the name
                            // stays empty, the trailing-plus removal after this loop is called
                            // with -1, and it throws.
                            for (int j = 2; j < str.Length; j++)
                            {
                                if (str[j] != "")
                                {
                                    mw.parm_hN[int.Parse(str[0])]++;
                                    // parm_hid is filled at columns 1 through parm_hN, following
                                    // the 1-based convention of the other arrays.
                                    mw.parm_hid[int.Parse(str[0]), mw.parm_hN[int.Parse(str[0])]] = int.Parse(str[j]);
                                    // A referenced name is read as it stands at this moment. A
                                    // referenced type-59 entry contributes its composite name only
                                    // if its row came earlier in the file; otherwise it
                                    // contributes its "id:" name. A name that was never set is
                                    // null, which string concatenation treats as empty.
                                    mw.parm_name[int.Parse(str[0])] = mw.parm_name[int.Parse(str[0])] + mw.parm_name[int.Parse(str[j])] + "+";
                                    
                                }
                                
                            }
                            //末尾「+」削除
                            mw.parm_name[int.Parse(str[0])] = mw.parm_name[int.Parse(str[0])].Remove(mw.parm_name[int.Parse(str[0])].Length - 1);
                        }
                    }
                }
            }
            // Closes the second reader once the scan ends. Only type-59 entries are changed in
            // this pass; everything else keeps the state the first pass built.
            sr2.Close();

            
        }
        //----------------------------------------------------------

    }
}
