namespace VELLAVO.Class
{
    partial class controlbar
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.detectbutton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.newbtn = new System.Windows.Forms.ToolStripButton();
            this.editbtn = new System.Windows.Forms.ToolStripButton();
            this.savebtn = new System.Windows.Forms.ToolStripButton();
            this.SaveAsBtn = new System.Windows.Forms.ToolStripButton();
            this.deletebtn = new System.Windows.Forms.ToolStripButton();
            this.Cancelbtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.refreshbtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.firstbtn = new System.Windows.Forms.ToolStripButton();
            this.previousbtn = new System.Windows.Forms.ToolStripButton();
            this.nextbtn = new System.Windows.Forms.ToolStripButton();
            this.lastbtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.sendbtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.openBtn = new System.Windows.Forms.ToolStripButton();
            this.settingbtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.closebtn = new System.Windows.Forms.ToolStripButton();
            this.searchentryedt1 = new System.Windows.Forms.ToolStripTextBox();
            this.searchentrycbx1 = new System.Windows.Forms.ToolStripComboBox();
            this.searchentrylbl1 = new System.Windows.Forms.ToolStripLabel();
            this.searchentry1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.detectbutton,
            this.toolStripSeparator5,
            this.newbtn,
            this.editbtn,
            this.savebtn,
            this.SaveAsBtn,
            this.deletebtn,
            this.Cancelbtn,
            this.toolStripSeparator1,
            this.refreshbtn,
            this.toolStripSeparator4,
            this.firstbtn,
            this.previousbtn,
            this.nextbtn,
            this.lastbtn,
            this.toolStripSeparator2,
            this.sendbtn,
            this.toolStripSeparator3,
            this.openBtn,
            this.settingbtn,
            this.toolStripSeparator6,
            this.closebtn,
            this.searchentryedt1,
            this.searchentrycbx1,
            this.searchentrylbl1,
            this.searchentry1});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1393, 43);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Tag = "99";
            this.toolStrip1.Text = "toolStrip1";
            this.toolStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStrip1_ItemClicked);
            // 
            // detectbutton
            // 
            this.detectbutton.Image = global::ClassLibrary.Properties.Resources.found;
            this.detectbutton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.detectbutton.Name = "detectbutton";
            this.detectbutton.Size = new System.Drawing.Size(62, 40);
            this.detectbutton.Text = "Detect";
            this.detectbutton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.detectbutton.Visible = false;
            this.detectbutton.Click += new System.EventHandler(this.detectbutton_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 43);
            this.toolStripSeparator5.Visible = false;
            // 
            // newbtn
            // 
            this.newbtn.Image = global::ClassLibrary.Properties.Resources.new_document24;
            this.newbtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.newbtn.Name = "newbtn";
            this.newbtn.Size = new System.Drawing.Size(46, 40);
            this.newbtn.Text = "New";
            this.newbtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.newbtn.Click += new System.EventHandler(this.newbtn_Click);
            // 
            // editbtn
            // 
            this.editbtn.Image = global::ClassLibrary.Properties.Resources.new_document24;
            this.editbtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.editbtn.Name = "editbtn";
            this.editbtn.Size = new System.Drawing.Size(41, 40);
            this.editbtn.Text = "Edit";
            this.editbtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.editbtn.Click += new System.EventHandler(this.editbtn_Click);
            // 
            // savebtn
            // 
            this.savebtn.Image = global::ClassLibrary.Properties.Resources.save24_h;
            this.savebtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.savebtn.Name = "savebtn";
            this.savebtn.Size = new System.Drawing.Size(47, 40);
            this.savebtn.Text = "Save";
            this.savebtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.savebtn.Click += new System.EventHandler(this.savebtn_Click);
            // 
            // SaveAsBtn
            // 
            this.SaveAsBtn.Image = global::ClassLibrary.Properties.Resources.saveas16b;
            this.SaveAsBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SaveAsBtn.Name = "SaveAsBtn";
            this.SaveAsBtn.Size = new System.Drawing.Size(69, 40);
            this.SaveAsBtn.Text = "Save As";
            this.SaveAsBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.SaveAsBtn.Visible = false;
            this.SaveAsBtn.Click += new System.EventHandler(this.SaveAsBtn_Click);
            // 
            // deletebtn
            // 
            this.deletebtn.Image = global::ClassLibrary.Properties.Resources.delete_pro;
            this.deletebtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.deletebtn.Name = "deletebtn";
            this.deletebtn.Size = new System.Drawing.Size(61, 40);
            this.deletebtn.Text = "Delete";
            this.deletebtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.deletebtn.Click += new System.EventHandler(this.deletebtn_Click);
            // 
            // Cancelbtn
            // 
            this.Cancelbtn.Image = global::ClassLibrary.Properties.Resources.cancel;
            this.Cancelbtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Cancelbtn.Name = "Cancelbtn";
            this.Cancelbtn.Size = new System.Drawing.Size(61, 40);
            this.Cancelbtn.Text = "Cancel";
            this.Cancelbtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.Cancelbtn.Click += new System.EventHandler(this.Cancelbtn_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 43);
            // 
            // refreshbtn
            // 
            this.refreshbtn.Image = global::ClassLibrary.Properties.Resources.refresh_doc24;
            this.refreshbtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.refreshbtn.Name = "refreshbtn";
            this.refreshbtn.Size = new System.Drawing.Size(68, 40);
            this.refreshbtn.Text = "Refresh";
            this.refreshbtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.refreshbtn.Click += new System.EventHandler(this.refreshbtn_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 43);
            // 
            // firstbtn
            // 
            this.firstbtn.Image = global::ClassLibrary.Properties.Resources.first_track_blue24_h;
            this.firstbtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.firstbtn.Name = "firstbtn";
            this.firstbtn.Size = new System.Drawing.Size(44, 40);
            this.firstbtn.Text = "First";
            this.firstbtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.firstbtn.Click += new System.EventHandler(this.firstbtn_Click);
            // 
            // previousbtn
            // 
            this.previousbtn.Image = global::ClassLibrary.Properties.Resources.rewind_blue24;
            this.previousbtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.previousbtn.Name = "previousbtn";
            this.previousbtn.Size = new System.Drawing.Size(75, 40);
            this.previousbtn.Text = "Previous";
            this.previousbtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.previousbtn.Click += new System.EventHandler(this.previousbtn_Click);
            // 
            // nextbtn
            // 
            this.nextbtn.Image = global::ClassLibrary.Properties.Resources.fast_forward_blue24;
            this.nextbtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.nextbtn.Name = "nextbtn";
            this.nextbtn.Size = new System.Drawing.Size(48, 40);
            this.nextbtn.Text = "Next";
            this.nextbtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.nextbtn.Click += new System.EventHandler(this.nextbtn_Click);
            // 
            // lastbtn
            // 
            this.lastbtn.Image = global::ClassLibrary.Properties.Resources.last_track_blue24;
            this.lastbtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.lastbtn.Name = "lastbtn";
            this.lastbtn.Size = new System.Drawing.Size(42, 40);
            this.lastbtn.Text = "Last";
            this.lastbtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.lastbtn.Click += new System.EventHandler(this.lastbtn_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 43);
            // 
            // sendbtn
            // 
            this.sendbtn.Image = global::ClassLibrary.Properties.Resources.move_to_folder_32_h;
            this.sendbtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sendbtn.Name = "sendbtn";
            this.sendbtn.Size = new System.Drawing.Size(50, 40);
            this.sendbtn.Text = "Send";
            this.sendbtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sendbtn.Click += new System.EventHandler(this.sendbtn_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 43);
            // 
            // openBtn
            // 
            this.openBtn.Image = global::ClassLibrary.Properties.Resources.open;
            this.openBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.openBtn.Name = "openBtn";
            this.openBtn.Size = new System.Drawing.Size(53, 40);
            this.openBtn.Text = "Open";
            this.openBtn.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.openBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.openBtn.Click += new System.EventHandler(this.openBtn_Click);
            // 
            // settingbtn
            // 
            this.settingbtn.Image = global::ClassLibrary.Properties.Resources.setting;
            this.settingbtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.settingbtn.Name = "settingbtn";
            this.settingbtn.Size = new System.Drawing.Size(66, 40);
            this.settingbtn.Text = "Setting";
            this.settingbtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.settingbtn.Visible = false;
            this.settingbtn.Click += new System.EventHandler(this.settingbtn_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 43);
            // 
            // closebtn
            // 
            this.closebtn.Image = global::ClassLibrary.Properties.Resources.close16b;
            this.closebtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.closebtn.Name = "closebtn";
            this.closebtn.Size = new System.Drawing.Size(53, 40);
            this.closebtn.Text = "Close";
            this.closebtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.closebtn.Click += new System.EventHandler(this.closebtn_Click);
            // 
            // searchentryedt1
            // 
            this.searchentryedt1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.searchentryedt1.Name = "searchentryedt1";
            this.searchentryedt1.Size = new System.Drawing.Size(160, 43);
            this.searchentryedt1.Tag = "99";
            this.searchentryedt1.Visible = false;
            this.searchentryedt1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchentryedt1_KeyDown);
            // 
            // searchentrycbx1
            // 
            this.searchentrycbx1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.searchentrycbx1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.searchentrycbx1.Items.AddRange(new object[] {
            "PLU No.",
            "Name"});
            this.searchentrycbx1.Name = "searchentrycbx1";
            this.searchentrycbx1.Size = new System.Drawing.Size(121, 43);
            this.searchentrycbx1.Tag = "0";
            this.searchentrycbx1.Visible = false;
            // 
            // searchentrylbl1
            // 
            this.searchentrylbl1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.searchentrylbl1.Name = "searchentrylbl1";
            this.searchentrylbl1.Size = new System.Drawing.Size(99, 40);
            this.searchentrylbl1.Text = "Search Entry";
            this.searchentrylbl1.Visible = false;
            // 
            // searchentry1
            // 
            this.searchentry1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.searchentry1.Name = "searchentry1";
            this.searchentry1.Size = new System.Drawing.Size(6, 43);
            this.searchentry1.Visible = false;
            // 
            // controlbar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStrip1);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "controlbar";
            this.Size = new System.Drawing.Size(1393, 45);
            this.Load += new System.EventHandler(this.controlbar_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton newbtn;
        private System.Windows.Forms.ToolStripButton editbtn;
        private System.Windows.Forms.ToolStripButton savebtn;
        private System.Windows.Forms.ToolStripButton deletebtn;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton firstbtn;
        private System.Windows.Forms.ToolStripButton previousbtn;
        private System.Windows.Forms.ToolStripButton nextbtn;
        private System.Windows.Forms.ToolStripButton lastbtn;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton sendbtn;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton closebtn;
        private System.Windows.Forms.ToolStripButton refreshbtn;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton Cancelbtn;
        private System.Windows.Forms.ToolStripButton detectbutton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton openBtn;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripTextBox searchentryedt1;
        private System.Windows.Forms.ToolStripComboBox searchentrycbx1;
        private System.Windows.Forms.ToolStripLabel searchentrylbl1;
        private System.Windows.Forms.ToolStripSeparator searchentry1;
        private System.Windows.Forms.ToolStripButton settingbtn;
        private System.Windows.Forms.ToolStripButton SaveAsBtn;
    }
}
