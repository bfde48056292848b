using System.Windows.Forms;

namespace brareria.ResExt
{
	/// <summary>
	/// Locks forms and controls for users who may not edit the libraries, and gives their buttons
	/// the flat look.
	/// </summary>
	public class ReadOnlyFormAndControls
	{
		/// <summary>
		/// Set by the network library editor once its user has logged in with the right to edit the
		/// system library.
		/// </summary>
		public static bool bCanEditLib = false;

		/// <summary>
		/// Only with the libraries on the server (GlobalVariant.m_bSQLServerVersion) and without that
		/// right; the stand-alone edition edits its own library.
		/// </summary>
		public static bool ReadOnlyUser
		{
			get
			{
				return GlobalVariant.m_bSQLServerVersion && !bCanEditLib;
			}
		}

		/// <summary>
		/// Every text box and grid inside the control becomes read-only.
		/// </summary>
		public static void ReadOnlyControl(Control ctl)
		{
			foreach(Control c in ctl.Controls)
			{
				if(c is TextBoxBase)
				{
					((TextBoxBase)c).ReadOnly = true;
				}
				else if(c is DataGrid)
				{
					((DataGrid)c).ReadOnly = true;
				}
				ReadOnlyControl(c);
			}
		}

		public static void ReadOnlyForm(Form frm)
		{
			ReadOnlyControl(frm);
		}

		/// <summary>
		/// Every button inside the control gets FlatStyle.Flat.
		/// </summary>
		public static void SetFlatButton_Control(Control ctl)
		{
			foreach(Control c in ctl.Controls)
			{
				if(c is Button)
				{
					((Button)c).FlatStyle = FlatStyle.Flat;
				}
				SetFlatButton_Control(c);
			}
		}

		public static void SetFlatButton_Form(Form frm)
		{
			SetFlatButton_Control(frm);
		}
	}
}
