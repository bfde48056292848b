/*
 * Command resources (embedded XML, e.g. brareria.CommandInfo.xml, brareria.EmptyFileCommand.xml,
 * brareria.CFGCommand.xml). Element and attribute names are case-sensitive.
 *
 *   <commandInfo>
 *     <commands>
 *       <command id="文件" text="文件(&amp;F)"/>
 *       <command id="文件.新建" text="新建(&amp;N)..." image="0" shortcut="CtrlN" hint="新建概预算工程文件"/>
 *       <command id="文件.保存" text="保存(&amp;S)" image="2" shortcut="CtrlS" hint="保存当前工程"/>
 *       ...
 *     </commands>
 *     <mainMenu>
 *       <menuItem command="文件">
 *         <menuItem command="文件.新建"/>
 *         <seperator/>
 *         <menuItem command="文件.保存"/>
 *       </menuItem>
 *     </mainMenu>
 *     <toolBar>
 *       <button command="文件.新建" description="新建"/>
 *       <seperator/>
 *     </toolBar>
 *   </commandInfo>
 *
 * Command.Load reads every <command> element of the resource it is given (the root element's name
 * is free):
 *   id        the command ID. Methods tagged [Command.ExecuteHandler("id")] and
 *             [Command.UpdateHandler("id")] are bound to it by RegisterHandlers.
 *   text      menu text, '&' before the access key (optional; default: the ID after its last '.').
 *   image     index of the menu and toolbar image in the ImageList given to Load (optional).
 *   shortcut  a System.Windows.Forms.Shortcut name, e.g. CtrlS, F5, ShiftF2 (optional).
 *   hint      text shown in the status bar while the menu item is highlighted, and the toolbar
 *             button's tooltip (optional).
 * Every ID named by a <menuItem command="..."> or <button command="..."> of any menu resource must
 * be declared by a <command> in the resource given to Load: GetCommandFromID returns null for an
 * undeclared ID. A resource used only as a menu (EmptyFileCommand.xml, CFGCommand.xml) needs only
 * its <mainMenu>. The main window reads <mainMenu> (nested menuItem elements make sub-menus,
 * separators are empty <seperator/> elements, spelled so) and <toolBar> itself; a menu item whose
 * command has sub-items opens them, the others execute their command.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace brareria.GARLETORCommonBFrm
{
	/// <summary>
	/// A command of the menus and toolbar, or (the object Load returns) the set of all commands.
	/// Menu items and toolbar buttons execute their command; the command first asks its update
	/// handler whether it is enabled, then hands the request through the set's Filter event (whose
	/// handler calls CommandEventArgs.Route) to the handler bound by RegisterHandlers. Menu items and
	/// buttons follow the command's Enabled and Selected.
	/// </summary>
	public class Command
	{
		/// <summary>
		/// Tags a method void (Command, CommandEventArgs) that carries out the command with this ID.
		/// </summary>
		[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
		public class ExecuteHandlerAttribute : Attribute
		{
			private string m_strID;

			public ExecuteHandlerAttribute(string id)
			{
				m_strID = id;
			}

			public string ID
			{
				get { return m_strID; }
			}
		}

		/// <summary>
		/// Tags a method void (Command, CommandEventArgs) that sets Enabled/Selected of the command
		/// with this ID from the program's state.
		/// </summary>
		[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
		public class UpdateHandlerAttribute : Attribute
		{
			private string m_strID;

			public UpdateHandlerAttribute(string id)
			{
				m_strID = id;
			}

			public string ID
			{
				get { return m_strID; }
			}
		}

		private readonly Command m_root;		// 命令集（Load 返回的对象）
		private readonly Hashtable m_commands;	// 命令集中的命令：ID → Command（只在命令集上）
		private readonly ImageList m_images;	// Load 得到的图像表
		private readonly string m_strID;
		private readonly string m_strText;
		private readonly string m_strHint;
		private readonly int m_nImageIndex;
		private readonly Shortcut m_shortcut;
		private bool m_bEnabled = true;
		private bool m_bSelected = false;
		private CommandEventHandler m_executeHandler;
		private CommandEventHandler m_updateHandler;

		/// <summary>
		/// Raised on the set for every execute and update request of its commands, before the
		/// request reaches a handler. The handler passes it on with e.Route(); without a Filter
		/// handler requests are routed directly.
		/// </summary>
		public event CommandEventHandler Filter;

		/// <summary>Enabled or Selected changed: bound menu items and buttons follow.</summary>
		internal event EventHandler Changed;

		private Command(ImageList images)
		{
			m_root = this;
			m_commands = new Hashtable();
			m_images = images;
			m_strID = "";
			m_strText = "";
			m_nImageIndex = -1;
		}

		private Command(Command root, string id, string text, int imageIndex, Shortcut shortcut, string hint)
		{
			m_root = root;
			m_images = root.m_images;
			m_strID = id;
			m_strText = text;
			m_nImageIndex = imageIndex;
			m_shortcut = shortcut;
			m_strHint = hint;
		}

		/// <summary>
		/// Reads the commands of an embedded XML resource (format at the top of this file).
		/// </summary>
		public static Command Load(Assembly assembly, string name, ImageList images)
		{
			Stream stream = assembly.GetManifestResourceStream(name);
			if (stream == null)
				throw new ArgumentException("资源不存在: " + name);

			Command root = new Command(images);
			XmlTextReader reader = new XmlTextReader(stream);
			try
			{
				while (reader.Read())
				{
					if (reader.NodeType != XmlNodeType.Element || reader.Name != "command")
						continue;

					string id = reader.GetAttribute("id");
					string text = reader.GetAttribute("text");
					if (text == null)
						text = id.Substring(id.LastIndexOf('.') + 1);
					string image = reader.GetAttribute("image");
					string shortcut = reader.GetAttribute("shortcut");
					root.m_commands[id] = new Command(root, id, text,
						image == null ? -1 : int.Parse(image),
						shortcut == null ? Shortcut.None : (Shortcut)Enum.Parse(typeof(Shortcut), shortcut),
						reader.GetAttribute("hint"));
				}
			}
			finally
			{
				reader.Close();
			}
			return root;
		}

		/// <summary>
		/// Binds the methods of target tagged [Command.ExecuteHandler(id)] and
		/// [Command.UpdateHandler(id)] to the commands with those IDs. Tags of IDs the set does not
		/// hold are passed over.
		/// </summary>
		public void RegisterHandlers(object target)
		{
			MethodInfo[] methods = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			foreach (MethodInfo method in methods)
			{
				foreach (ExecuteHandlerAttribute attr in method.GetCustomAttributes(typeof(ExecuteHandlerAttribute), false))
				{
					Command command = GetCommandFromID(attr.ID);
					if (command != null)
						command.m_executeHandler += (CommandEventHandler)Delegate.CreateDelegate(typeof(CommandEventHandler), target, method);
				}
				foreach (UpdateHandlerAttribute attr in method.GetCustomAttributes(typeof(UpdateHandlerAttribute), false))
				{
					Command command = GetCommandFromID(attr.ID);
					if (command != null)
						command.m_updateHandler += (CommandEventHandler)Delegate.CreateDelegate(typeof(CommandEventHandler), target, method);
				}
			}
		}

		/// <summary>
		/// The command with this ID in the set, or null.
		/// </summary>
		public Command GetCommandFromID(string id)
		{
			if (id == null)
				return null;
			return (Command)m_root.m_commands[id];
		}

		public string ID
		{
			get { return m_strID; }
		}

		/// <summary>菜单文字</summary>
		public string Text
		{
			get { return m_strText; }
		}

		/// <summary>状态栏提示文字</summary>
		public string Hint
		{
			get { return m_strHint; }
		}

		public Shortcut Shortcut
		{
			get { return m_shortcut; }
		}

		/// <summary>图像在 ImageList 中的序号，-1 为没有图像</summary>
		public int ImageIndex
		{
			get { return m_nImageIndex; }
		}

		/// <summary>Load 得到的图像表</summary>
		public ImageList ImageList
		{
			get { return m_images; }
		}

		public Image Image
		{
			get
			{
				if (m_images == null || m_nImageIndex < 0 || m_nImageIndex >= m_images.Images.Count)
					return null;
				return m_images.Images[m_nImageIndex];
			}
		}

		public bool Enabled
		{
			get { return m_bEnabled; }
			set
			{
				if (m_bEnabled != value)
				{
					m_bEnabled = value;
					OnChanged();
				}
			}
		}

		/// <summary>选中（菜单项打勾，工具栏按钮按下）</summary>
		public bool Selected
		{
			get { return m_bSelected; }
			set
			{
				if (m_bSelected != value)
				{
					m_bSelected = value;
					OnChanged();
				}
			}
		}

		private void OnChanged()
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}

		/// <summary>
		/// Asks the update handler for the current state, then, if the command is enabled, runs its
		/// execute handler.
		/// </summary>
		public void Execute()
		{
			Update();
			if (m_bEnabled)
				Dispatch(new CommandEventArgs(this, true));
		}

		/// <summary>
		/// Runs the update handler, which sets Enabled and Selected from the program's state.
		/// </summary>
		public void Update()
		{
			Dispatch(new CommandEventArgs(this, false));
		}

		private void Dispatch(CommandEventArgs e)
		{
			CommandEventHandler filter = m_root.Filter;
			if (filter != null)
				filter(this, e);
			else
				e.Route();
		}

		/// <summary>The handler the request goes to.</summary>
		internal void Route(CommandEventArgs e)
		{
			CommandEventHandler handler = e.IsExecute ? m_executeHandler : m_updateHandler;
			if (handler != null)
				handler(this, e);
		}
	}
}
