using System;
using System.Data;
using System.IO;
using LANBERIO;
using NorvaNia;
using Xunit;

namespace brareria.Tests
{
	/// <summary>
	/// Part 009: a project file made from the template in a temporary folder, its rows written
	/// through OleDbCommandGenerator as the panels write them, and the licence answer.
	/// </summary>
	public class Part009Tests : IDisposable
	{
		readonly string m_strFolder = Path.Combine(Path.GetTempPath(), "Part009Tests-" + Guid.NewGuid().ToString("N"));

		public Part009Tests()
		{
			Directory.CreateDirectory(m_strFolder);
			Tool.NewProject(Path.Combine(m_strFolder, "测试." + Tool.ProjectFileExt));
		}

		public void Dispose()
		{
			Tool.CloseProjectConnection();
			Directory.Delete(m_strFolder, true);
		}

		static object Scalar(string sql)
		{
			return Tool.GetProjectCommand(sql).ExecuteScalar();
		}

		static DataRow AddSegment(DataTable dt, int spID)
		{
			DataRow seg = dt.NewRow();
			seg["单项工程ID"] = spID;
			seg["序号"] = 1;
			seg["描述"] = "第一段";
			seg["显示段标题"] = true;
			dt.Rows.Add(seg);
			return seg;
		}

		static DataTable Fill(string sql, string tableName)
		{
			DataTable dt = new DataTable(tableName);
			Tool.GetProjectDataAdapter(sql).Fill(dt);
			dt.Columns["ID"].AutoIncrement = true;
			dt.Columns["ID"].AutoIncrementSeed = -1;
			dt.Columns["ID"].AutoIncrementStep = -1;
			return dt;
		}

		/// <summary>
		/// A new segment and a ration in it (as Panel_Tab3AInfo saves them): the segment's insert
		/// reads its autonumber back, the ration row follows it through the relation, and both
		/// land in the file.
		/// </summary>
		[Fact]
		public void InsertedRow_GetsAutonumber_ChildRowFollows()
		{
			DataSet ds = new DataSet();
			DataTable dtSeg = Fill("Select * From 定额条目分段表 Where 单项工程ID = 1", "定额条目分段表");
			DataTable dtRation = Fill("Select ID, 单项工程ID, 段ID, 定额编号 From 标准定额输入表 Where 单项工程ID = 1", "标准定额输入表");
			ds.Tables.Add(dtSeg);
			ds.Tables.Add(dtRation);
			ds.Relations.Add(dtSeg.Columns["ID"], dtRation.Columns["段ID"]);
			DataRow seg = AddSegment(dtSeg, 1);
			DataRow ration = dtRation.NewRow();
			ration["单项工程ID"] = 1;
			ration["段ID"] = seg["ID"];
			ration["定额编号"] = "TXL1-001";
			dtRation.Rows.Add(ration);

			var trans = Tool.ConnectionProject.BeginTransaction();
			OleDbCommandGenerator genSeg = new OleDbCommandGenerator(dtSeg);
			genSeg.AutoIncField = "ID";
			genSeg.SetAutoIncFieldAsPKField();
			genSeg.Execute(seg, trans.Connection, trans, true, false, DataRowState.Added);
			OleDbCommandGenerator genRation = new OleDbCommandGenerator(dtRation);
			genRation.AutoIncField = "ID";
			genRation.SetAutoIncFieldAsPKField();
			genRation.Execute(trans, true);
			trans.Commit();

			int segID = Convert.ToInt32(seg["ID"]);
			Assert.True(segID > 0);
			Assert.Equal(segID, Convert.ToInt32(ration["段ID"]));
			Assert.Equal(DataRowState.Unchanged, ration.RowState);
			Assert.Equal(segID, Convert.ToInt32(Scalar("Select 段ID From 标准定额输入表 Where ID = " + ration["ID"])));
		}

		/// <summary>
		/// A stored row changed, then deleted, through a generator keyed on ID; the ignored column
		/// keeps its stored value.
		/// </summary>
		[Fact]
		public void StoredRow_UpdatedByKey_ThenDeleted()
		{
			DataTable dt = Fill("Select * From 定额条目分段表 Where 单项工程ID = 2", "定额条目分段表");
			DataRow seg = AddSegment(dt, 2);
			OleDbCommandGenerator gen = new OleDbCommandGenerator(dt);
			gen.AutoIncField = "ID";
			gen.SetAutoIncFieldAsPKField();
			gen.AddIF("序号");
			gen.Execute(seg, Tool.ConnectionProject, null, true, true);
			int id = Convert.ToInt32(seg["ID"]);

			seg["描述"] = "改名的段";
			seg["序号"] = 9;
			gen.Execute(seg, Tool.ConnectionProject, null, false, true);
			Assert.Equal("改名的段", Scalar("Select 描述 From 定额条目分段表 Where ID = " + id));
			Assert.Equal(0, Convert.ToInt32(Scalar("Select Count(*) From 定额条目分段表 Where ID = " + id + " And 序号 = 9")));

			seg.Delete();
			gen.Execute(Tool.ConnectionProject, null, false);
			Assert.Equal(0, Convert.ToInt32(Scalar("Select Count(*) From 定额条目分段表 Where ID = " + id)));
			Assert.Equal(0, dt.Rows.Count);
		}

		/// <summary>
		/// No hardware key is present: the licence answer is refused.
		/// </summary>
		[Fact]
		public void Table3AInfo_Refuses()
		{
			Tool.PrepareTable3Info(null);
			Assert.False(Tool.Table3AInfo);
		}
	}
}
