/*
 * Event handlers for an element-property dialog that read and write per-element arrays on mw. Each
 * handler finds its targets through mw.selected_N, where a value above 0 means one element is
 * selected, and through range[1..range_N], the 1-based multi-selection list. Several handlers pick
 * which arrays to touch by matching name.Text or j1_label.Text against fixed labels. Some handlers
 * copy the selected element's values into mw's last_* fields, and others write typed values back
 * to the elements. The roof handlers walk _points in groups Inc = 1..r_Inc. cc_Click and
 * dialog1_KeyDown cast Owner to mw, so the dialog must be owned by an mw form.
 */
namespace wallstat1
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;


public partial class dialog1{

    /// <summary>
    /// Writes 1 when checked and 0 when not into f_e2. It applies to the single selection and to
    /// every range element, and both can be updated in the same call.
    /// </summary>
    void e2_1_CheckedChanged(object sender, System.EventArgs e)
    {
    	if(mw.selected_N > 0){
    		if(e2_1.Checked) mw.f_e2[mw.selected_N] = 1;
    		else mw.f_e2[mw.selected_N] = 0;
    	}
    	//range
    	if(mw.range_N > 0){
    	  // range is 1-based, so the loop runs from 1 to range_N inclusive.
    	  for(int i=1;i<=mw.range_N;i++){
    		if(e2_1.Checked) mw.f_e2[mw.range[i]] = 1;
    		else mw.f_e2[mw.range[i]] = 0;
          }
    	}
    }
	
	/// <summary>
	/// Stores the selected element's parameter ID into the last_*_ParmID field matching name.Text.
	/// Nothing changes when selected_N is 0 or the label matches no case.
	/// </summary>
	void button3_Click(object sender, System.EventArgs e)
	{
	  if( mw.selected_N > 0){
	    switch( name.Text ){
	      case "柱":
	      	// The cc checkbox separates the column default last_cc_ParmID from last_c_ParmID.
	      	if(cc.Checked)mw.last_cc_ParmID = mw.f_ParmID[mw.selected_N];
	      	else mw.last_c_ParmID = mw.f_ParmID[mw.selected_N];
	      	break;
	      case "横架材":
	        // Only view_floor 0 together with view_mode 0 updates last_s_ParmID. Every other
	        // combination goes to last_f_ParmID.
	        if( mw.view_floor == 0 && mw.view_mode == 0 ) mw.last_s_ParmID = mw.f_ParmID[mw.selected_N];
	        else mw.last_f_ParmID = mw.f_ParmID[mw.selected_N];
	      	break;
	      case "壁":
	        mw.last_w_ParmID = mw.w_ParmID[mw.selected_N];
	        break;
	      case "任意バネ":
	        mw.last_a_ParmID = mw.a_ParmID[mw.selected_N];
	        break;
	      case "床":
	      	// Reads w_ParmID, the same array the 壁 case reads. 床2 below likewise shares w2_ParmID
	      	// with 壁2.
	      	mw.last_fl_ParmID = mw.w_ParmID[mw.selected_N];
	        break;
	      case "床2":
	      	mw.last_fl2_ParmID = mw.w2_ParmID[mw.selected_N];
	        break;
	      case "床構面":
	      	mw.last_p_ParmID = mw.p_ParmID[mw.selected_N];
	        break;
	      case "壁2":
	      	mw.last_w2_ParmID = mw.w2_ParmID[mw.selected_N];
	        break;
	      case "壁3":
	      	mw.last_w3_ParmID = mw.w3_ParmID[mw.selected_N];
	        break;
	      case "筋かい":
	        mw.last_b_ParmID = mw.b_ParmID[mw.selected_N];
	        break;
	      case "制振壁":
	          mw.last_d_ParmID = mw.d_ParmID[mw.selected_N];
	        break;
	    }
	  }
	}
	
	/// <summary>
	/// Saves both SParmID values of the selected element as defaults, for column or 1-end joints,
	/// chosen by j1_label.Text.
	/// </summary>
	void button2_Click(object sender, System.EventArgs e)
	{
	  if( mw.selected_N > 0){
	  	switch(j1_label.Text){
	  	  case "柱脚接合部":
	      	mw.last_c_SParmID1 = mw.f_SParmID1[mw.selected_N];
	      	mw.last_c_SParmID2 = mw.f_SParmID2[mw.selected_N];
        	break;
	  	  case "1端接合部":
	      	mw.last_f_SParmID1 = mw.f_SParmID1[mw.selected_N];
	      	mw.last_f_SParmID2 = mw.f_SParmID2[mw.selected_N];
	  	  	break;
	  	}
	  }
	}
	
	void button1_Click(object sender, System.EventArgs e)
	{
	}
	
	/// <summary>
	/// Scales the controls to the form size. For an 800x600 form: tabControl1 becomes 760x570,
	/// dataGridView1 720x450, dataGridView2 and dataGridView3 each 360 wide, and dataGridView3
	/// starts at x = 380.
	/// </summary>
	void dialog1_SizeChanged(object sender, System.EventArgs e)
	{
		tabControl1.Width = (int)( this.Width*0.95);
		dataGridView1.Width = (int)( this.Width*0.9);
		tabControl1.Height = (int)( this.Height*0.95);
		dataGridView1.Height = (int)( this.Height*0.75);
		tabControl2.Width = (int)( this.Width*0.95);
		dataGridView1c.Width = (int)( this.Width*0.9);
		tabControl2.Height = (int)( this.Height*0.95);
		dataGridView1c.Height = (int)( this.Height*0.5);
		dataGridView2.Height = (int)( this.Height*0.75);
		dataGridView3.Height = (int)( this.Height*0.75);
		// Splits the width into two halves so dataGridView2 and dataGridView3 sit side by side.
		dataGridView2.Width = (int)( this.Width/2.0*0.9);
		dataGridView3.Width = (int)( this.Width/2.0*0.9);
		dataGridView3.Left = (int)( this.Width/2.0*0.95);
		// Puts the ratio row 5 pixels above 85% of the height; for a height of 600 that is 505.
		ratio.Top = (int)( this.Height*0.85)-5;
		label1.Top = (int)( this.Height*0.85)-5;
		ratio_label.Top = (int)( this.Height*0.85)-5;
		ratio_j1.Top = (int)( this.Height*0.85)-5;
		ratio_j2.Top = (int)( this.Height*0.85)-5;
		ratio_j_label.Top = (int)( this.Height*0.85)-5;
		ratio_j2.Left = (int)( this.Width/2.0*0.95);
		j2_label.Left = (int)( this.Width/2.0*0.95);
	}
	
	void cc_CheckedChanged(object sender, System.EventArgs e)
	{
	}
	
	/// <summary>
	/// Moves the top z (f_z2) between w_floor[1] and w_floor[2] and gives each moved element the
	/// last_cc_b/last_cc_h section. This only happens when view_floor is 0. The model is redrawn
	/// afterwards in every case.
	/// </summary>
	void cc_Click(object sender, System.EventArgs e)
	{
		if(mw.selected_N > 0 || mw.range_N > 0  ){
		 if(mw.view_floor == 0 ){
	  	  // The direction is decided by the selected element or the last range element. Every
	  	  // range element then gets w_floor[2], whatever its own current z2. When only a range
	  	  // exists, selected_N is 0, so index 0 of f_z2 is also tested.
	  	  if(mw.f_z2[mw.selected_N] == mw.w_floor[1] || mw.f_z2[mw.range[mw.range_N]] == mw.w_floor[1]){ //Zcが下から上へ
              	if(mw.selected_N > 0 && mw.f_z2[mw.selected_N] == mw.w_floor[1]){
              	  mw.f_z2[mw.selected_N] = mw.w_floor[2];
              	  mw.f_b[mw.selected_N] = mw.last_cc_b;
              	  mw.f_h[mw.selected_N] = mw.last_cc_h;
              	  this.b.Text = mw.last_cc_b.ToString();
              	  this.h.Text = mw.last_cc_h.ToString();
              	  j2_z.Text = mw.w_floor[2].ToString();
              	}
              	// The text boxes are rewritten on every pass, but they end with the same values as
              	// after the first pass.
              	if(mw.range_N>0){
                      for(int i=1; i<=mw.range_N ;i++){
                        mw.f_z2[mw.range[i]] = mw.w_floor[2];
                      	  mw.f_b[mw.range[i]] = mw.last_cc_b;
                      	  mw.f_h[mw.range[i]] = mw.last_cc_h;
                      	  this.b.Text = mw.last_cc_b.ToString();
                      	  this.h.Text = mw.last_cc_h.ToString();
                      	  j2_z.Text = mw.w_floor[2].ToString();
                      }
                 }

		  }else if(mw.f_z2[mw.selected_N] == mw.w_floor[2] || mw.f_z2[mw.range[mw.range_N]] == mw.w_floor[2] ){  //Zc 上→下
              	if(mw.selected_N > 0 && mw.f_z2[mw.selected_N] == mw.w_floor[2]){
              	  mw.f_z2[mw.selected_N] = mw.w_floor[1];
              	  mw.f_b[mw.selected_N] = mw.last_cc_b;
              	  mw.f_h[mw.selected_N] = mw.last_cc_h;
              	  this.b.Text = mw.last_cc_b.ToString();
              	  this.h.Text = mw.last_cc_h.ToString();
              	  j2_z.Text = mw.w_floor[1].ToString();
              	}
              	if(mw.range_N>0){
                      for(int i=1; i<=mw.range_N ;i++){
                        mw.f_z2[mw.range[i]] = mw.w_floor[1];
                      	  mw.f_b[mw.range[i]] = mw.last_cc_b;
                      	  mw.f_h[mw.range[i]] = mw.last_cc_h;
                      	  this.b.Text = mw.last_cc_b.ToString();
                      	  this.h.Text = mw.last_cc_h.ToString();
                      	  j2_z.Text = mw.w_floor[1].ToString();
                      }
                }

		  }
		 }
		}
		((mw)this.Owner).model_show();
	}
	
	void dialog1_VisibleChanged(object sender, System.EventArgs e)
	{
	}
	
	/// <summary>
	/// Direction index 0 maps to diag 3 and any other index maps to 2. This is written only for the
	/// single selected element, not the range.
	/// </summary>
	void direction_SelectionChangeCommitted(object sender, System.EventArgs e)
	{
		switch(name.Text){
		 case "床":
             //床壁の向き
             if(direction.SelectedIndex == 0)mw.w_diag[mw.selected_N] = 3;
             else  mw.w_diag[mw.selected_N] = 2;
             break;
         case "床2":
             //床壁の向き
             if(direction.SelectedIndex == 0)mw.w2_diag[mw.selected_N] = 3;
             else  mw.w2_diag[mw.selected_N] = 2;
             break;
		}
	}
	
	/// <summary>
	/// Stores the selected element's f_b and f_h as default section sizes. It uses the same cc and
	/// view split as button3_Click, keyed on j1_label.Text.
	/// </summary>
	void button_3_Click(object sender, System.EventArgs e)
	{
	  if( mw.selected_N > 0){

	  	switch(j1_label.Text){
	  	  case "柱脚接合部":
	      	if(cc.Checked){
	      		mw.last_cc_b = mw.f_b[mw.selected_N];
	      		mw.last_cc_h = mw.f_h[mw.selected_N];
	      	}else{
	      		mw.last_c_b = mw.f_b[mw.selected_N];
	      		mw.last_c_h = mw.f_h[mw.selected_N];
	      	}
        	break;
	  	  case "1端接合部":
	      	if(mw.view_floor == 0 && mw.view_mode == 0){
	      		 mw.last_s_b = mw.f_b[mw.selected_N];
	      		 mw.last_s_h = mw.f_h[mw.selected_N];
	      	}else{
	      		 mw.last_f_b = mw.f_b[mw.selected_N];
	      		 mw.last_f_h = mw.f_h[mw.selected_N];
	      	}
	  	  	break;
	  	}
	  }
	}
	
	void dialog1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
	{
		// Ctrl+Z is passed to the owner's Undo, so undo also works while this dialog has focus.
		if( e.KeyCode == Keys.Z && e.Control == true)((mw)this.Owner).Undo();
	}
	
	/// <summary>
	/// Runs on each edit of ratio. A value of exactly 1 stores 0, and any other positive value is
	/// stored as typed. Zero, negative or unparseable text leaves the arrays unchanged. For
	/// example, "0.5" stores 0.5, "1" stores 0, and "-2" does nothing. Typing "1.5" passes through
	/// "1" first, which briefly stores 0.
	/// </summary>
	void ratio_TextChanged(object sender, System.EventArgs e)
	{
		if( double.TryParse(ratio.Text, out _) ){
		  if( double.Parse(ratio.Text) == 1){
		    if( mw.selected_N > 0){
		      switch( name.Text ){
		        // 壁 and 床 both write w_r, and 床2 and 壁2 both write w2_r.
		        case "壁":
	  	          mw.w_r[mw.selected_N] = 0;
	  	          break;
		        case "床":
	  	          mw.w_r[mw.selected_N] = 0;
	  	          break;
		        case "床2":
	  	          mw.w2_r[mw.selected_N] = 0;
	  	          break;
		        case "床構面":
	  	          mw.p_r[mw.selected_N] = 0;
	  	          break;
		        case "壁2":
	  	          mw.w2_r[mw.selected_N] = 0;
	  	          break;
		        case "壁3":
	  	          mw.w3_r[mw.selected_N] = 0;
	  	          break;
		        case "筋かい":
		          mw.b_r[mw.selected_N] = 0;
		          break;
		      }
		    }
		    // The range is updated as well as the selected element, so a value typed with both
		    // present reaches all of them.
		    if( mw.range_N > 0 ){
		      for(int i=1;i<=mw.range_N;i++){
		      	switch( name.Text ){
		      	  case "壁":
		      	    mw.w_r[mw.range[i]] = 0;
		      	    break;
		      	  case "床":
		      	    mw.w_r[mw.range[i]] = 0;
		      	    break;
		      	  case "床2":
		      	    mw.w2_r[mw.range[i]] = 0;
		      	    break;
		      	  case "床構面":
		      	    mw.p_r[mw.range[i]] = 0;
		      	    break;
		      	  case "壁2":
		      	    mw.w2_r[mw.range[i]] = 0;
		      	    break;
		      	  case "壁3":
		      	    mw.w3_r[mw.range[i]] = 0;
		      	    break;
		      	  case "筋かい":
		      	    mw.b_r[mw.range[i]] = 0;
		      	    break;
		      	}
		      }
		    }
		  }else if(ratio.Text != "" && double.Parse(ratio.Text) > 0){
		    if( mw.selected_N > 0){
		      switch( name.Text ){
		        case "壁":
	  	          mw.w_r[mw.selected_N] = double.Parse(ratio.Text);
	  	          break;
		        case "床":
	  	          mw.w_r[mw.selected_N] = double.Parse(ratio.Text);
	  	          break;
		        case "床2":
	  	          mw.w2_r[mw.selected_N] = double.Parse(ratio.Text);
	  	          break;
		        case "床構面":
	  	          mw.p_r[mw.selected_N] = double.Parse(ratio.Text);
	  	          break;
		        case "壁2":
	  	          mw.w2_r[mw.selected_N] = double.Parse(ratio.Text);
	  	          break;
		        case "壁3":
	  	          mw.w3_r[mw.selected_N] = double.Parse(ratio.Text);
	  	          break;
		        case "筋かい":
		          mw.b_r[mw.selected_N] = double.Parse(ratio.Text);
		          break;
		      }
		    }
		    if( mw.range_N > 0 ){
		      for(int i=1;i<=mw.range_N;i++){
		      	switch( name.Text ){
		      	  case "壁":
		      	    mw.w_r[mw.range[i]] = double.Parse(ratio.Text);
		      	    break;
		      	  case "床":
		      	    mw.w_r[mw.range[i]] = double.Parse(ratio.Text);
		      	    break;
		      	  case "床2":
		      	    mw.w2_r[mw.range[i]] = double.Parse(ratio.Text);
		      	    break;
		      	  case "床構面":
		      	    mw.p_r[mw.range[i]] = double.Parse(ratio.Text);
		      	    break;
		      	  case "壁2":
		      	    mw.w2_r[mw.range[i]] = double.Parse(ratio.Text);
		      	    break;
		      	  case "壁3":
		      	    mw.w3_r[mw.range[i]] = double.Parse(ratio.Text);
		      	    break;
		      	  case "筋かい":
		      	    mw.b_r[mw.range[i]] = double.Parse(ratio.Text);
		      	    break;
		      	}
		      }
		    }
		  }
		}
	}
	
	//剛域部分------------------------------------------------//
	void ratio_j1_TextChanged(object sender, System.EventArgs e)
	{
		// Same rules as ratio_TextChanged, applied to f_r1 for 柱 and 横架材 only. A value of 1 stores
		// 0, other positive values are stored, and anything else is ignored.
		if( double.TryParse(ratio_j1.Text, out _) ){
		  if( double.Parse(ratio_j1.Text) == 1){
		    if( mw.selected_N > 0){
		      switch( name.Text ){
		        case "柱":
	  	          mw.f_r1[mw.selected_N] = 0;
	  	          break;
		        case "横架材":
	  	          mw.f_r1[mw.selected_N] = 0;
	  	          break;
		      }
		    }
		    if( mw.range_N > 0 ){
		      for(int i=1;i<=mw.range_N;i++){
		     	switch( name.Text ){
		     	  case "柱":
		     	    mw.f_r1[mw.range[i]] = 0;
		     	    break;
		     	  case "横架材":
		     	    mw.f_r1[mw.range[i]] = 0;
		     	    break;
		     	}
		      }
		    }
		  }else if(ratio_j1.Text != ""  && double.Parse(ratio_j1.Text) > 0){
		    if( mw.selected_N > 0){
		      switch( name.Text ){
		        case "柱":
	  	          mw.f_r1[mw.selected_N] = double.Parse(ratio_j1.Text);
	  	          break;
		        case "横架材":
	  	          mw.f_r1[mw.selected_N] = double.Parse(ratio_j1.Text);
	  	          break;
		      }
		    }
		    if( mw.range_N > 0 ){
		      for(int i=1;i<=mw.range_N;i++){
		     	switch( name.Text ){
		     	  case "柱":
		     	    mw.f_r1[mw.range[i]] = double.Parse(ratio_j1.Text);
		     	    break;
		     	  case "横架材":
		     	    mw.f_r1[mw.range[i]] = double.Parse(ratio_j1.Text);
		     	    break;
		     	}
		      }
		    }
		  }
		}
	}
	
	void ratio_j2_TextChanged(object sender, System.EventArgs e)
	{

	}
	
	void label6_TextChanged(object sender, System.EventArgs e)
	{
		// Setting label6 to "aaa" works as a signal that triggers list_update.
		if( label6.Text == "aaa"){
		  list_update();
		}
	}

    /// <summary>
    /// For each group aim from 1 to r_Inc, stores the number of _points with Inc == aim in
    /// roof_number[aim]. It then copies the group's coordinates, in _points order, into
    /// roof_x/y/z[aim, i] and sets roof_EleID to i. Finally roof_N is set to r_Inc.
    /// </summary>
    void button1_Click_1(object sender, EventArgs e)
    {
        int aim = 1;
        while (aim <= mw.r_Inc)
        {
            Console.WriteLine("r_Inc = " + aim.ToString() + " , points = " + _points.Sum(s => s.Inc == aim ? 1 : 0));
            List<Item> list = _points.FindAll(s => s.Inc == aim);
            // The index i in the roof arrays starts at 0, while the groups start at 1.
            mw.roof_number[aim] = _points.Sum(s => s.Inc == aim ? 1 : 0);
            int i = 0;
            // The limit is re-summed over all of _points on every pass. It always equals
            // list.Count because both use the same Inc == aim test.
            while (i < _points.Sum(s => s.Inc == aim ? 1 : 0))
            {
                Console.WriteLine(list[i].Point);
                mw.roof_x[aim, i] = (float)list[i].Point.X;
                mw.roof_y[aim, i] = (float)list[i].Point.Y;
                mw.roof_z[aim, i] = (float)list[i].Point.Z;
                mw.roof_EleID[aim, i] = i;
                i++;
            }
            aim++;
        }
        mw.roof_N = mw.r_Inc;
        Console.WriteLine("input roof!");
    }

    /// <summary>
    /// Prints each group's count and points to the console and changes no state.
    /// </summary>
    void button2_Click_1(object sender, EventArgs e)
    {
        int aim = 1;
        while (aim <= mw.r_Inc)
        {
            Console.WriteLine("r_Inc = " + aim.ToString() + " , points = " + _points.Sum(s => s.Inc == aim ? 1 : 0));
            List<Item> list = _points.FindAll(s => s.Inc == aim);
            int i = 0;
            while (i < _points.Sum(s => s.Inc == aim ? 1 : 0))
            {
                Console.WriteLine(list[i].Point);
                i++;
            }
            aim++;
        }
    }

    /// <summary>
    /// Computes each group's horizontal projected area with the shoelace formula on X and Y only,
    /// ignoring Z. The points must follow the outline in order.
    /// </summary>
    void button3_Click_1(object sender, EventArgs e) //水平投影面積の計算
    {
        int aim = 1;
        while (aim <= mw.r_Inc)
        {
            int count = _points.Sum(s => s.Inc == aim ? 1 : 0);
            List<Item> points_selected = _points.FindAll(s => s.Inc == aim);
            // Groups with fewer than 3 points cannot form a face, so only a message is printed.
            if (count >= 3)
            {
                double area = 0;

                for (int i = 0; i < count; i++)
                {
                    // A point with exist false adds no term of its own, but it still serves as the
                    // next point for its predecessor.
                    if (points_selected[i].exist)
                    {
                        if (i != count - 1)
                        {
                            area += points_selected[i].Point.X * points_selected[i + 1].Point.Y - points_selected[i].Point.Y * points_selected[i + 1].Point.X;
                        }
                        else
                        {
                            // The last point pairs with point 0 to close the polygon. Square
                            // (0,0),(1,0),(1,1),(0,1) gives terms 0, 1, 1, 0, a sum of 2, and area
                            // 1.
                            area += points_selected[i].Point.X * points_selected[0].Point.Y - points_selected[i].Point.Y * points_selected[0].Point.X;
                        }
                    }
                }
                // The absolute value makes the result the same for clockwise and counter-clockwise
                // order.
                area = Math.Abs(area / 2.0);
                Console.WriteLine("r_Inc=" + aim.ToString() + " の水平投影面積は " + area.ToString("F4") + " [m^2]");

            }
            else
            {
                Console.WriteLine("面が構成されていない");
            }
            aim++;
        }
    }

    /// <summary>
    /// Refills dataGridView1c with used parameters of type 1000 and loads the detail fields. This
    /// runs when there is no mouse range or at most one range element.
    /// </summary>
    void namec_TextChanged(object sender, EventArgs e)
    {
          if((mw.range_N<=1 && mw.mouse_range ) || mw.mouse_range == false) {
              // A single mouse-range element becomes the selected element, so the highlight and
              // the details follow it.
              if(mw.mouse_range && mw.range_N == 1)mw.selected_N = mw.range[1];
              if(namec.Text == "CLT"){
                //柱の種別
                this.dataGridView1c.Rows.Clear();
                for( int i=1 ; i<= mw.parm_N ; i++){
                  if( mw.parm_use[i] && mw.parm_type[mw.parm_id[i]] == 1000){
                    dataGridView1c.Rows.Add(new Object[]{mw.parm_name[mw.parm_id[i]]});
                    // The row matching the element's c_ParmID is selected and drawn yellow and
                    // red. Every other row is reset to white and black.
                    if(mw.c_ParmID[mw.selected_N] == mw.parm_id[i] ){
                      dataGridView1c.Rows[dataGridView1c.Rows.Count-1].Selected = true;
                      dataGridView1c.Rows[dataGridView1c.Rows.Count-1].DefaultCellStyle.BackColor = Color.Yellow;
                      dataGridView1c.Rows[dataGridView1c.Rows.Count-1].DefaultCellStyle.ForeColor = Color.Red;
                     }else{
                      dataGridView1c.Rows[dataGridView1c.Rows.Count-1].Selected = false;
                      dataGridView1c.Rows[dataGridView1c.Rows.Count-1].DefaultCellStyle.BackColor = Color.White;
                      dataGridView1c.Rows[dataGridView1c.Rows.Count-1].DefaultCellStyle.ForeColor = Color.Black;
                     }
                  }
                }
                //詳細
          	    textBox2.Text = mw.c_b[mw.selected_N].ToString();
          		// c_type must be a valid index for comboBox2, or setting SelectedIndex throws.
          		comboBox2.SelectedIndex = mw.c_type[mw.selected_N];
              }
          }else if( mw.range_N > 1 && mw.mouse_range && name.Text == "CLT"){
            this.dataGridView1c.Rows.Clear();
            for( int i=1 ; i<= mw.parm_N ; i++){
              if( mw.parm_use[i] && mw.parm_type[mw.parm_id[i]] == 1000){
                dataGridView1c.Rows.Add(new Object[]{mw.parm_name[mw.parm_id[i]]});
                dataGridView1c.Rows[dataGridView1c.Rows.Count-1].Selected = false;
                dataGridView1c.Rows[dataGridView1c.Rows.Count-1].DefaultCellStyle.BackColor = Color.White;
                dataGridView1c.Rows[dataGridView1c.Rows.Count-1].DefaultCellStyle.ForeColor = Color.Black;
              }
            }
          }


          // The three images are assigned on every text change, whichever branch ran.
          pictureBox1.Image = s_t;
          pictureBox2.Image = s_c;
          pictureBox3.Image = s_s;
    }

	
    protected override void Dispose( bool disposing )
    {
     // components is disposed only on an explicit Dispose. base.Dispose runs in both cases.
     if( disposing ) if (components != null) components.Dispose();
     base.Dispose( disposing );
    }
	
	}}
