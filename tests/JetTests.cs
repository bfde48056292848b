extern alias program;
using System;
using System.Data;
using System.IO;
using NorvaNia;
using Xunit;
using OleDbCommandBuilder = program::System.Data.OleDb.OleDbCommandBuilder;
using OleDbException = program::System.Data.OleDb.OleDbException;

namespace brareria.Tests
{
	/// <summary>
	/// The project file and the ration library as the program reaches them through Tool: a project
	/// file made from the template, written through a command builder, read back with the types
	/// the code casts to; the library read through its own connection.
	/// </summary>
	public class JetTests : IDisposable
	{
		readonly string m_strFolder = Path.Combine(Path.GetTempPath(), "JetTests-" + Guid.NewGuid().ToString("N"));

		public JetTests()
		{
			Directory.CreateDirectory(m_strFolder);
			Tool.NewProject(Path.Combine(m_strFolder, "测试." + Tool.ProjectFileExt));
		}

		public void Dispose()
		{
			Tool.CloseProjectConnection();
			Directory.Delete(m_strFolder, true);
		}

		[Fact]
		public void ProjectFile_WrittenByCommandBuilder_ReadBackWithJetTypes()
		{
			var da = Tool.GetProjectDataAdapter("Select * From 单项工程表一控制信息表");
			var cb = new OleDbCommandBuilder(da);
			DataTable dt = new DataTable();
			da.Fill(dt);
			DataRow row = dt.NewRow();
			row["单项工程ID"] = 7;
			row["预备费费率"] = 0.04m;
			row["千位显示"] = true;
			dt.Rows.Add(row);
			da.Update(dt);
			row["预备费费率"] = 0.05m;
			da.Update(dt);

			DataTable dtRead = new DataTable();
			Tool.GetProjectDataAdapter("Select * From 单项工程表一控制信息表").Fill(dtRead);
			Assert.Equal(7, (int)dtRead.Rows[0]["单项工程ID"]);
			Assert.Equal(0.05m, (decimal)dtRead.Rows[0]["预备费费率"]);
			Assert.True((bool)dtRead.Rows[0]["千位显示"]);
			Assert.False((bool)dtRead.Rows[0]["预备费"]);
			Assert.Equal(0.05m, (decimal)Tool.GetProjectCommand("Select Sum(预备费费率) From 单项工程表一控制信息表").ExecuteScalar());

			OleDbException ex = Assert.Throws<OleDbException>(() =>
				Tool.ExecuteProjectNonQuery("Insert Into 单项工程表一控制信息表 (单项工程ID) Values (7)"));
			Assert.Equal(-2147217873, ex.ErrorCode);
		}

		[Fact]
		public void RationLibrary_ReadThroughItsConnection()
		{
			Tool.OpenRationConnection();
			using (var reader = Tool.GetRationReader("Select 定额编号, 技工工日, 显示 From 标准定额表 Where 定额编号 = 'txl1-001'"))
			{
				Assert.True(reader.Read());
				Assert.Equal("TXL1-001", reader.GetString(0));
				Assert.IsType<decimal>(reader.GetValue(1));
				Assert.IsType<bool>(reader.GetValue(2));
			}
		}
	}
}
