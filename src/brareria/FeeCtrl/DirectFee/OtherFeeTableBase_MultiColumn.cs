/*
 * Shared base for direct-fee tables that keep several rate columns for each project code. It turns
 * flat fee rows into a grid with one row per project and one editable column per rate name, then
 * writes edits back. The column names given to the constructor drive every step:
 * CheckDataForProjectCode adds a fee row for each missing (project code, column) pair, and
 * GetTableForView pivots the fee rows into a cached gridTable. SetGridStyle builds matching column
 * styles, and SaveViewData copies grid values back into the fee rows. GetTableForView must run
 * before SaveViewData, which throws otherwise.
 */
namespace brareria.FeeCtrl.DirectFee
{
    #region 其他直接费表通用类

    /// <summary>
    /// OtherFeeTableBase_MultiColumn 的摘要说明。
    /// </summary>
    internal class OtherFeeTableBase_MultiColumn : OtherFeeTableBase
    {
        /// <summary>
        /// Holds the rate column names in constructor order; each name is both a grid column name
        /// and the value matched against column 5 of the fee rows.
        /// </summary>
        System.Collections.ArrayList  strColArr=new System.Collections.ArrayList();

        /// <summary>
        /// Subclasses pass a string[] here through array covariance; each element is cast to string
        /// in the loop. A null colarr leaves the table with no rate columns.
        /// </summary>
        public OtherFeeTableBase_MultiColumn(ProjectKind  pk,string strT,object[] colarr):base(pk,strT)
        {
            if(colarr!=null)
            {
                foreach(string strT1 in colarr)
                {
                    strColArr.Add(strT1);
                }
            }
        }
        
        #region 抽象类实现

        /// <summary>
        /// 设置颜色表格样式以显示结果
        /// </summary>
        /// <param name="dataGrid1"></param>
        public override void SetGridStyle(System.Windows.Forms.DataGrid dataGrid1)
        {
            // Set the Caption text and specify the Table style
            // for the DataGrid.控件设置
            dataGrid1.CaptionText =strTableName;

            #region  Set the table style for the grid.
            // The style's MappingName equals strTableName, the same name GetTableForView gives
            // gridTable, so the grid applies this style to that table.
            System.Windows.Forms.DataGridTableStyle myGridTableStyle
                = new System.Windows.Forms.DataGridTableStyle();

            // 样式应用到本费用表
            myGridTableStyle.MappingName = strTableName;

            // Format the grid and header. 格式化表格和表头
            myGridTableStyle.GridLineColor 
                = System.Drawing.Color.DarkGreen;
            myGridTableStyle.HeaderBackColor 
                = System.Drawing.Color.AliceBlue;
            myGridTableStyle.RowHeadersVisible = false;
            myGridTableStyle.AllowSorting=false;




            dataGrid1.TableStyles.Add(myGridTableStyle);
            #region Add column style.
            System.Windows.Forms.DataGridColumnStyle col1 = new System.Windows.Forms.DataGridTextBoxColumn();
            col1.MappingName = "序号";
            col1.Width = 33;
            col1.HeaderText = "序号";
            col1.ReadOnly = true;
            myGridTableStyle.GridColumnStyles.Add(col1);

            System.Windows.Forms.DataGridColumnStyle cbco = new System.Windows.Forms.DataGridTextBoxColumn();
            cbco.MappingName = "名称";
            cbco.Width = 195;
            cbco.HeaderText = "名称";
            cbco.ReadOnly = true;
            myGridTableStyle.GridColumnStyles.Add(cbco);

            // Adds one editable column for each rate name, mapped to the gridTable column with the
            // same name; the sequence and name columns above stay read-only.
            foreach(string strT in strColArr)
            {
                System.Windows.Forms.DataGridColumnStyle datagrid= new System.Windows.Forms.DataGridTextBoxColumn();
                datagrid.MappingName = strT;
                datagrid.Width = 65;
                datagrid.HeaderText = strT;
  				datagrid.ReadOnly = false ; //可编辑
                myGridTableStyle.GridColumnStyles.Add(datagrid);
            }
            #endregion
            #endregion
        }

        /// <summary>
        /// 检查数据
        /// </summary>
        /// <param name="prjcode"></param>
		public override void CheckDataForProjectCode(string prjcode)
		{
		    // For each rate column, scans Rows for a row whose column 3 equals prjcode and whose
		    // column 5 equals that column name.
		    bool find;
			//为项目代码补齐每一列对应的行
			foreach(string colval in strColArr)
			{
				find=false;
				foreach(System.Data.DataRow dtr in Rows)
				{
					if(prjcode.Equals(dtr[3])&& dtr[5].Equals(colval))
					{
						find=true;
						break;
					}	
				}
				if(!find)
				{
					
					// The new row carries the fee table id, the bank id, the project code in
					// column 3 and the column name in column 5, so the grid pivot and SaveViewData
					// can find it. A second call for the same code adds nothing.
					Rows.Add(new object[]{0,FeeBankInfo.FeeTableID(strFeeName),strTableName,prjcode,6,colval,FeeBankInfo.feeBankID});
				}
			}
		}

        /// <summary>
        /// 得到显示用的数据
        /// </summary>
        /// <returns></returns>
        public override System.Data.DataTable GetTableForView()
        {
            #region  //得到显示用的数据
            // The table is built only on the first call and then returned as is, so later changes
            // to Rows do not appear until gridTable is null again.
            if (gridTable==null)
            {
                gridTable=new System.Data.DataTable(strTableName);
                System.Data.DataColumn dc1 = gridTable.Columns.Add();
                dc1.ReadOnly=true;
                dc1.ColumnName = "序号";
                dc1.DataType = typeof(int);

                System.Data.DataColumn dc2 = gridTable.Columns.Add();
                dc2.ReadOnly=true;
                dc2.ColumnName = "名称";
                dc2.DataType = typeof(string);

                // Each rate column is a double named exactly as in strColArr, so SetGridStyle
                // mappings and SaveViewData lookups match by name.
                foreach(object strT in strColArr)
                {
                    dc1 = gridTable.Columns.Add();
                    dc1.ColumnName = strT.ToString();
                    dc1.DataType = typeof(double);
                }
                System.Data.DataRow dr;
                object[] drArr;
                int val_index;//列的位置

                int i = 1;
                // Fee rows are grouped by the display name that prjknd gives their project code in
                // column 3. The first row for a name adds a grid row with the next sequence number
                // and zeros, and later rows reuse that grid row. Codes that share a name therefore
                // share one grid row.
                foreach(System.Data.DataRow dadr in Rows)
                {
                    dr=null;
                    foreach(System.Data.DataRow dadrAdd in gridTable.Rows)
                    {
                        if(dadrAdd[1].Equals(prjknd[dadr[3]]))
                        {
                            dr=dadrAdd;
                            break ;
                        }
                    }
                    if(dr==null)
                    {
                        drArr=new object[strColArr.Count+2];
                        drArr[0]=i;
                        drArr[1]=prjknd[dadr[3]];
                        for(int ar=0;ar<strColArr.Count;ar++)
                        {
                            drArr[ar+2]=0;
                        }
                        dr=gridTable.Rows.Add(drArr);
                        i++;
                    }
                    if(dr!=null)
                    {
                        val_index=-1;
                        // Column 5 picks the rate column and column 4 supplies the value; fee rows
                        // whose column 5 names no rate column are skipped. For example, with rate
                        // columns A and B, a fee row naming B gives val_index 1 and its value goes
                        // to grid column 3.
                        for(int colind=0;colind<strColArr.Count;colind++)
                        {
                            if(dadr[5].Equals(strColArr[colind]))
                            {
                                val_index=colind ;
                                break;   
                            }
                        }
                        if(val_index >=0)//找到位置赋值
                        {
                            dr[val_index+2]=dadr[4];
                        }
                    }
                }
                // The view blocks adding and removing rows, and AcceptChanges marks the loaded
                // values as unchanged so that later edits show as modifications.
                gridTable.DefaultView.AllowNew=false;
                gridTable.DefaultView.AllowDelete=false;
                gridTable.AcceptChanges();
            }
            return gridTable;
            #endregion
        }
        
        /// <summary>
        /// 保存输入数据
        /// </summary>
        public  override void SaveViewData()
        {
            #region //保存输入数据
            if (gridTable==null) throw new System.Exception("尚未使用过显示数据，初始化");
            if (gridTable.Columns.Count>2)
            {
                foreach(System.Data.DataRow dr in gridTable.Rows)
                {
                    if(dr.RowState!=System.Data.DataRowState.Deleted)
                    {
                        for(int ir=2 ;ir<gridTable.Columns.Count ;ir++)
                        {
                            string strCol=gridTable.Columns[ir].ColumnName;
                            //从表中到数值
                            int inindex= prjknd.IndexOfValue(dr[1]);
                            string strProjcocde=prjknd.GetKey(inindex).ToString();
                            bool find=false;
                            // Writes the grid value into column 4 of the fee row that matches the
                            // code and column. A pair with no fee row, for instance one for which
                            // CheckDataForProjectCode was never run, is reported in a message box
                            // and left unsaved.
                            foreach(System.Data.DataRow drfee in Rows)
                            {
								if(drfee[3].Equals(strProjcocde)&&drfee[5].Equals(strCol))
								{
									drfee[4]=dr[ir];
									find=true;
									break;
								}
                            }
							if(!find)
							{
								System.Windows.Forms.MessageBox.Show(strProjcocde +"\n"+strCol+"\nNot saved!");
							}
                        }
                    }
                }
            }
            #endregion
        }
        #endregion
    }
    #endregion
}
