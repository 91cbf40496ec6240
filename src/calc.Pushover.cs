/*
 * Runs the wall model's pushover analysis and a trial run through an external calc.exe, and
 * computes response spectra from ground-motion records. The pushover button gets each floor's
 * reference points from weight_center, rewrites default1.ini, and writes load.csv (plus ai.csv
 * when comboBox1 chooses kN/sec). It then picks result names that don't overwrite an earlier run,
 * builds ARG and passes it to do_calc, which starts the solver and hooks its output and exit.
 * setPB shows what the solver reports and, at the end, loads and plots the result. The name fields
 * trj, dataout, mn and default1 are shared between runs: an empty one gets a default, and they are
 * cleared when a run starts or finishes.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;

namespace wallstat1
{
	public partial class calc : System.Windows.Forms.Form
	{
	private void button4_Click(object sender, System.EventArgs e)
	{
		int i, j;
		double[] temp = new double[100];
		double sum_w, upper_w, building_h;
		string[] temp_s = new string[1000];

		push=true;
		label29.Visible=false;
		comboBox5.Visible=false;
			if(MessageBox.Show("計算を開始しますか？（数十分かかる場合があります）","計算開始",
		                                MessageBoxButtons.OKCancel,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button2)==DialogResult.Cancel) return;
		// weight_center has to run first, because the per-floor x1..dy2 it fills are written into
		// ARG below.
		weight_center();

		double x_pos=double.Parse(textBox4.Text);
		double y_pos=double.Parse(textBox5.Text);
		building_h=double.Parse(h_value.Text);

		StreamReader sr;
		int default1_line;
		// The whole ini is read into temp_s, edited, and written back in full further down; temp_s
		// has room for 1000 lines.
		sr=new StreamReader(Application.StartupPath+"\\default1.ini",System.Text.Encoding.Default);
		try
		{
			default1_line=0;
			temp_s[0]=sr.ReadLine();
			// The first field becomes a step count: textBox7 divided by the step in the second
			// field, truncated. Example: 10 with step 0.5 gives 20. The second and third fields
			// are kept.
			temp_s[0]=((int)(double.Parse(textBox7.Text)/double.Parse(temp_s[0].Split(',')[1]))).ToString()
			                    +","+temp_s[0].Split(',')[1]+","+temp_s[0].Split(',')[2];
			dt=double.Parse(temp_s[0].Split(',')[1]);
			temp_s[1]=sr.ReadLine();
			default1_line=1;
			// default1_line ends as the index of the last line read, and that index bounds the
			// rewrite loop.
			while(sr.Peek()>-1)
			{
				default1_line++;
				temp_s[default1_line]=sr.ReadLine();
			}
			// If a third line exists and starts with 1, it is replaced by 0 and the values in
			// textBox2 and textBox3.
			if(default1_line>=2 && int.Parse(temp_s[2].Split(',')[0])==1)
			{
				temp_s[2]="0,"+textBox2.Text+","+textBox3.Text;
			}
		}
		finally
		{
			sr.Close();
		}

		StreamWriter sw;
		sw=new StreamWriter(Application.StartupPath+"\\default1.ini",false,System.Text.Encoding.Default);
		for(i=0;i<=default1_line;i++)
		{
			sw.WriteLine(temp_s[i]);
		}
		sw.Close();

		if(comboBox1.SelectedIndex==0)
		{
			sw=new StreamWriter(Application.StartupPath+"\\load.csv",false,System.Text.Encoding.Default);
			// The row that names ai.csv goes on the pushed direction's line; the other rows stay
			// at 3 with zeros.
			if(push_direction.SelectedIndex==0)
			{
				sw.Write("6, ai.csv, 0, 0, 0\r\n");
				sw.Write("3, 0, 0, 0, 0\r\n");
				sw.Write("3, 0, 0, 0, 0\r\n");
			}
			else
			{
				sw.Write("3, 0, 0, 0, 0\r\n");
				sw.Write("6, ai.csv, 0, 0, 0\r\n");
				sw.Write("3, 0, 0, 0, 0\r\n");
			}
			sw.Close();
			// ai.csv holds the floor count, each floor's level, then the speed followed by one
			// factor for each floor from the second up.
			sw=new StreamWriter(Application.StartupPath+"\\ai.csv",false,System.Text.Encoding.Default);
			sw.Write(mw.floor_number+"\r\n");
			for(i=1;i<=mw.floor_number;i++)
			{
				sw.Write(mw.w_floor[i]+",");
			}
			sw.Write("\r\n");
			sw.Write(speed.Text);
			for(i=2;i<=mw.floor_number;i++)
			{
				// sum_w ends up as the total weight of all floors, and upper_w as the
				// weight of floor i and every floor above it.
				sum_w=0;
				upper_w=0;
				for(j=1;j<=mw.floor_number;j++)
				{
					sum_w=sum_w+mw.w_weight[j];
				}
				for(j=i+1;j<=mw.floor_number;j++)
				{
					upper_w=upper_w+mw.w_weight[j];
				}
				upper_w=upper_w+mw.w_weight[i];
				// Ai-style shear distribution. The period is taken as 0.03*h, so 2*0.03h/(1+0.09h)
				// equals 2T/(1+3T), and alpha is upper_w/sum_w. Example: two floors of
				// weight 10 each with h=10 give alpha=0.5 and 2T/(1+3T)=0.6/1.9=0.316. The factor
				// is then 1+(1.414-0.5)*0.316=1.289.
				temp[i]=1+((1/Math.Sqrt(upper_w/sum_w)-upper_w/sum_w)*2*0.03*building_h/(1+0.09*building_h));
			}
			for(i=2;i<=mw.floor_number;i++)
			{
				// The factor written is the distribution value times the floor's weight over floor
				// 1's weight, so floor 1 gets no entry of its own.
				sw.Write(","+(temp[i]*mw.w_weight[i]/mw.w_weight[1]));
			}
			sw.Close();
		}
		else if(comboBox1.SelectedIndex==1)
		{
			// For the g/sec choice the speed goes into the fifth field of the pushed direction's
			// row, and no ai.csv is written.
			sw=new StreamWriter(Application.StartupPath+"\\load.csv",false,System.Text.Encoding.Default);
			try
			{
				if(push_direction.SelectedIndex==0)
				{
					sw.Write("3, 0, 0, 0, {0}\r\n",double.Parse(speed.Text));
					sw.Write("3, 0, 0, 0, 0\r\n");
					sw.Write("3, 0, 0, 0, 0\r\n");
				}
				else
				{
					sw.Write("3, 0, 0, 0, 0\r\n");
					sw.Write("3, 0, 0, 0, {0}\r\n",double.Parse(speed.Text));
					sw.Write("3, 0, 0, 0, 0\r\n");
				}
			}
			finally
			{
				sw.Close();
			}
		}

		// Defaults apply only to empty names, so a name already set in the field is kept.
		if(push_direction.SelectedIndex==0)
		{
			if(trj=="")
				{trj=Application.StartupPath+"\\"+mw.title+"_POx.trj";}
			if(dataout=="")
				{dataout=Application.StartupPath+"\\"+mw.title+"_POx_応力.csv";}
			if(mn=="")
				{mn=Application.StartupPath+"\\"+mw.title+"_POx_MN.csv";}
		}
		else
		{
			if(trj=="")
				{trj=Application.StartupPath+"\\"+mw.title+"_POy.trj";}
			if(dataout=="")
				{dataout=Application.StartupPath+"\\"+mw.title+"_POy_応力.csv";}
			if(mn=="")
				{mn=Application.StartupPath+"\\"+mw.title+"_POy_MN.csv";}
		}

		if(model=="")
			{model=Application.StartupPath+"\\test.mod";}
		if(parm=="")
			{parm=Application.StartupPath+"\\parm.csv";}
		if(load=="")
			{load=Application.StartupPath+"\\load.csv";}
		if(default1=="")
			{default1=Application.StartupPath+"\\default1.ini";}
		// Adds a counter until trj names no existing file. Example: name_POx.trj becomes
		// name_POx(2).trj, then name_POx(3).trj.
		i=1;
		while(File.Exists(trj))
		{
			i++;
			// Each branch cuts off the previous suffix, whose length grows with the digits: ".trj"
			// is 4 characters, "(9).trj" is 7, "(10).trj" is 8 and "(100).trj" is 9. The other two
			// names cut 3 more for their longer endings.
			if(i==2)
			{
				trj=trj.Substring(0,trj.Length-(4))+"("+i.ToString()+").trj";
				dataout=dataout.Substring(0,dataout.Length-(4+3))+"("+i.ToString()+")_応力.csv";
				mn=mn.Substring(0,mn.Length-(4+3))+"("+i.ToString()+")_MN.csv";
			}
			else if(i>100)
			{
				trj=trj.Substring(0,trj.Length-(9))+"("+i.ToString()+").trj";
				dataout=dataout.Substring(0,dataout.Length-(9+3))+"("+i.ToString()+")_応力.csv";
				mn=mn.Substring(0,mn.Length-(9+3))+"("+i.ToString()+")_MN.csv";
			}
			else if(i>10)
			{
				trj=trj.Substring(0,trj.Length-(8))+"("+i.ToString()+").trj";
				dataout=dataout.Substring(0,dataout.Length-(8+3))+"("+i.ToString()+")_応力.csv";
				mn=mn.Substring(0,mn.Length-(8+3))+"("+i.ToString()+")_MN.csv";
			}
			else
			{
				trj=trj.Substring(0,trj.Length-(7))+"("+i.ToString()+").trj";
				dataout=dataout.Substring(0,dataout.Length-(7+3))+"("+i.ToString()+")_応力.csv";
				mn=mn.Substring(0,mn.Length-(7+3))+"("+i.ToString()+")_MN.csv";
			}
		}
		// With checkBox2 clear the model is passed with -t and textBox6 with -is under mode 1;
		// with it set both are left out and mode 2 is used.
		if(!checkBox2.Checked)
		{
			ARG="-t \""+model+"\" -o \""+trj+"\" -p \""+parm+"\" -d \""+dataout+"\" -mn \""+mn+"\" -i \""+default1+
				"\" -ld "+x_pos.ToString("F5")+" -lp "+y_pos.ToString("F5")+" -is "+textBox6.Text;
			ARG+=" -mode 1";
			ARG+=" -g "+mw.floor_number.ToString();
			// Each floor adds eight values: the four point indices from weight_center and their
			// distances to three decimals.
			for(i=1;i<=mw.floor_number;i++)
			{
				ARG+=" "+x1[i].ToString()+" "+x2[i].ToString()+" "+y1[i].ToString()+" "+y2[i].ToString()
				   +" "+dx1[i].ToString("F3")+" "+dx2[i].ToString("F3")+" "+dy1[i].ToString("F3")+" "+dy2[i].ToString("F3");
			}
		}
		else
		{
			ARG="-o \""+trj+"\" -p \""+parm+"\" -d \""+dataout+"\" -mn \""+mn+"\" -i \""+default1+"\" -ld "
				+x_pos.ToString("F5")+" -lp "+y_pos.ToString("F5");
			ARG+=" -mode 2";
			ARG+=" -g "+mw.floor_number.ToString();
			for(i=1;i<=mw.floor_number;i++)
			{
				ARG+=" "+x1[i].ToString()+" "+x2[i].ToString()+" "+y1[i].ToString()+" "+y2[i].ToString()
				   +" "+dx1[i].ToString("F3")+" "+dx2[i].ToString("F3")+" "+dy1[i].ToString("F3")+" "+dy2[i].ToString("F3");
			}
		}

		// Each choice in comboBox3 maps to one of two codes, picked by checkBox4; if the text
		// matches no choice, check keeps its earlier value.
		if(comboBox3.Text=="自動選択") {check=-2;}
		else if(comboBox3.Text=="高速x25") {if(checkBox4.Checked) {check=-1;} else {check=-2;}}
		else if(comboBox3.Text=="高速x20") {if(checkBox4.Checked) {check=-3;} else {check=-4;}}
		else if(comboBox3.Text=="高速x15") {if(checkBox4.Checked) {check=-5;} else {check=-6;}}
		else if(comboBox3.Text=="高速x10") {if(checkBox4.Checked) {check=0;} else {check=1;}}
		else if(comboBox3.Text=="高速x5") {if(checkBox4.Checked) {check=3;} else {check=2;}}
		else if(comboBox3.Text=="安定x2") {if(checkBox4.Checked) {check=5;} else {check=4;}}
		else if(comboBox3.Text=="最安定x1") {if(checkBox4.Checked) {check=7;} else {check=6;}}

		chart2.Series.Clear();
		chart2.ChartAreas.Clear();
		// do_calc returns once the solver has started; the result arrives later through setPB.
		do_calc(check);
		// the ini is named again by the next run, which may be of another kind
		default1="";
	}

	private void button7_Click(object sender, System.EventArgs e)
	{
		// Each click opens a new, non-modal window.
		file_name f_name = new file_name();//新規インスタンスを生成
		f_name.Show();
	}

	private void button6_Click(object sender, System.EventArgs e)
	{
		this.Close();
	}

	private void button5_Click(object sender, System.EventArgs e)
	{
		StreamWriter sw;
		if(MessageBox.Show("試計算を開始しますか？","計算開始",
		                                MessageBoxButtons.OKCancel,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button2)==DialogResult.Cancel) return;

		sw=new StreamWriter(Application.StartupPath+"\\load.csv",false,System.Text.Encoding.Default);
		try
		{
			// The trial run takes its direction from direction, not from push_direction.
			if(direction.SelectedIndex==0)
			{
				sw.Write("3, 0, 0, 0, {0}\r\n",double.Parse(speed.Text));
				sw.Write("3, 0, 0, 0, 0\r\n");
				sw.Write("3, 0, 0, 0, 0\r\n");
			}
			else
			{
				sw.Write("3, 0, 0, 0, 0\r\n");
				sw.Write("3, 0, 0, 0, {0}\r\n",double.Parse(speed.Text));
				sw.Write("3, 0, 0, 0, 0\r\n");
			}
		}
		finally
		{
			sw.Close();
		}
		if(model=="")
			{model=Application.StartupPath+"\\test.mod";}
		if(parm=="")
			{parm=Application.StartupPath+"\\parm.csv";}
		if(load=="")
			{load=Application.StartupPath+"\\load.csv";}
		// Trial results use fixed default names, with no counter added.
		if(trj=="")
			{trj=Application.StartupPath+"\\out.trj";}
		if(dataout=="")
			{dataout=Application.StartupPath+"\\dataout.csv";}
		if(default1=="")
			{default1=Application.StartupPath+"\\default.ini";}
		// Starts the solver without redirecting or reading its output and doesn't wait for it.
		System.Diagnostics.Process.Start(Application.StartupPath+"\\calc.exe","-t \""+model+
		    "\" -o \""+trj+"\" -p \""+parm+"\" -d \""+dataout+"\" -i \"" +default1+"\" -df 1 -calc 1 "+" -mode 1");
		// Clears the names so the next run picks its own; model, parm and load are kept.
		trj="";
		dataout="";
		mn="";
		default1="";
	}

	private void checkBox3_CheckedChanged(object sender, System.EventArgs e)
	{
		if(checkBox3.Checked==true)
		{
			groupBox2.Visible=true;
		}
		else
		{
			groupBox2.Visible=false;
		}
	}

	private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		// Sets the unit and a default speed for the chosen loading kind; button4 writes load.csv
		// according to the same index.
		if(comboBox1.SelectedIndex==0)
		{
			label6.Text="kN/sec";
			speed.Text="10";
		}
		else
		{
			label6.Text="g/sec";
			speed.Text="0.1";
		}
	}

	private void comboBox2_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		// textBox2 and textBox3 shown here are the values button4 writes into the ini's third
		// line.
		if(comboBox2.SelectedIndex==1)
		{
			label8.Visible=true;
			label8.Text="静止摩擦";
			label9.Visible=true;
			textBox2.Visible=true;
			textBox2.Text="0.5";
			textBox3.Visible=true;
			label22.Visible=false;
		}
		else if(comboBox2.SelectedIndex==2)
		{
			label8.Visible=true;
			label8.Text="アンカー";
			textBox2.Visible=true;
			textBox2.Text="20";
			label22.Visible=true;
		}
		else
		{
			label8.Visible=false;
			label9.Visible=false;
			textBox2.Visible=false;
			textBox3.Visible=false;
			label22.Visible=false;
		}
	}

	/// <summary>
	/// For each floor, finds the nearest model points to the centre (Gx, Gy) at that floor's level,
	/// one on each side in x and in y.
	/// </summary>
	private void weight_center()
	{
		int i, j;

		// Coordinates are put back to their starting values before wall_capacity(1); Gx and Gy are
		// read after that call.
		for(i=1;i<=mw.EleInc;i++)
		{
			mw.x[i]=mw.x0[i];
			mw.y[i]=mw.y0[i];
			mw.z[i]=mw.z0[i];
		}
		mw.wall_capacity(1);

		for(i=1;i<=mw.floor_number;i++)
		{
			x1[i]=0;
			x2[i]=0;
			y1[i]=0;
			y2[i]=0;
			dx1[i]=1000;
			dx2[i]=1000;
			dy1[i]=1000;
			dy2[i]=1000;

			// Rounds the centre in place, to six decimals.
			mw.Gx[i]=Math.Round(mw.Gx[i],6);
			mw.Gy[i]=Math.Round(mw.Gy[i],6);

			// A point counts only if it lies within 0.01 of the floor level. x1 and x2 take points
			// on or above and on or below the centre in y, and y1 and y2 do the same in x, each
			// with a 0.001 tolerance. Distances start at 1000, so a side with no point keeps index
			// 0 and distance 1000.
			for(j=1;j<=mw.EleInc;j++)
			{
				if(Math.Sqrt((mw.x[j]-mw.Gx[i])*(mw.x[j]-mw.Gx[i])+(mw.y[j]-mw.Gy[i])*(mw.y[j]-mw.Gy[i]))<dx1[i]
				&& Math.Abs(mw.z[j]-mw.w_floor[i])<0.01 && (mw.y[j]-mw.Gy[i])>=-0.001)
				{
					dx1[i]=Math.Sqrt((mw.x[j]-mw.Gx[i])*(mw.x[j]-mw.Gx[i])+(mw.y[j]-mw.Gy[i])*(mw.y[j]-mw.Gy[i]));
					x1[i]=j;
				}
				if(Math.Sqrt((mw.x[j]-mw.Gx[i])*(mw.x[j]-mw.Gx[i])+(mw.y[j]-mw.Gy[i])*(mw.y[j]-mw.Gy[i]))<dx2[i]
				&& Math.Abs(mw.z[j]-mw.w_floor[i])<0.01 && (mw.y[j]-mw.Gy[i])<=0.001)
				{
					dx2[i]=Math.Sqrt((mw.x[j]-mw.Gx[i])*(mw.x[j]-mw.Gx[i])+(mw.y[j]-mw.Gy[i])*(mw.y[j]-mw.Gy[i]));
					x2[i]=j;
				}
				if(Math.Sqrt((mw.x[j]-mw.Gx[i])*(mw.x[j]-mw.Gx[i])+(mw.y[j]-mw.Gy[i])*(mw.y[j]-mw.Gy[i]))<dy1[i]
				&& Math.Abs(mw.z[j]-mw.w_floor[i])<0.01 && (mw.x[j]-mw.Gx[i])>=-0.001)
				{
					dy1[i]=Math.Sqrt((mw.x[j]-mw.Gx[i])*(mw.x[j]-mw.Gx[i])+(mw.y[j]-mw.Gy[i])*(mw.y[j]-mw.Gy[i]));
					y1[i]=j;
				}
				if(Math.Sqrt((mw.x[j]-mw.Gx[i])*(mw.x[j]-mw.Gx[i])+(mw.y[j]-mw.Gy[i])*(mw.y[j]-mw.Gy[i]))<dy2[i]
				&& Math.Abs(mw.z[j]-mw.w_floor[i])<0.01 && (mw.x[j]-mw.Gx[i])<=0.001)
				{
					dy2[i]=Math.Sqrt((mw.x[j]-mw.Gx[i])*(mw.x[j]-mw.Gx[i])+(mw.y[j]-mw.Gy[i])*(mw.y[j]-mw.Gy[i]));
					y2[i]=j;
				}
			}

			// When dx1, dx2 or dy1 is exactly zero, a point sits on the centre. All four sides
			// then take the single nearest point, with distance 0.
			if(dx1[i]==0 || dx2[i]==0 || dy1[i]==0 || dy1[i]==0)
			{
				d=1000;
				for(j=1;j<=mw.EleInc;j++)
				{
					// Here the squared distance is compared with 1000, so only points within about
					// 31.6 count.
					if(((mw.x[j]-mw.Gx[i])*(mw.x[j]-mw.Gx[i])+(mw.y[j]-mw.Gy[i])*(mw.y[j]-mw.Gy[i]))<d
					&& Math.Abs(mw.z[j]-mw.w_floor[i])<0.01)
					{
						d=(mw.x[j]-mw.Gx[i])*(mw.x[j]-mw.Gx[i])+(mw.y[j]-mw.Gy[i])*(mw.y[j]-mw.Gy[i]);
						di=j;
					}
				}
				x1[i]=di;
				x2[i]=di;
				y1[i]=di;
				y2[i]=di;
				dx1[i]=0.0;
				dx2[i]=0.0;
				dy1[i]=0.0;
				dy2[i]=0.0;
			}
		}
	}

		/// <summary>
		/// Computes the peak acceleration, velocity and displacement response spectra, Sa, Sv and
		/// Sd, over 860 periods. Up to three directions can be given as file paths, or "0", "1" or
		/// "2" to reuse a stored column of wave_a for X.
		/// </summary>
		public static void Calc_Spectrum(double dt,string Filename1,string Filename2,string Filename3,int vector,string type)
		{
			wave.dt=dt;
			string[] str;
			int i, j, k, hn;
			double atemp, vtemp, ytemp;
			double pi=3.14159265359;

			double[,] a = new double[NW,3];

			// hn is fixed at 1 below, so only the 0.05 damping is used.
			h[0]=0.02;
			h[1]=0.05;
			h[2]=0.1;
			h[3]=0.15;
			h[4]=0.2;

			// The period grid is 0.002 to 1.0 in steps of 0.002, then 1.01 to 3.0 in steps of
			// 0.01, then 3.05 to 11.0 in steps of 0.05: 860 values in total.
			for(i=0;i<500;i++)
			{
				T[i]=0.002+i*0.002;
			}
			for(i=0;i<200;i++)
			{
				T[i+500]=1.01+i*0.01;
			}
			for(i=0;i<160;i++)
			{
				T[i+700]=3.05+i*0.05;
			}

			if(Filename1!="")
			{
				if(Filename1=="0")
				{
					for(i=0;i<imax-2;i++)
					{
						a[i,0]=wave_a[i,0];
					}
				}
				else if(Filename1=="1")
				{
					for(i=0;i<imax-2;i++)
					{
						a[i,0]=wave_a[i,1];
					}
				}
				else if(Filename1=="2")
				{
					for(i=0;i<imax-2;i++)
					{
						a[i,0]=wave_a[i,2];
					}
				}
				else
				{
					// X方向のCSVファイルの読み込みStreamReaderクラスのインスタンスを作成する
					StreamReader sr1 = new StreamReader(Filename1,System.Text.Encoding.Default);
					try
					{
						i=0;
						while(sr1.Peek()>-1)
						{
							str=sr1.ReadLine().Split(',');
							if(str[0]!="" && str[0]!=null)
							{
								a[i,0]=double.Parse(str[0]);
								i++;
							}
						}
						// imax is one less than the count of non-empty first fields. Each file
						// read sets it again, so the last file read decides it.
						imax=i-1;
					}
					finally
					{
						sr1.Close();
					}

					// With type d the input is taken as displacement and differenced twice by dt
					// into velocity, then acceleration.
					if(type=="d")
					{
						for(i=0;i<imax-1;i++)
						{
							wave_v[i,0]=(a[i+1,0]-a[i,0])/dt;
						}
						for(i=0;i<imax-2;i++)
						{
							a[i,0]=(wave_v[i+1,0]-wave_v[i,0])/dt;
							wave_a[i,0]=a[i,0];
						}
					}
					else
					{
						for(i=0;i<imax;i++)
						{
							wave_a[i,0]=a[i,0];
						}
					}
				}
			}
			if(Filename2!="")
			{
				// Y方向のCSVファイルの読み込みStreamReaderクラスのインスタンスを作成する
				StreamReader sr2 = new StreamReader(Filename2,System.Text.Encoding.Default);
				try
				{
					i=0;
					while(sr2.Peek()>-1)
					{
						str=sr2.ReadLine().Split(',');
						if(str[0]!="" && str[0]!=null)
						{
							a[i,1]=double.Parse(str[0]);
							i++;
						}
					}
					imax=i-1;
				}
				finally
				{
					sr2.Close();
				}

				if(type=="d")
				{
					for(i=0;i<imax-1;i++)
					{
						wave_v[i,1]=(a[i+1,1]-a[i,1])/dt;
					}
					for(i=0;i<imax-2;i++)
					{
						a[i,1]=(wave_v[i+1,1]-wave_v[i,1])/dt;
					}
				}
			}
			if(Filename3!="")
			{
				// Z方向のCSVファイルの読み込みStreamReaderクラスのインスタンスを作成する
				StreamReader sr3 = new StreamReader(Filename3,System.Text.Encoding.Default);
				try
				{
					i=0;
					while(sr3.Peek()>-1)
					{
						str=sr3.ReadLine().Split(',');
						if(str[0]!="" && str[0]!=null)
						{
							a[i,2]=double.Parse(str[0]);
							i++;
						}
					}
					imax=i-1;
				}
				finally
				{
					sr3.Close();
				}

				if(type=="d")
				{
					for(i=0;i<imax-1;i++)
					{
						wave_v[i,2]=(a[i+1,2]-a[i,2])/dt;
					}
					for(i=0;i<imax-2;i++)
					{
						a[i,2]=(wave_v[i+1,2]-wave_v[i,2])/dt;
					}
				}
			}
			wave.nin=imax;
			hn=1;

			// Each period starts from rest and is integrated over all three columns; a column with
			// no input stays zero.
			for(j=0;j<860;j++)
			{
				Sa[j]=0;
				Sd[j]=0;
				Sv[j]=0;

				for(k=0;k<3;k++)
				{
					ay[k]=0;
					vy[k]=0;
					y[k]=0;
				}
				for(i=0;i<imax;i++)
				{
					for(k=0;k<3;k++)
					{
						ae[k]=a[i,k];
						atemp=ay[k];
						vtemp=vy[k];
						ytemp=y[k];

						// Newmark average-acceleration step for a damped single-degree oscillator
						// with omega 2*pi/T. ay is relative acceleration, so absolute acceleration
						// is ay+ae.
						ay[k]=-(ae[k]+4*pi*h[hn]/T[j]*(vtemp+atemp*dt/2)
						          +4*pi*pi/T[j]/T[j]*(ytemp+vtemp*dt+atemp*dt*dt/4))/(1+2*pi*h[hn]/T[j]*dt+pi*pi/T[j]/T[j]*dt*dt);
						vy[k]=vtemp+(atemp+ay[k])/2*dt;
						y[k]=ytemp+vtemp*dt+(atemp+ay[k])*dt*dt/4;
					}

					// vector 0 uses X alone, 1 the vector sum of X and Y, and 2 of all three. Each
					// peak is the largest magnitude over the record.
					switch(vector)
					{
						case 0:
							if(Math.Abs(ay[0]+ae[0])>Sa[j])
							{
								Sa[j]=Math.Abs(ay[0]+ae[0]);
							}
							if(Math.Abs(vy[0])>Sv[j])
							{
								Sv[j]=Math.Abs(vy[0]);
							}
							if(Math.Abs(y[0])>Sd[j])
							{
								Sd[j]=Math.Abs(y[0]);
							}
						break;

						case 1:
							if(Math.Abs(Math.Sqrt((ay[0]+ae[0])*(ay[0]+ae[0])+(ay[1]+ae[1])*(ay[1]+ae[1])))>Sa[j])
							{
								Sa[j]=Math.Abs(Math.Sqrt((ay[0]+ae[0])*(ay[0]+ae[0])+(ay[1]+ae[1])*(ay[1]+ae[1])));
							}
							if(Math.Abs(Math.Sqrt((vy[0])*(vy[0])+(vy[1])*(vy[1])))>Sv[j])
							{
								Sv[j]=Math.Abs(Math.Sqrt((vy[0])*(vy[0])+(vy[1])*(vy[1])));
							}
							if(Math.Abs(Math.Sqrt((y[0])*(y[0])+(y[1])*(y[1])))>Sd[j])
							{
								Sd[j]=Math.Abs(Math.Sqrt((y[0])*(y[0])+(y[1])*(y[1])));
							}
						break;

						case 2:
							if(Math.Abs(Math.Sqrt((ay[0]+ae[0])*(ay[0]+ae[0])+(ay[1]+ae[1])*(ay[1]+ae[1])+(ay[2]+ae[2])*(ay[2]+ae[2])))>Sa[j])
							{
								Sa[j]=Math.Abs(Math.Sqrt((ay[0]+ae[0])*(ay[0]+ae[0])+(ay[1]+ae[1])*(ay[1]+ae[1])+(ay[2]+ae[2])*(ay[2]+ae[2])));
							}
							if(Math.Abs(Math.Sqrt((vy[0])*(vy[0])+(vy[1])*(vy[1])+(vy[2])*(vy[2])))>Sv[j])
							{
								Sv[j]=Math.Abs(Math.Sqrt((vy[0])*(vy[0])+(vy[1])*(vy[1])+(vy[2])*(vy[2])));
							}
							if(Math.Abs(Math.Sqrt((y[0])*(y[0])+(y[1])*(y[1])+(y[2])*(y[2])))>Sd[j])
							{
								Sd[j]=Math.Abs(Math.Sqrt((y[0])*(y[0])+(y[1])*(y[1])+(y[2])*(y[2])));
							}
						break;
					}
				}
			}
		}

		/// <summary>
		/// A parameterless delegate whose signature matches setPB.
		/// </summary>
		delegate void PB();

		// Shows what the solver reports: mode 1 its progress (the number before % in str), mode 2
		// a message, mode 3 the end of the run: its result is loaded and drawn, and the next run
		// picks new file names.
		void setPB()
		{
			if(mode==1)
			{
				// Takes the integer part of the number before '%'. Example: "42.5%" gives 42. The
				// value has to fall within the progress bar's range.
				progressBar1.Value=(int)double.Parse(str.Split('%')[0]);
			}
			else if(mode==2)
			{
				status_label.Text=str;
			}
			else if(mode==3)
			{
				progressBar1.Value=100;
				button8.Visible=false;
				// a stopped run leaves no result file
				if(File.Exists(trj))
				{
					main_data.Movie.load(trj);
					result.now_path=Path.GetDirectoryName(trj);
					if(graph)
					{
						// the load-drift curves, also when the list still shows the capacity spectrum
						if(comboBox5.SelectedIndex==0) Graph_update(chart1,1);
						else comboBox5.SelectedIndex=0;
						label29.Visible=true;
						comboBox5.Visible=true;
					}
				}
				status_label.Text=judge;
				trj="";
				dataout="";
				mn="";
			}
		}

		// Starts calc.exe beside the program with ARG; its output goes to dataReceived and its end
		// to process_Exited.
		void do_calc(int check)
		{
			judge="";
			status_label.Text="";
			progressBar1.Value=0;
			button8.Visible=true;
			// The Process object stays in proc after this method returns.
			proc=new Process();
			proc.StartInfo.FileName=Application.StartupPath+"\\calc.exe";
			proc.StartInfo.Arguments=ARG+" -s "+check.ToString();
			// Redirecting output requires UseShellExecute to be false.
			proc.StartInfo.UseShellExecute=false;
			proc.StartInfo.RedirectStandardOutput=true;
			proc.StartInfo.CreateNoWindow=true;
			proc.OutputDataReceived+=new DataReceivedEventHandler(dataReceived);
			// Exited is raised only when EnableRaisingEvents is true.
			proc.EnableRaisingEvents=true;
			proc.Exited+=new EventHandler(process_Exited);
			proc.Start();
			// Asynchronous reading can begin only after Start, so that order has to stay.
			proc.BeginOutputReadLine();
		}

		protected override void Dispose( bool disposing )
		{
			// Frees the designer's components only on an explicit dispose, then lets the base form
			// finish.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
	}
}
