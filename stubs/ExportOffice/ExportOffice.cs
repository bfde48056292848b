// Stand-in for ExportOffice.exe, the native helper beside the program that drove Word (013's "VC编写的生词
// Word文档的EXE"). Its callers, CExportWordDoc.RunVCEXE2CreateWordDoc (argument "0") and
// frmWeaveDescDlg.OutToWord (argument "1"), write bgcjx.txt beside the program in Encoding.Default, start
// it, wait for it to end and take its answer from the first line of cjxbg.txt there: "OK" or the error.
//   "0": blank-form flag, project id, output document, the template's temporary file, connection string,
//        then the table number (frmExportToWord's Tag) of each checked table. The project file is opened
//        on the program's project connection and the tables are written by CExportWordDoc's own Word code.
//   "1": the document, then one "原文字=替换后文字" line each; every 原文字 in it is replaced (by
//        frmWeaveDescDlg's own Word code), and it is saved.
// Word is the stand-in in stubs/Office.
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Text;
using ExportExcelTable;

namespace ExportOffice
{
    static class Program
    {
        // The program's folder. The callers name this file "<folder>\ExportOffice.exe"; Mono then takes the
        // folder above as the application base, so the program's assemblies are looked for here.
        static string s_strPath;

        [STAThread]
        static void Main(string[] args)
        {
            string strLocation = typeof(Program).Assembly.Location.Replace('\\', '/');
            s_strPath = strLocation.Substring(0, strLocation.LastIndexOf('/') + 1);
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
            {
                string strName = s_strPath + new AssemblyName(e.Name).Name;
                return File.Exists(strName + ".exe") ? Assembly.LoadFrom(strName + ".exe") : File.Exists(strName + ".dll") ? Assembly.LoadFrom(strName + ".dll") : null;
            };
            string strErr;
            try
            {
                string[] lines = File.ReadAllLines(s_strPath + "bgcjx.txt", Encoding.Default);
                strErr = args[0] == "1" ? ReplaceTexts(lines) : WriteTables(lines);
            }
            catch (Exception err)
            {
                strErr = err.Message;
            }
            File.WriteAllText(s_strPath + "cjxbg.txt", (strErr ?? "OK") + Environment.NewLine, Encoding.Default);
        }

        /// <summary>"0": the checked tables of the single project, in a document made from the template.</summary>
        static string WriteTables(string[] lines)
        {
            frmExportToWord frmMain = new frmExportToWord(null);
            frmMain.checkBoxFreeTable.Checked = lines[0] == "1";
            NorvaNia.Tool.ConnectionProject.ConnectionString = lines[4];
            CExportWordDoc objExpWordDoc = new CExportWordDoc(NorvaNia.Tool.ConnectionProject, long.Parse(lines[1]));
            ArrayList arrTables = new ArrayList(lines).GetRange(5, lines.Length - 5);
            return objExpWordDoc.CreateWordDoc(frmMain, lines[2], lines[3], arrTables) ? null : objExpWordDoc.LastError;
        }

        /// <summary>"1": each 原文字 replaced by its 替换后文字 in the document (frmWeaveDescDlg's Word code), which is saved.</summary>
        static string ReplaceTexts(string[] lines)
        {
            Word.Application objWordApp = new Word.ApplicationClass();
            object objMissValue = Missing.Value;
            object objFileName = lines[0];
            Word.Document objDoc = objWordApp.Documents.AddOld(ref objFileName, ref objMissValue);
            for (int i = 1; i < lines.Length; i++)
            {
                int n = lines[i].IndexOf('=');
                if (n >= 0)
                    frmWeaveDescDlg.ReplaceDocText(lines[i].Substring(0, n), lines[i].Substring(n + 1), objWordApp);
            }
            objDoc.SaveAs(ref objFileName, ref objMissValue, ref objMissValue, ref objMissValue, ref objMissValue, ref objMissValue,
                ref objMissValue, ref objMissValue, ref objMissValue, ref objMissValue, ref objMissValue);
            return null;
        }
    }
}
