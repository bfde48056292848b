/*
 * Defines three immutable EventArgs carriers that pass a TREEITEMDATA tree item between
 * components. One adds a ViewEnum, one adds a DataSet of read table data, and one adds a continue
 * flag. Each value is set only through a constructor and exposed through a get-only property.
 */
using System;
using System.Data;
using NorvaNia;


namespace brareria
{
    /// <summary>
    /// 表查询事件类
    /// </summary>
    public class QuameDexRequestEventArgs : EventArgs
    {
        /// <summary>
        /// Chains to the two-argument constructor with ViewEnum.View_Unknown for callers that have
        /// no view to name.
        /// </summary>
        public QuameDexRequestEventArgs(TREEITEMDATA request)
            :this(request,ViewEnum.View_Unknown)
        {

        }

        public QuameDexRequestEventArgs(TREEITEMDATA request, ViewEnum eViewEnum)
        {
            this.request = request;
            m_ViewEnum = eViewEnum;
        }

        public TREEITEMDATA Request
        {
            get
            {
                return request;
            }
        }

        public ViewEnum ViewEnum
        {
            get
            {
                return m_ViewEnum;
            }
        }

        private TREEITEMDATA request;

        private ViewEnum m_ViewEnum;
    }


    /// <summary>
    /// 表数据查询返回类
    /// </summary>
    public class QuameDexTableDataReadArgs : EventArgs
    {
        /// <summary>
        /// The tree item and the DataSet are stored as given, with no null checks.
        /// </summary>
        public QuameDexTableDataReadArgs(TREEITEMDATA table,DataSet dsData)
        {
            this.table = table;
            this.dsData = dsData;
        }
        
        public TREEITEMDATA Table
        {
            get
            {
                return table;
            }
        }
        
        public DataSet DsData
        {
            get
            {
                return dsData;
            }
        }
        
        private TREEITEMDATA table;

        private DataSet dsData;
    }


    /// <summary>
    /// 表单元格响应类
    /// </summary>
    public class QuameDexTableEventArgs : EventArgs
    {
        /// <summary>
        /// The flag is reported back through IsContinued.
        /// </summary>
        public QuameDexTableEventArgs(TREEITEMDATA request,bool bContinue)
        {
            this.request = request;

            this.bContinue = bContinue;
        }

        public TREEITEMDATA Request
        {
            get
            {
                return request;
            }
        }

        public bool IsContinued
        {
            get
            {
                return bContinue;
            }
        }

        private TREEITEMDATA request;

        private bool bContinue = false;
    }
}
