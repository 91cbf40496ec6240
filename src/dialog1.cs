/*
 * Lets the user pick a named spec from a grid and writes its id into per-element id arrays that
 * are static fields of mw, for the current element and for every element in a range. A
 * double-click first repaints its grid so that only the clicked row is yellow with red text and
 * selected. It then looks for the clicked text among entries 1..parm_N by comparing it with
 * parm_name[parm_id[j]], and writes the matching parm_id into the array chosen by a label's text.
 * Before each overwrite the old id and its index go into the past_changed fields, undo is set to
 * 3, past_changed_element gets a code for that array, and the id is also kept in a last_* field.
 * j1_label_TextChanged fills dataGridView2 and dataGridView3 with joint entries and marks the ones
 * stored for the selected element; double-clicks on those two grids write the first and second
 * joint slots. All three double-click handlers end by calling model_show on the Owner cast to mw,
 * even when no name matched.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace wallstat1
{
    public partial class dialog1 : Form
    {


        /// <summary>
        /// Matching uses exact string equality between CurrentCell.Value.ToString() and
        /// parm_name[parm_id[j]], so a name with different spacing is not found and nothing is
        /// written. With duplicate names, each match runs in turn: the last one wins, and
        /// past_changed_id then holds the id written by the match before it, not the value from
        /// before the click.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {

            // Repaints every row so the current row alone is yellow on red and selected, and all
            // the others return to white on black and unselected; this clears the highlight left
            // by an earlier click or by the initial fill.
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                // The test compares row positions, not cell text, so two rows with identical text
                // are still told apart here, although the name lookup below cannot tell them
                // apart.
                if (i == dataGridView1.CurrentRow.Index)
                {
                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.Yellow;
                    dataGridView1.Rows[i].DefaultCellStyle.ForeColor = Color.Red;
                    dataGridView1.Rows[i].Selected = true;
                }
                else
                {
                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.White;
                    dataGridView1.Rows[i].DefaultCellStyle.ForeColor = Color.Black;
                    dataGridView1.Rows[i].Selected = false;
                }
            }

            // name.Text decides which id array receives the clicked spec and which
            // past_changed_element code is recorded. A text that matches no case changes nothing
            // but still reaches model_show.
            switch (name.Text)
            {
                case "柱":
                    // Positions run from 1 through parm_N inclusive, so slot 0 of these arrays is
                    // never visited. parm_use is indexed by the position j, while parm_name and
                    // parm_type are indexed by the id parm_id[j].
                    for (int j = 1; j <= mw.parm_N ; j++)
                    {
                        // Entries whose parm_use[j] is false are skipped even when their name
                        // matches.
                        if (mw.parm_use[j] == true  && mw.parm_name[mw.parm_id[j]] == dataGridView1.CurrentCell.Value.ToString() )
                        {
                            // undo and past_changed_element are set on every match, even when
                            // selected_N and range_N are both 0 and no array slot is written.
                            mw.past_changed_element = 1;
                            mw.undo = 3;
                            // Single element: the old id at selected_N goes to past_changed_id and
                            // the index goes to past_changed_N before the overwrite, so the pair
                            // describes one changed slot.
                            if (mw.selected_N > 0)
                            {
                                mw.past_changed_id = mw.f_ParmID[mw.selected_N];
                                mw.f_ParmID[mw.selected_N] = mw.parm_id[j];
                                mw.past_changed_N = mw.selected_N;
                            }

                            // range[1..range_N] holds element indices. Example: with range_N = 3
                            // and range[1..3] = 5, 8, 9, the loop copies f_ParmID[5], [8] and [9]
                            // into past_changed_range_id[1..3], stores 5, 8 and 9 in
                            // past_changed_range[1..3], writes parm_id[j] into all three slots,
                            // and then sets past_changed_range_N to 3.
                            if (mw.range_N > 0)
                            {
                                for (int i = 1; i <= mw.range_N ; i++)
                                {
                                    mw.past_changed_range_id[i] = mw.f_ParmID[mw.range[i]];
                                    mw.f_ParmID[mw.range[i]] = mw.parm_id[j];
                                    mw.past_changed_range[i] = mw.range[i];
                                }
                                mw.past_changed_range_N = mw.range_N;
                                // past_changed_N is zeroed after a range write. When selected_N
                                // and range_N are both positive, the single-slot record from the
                                // step above is dropped in favour of the range record, though
                                // past_changed_id keeps the value saved there.
                                mw.past_changed_N = 0;
                            }

                            // cc.Checked decides which remembered id is updated: last_cc_ParmID
                            // when it is true, last_c_ParmID otherwise. The array written is
                            // f_ParmID in both cases.
                            if (cc.Checked == true)
                            {
                                mw.last_cc_ParmID = mw.parm_id[j];
                            } else
                            {
                                mw.last_c_ParmID = mw.parm_id[j];
                            }

                            
                        }
                    }
                    break;

                // Same pattern on a_ParmID with code 12, but the match does not test parm_use, so
                // an entry whose parm_use flag is false is still applied.
                case "任意バネ":
                    for (int j = 1; j <= mw.parm_N; j++)
                    {
                        if (mw.parm_name[mw.parm_id[j]] == dataGridView1.CurrentCell.Value.ToString())
                        {
                            mw.past_changed_element = 12;
                            mw.undo = 3;
                            if (mw.selected_N > 0)
                            {
                                mw.past_changed_id = mw.a_ParmID[mw.selected_N];
                                mw.a_ParmID[mw.selected_N] = mw.parm_id[j];
                                mw.past_changed_N = mw.selected_N;
                            }
                            if (mw.range_N > 0)
                            {
                                for (int i = 1; i <= mw.range_N; i++)
                                {
                                    mw.past_changed_range_id[i] = mw.a_ParmID[mw.range[i]];
                                    mw.a_ParmID[mw.range[i]] = mw.parm_id[j];
                                    mw.past_changed_range[i] = mw.range[i];
                                }
                                mw.past_changed_range_N = mw.range_N;
                                mw.past_changed_N = 0;
                            }
                            // last_a_ParmID is updated on every match, whatever the view settings.
                            mw.last_a_ParmID = mw.parm_id[j];
                        }
                    }
                    break;

                // Writes f_ParmID, the same array as the "柱" case, but records code 2 and keeps
                // the id in last_s_ParmID or last_f_ParmID instead of the fields used there.
                case "横架材":
                    for (int j = 1; j <= mw.parm_N; j++)
                    {
                        if (mw.parm_use[j] == true && mw.parm_name[mw.parm_id[j]] == dataGridView1.CurrentCell.Value.ToString())
                        {
                            mw.past_changed_element = 2;
                            mw.undo = 3;
                            if (mw.selected_N > 0)
                            {
                                mw.past_changed_id = mw.f_ParmID[mw.selected_N];
                                mw.f_ParmID[mw.selected_N] = mw.parm_id[j];
                                mw.past_changed_N = mw.selected_N;
                            }
                            if (mw.range_N > 0)
                            {
                                for (int i = 1; i <= mw.range_N; i++)
                                {
                                    mw.past_changed_range_id[i] = mw.f_ParmID[mw.range[i]];
                                    mw.f_ParmID[mw.range[i]] = mw.parm_id[j];
                                    mw.past_changed_range[i] = mw.range[i];
                                }
                                mw.past_changed_range_N = mw.range_N;
                                mw.past_changed_N = 0;
                            }
                            // last_s_ParmID is updated only when view_floor and view_mode are both
                            // 0. For example, view_floor 0 with view_mode 1 updates last_f_ParmID
                            // instead.
                            if (mw.view_floor == 0 && mw.view_mode == 0 )
                            {
                                mw.last_s_ParmID = mw.parm_id[j];
                            } else
                            {
                                mw.last_f_ParmID = mw.parm_id[j];
                            }
                        }
                    }
                    break;

                // Writes w_ParmID with code 3 and keeps the id in last_w_ParmID.
                case "壁":
                    for (int j = 1; j <= mw.parm_N; j++)
                    {
                        if (mw.parm_use[j] == true && mw.parm_name[mw.parm_id[j]] == dataGridView1.CurrentCell.Value.ToString())
                        {
                            mw.past_changed_element = 3;
                            mw.undo = 3;
                            if (mw.selected_N > 0)
                            {
                                mw.past_changed_id = mw.w_ParmID[mw.selected_N];
                                mw.w_ParmID[mw.selected_N] = mw.parm_id[j];
                                mw.past_changed_N = mw.selected_N;
                            }
                            if (mw.range_N > 0)
                            {
                                for (int i = 1; i <= mw.range_N; i++)
                                {
                                    mw.past_changed_range_id[i] = mw.w_ParmID[mw.range[i]];
                                    mw.w_ParmID[mw.range[i]] = mw.parm_id[j];
                                    mw.past_changed_range[i] = mw.range[i];
                                }
                                mw.past_changed_range_N = mw.range_N;
                                mw.past_changed_N = 0;
                            }
                            mw.last_w_ParmID = mw.parm_id[j];
                        }

                    }
                    break;

                // Also writes w_ParmID, the array used by "壁", but records code 4 and keeps the id
                // in last_fl_ParmID. The recorded code and the last_* field are what differ
                // between the two cases.
                case "床":
                    for (int j = 1; j <= mw.parm_N; j++)
                    {
                        if (mw.parm_use[j] == true && mw.parm_name[mw.parm_id[j]] == dataGridView1.CurrentCell.Value.ToString())
                        {
                            mw.past_changed_element = 4;
                            mw.undo = 3;
                            if (mw.selected_N > 0)
                            {
                                mw.past_changed_id = mw.w_ParmID[mw.selected_N];
                                mw.w_ParmID[mw.selected_N] = mw.parm_id[j];
                                mw.past_changed_N = mw.selected_N;
                            }
                            if (mw.range_N > 0)
                            {
                                for (int i = 1; i <= mw.range_N; i++)
                                {
                                    mw.past_changed_range_id[i] = mw.w_ParmID[mw.range[i]];
                                    mw.w_ParmID[mw.range[i]] = mw.parm_id[j];
                                    mw.past_changed_range[i] = mw.range[i];
                                }
                                mw.past_changed_range_N = mw.range_N;
                                mw.past_changed_N = 0;
                            }
                            mw.last_fl_ParmID = mw.parm_id[j];
                        }

                    }
                    break;


                // Writes w2_ParmID with code 11. The "壁2" case below writes the same array with
                // code 6, and each case keeps its own last_* field.
                case "床2":
                    for (int j = 1; j <= mw.parm_N; j++)
                    {
                        if (mw.parm_use[j] == true && mw.parm_name[mw.parm_id[j]] == dataGridView1.CurrentCell.Value.ToString())
                        {
                            mw.past_changed_element = 11;
                            mw.undo = 3;
                            if (mw.selected_N > 0)
                            {
                                mw.past_changed_id = mw.w2_ParmID[mw.selected_N];
                                mw.w2_ParmID[mw.selected_N] = mw.parm_id[j];
                                mw.past_changed_N = mw.selected_N;
                            }
                            if (mw.range_N > 0)
                            {
                                for (int i = 1; i <= mw.range_N; i++)
                                {
                                    mw.past_changed_range_id[i] = mw.w2_ParmID[mw.range[i]];
                                    mw.w2_ParmID[mw.range[i]] = mw.parm_id[j];
                                    mw.past_changed_range[i] = mw.range[i];
                                }
                                mw.past_changed_range_N = mw.range_N;
                                mw.past_changed_N = 0;
                            }
                            mw.last_fl2_ParmID = mw.parm_id[j];
                        }

                    }
                    break;

                // Writes p_ParmID with code 9 and keeps the id in last_p_ParmID.
                case "床構面":
                    for (int j = 1; j <= mw.parm_N; j++)
                    {
                        if (mw.parm_use[j] == true && mw.parm_name[mw.parm_id[j]] == dataGridView1.CurrentCell.Value.ToString())
                        {
                            mw.past_changed_element = 9;
                            mw.undo = 3;
                            if (mw.selected_N > 0)
                            {
                                mw.past_changed_id = mw.p_ParmID[mw.selected_N];
                                mw.p_ParmID[mw.selected_N] = mw.parm_id[j];
                                mw.past_changed_N = mw.selected_N;
                            }
                            if (mw.range_N > 0)
                            {
                                for (int i = 1; i <= mw.range_N; i++)
                                {
                                    mw.past_changed_range_id[i] = mw.p_ParmID[mw.range[i]];
                                    mw.p_ParmID[mw.range[i]] = mw.parm_id[j];
                                    mw.past_changed_range[i] = mw.range[i];
                                }
                                mw.past_changed_range_N = mw.range_N;
                                mw.past_changed_N = 0;
                            }
                            mw.last_p_ParmID = mw.parm_id[j];
                        }

                    }
                    break;

                // Writes w2_ParmID with code 6 and keeps the id in last_w2_ParmID; "床2" above
                // writes the same array.
                case "壁2":
                    for (int j = 1; j <= mw.parm_N; j++)
                    {
                        if (mw.parm_use[j] == true && mw.parm_name[mw.parm_id[j]] == dataGridView1.CurrentCell.Value.ToString())
                        {
                            mw.past_changed_element = 6;
                            mw.undo = 3;
                            if (mw.selected_N > 0)
                            {
                                mw.past_changed_id = mw.w2_ParmID[mw.selected_N];
                                mw.w2_ParmID[mw.selected_N] = mw.parm_id[j];
                                mw.past_changed_N = mw.selected_N;
                            }
                            if (mw.range_N > 0)
                            {
                                for (int i = 1; i <= mw.range_N; i++)
                                {
                                    mw.past_changed_range_id[i] = mw.w2_ParmID[mw.range[i]];
                                    mw.w2_ParmID[mw.range[i]] = mw.parm_id[j];
                                    mw.past_changed_range[i] = mw.range[i];
                                }
                                mw.past_changed_range_N = mw.range_N;
                                mw.past_changed_N = 0;
                            }
                            mw.last_w2_ParmID = mw.parm_id[j];
                        }

                    }
                    break;

                // Writes w3_ParmID with code 10 and keeps the id in last_w3_ParmID.
                case "壁3":
                    for (int j = 1; j <= mw.parm_N; j++)
                    {
                        if (mw.parm_use[j] == true && mw.parm_name[mw.parm_id[j]] == dataGridView1.CurrentCell.Value.ToString())
                        {
                            mw.past_changed_element = 10;
                            mw.undo = 3;
                            if (mw.selected_N > 0)
                            {
                                mw.past_changed_id = mw.w3_ParmID[mw.selected_N];
                                mw.w3_ParmID[mw.selected_N] = mw.parm_id[j];
                                mw.past_changed_N = mw.selected_N;
                            }
                            if (mw.range_N > 0)
                            {
                                for (int i = 1; i <= mw.range_N; i++)
                                {
                                    mw.past_changed_range_id[i] = mw.w3_ParmID[mw.range[i]];
                                    mw.w3_ParmID[mw.range[i]] = mw.parm_id[j];
                                    mw.past_changed_range[i] = mw.range[i];
                                }
                                mw.past_changed_range_N = mw.range_N;
                                mw.past_changed_N = 0;
                            }
                            mw.last_w3_ParmID = mw.parm_id[j];
                        }

                    }
                    break;

                // Writes b_ParmID with code 5. The name match ignores parm_use, and a named entry
                // is applied only if its parm_type equals E_TYPE.KABE_B, SB or SC. A matching name
                // of any other type is passed over, and nothing is recorded for it.
                case "筋かい":
                    for (int j = 1; j <= mw.parm_N; j++)
                    {
                        if (mw.parm_name[mw.parm_id[j]] == dataGridView1.CurrentCell.Value.ToString())
                        {
                            if (mw.parm_type[mw.parm_id[j]] == (int)mw.E_TYPE.KABE_B || mw.parm_type[mw.parm_id[j]] == (int)mw.E_TYPE.SB || mw.parm_type[mw.parm_id[j]] == (int)mw.E_TYPE.SC)
                            {
                                mw.past_changed_element = 5;
                                mw.undo = 3;
                                if (mw.selected_N > 0)
                                {
                                    mw.past_changed_id = mw.b_ParmID[mw.selected_N];
                                    mw.b_ParmID[mw.selected_N] = mw.parm_id[j];
                                    mw.past_changed_N = mw.selected_N;
                                }
                                if (mw.range_N > 0)
                                {
                                    for (int i = 1; i <= mw.range_N; i++)
                                    {
                                        mw.past_changed_range_id[i] = mw.b_ParmID[mw.range[i]];
                                        mw.b_ParmID[mw.range[i]] = mw.parm_id[j];
                                        mw.past_changed_range[i] = mw.range[i];
                                    }
                                    mw.past_changed_range_N = mw.range_N;
                                    mw.past_changed_N = 0;
                                }
                                // last_b_ParmID is set only after the type test passes, so a
                                // rejected entry leaves it unchanged.
                                mw.last_b_ParmID = mw.parm_id[j];
                            }
                        }
                    }
                    break;

                // Writes d_ParmID with code 8 and keeps the id in last_d_ParmID.
                case "制振壁":
                    for (int j = 1; j <= mw.parm_N; j++)
                    {
                        if (mw.parm_use[j] == true && mw.parm_name[mw.parm_id[j]] == dataGridView1.CurrentCell.Value.ToString())
                        {
                            mw.past_changed_element = 8;
                            mw.undo = 3;
                            if (mw.selected_N > 0)
                            {
                                mw.past_changed_id = mw.d_ParmID[mw.selected_N];
                                mw.d_ParmID[mw.selected_N] = mw.parm_id[j];
                                mw.past_changed_N = mw.selected_N;
                            }
                            if (mw.range_N > 0)
                            {
                                for (int i = 1; i <= mw.range_N; i++)
                                {
                                    mw.past_changed_range_id[i] = mw.d_ParmID[mw.range[i]];
                                    mw.d_ParmID[mw.range[i]] = mw.parm_id[j];
                                    mw.past_changed_range[i] = mw.range[i];
                                }
                                mw.past_changed_range_N = mw.range_N;
                                mw.past_changed_N = 0;
                            }
                            mw.last_d_ParmID = mw.parm_id[j];
                        }
                    }
                    break;


            }
            ((mw)this.Owner).model_show();
        }



        /// <summary>
        /// Fills the two joint grids from the in-use entries of the joint types, choosing the case
        /// by j1_label.Text. With at most one selected element it marks the rows whose ids are
        /// stored in that element's first and second slots. With two or more range members nothing
        /// is marked, because no element's slots are read.
        /// </summary>
        private void j1_label_TextChanged(object sender, EventArgs e)
        {


            // Both grids are cleared before either branch, so each rebuild starts from empty. A
            // j1_label text that matches neither case leaves both grids with no rows.
            dataGridView2.Rows.Clear();
            dataGridView3.Rows.Clear();
            // A range_N of 0 or 1 means at most one element, whose stored joint ids can be marked.
            if (mw.range_N <= 1)
            {
                // When the selection came from a mouse range of exactly one element, selected_N is
                // set to that element so the marking below reads its slots. Example: range_N = 1
                // and range[1] = 7 make selected_N 7. If mouse_range is false, selected_N is left
                // as it was.
                if (mw.mouse_range && mw.range_N == 1 )
                {
                    mw.selected_N = mw.range[1];
                }
                

                // The two cases set the same header and use the same type filter and marking, so
                // they fill the grids identically.
                switch (j1_label.Text)
                {
                    case "柱脚接合部":

                        dataGridView2.Columns[0].HeaderText = "接合部の種類";
                        dataGridView3.Columns[0].HeaderText = "接合部の種類";
                        
                        // An entry is listed when it is in use and its parm_type equals J_Type.KHC
                        // or lies strictly between CPOST_S and CPOST_UK; both bounds are excluded.
                        for (int j = 1; j <= mw.parm_N ; j++)
                        {
                            if ( mw.parm_use[j]==true)
                            {
                                //柱脚Ⅰ
                                if (mw.parm_type[mw.parm_id[j]] == (int)mw.J_Type.KHC || (mw.parm_type[mw.parm_id[j]] > (int)mw.J_Type.CPOST_S && mw.parm_type[mw.parm_id[j]] < (int)mw.J_Type.CPOST_UK))
                                {
                                    // Each listed entry gets one row in each grid, added together,
                                    // so the two grids keep the same row count and order
                                    // throughout the loop.
                                    dataGridView2.Rows.Add(new[] { mw.parm_name[mw.parm_id[j]] });
                                    dataGridView3.Rows.Add(new[] { mw.parm_name[mw.parm_id[j]] });
                                    // A dataGridView2 row is marked when its id is the one stored
                                    // in f_SParmID1 for selected_N; any earlier mark on other rows
                                    // is cleared by the Rows.Clear at the start.
                                    if (mw.f_SParmID1[mw.selected_N] == mw.parm_id[j])
                                    {
                                        dataGridView2.Rows[dataGridView2.Rows.Count - 1].Selected = true;
                                        dataGridView2.Rows[dataGridView2.Rows.Count - 1].DefaultCellStyle.BackColor = Color.Yellow;
                                        dataGridView2.Rows[dataGridView2.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.Red;

                                        // A positive f_SParmID1b appends a second name to the
                                        // marked row's text, joined by "&". That value is used
                                        // directly as an index into parm_name, not through
                                        // parm_id.
                                        if (mw.f_SParmID1b[mw.selected_N] > 0)
                                        {
                                            dataGridView2.Rows[dataGridView2.Rows.Count - 1].Cells[0].Value = mw.parm_name[mw.parm_id[j]] +"&"+mw.parm_name[mw.f_SParmID1b[mw.selected_N]];
                                        }
                                    }else
                                    {
                                        dataGridView2.Rows[dataGridView2.Rows.Count - 1].Selected = false;
                                        dataGridView2.Rows[dataGridView2.Rows.Count - 1].DefaultCellStyle.BackColor = Color.White;
                                        dataGridView2.Rows[dataGridView2.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.Black;
                                    }
                                    // dataGridView3 is marked from the second slot, f_SParmID2,
                                    // independently of the first grid, so the two grids can mark
                                    // different rows.
                                    if (mw.f_SParmID2[mw.selected_N] == mw.parm_id[j])
                                    {
                                        dataGridView3.Rows[dataGridView3.Rows.Count - 1].Selected = true;
                                        dataGridView3.Rows[dataGridView3.Rows.Count - 1].DefaultCellStyle.BackColor = Color.Yellow;
                                        dataGridView3.Rows[dataGridView3.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.Red;

                                        // f_SParmID2b does the same for the second slot: when it
                                        // is positive, its name is appended after "&".
                                        if (mw.f_SParmID2b[mw.selected_N] > 0)
                                        {
                                            // The index comes from dataGridView2's count. Because
                                            // both grids were cleared together and gain one row
                                            // each per listed entry, the counts are equal here, so
                                            // the index is that of the row just added to
                                            // dataGridView3.
                                            dataGridView3.Rows[dataGridView2.Rows.Count - 1].Cells[0].Value = mw.parm_name[mw.parm_id[j]] + "&" + mw.parm_name[mw.f_SParmID2b[mw.selected_N]];
                                        }
                                    }else
                                    {
                                        dataGridView3.Rows[dataGridView3.Rows.Count - 1].Selected = false;
                                        dataGridView3.Rows[dataGridView3.Rows.Count - 1].DefaultCellStyle.BackColor = Color.White;
                                        dataGridView3.Rows[dataGridView3.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.Black;
                                    }
                                }
                            }

                        }
                        break;

                    // Same listing, header, filter and marking as the case above.
                    case "1端接合部":

                        dataGridView2.Columns[0].HeaderText = "接合部の種類";
                        dataGridView3.Columns[0].HeaderText = "接合部の種類";
                        
                        for (int j = 1; j <= mw.parm_N; j++)
                        {
                            if (mw.parm_use[j] == true)
                            {
                                //横架材
                                if (mw.parm_type[mw.parm_id[j]] == (int)mw.J_Type.KHC || (mw.parm_type[mw.parm_id[j]] > (int)mw.J_Type.CPOST_S && mw.parm_type[mw.parm_id[j]] < (int)mw.J_Type.CPOST_UK))
                                {
                                    dataGridView2.Rows.Add(new[] { mw.parm_name[mw.parm_id[j]] });
                                    dataGridView3.Rows.Add(new[] { mw.parm_name[mw.parm_id[j]] });

                                    if (mw.f_SParmID1[mw.selected_N] == mw.parm_id[j])
                                    {
                                        dataGridView2.Rows[dataGridView2.Rows.Count - 1].Selected = true;
                                        dataGridView2.Rows[dataGridView2.Rows.Count - 1].DefaultCellStyle.BackColor = Color.Yellow;
                                        dataGridView2.Rows[dataGridView2.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.Red;
                                        if (mw.f_SParmID1b[mw.selected_N] > 0)
                                        {
                                            dataGridView2.Rows[dataGridView2.Rows.Count - 1].Cells[0].Value = mw.parm_name[mw.parm_id[j]] + "&" + mw.parm_name[mw.f_SParmID1b[mw.selected_N]];
                                        }
                                    }else
                                    {
                                        dataGridView2.Rows[dataGridView2.Rows.Count - 1].Selected = false;
                                        dataGridView2.Rows[dataGridView2.Rows.Count - 1].DefaultCellStyle.BackColor = Color.White;
                                        dataGridView2.Rows[dataGridView2.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.Black;
                                    }

                                    if (mw.f_SParmID2[mw.selected_N] == mw.parm_id[j])
                                    {
                                        dataGridView3.Rows[dataGridView3.Rows.Count - 1].Selected = true;
                                        dataGridView3.Rows[dataGridView3.Rows.Count - 1].DefaultCellStyle.BackColor = Color.Yellow;
                                        dataGridView3.Rows[dataGridView3.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.Red;

                                        if (mw.f_SParmID2b[mw.selected_N] > 0)
                                        {
                                            // Same equal-count reasoning as above: dataGridView2's
                                            // last index is also dataGridView3's last index at
                                            // this point.
                                            dataGridView3.Rows[dataGridView2.Rows.Count - 1].Cells[0].Value = mw.parm_name[mw.parm_id[j]] + "&" + mw.parm_name[mw.f_SParmID2b[mw.selected_N]];
                                        }
                                    }else
                                    {
                                        dataGridView3.Rows[dataGridView3.Rows.Count - 1].Selected = false;
                                        dataGridView3.Rows[dataGridView3.Rows.Count - 1].DefaultCellStyle.BackColor = Color.White;
                                        dataGridView3.Rows[dataGridView3.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.Black;
                                    }
                                }
                            }
                        }

                        break;

                }
            }
            else
            {

                // With two or more range members the same entries are listed, but every row is
                // drawn white on black and unselected, because no element's stored slots are
                // compared in this branch.
                switch (j1_label.Text)
                {
                    case "柱脚接合部":

                        dataGridView2.Columns[0].HeaderText = "接合部の種類";
                        dataGridView3.Columns[0].HeaderText = "接合部の種類";


                        for (int j = 1; j <= mw.parm_N; j++)
                        {
                            if (mw.parm_use[j] == true)
                            {
                                //柱脚Ⅰ
                                if (mw.parm_type[mw.parm_id[j]] == (int)mw.J_Type.KHC || (mw.parm_type[mw.parm_id[j]] > (int)mw.J_Type.CPOST_S && mw.parm_type[mw.parm_id[j]] < (int)mw.J_Type.CPOST_UK))
                                {
                                    // Rows are added in the same lockstep as in the other branch,
                                    // so row order follows positions 1..parm_N.
                                    dataGridView2.Rows.Add(new[] { mw.parm_name[mw.parm_id[j]] });
                                    dataGridView3.Rows.Add(new[] { mw.parm_name[mw.parm_id[j]] });

                                    dataGridView2.Rows[dataGridView2.Rows.Count - 1].Selected = false;
                                    dataGridView2.Rows[dataGridView2.Rows.Count - 1].DefaultCellStyle.BackColor = Color.White;
                                    dataGridView2.Rows[dataGridView2.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.Black;

                                    dataGridView3.Rows[dataGridView3.Rows.Count - 1].Selected = false;
                                    dataGridView3.Rows[dataGridView3.Rows.Count - 1].DefaultCellStyle.BackColor = Color.White;
                                    dataGridView3.Rows[dataGridView3.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.Black;

                                }
                            }

                        }
                        break;

                    // Same unmarked list as "柱脚接合部".
                    case "1端接合部":

                        dataGridView2.Columns[0].HeaderText = "接合部の種類";
                        dataGridView3.Columns[0].HeaderText = "接合部の種類";


                        for (int j = 1; j <= mw.parm_N; j++)
                        {
                            if (mw.parm_use[j] == true)
                            {
                                //横架材
                                if (mw.parm_type[mw.parm_id[j]] == (int)mw.J_Type.KHC || (mw.parm_type[mw.parm_id[j]] > (int)mw.J_Type.CPOST_S && mw.parm_type[mw.parm_id[j]] < (int)mw.J_Type.CPOST_UK))
                                {
                                    dataGridView2.Rows.Add(new[] { mw.parm_name[mw.parm_id[j]] });
                                    dataGridView3.Rows.Add(new[] { mw.parm_name[mw.parm_id[j]] });

                                    dataGridView2.Rows[dataGridView2.Rows.Count - 1].Selected = false;
                                    dataGridView2.Rows[dataGridView2.Rows.Count - 1].DefaultCellStyle.BackColor = Color.White;
                                    dataGridView2.Rows[dataGridView2.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.Black;

                                    dataGridView3.Rows[dataGridView3.Rows.Count - 1].Selected = false;
                                    dataGridView3.Rows[dataGridView3.Rows.Count - 1].DefaultCellStyle.BackColor = Color.White;
                                    dataGridView3.Rows[dataGridView3.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.Black;

                                }
                            }
                        }
                        break;

                }
            }

        }




        /// <summary>
        /// Assigns the first joint slot, f_SParmID1, from the clicked row, under the same single
        /// and range rules as the spec grid, then redraws. An empty list (no joint specs in use)
        /// has no current cell, and a double-click on it does nothing. The owner must be an mw.
        /// </summary>
        private void dataGridView2_DoubleClick(object sender, EventArgs e)
        {
            if (dataGridView2.CurrentCell == null) return;

            // Same single-row highlight as the spec grid, which keeps just the clicked row marked
            // until the next rebuild or click.
            for (int i = 0; i < dataGridView2.Rows.Count; i++)
            {
                if (i == dataGridView2.CurrentRow.Index)
                {
                    dataGridView2.Rows[i].DefaultCellStyle.BackColor = Color.Yellow;
                    dataGridView2.Rows[i].DefaultCellStyle.ForeColor = Color.Red;
                    dataGridView2.Rows[i].Selected = true;
                }
                else
                {
                    dataGridView2.Rows[i].DefaultCellStyle.BackColor = Color.White;
                    dataGridView2.Rows[i].DefaultCellStyle.ForeColor = Color.Black;
                    dataGridView2.Rows[i].Selected = false;
                }
            }

            // j1_label.Text, not name.Text, selects the case here. Both cases write f_SParmID1
            // with code 21 and differ only in the last_* field they update.
            switch (j1_label.Text)
            {
                case "柱脚接合部":
                    for (int j = 1; j <= mw.parm_N; j++)
                    {
                        // Matching uses exact name equality with the clicked cell text, and
                        // entries whose parm_use is false are skipped, as in the spec grid.
                        if (mw.parm_use[j] == true && mw.parm_name[mw.parm_id[j]] == dataGridView2.CurrentCell.Value.ToString())
                        {

                            mw.undo = 3;
                            mw.past_changed_element = 21;
                            // Single element: the old first-slot id goes to past_changed_id, while
                            // the secondary f_SParmID1b is zeroed without being saved.
                            if (mw.selected_N > 0)
                            {
                                mw.past_changed_id = mw.f_SParmID1[mw.selected_N];
                                mw.f_SParmID1[mw.selected_N] = mw.parm_id[j];
                                // Writing a new first-slot id clears f_SParmID1b to 0, so the "&"
                                // second name is no longer shown for this element after the grids
                                // are rebuilt.
                                mw.f_SParmID1b[mw.selected_N] = 0;
                                mw.past_changed_N = mw.selected_N;
                            }
                            // Range write as in the spec grid: each member's first slot is saved
                            // into past_changed_range_id[i] and its secondary slot is zeroed;
                            // afterwards past_changed_N is reset to 0.
                            if (mw.range_N > 0)
                            {

                                for (int i = 1; i <= mw.range_N; i++)
                                {
                                    mw.past_changed_range_id[i] = mw.f_SParmID1[mw.range[i]];
                                    mw.f_SParmID1[mw.range[i]] = mw.parm_id[j];
                                    mw.f_SParmID1b[mw.range[i]] = 0;
                                    mw.past_changed_range[i] = mw.range[i];
                                }
                                mw.past_changed_range_N = mw.range_N;
                                mw.past_changed_N = 0;
                            }
                            // This case updates last_c_SParmID1; the "1端接合部" case updates
                            // last_f_SParmID1.
                            mw.last_c_SParmID1 = mw.parm_id[j];
                        }
                    }
                    break;


                // Identical to the case above except for the remembered field, last_f_SParmID1.
                case "1端接合部":
                    for (int j = 1; j <= mw.parm_N; j++)
                    {
                        if (mw.parm_use[j] == true && mw.parm_name[mw.parm_id[j]] == dataGridView2.CurrentCell.Value.ToString())
                        {

                            mw.undo = 3;
                            mw.past_changed_element = 21;
                            if (mw.selected_N > 0)
                            {
                                mw.past_changed_id = mw.f_SParmID1[mw.selected_N];
                                mw.f_SParmID1[mw.selected_N] = mw.parm_id[j];
                                mw.f_SParmID1b[mw.selected_N] = 0;
                                mw.past_changed_N = mw.selected_N;
                            }
                            if (mw.range_N > 0)
                            {

                                for (int i = 1; i <= mw.range_N; i++)
                                {
                                    mw.past_changed_range_id[i] = mw.f_SParmID1[mw.range[i]];
                                    mw.f_SParmID1[mw.range[i]] = mw.parm_id[j];
                                    mw.f_SParmID1b[mw.range[i]] = 0;
                                    mw.past_changed_range[i] = mw.range[i];
                                }
                                mw.past_changed_range_N = mw.range_N;
                                mw.past_changed_N = 0;
                            }
                            mw.last_f_SParmID1 = mw.parm_id[j];
                        }
                    }
                    break;
            }
            ((mw)this.Owner).model_show();
        }

        /// <summary>
        /// Works like dataGridView2_DoubleClick, but on the second joint slot, f_SParmID2, with its
        /// secondary f_SParmID2b. It is recorded as element kind 22. An empty list is left alone in
        /// the same way.
        /// </summary>
        private void dataGridView3_DoubleClick(object sender, EventArgs e)
        {
            if (dataGridView3.CurrentCell == null) return;
            // Same single-row highlight, applied to the second joint grid.
            for (int i = 0; i < dataGridView3.Rows.Count; i++)
            {
                if (i == dataGridView3.CurrentRow.Index)
                {
                    dataGridView3.Rows[i].DefaultCellStyle.BackColor = Color.Yellow;
                    dataGridView3.Rows[i].DefaultCellStyle.ForeColor = Color.Red;
                    dataGridView3.Rows[i].Selected = true;
                }
                else
                {
                    dataGridView3.Rows[i].DefaultCellStyle.BackColor = Color.White;
                    dataGridView3.Rows[i].DefaultCellStyle.ForeColor = Color.Black;
                    dataGridView3.Rows[i].Selected = false;
                }
            }

            // Both cases write the second slot, f_SParmID2, record code 22, and differ only in the
            // last_* field.
            switch (j1_label.Text)
            {
                case "柱脚接合部":
                    for (int j = 1; j <= mw.parm_N; j++)
                    {
                        if (mw.parm_use[j] == true && mw.parm_name[mw.parm_id[j]] == dataGridView3.CurrentCell.Value.ToString())
                        {

                            mw.undo = 3;
                            mw.past_changed_element = 22;
                            // The old second-slot id is saved in past_changed_id, while
                            // f_SParmID2b is zeroed without a saved copy.
                            if (mw.selected_N > 0)
                            {
                                mw.past_changed_id = mw.f_SParmID2[mw.selected_N];
                                mw.f_SParmID2[mw.selected_N] = mw.parm_id[j];
                                mw.f_SParmID2b[mw.selected_N] = 0;
                                mw.past_changed_N = mw.selected_N;
                            }
                            if (mw.range_N > 0)
                            {

                                for (int i = 1; i <= mw.range_N; i++)
                                {
                                    mw.past_changed_range_id[i] = mw.f_SParmID2[mw.range[i]];
                                    mw.f_SParmID2[mw.range[i]] = mw.parm_id[j];
                                    // Each range member's secondary id is cleared too, so a "&"
                                    // name disappears for all of them on the next rebuild.
                                    mw.f_SParmID2b[mw.range[i]] = 0;
                                    mw.past_changed_range[i] = mw.range[i];
                                }
                                mw.past_changed_range_N = mw.range_N;
                                mw.past_changed_N = 0;
                            }
                            // This case updates last_c_SParmID2; the "1端接合部" case updates
                            // last_f_SParmID2.
                            mw.last_c_SParmID2 = mw.parm_id[j];
                        }
                    }
                    break;


                // Identical to the case above except for the remembered field, last_f_SParmID2.
                case "1端接合部":
                    for (int j = 1; j <= mw.parm_N; j++)
                    {
                        if (mw.parm_use[j] == true && mw.parm_name[mw.parm_id[j]] == dataGridView3.CurrentCell.Value.ToString())
                        {

                            mw.undo = 3;
                            mw.past_changed_element = 22;
                            if (mw.selected_N > 0)
                            {
                                mw.past_changed_id = mw.f_SParmID2[mw.selected_N];
                                mw.f_SParmID2[mw.selected_N] = mw.parm_id[j];
                                mw.f_SParmID2b[mw.selected_N] = 0;
                                mw.past_changed_N = mw.selected_N;
                            }
                            if (mw.range_N > 0)
                            {

                                for (int i = 1; i <= mw.range_N; i++)
                                {
                                    mw.past_changed_range_id[i] = mw.f_SParmID2[mw.range[i]];
                                    mw.f_SParmID2[mw.range[i]] = mw.parm_id[j];
                                    mw.f_SParmID2b[mw.range[i]] = 0;
                                    mw.past_changed_range[i] = mw.range[i];
                                }
                                mw.past_changed_range_N = mw.range_N;
                                mw.past_changed_N = 0;
                            }
                            mw.last_f_SParmID2 = mw.parm_id[j];
                        }
                    }
                    break;
            }
            ((mw)this.Owner).model_show();
        }
    }
}
