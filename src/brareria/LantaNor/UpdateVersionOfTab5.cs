/*
 * Rewrites template data held on the ration connection, using one DataTable5Reader per ID in
 * 工程向导名称表. The constructor saves and replaces two global settings, and Clear restores them, so
 * Clear should be called when the work is done. DoUpdate forwards to DoRead, which reads all
 * templates first and then renames, reorders and writes them.
 */
using System.Data;
using System.Data.OleDb;

using NorvaNia;

namespace brareria.LantaNor
{
    public class UpdateVersionOfTab5 {

        private System.Collections.ArrayList m_templates;
        private bool m_bSPPage;
        private OleDbConnection m_cns;
        public UpdateVersionOfTab5()
        {
            m_bSPPage = GlobalVariant.g_bSPPage;
            GlobalVariant.g_bSPPage = false;
            m_templates = new System.Collections.ArrayList();
            m_cns = GlobalVariant.g_activeCn;
            GlobalVariant.g_activeCn =Tool.ConnectionRation;
 
        }

        public void Clear()
        {
            GlobalVariant.g_bSPPage = m_bSPPage;
            GlobalVariant.g_activeCn =m_cns;
        }
        
        /// <summary>
        /// The incoming transaction is committed and nulled so that reading happens outside it. A
        /// new transaction is then opened for the writes and handed back through ref uncommitted,
        /// so the caller must commit or roll it back. With no template IDs, trans stays null.
        /// </summary>
        private bool DoRead(ref OleDbTransaction trans)
        {
            trans.Commit();
            trans = null;
            //'----------------------------------------------------------
            DataTable dtTab = new DataTable("TAB");
            OleDbDataAdapter adapter = new OleDbDataAdapter("Select ID From 工程向导名称表 order by ID", Tool.ConnectionRation);
	        adapter.Fill(dtTab);
	        if(dtTab.Rows.Count == 0)
	        {
		        return true;
	        }
	        foreach(DataRow dr in dtTab.Rows)
	        {
		        DataTable5Reader reader = new DataTable5Reader((int)dr["ID"]);
		        reader.GetProjectTable5Data();
		        m_templates.Add(reader);
	        }
	        //------------------------------------------------
	        foreach(DataTable5Reader reader in m_templates)
	        {
		        reader.ChangeFeeName();
		        reader.ReOrderData();
	        }
	        //------------------------------------------------

	        trans = Tool.ConnectionRation.BeginTransaction();
	        foreach(DataTable5Reader reader in m_templates)
	        {
		        reader.WriteDataTable(trans);
		        reader.WriteIndexTable(trans);
	        }
	        return true;	

        }

        public bool DoUpdate(ref OleDbTransaction trans)
        {
            return DoRead(ref trans);
        }
	}
}
