namespace EmailAndParser.Main
{
	partial class LeftPanel
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem configuracionToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem borrarToolStripMenuItem;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolStripMenuItem subirToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem bajarToolStripMenuItem;
		private System.Windows.Forms.Panel toolStripPanel;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.Panel mainPanel;
		private System.Windows.Forms.Panel listPanel;
		private System.Windows.Forms.Button lbl_ApplicationLicenseStatus;
		private System.Windows.Forms.Button AddActionButton;
		private System.Windows.Forms.Button AddEmailSourceButton;
		private System.Windows.Forms.Button AddEmailParserButton;
		private System.Windows.Forms.ListView lst_EmailAndParsers;
		private System.Windows.Forms.ToolStripMenuItem activarElementoToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem desactivarElementoToolStripMenuItem;
		private System.Windows.Forms.ToolStripLabel toolStripLabel1;
		private System.Windows.Forms.ToolStripLabel toolStripLabel2;
		private System.Windows.Forms.ToolStripButton configuracionToolStripButton;
		private System.Windows.Forms.ToolStripButton borrarToolStripButton;
		private System.Windows.Forms.ToolStripButton moveDownActionButton;
		private System.Windows.Forms.ToolStripButton moveUpActionButton;
		private System.Windows.Forms.ToolStripButton desactivarElementoToolStripButton;
		private System.Windows.Forms.ToolStripButton activarElementoToolStripButton;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.PictureBox animation;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LeftPanel));
			System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("Fuentes de email", System.Windows.Forms.HorizontalAlignment.Left);
			System.Windows.Forms.ListViewGroup listViewGroup2 = new System.Windows.Forms.ListViewGroup("Parsers", System.Windows.Forms.HorizontalAlignment.Left);
			System.Windows.Forms.ListViewGroup listViewGroup3 = new System.Windows.Forms.ListViewGroup("Acciones", System.Windows.Forms.HorizontalAlignment.Left);
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.configuracionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.borrarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.subirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.bajarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.activarElementoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.desactivarElementoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripPanel = new System.Windows.Forms.Panel();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.configuracionToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.borrarToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.moveDownActionButton = new System.Windows.Forms.ToolStripButton();
			this.moveUpActionButton = new System.Windows.Forms.ToolStripButton();
			this.desactivarElementoToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.activarElementoToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.mainPanel = new System.Windows.Forms.Panel();
			this.listPanel = new System.Windows.Forms.Panel();
			this.lbl_ApplicationLicenseStatus = new System.Windows.Forms.Button();
			this.AddActionButton = new System.Windows.Forms.Button();
			this.AddEmailSourceButton = new System.Windows.Forms.Button();
			this.AddEmailParserButton = new System.Windows.Forms.Button();
			this.lst_EmailAndParsers = new System.Windows.Forms.ListView();
			this.panel3 = new System.Windows.Forms.Panel();
			this.animation = new System.Windows.Forms.PictureBox();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
			this.contextMenuStrip1.SuspendLayout();
			this.toolStripPanel.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.mainPanel.SuspendLayout();
			this.listPanel.SuspendLayout();
			this.panel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.animation)).BeginInit();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "mailtree");
			this.imageList1.Images.SetKeyName(1, "mailtree_disabled");
			this.imageList1.Images.SetKeyName(2, "filter");
			this.imageList1.Images.SetKeyName(3, "filter_disabled");
			this.imageList1.Images.SetKeyName(4, "cog");
			this.imageList1.Images.SetKeyName(5, "cog_disabled");
			this.imageList1.Images.SetKeyName(6, "send_email");
			this.imageList1.Images.SetKeyName(7, "send_email_disabled");
			this.imageList1.Images.SetKeyName(8, "database_save");
			this.imageList1.Images.SetKeyName(9, "database_save_disabled");
			this.imageList1.Images.SetKeyName(10, "ActionRunExternalProgram");
			this.imageList1.Images.SetKeyName(11, "ActionRunExternalProgram_disabled");
			this.imageList1.Images.SetKeyName(12, "microsoft_excel");
			this.imageList1.Images.SetKeyName(13, "microsoft_excel_disabled");
			this.imageList1.Images.SetKeyName(14, "action");
			this.imageList1.Images.SetKeyName(15, "action_disabled");
			this.imageList1.Images.SetKeyName(16, "microsoft_txt");
			this.imageList1.Images.SetKeyName(17, "microsoft_txt_disabled");
			this.imageList1.Images.SetKeyName(18, "black_mail");
			this.imageList1.Images.SetKeyName(19, "black_mail_disabled");
			this.imageList1.Images.SetKeyName(20, "email");
			this.imageList1.Images.SetKeyName(21, "email_disabled");
			this.imageList1.Images.SetKeyName(22, "filesave");
			this.imageList1.Images.SetKeyName(23, "filesave_disabled");
			this.imageList1.Images.SetKeyName(24, "eml_file");
			this.imageList1.Images.SetKeyName(25, "eml_file_disabled");
			this.imageList1.Images.SetKeyName(26, "bifurcator");
			this.imageList1.Images.SetKeyName(27, "bifurcator_disabled");
			this.imageList1.Images.SetKeyName(28, "iterator");
			this.imageList1.Images.SetKeyName(29, "iterator_disabled");
			this.imageList1.Images.SetKeyName(30, "ActionRunShellCommand");
			this.imageList1.Images.SetKeyName(31, "ActionRunShellCommand_disabled");
			this.imageList1.Images.SetKeyName(32, "ActionScript");
			this.imageList1.Images.SetKeyName(33, "ActionScript_disabled");
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.configuracionToolStripMenuItem,
			this.borrarToolStripMenuItem,
			this.subirToolStripMenuItem,
			this.bajarToolStripMenuItem,
			this.activarElementoToolStripMenuItem,
			this.desactivarElementoToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(139, 136);
			this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
			// 
			// configuracionToolStripMenuItem
			// 
			this.configuracionToolStripMenuItem.Image = global::EmailAndParser.Properties.Resources.gear_yellow;
			this.configuracionToolStripMenuItem.Name = "configuracionToolStripMenuItem";
			this.configuracionToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
			this.configuracionToolStripMenuItem.Text = "Configuracion";
			this.configuracionToolStripMenuItem.Click += new System.EventHandler(this.configuration_item_clicked);
			// 
			// borrarToolStripMenuItem
			// 
			this.borrarToolStripMenuItem.Image = global::EmailAndParser.Properties.Resources.borrar;
			this.borrarToolStripMenuItem.Name = "borrarToolStripMenuItem";
			this.borrarToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
			this.borrarToolStripMenuItem.Text = "Borrar";
			this.borrarToolStripMenuItem.Click += new System.EventHandler(this.borrarToolStripMenuItem_Click);
			// 
			// subirToolStripMenuItem
			// 
			this.subirToolStripMenuItem.Image = global::EmailAndParser.Properties.Resources.arrow_up_green_16;
			this.subirToolStripMenuItem.Name = "subirToolStripMenuItem";
			this.subirToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
			this.subirToolStripMenuItem.Text = "Subir accion";
			this.subirToolStripMenuItem.Click += new System.EventHandler(this.moveUpActionButton_Click);
			// 
			// bajarToolStripMenuItem
			// 
			this.bajarToolStripMenuItem.Image = global::EmailAndParser.Properties.Resources.arrow_down_green_16;
			this.bajarToolStripMenuItem.Name = "bajarToolStripMenuItem";
			this.bajarToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
			this.bajarToolStripMenuItem.Text = "Bajar accion";
			this.bajarToolStripMenuItem.Click += new System.EventHandler(this.moveDownActionButton_Click);
			// 
			// activarElementoToolStripMenuItem
			// 
			this.activarElementoToolStripMenuItem.Image = global::EmailAndParser.Properties.Resources.plug_connect;
			this.activarElementoToolStripMenuItem.Name = "activarElementoToolStripMenuItem";
			this.activarElementoToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
			this.activarElementoToolStripMenuItem.Text = "Habilitar";
			this.activarElementoToolStripMenuItem.Click += new System.EventHandler(this.activarElementoToolStripMenuItem_Click);
			// 
			// desactivarElementoToolStripMenuItem
			// 
			this.desactivarElementoToolStripMenuItem.Image = global::EmailAndParser.Properties.Resources.plug_disconnect;
			this.desactivarElementoToolStripMenuItem.Name = "desactivarElementoToolStripMenuItem";
			this.desactivarElementoToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
			this.desactivarElementoToolStripMenuItem.Text = "Deshabilitar";
			this.desactivarElementoToolStripMenuItem.Click += new System.EventHandler(this.desactivarElementoToolStripMenuItem_Click);
			// 
			// toolStripPanel
			// 
			this.toolStripPanel.AutoSize = true;
			this.toolStripPanel.Controls.Add(this.toolStrip1);
			this.toolStripPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.toolStripPanel.Location = new System.Drawing.Point(0, 0);
			this.toolStripPanel.Name = "toolStripPanel";
			this.toolStripPanel.Size = new System.Drawing.Size(350, 25);
			this.toolStripPanel.TabIndex = 43;
			// 
			// toolStrip1
			// 
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.configuracionToolStripButton,
			this.borrarToolStripButton,
			this.moveDownActionButton,
			this.moveUpActionButton,
			this.desactivarElementoToolStripButton,
			this.activarElementoToolStripButton});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(350, 25);
			this.toolStrip1.TabIndex = 0;
			// 
			// configuracionToolStripButton
			// 
			this.configuracionToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.configuracionToolStripButton.Enabled = false;
			this.configuracionToolStripButton.Image = global::EmailAndParser.Properties.Resources.gear_yellow;
			this.configuracionToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.configuracionToolStripButton.Name = "configuracionToolStripButton";
			this.configuracionToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.configuracionToolStripButton.Text = "Configuracion";
			this.configuracionToolStripButton.Click += new System.EventHandler(this.configuration_item_clicked);
			// 
			// borrarToolStripButton
			// 
			this.borrarToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.borrarToolStripButton.Enabled = false;
			this.borrarToolStripButton.Image = global::EmailAndParser.Properties.Resources.borrar;
			this.borrarToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.borrarToolStripButton.Name = "borrarToolStripButton";
			this.borrarToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.borrarToolStripButton.Text = "Borrar";
			this.borrarToolStripButton.Click += new System.EventHandler(this.borrarToolStripMenuItem_Click);
			// 
			// moveDownActionButton
			// 
			this.moveDownActionButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.moveDownActionButton.Enabled = false;
			this.moveDownActionButton.Image = global::EmailAndParser.Properties.Resources.arrow_down_green_16;
			this.moveDownActionButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.moveDownActionButton.Name = "moveDownActionButton";
			this.moveDownActionButton.Size = new System.Drawing.Size(23, 22);
			this.moveDownActionButton.Text = "Bajar";
			this.moveDownActionButton.Click += new System.EventHandler(this.moveDownActionButton_Click);
			// 
			// moveUpActionButton
			// 
			this.moveUpActionButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.moveUpActionButton.Enabled = false;
			this.moveUpActionButton.Image = global::EmailAndParser.Properties.Resources.arrow_up_green_16;
			this.moveUpActionButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.moveUpActionButton.Name = "moveUpActionButton";
			this.moveUpActionButton.Size = new System.Drawing.Size(23, 22);
			this.moveUpActionButton.Text = "Subir";
			this.moveUpActionButton.Click += new System.EventHandler(this.moveUpActionButton_Click);
			// 
			// desactivarElementoToolStripButton
			// 
			this.desactivarElementoToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.desactivarElementoToolStripButton.Enabled = false;
			this.desactivarElementoToolStripButton.Image = global::EmailAndParser.Properties.Resources.plug_disconnect;
			this.desactivarElementoToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.desactivarElementoToolStripButton.Name = "desactivarElementoToolStripButton";
			this.desactivarElementoToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.desactivarElementoToolStripButton.Text = "Bajar";
			this.desactivarElementoToolStripButton.Click += new System.EventHandler(this.desactivarElementoToolStripMenuItem_Click);
			// 
			// activarElementoToolStripButton
			// 
			this.activarElementoToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.activarElementoToolStripButton.Enabled = false;
			this.activarElementoToolStripButton.Image = global::EmailAndParser.Properties.Resources.plug_connect;
			this.activarElementoToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.activarElementoToolStripButton.Name = "activarElementoToolStripButton";
			this.activarElementoToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.activarElementoToolStripButton.Text = "Bajar";
			this.activarElementoToolStripButton.Click += new System.EventHandler(this.activarElementoToolStripMenuItem_Click);
			// 
			// mainPanel
			// 
			this.mainPanel.Controls.Add(this.listPanel);
			this.mainPanel.Controls.Add(this.panel3);
			this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainPanel.Location = new System.Drawing.Point(0, 25);
			this.mainPanel.Name = "mainPanel";
			this.mainPanel.Size = new System.Drawing.Size(350, 392);
			this.mainPanel.TabIndex = 44;
			// 
			// listPanel
			// 
			this.listPanel.Controls.Add(this.AddActionButton);
			this.listPanel.Controls.Add(this.AddEmailSourceButton);
			this.listPanel.Controls.Add(this.AddEmailParserButton);
			this.listPanel.Controls.Add(this.lst_EmailAndParsers);
			this.listPanel.Controls.Add(this.lbl_ApplicationLicenseStatus);
			this.listPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listPanel.Location = new System.Drawing.Point(122, 0);
			this.listPanel.Name = "listPanel";
			this.listPanel.Size = new System.Drawing.Size(228, 392);
			this.listPanel.TabIndex = 44;
			// 
			// lbl_ApplicationLicenseStatus
			// 
			this.lbl_ApplicationLicenseStatus.BackColor = System.Drawing.SystemColors.Window;
			this.lbl_ApplicationLicenseStatus.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lbl_ApplicationLicenseStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lbl_ApplicationLicenseStatus.FlatAppearance.BorderSize = 0;
			this.lbl_ApplicationLicenseStatus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lbl_ApplicationLicenseStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
			this.lbl_ApplicationLicenseStatus.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.lbl_ApplicationLicenseStatus.Image = global::EmailAndParser.Properties.Resources.secure;
			this.lbl_ApplicationLicenseStatus.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lbl_ApplicationLicenseStatus.Location = new System.Drawing.Point(0, 346);
			this.lbl_ApplicationLicenseStatus.Name = "lbl_ApplicationLicenseStatus";
			this.lbl_ApplicationLicenseStatus.Size = new System.Drawing.Size(228, 46);
			this.lbl_ApplicationLicenseStatus.TabIndex = 84;
			this.lbl_ApplicationLicenseStatus.Text = "Estado licencia";
			this.lbl_ApplicationLicenseStatus.UseVisualStyleBackColor = false;
			this.lbl_ApplicationLicenseStatus.Visible = false;
			this.lbl_ApplicationLicenseStatus.Click += new System.EventHandler(this.lbl_ApplicationLicenseStatus_Click);
			// 
			// AddActionButton
			// 
			this.AddActionButton.BackColor = System.Drawing.SystemColors.Window;
			this.AddActionButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.AddActionButton.FlatAppearance.BorderSize = 0;
			this.AddActionButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.AddActionButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.AddActionButton.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.AddActionButton.Image = global::EmailAndParser.Properties.Resources.add_grayed;
			this.AddActionButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.AddActionButton.Location = new System.Drawing.Point(70, 205);
			this.AddActionButton.Name = "AddActionButton";
			this.AddActionButton.Size = new System.Drawing.Size(137, 20);
			this.AddActionButton.TabIndex = 83;
			this.AddActionButton.Text = "Crear Nueva Accion...";
			this.AddActionButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.AddActionButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.AddActionButton.UseVisualStyleBackColor = false;
			this.AddActionButton.Visible = false;
			this.AddActionButton.Click += new System.EventHandler(this.AddActionButton_Click);
			// 
			// AddEmailSourceButton
			// 
			this.AddEmailSourceButton.BackColor = System.Drawing.SystemColors.Window;
			this.AddEmailSourceButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.AddEmailSourceButton.FlatAppearance.BorderSize = 0;
			this.AddEmailSourceButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.AddEmailSourceButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.AddEmailSourceButton.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.AddEmailSourceButton.Image = global::EmailAndParser.Properties.Resources.add_grayed;
			this.AddEmailSourceButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.AddEmailSourceButton.Location = new System.Drawing.Point(70, 73);
			this.AddEmailSourceButton.Name = "AddEmailSourceButton";
			this.AddEmailSourceButton.Size = new System.Drawing.Size(137, 20);
			this.AddEmailSourceButton.TabIndex = 81;
			this.AddEmailSourceButton.Text = "Crear Nueva Fuente de email...";
			this.AddEmailSourceButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.AddEmailSourceButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.AddEmailSourceButton.UseVisualStyleBackColor = false;
			this.AddEmailSourceButton.Visible = false;
			this.AddEmailSourceButton.Click += new System.EventHandler(this.AddEmailSource_Click);
			// 
			// AddEmailParserButton
			// 
			this.AddEmailParserButton.BackColor = System.Drawing.SystemColors.Window;
			this.AddEmailParserButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.AddEmailParserButton.FlatAppearance.BorderSize = 0;
			this.AddEmailParserButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.AddEmailParserButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.AddEmailParserButton.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.AddEmailParserButton.Image = global::EmailAndParser.Properties.Resources.add_grayed;
			this.AddEmailParserButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.AddEmailParserButton.Location = new System.Drawing.Point(70, 138);
			this.AddEmailParserButton.Name = "AddEmailParserButton";
			this.AddEmailParserButton.Size = new System.Drawing.Size(137, 20);
			this.AddEmailParserButton.TabIndex = 82;
			this.AddEmailParserButton.Text = "Crear Nuevo Parser ...";
			this.AddEmailParserButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.AddEmailParserButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.AddEmailParserButton.UseVisualStyleBackColor = false;
			this.AddEmailParserButton.Visible = false;
			this.AddEmailParserButton.Click += new System.EventHandler(this.AddEmailParserButton_Click);
			// 
			// lst_EmailAndParsers
			// 
			this.lst_EmailAndParsers.Activation = System.Windows.Forms.ItemActivation.OneClick;
			this.lst_EmailAndParsers.AutoArrange = false;
			this.lst_EmailAndParsers.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lst_EmailAndParsers.ContextMenuStrip = this.contextMenuStrip1;
			this.lst_EmailAndParsers.Dock = System.Windows.Forms.DockStyle.Fill;
			listViewGroup1.Header = "Fuentes de email";
			listViewGroup1.Name = Glo.email_sources.group;
			listViewGroup2.Header = "Parsers";
			listViewGroup2.Name = Glo.email_parsers.group;
			listViewGroup3.Header = "Acciones";
			listViewGroup3.Name = Glo.actions.group;
			this.lst_EmailAndParsers.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
			listViewGroup1,
			listViewGroup2,
			listViewGroup3});
			this.lst_EmailAndParsers.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lst_EmailAndParsers.LabelWrap = false;
			this.lst_EmailAndParsers.LargeImageList = this.imageList1;
			this.lst_EmailAndParsers.Location = new System.Drawing.Point(0, 0);
			this.lst_EmailAndParsers.Name = "lst_EmailAndParsers";
			this.lst_EmailAndParsers.Scrollable = false;
			this.lst_EmailAndParsers.Size = new System.Drawing.Size(228, 346);
			this.lst_EmailAndParsers.SmallImageList = this.imageList1;
			this.lst_EmailAndParsers.TabIndex = 80;
			this.lst_EmailAndParsers.TileSize = new System.Drawing.Size(250, 20);
			this.lst_EmailAndParsers.UseCompatibleStateImageBehavior = false;
			this.lst_EmailAndParsers.View = System.Windows.Forms.View.Tile;
			this.lst_EmailAndParsers.SelectedIndexChanged += new System.EventHandler(this.lst_EmailAndParsers_SelectedIndexChanged);
			this.lst_EmailAndParsers.DoubleClick += new System.EventHandler(this.configuration_item_clicked);
			this.lst_EmailAndParsers.Enter += new System.EventHandler(this.lst_EmailAndParsers_Enter);
			this.lst_EmailAndParsers.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lst_EmailAndParsers_KeyDown);
			this.lst_EmailAndParsers.Leave += new System.EventHandler(this.lst_EmailAndParsers_Leave);
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.SystemColors.Window;
			this.panel3.Controls.Add(this.animation);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel3.Location = new System.Drawing.Point(0, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(122, 392);
			this.panel3.TabIndex = 43;
			this.panel3.Paint += new System.Windows.Forms.PaintEventHandler(this.panel3_Paint);
			// 
			// animation
			// 
			this.animation.BackColor = System.Drawing.SystemColors.Window;
			this.animation.Image = global::EmailAndParser.Properties.Resources.anim;
			this.animation.Location = new System.Drawing.Point(45, 63);
			this.animation.Name = "animation";
			this.animation.Size = new System.Drawing.Size(20, 20);
			this.animation.TabIndex = 74;
			this.animation.TabStop = false;
			this.animation.Visible = false;
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Size = new System.Drawing.Size(86, 22);
			this.toolStripLabel1.Text = "toolStripLabel1";
			// 
			// toolStripLabel2
			// 
			this.toolStripLabel2.Name = "toolStripLabel2";
			this.toolStripLabel2.Size = new System.Drawing.Size(86, 22);
			this.toolStripLabel2.Text = "toolStripLabel2";
			// 
			// LeftPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mainPanel);
			this.Controls.Add(this.toolStripPanel);
			this.Name = "LeftPanel";
			this.Size = new System.Drawing.Size(350, 417);
			this.contextMenuStrip1.ResumeLayout(false);
			this.toolStripPanel.ResumeLayout(false);
			this.toolStripPanel.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.mainPanel.ResumeLayout(false);
			this.listPanel.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.animation)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
