/*
 * A user control that wraps one tool strip of record buttons (new, edit, save, cancel, delete,
 * refresh, first/previous/next/last, send, open, close, plus optional detect, setting, save-as and
 * a search box) and turns each click into a public event for the hosting form. Most click handlers
 * raise their event only when it has a subscriber. New, Edit and Cancel also switch the bar
 * between a browse state and an edit state by toggling Enabled on the buttons and on an attached
 * grid control. The Save click does not leave the edit state itself; the host ends it by calling
 * SaveOk, or the user presses Cancel. The Visible properties only show or hide items, while the
 * mode methods only change Enabled, so the two settings never interfere.
 */
using System;
using System.Windows.Forms;
using VELLAVO.Class;


namespace VELLAVO.Class
{
    public partial class controlbar : UserControl
    {
        /// <summary>
        /// True only after a New click that has an OnAppend subscriber, or after SetEditStatus.
        /// Edit, Cancel, Refresh, Delete, navigation, Send, Open and SaveOk clear it. Save, Close,
        /// Detect, Setting and SaveAs leave it unchanged.
        /// </summary>
        private Boolean isappend = false;

        /// <summary>
        /// When an event has no subscriber, its button click does nothing at all. For OnAppend,
        /// OnEdit and OnCancel this includes the button state change, so a host that wants mode
        /// switching must attach those handlers.
        /// </summary>
        public event System.EventHandler OnRefresh;
        public event System.EventHandler OnAppend;
        public event System.EventHandler OnEdit;
        public event System.EventHandler OnSave;
        public event System.EventHandler OnCancel;
        public event System.EventHandler OnDelete;
        public event System.EventHandler OnFirst;
        public event System.EventHandler OnPrevious;
        public event System.EventHandler OnNext;
        public event System.EventHandler OnLast;
        public event System.EventHandler OnSend;
        public event System.EventHandler OnClose;
        public event System.EventHandler OnDetect;
        public event System.EventHandler OnOpen;
        public event System.EventHandler OnSetting;
        public event KeyEventHandler OnMyKeyDown;
        public event System.EventHandler OnSaveAs;
        /// <summary>
        /// The grid is disabled while the bar is in the edit state and re-enabled on Cancel, SaveOk
        /// and Load. It may stay null, and every use checks for null first.
        /// </summary>
        gridcontrol fgridcontrl = null;
        /// <summary>
        /// Write-only. Set it before the control loads so controlbar_Load can re-enable the grid.
        /// </summary>
        public gridcontrol GridControl
        {
            set { fgridcontrl = value; }
        }


        /// <summary>
        /// Returns -1 when nothing is selected. Otherwise it returns the index in the order the
        /// combo items were added in InitializeComponent, so 0 is the first entry.
        /// </summary>
        public int SearchenFieldValue
        {
            get { return this.searchentrycbx1.SelectedIndex; }
        }

        public string SearchenTextBoxValue
        {
            get { return this.searchentryedt1.Text; }
        }

        public bool VisibleSaveAs
        {
            get { return this.SaveAsBtn.Visible; }
            set { this.SaveAsBtn.Visible = value; }
        }

        /// <summary>
        /// The setter shows or hides the label, combo, text box and separator together. The getter
        /// reads only the separator, so it reflects all four only while they are changed through
        /// this property.
        /// </summary>
        public bool VisibleSearch
        {
            get { return this.searchentry1.Visible; }
            set 
            {
                this.searchentry1.Visible = value;
                this.searchentrycbx1.Visible = value;
                this.searchentryedt1.Visible = value;
                this.searchentrylbl1.Visible = value;
            }
        }

        /// <summary>
        /// Write-only. The setting button starts hidden in the designer.
        /// </summary>
        public bool IsSetting 
        {
            set { this.settingbtn.Visible = value; }
        }

        /// <summary>
        /// Read-only. savebtn_Click does not change the flag, so an OnSave handler can read it to
        /// tell a new record (true) from an edit of an existing one (false).
        /// </summary>
        public bool IsAppend 
        {
            get { return this.isappend; }
        }

        /// <summary>
        /// Shows or hides the detect button together with its separator. The getter reads the
        /// separator.
        /// </summary>
        public bool IsDetect
        {
            get { return this.toolStripSeparator5.Visible; }
            set
            { 
                this.toolStripSeparator5.Visible = value;
                this.detectbutton.Visible = value;
            }
        }

        /// <summary>
        /// Only separators 1, 3 and 4 are exposed. Separators 2 and 6 keep their designer
        /// visibility.
        /// </summary>
        public bool Separator1
        {
            get { return this.toolStripSeparator1.Visible; }
            set { this.toolStripSeparator1.Visible = value; }
        }
        public bool Separator3
        {
            get { return this.toolStripSeparator3.Visible; }
            set { this.toolStripSeparator3.Visible = value; }
        }

        public bool Separator4
        {
            get { return this.toolStripSeparator4.Visible; }
            set { this.toolStripSeparator4.Visible = value; }
        }

        /// <summary>
        /// Visibility is independent of Enabled. A button hidden here stays hidden through every
        /// mode switch, and a shown button still follows the Enabled rules below.
        /// </summary>
        public bool SendVisible
        {
            get { return this.sendbtn.Visible; }
            set { this.sendbtn.Visible = value; }
        }

        public bool LastVisible
        {
            get { return this.lastbtn.Visible; }
            set { this.lastbtn.Visible = value; }
        }

        public bool NextVisible
        {
            get { return this.nextbtn.Visible; }
            set { this.nextbtn.Visible = value; }
        }

        public bool PreviousVisible
        {
            get { return this.previousbtn.Visible; }
            set { this.previousbtn.Visible = value; }
        }

        public bool FirstVisible
        {
            get { return this.firstbtn.Visible; }
            set { this.firstbtn.Visible = value; }
        }

        public bool DeleteVisible
        {
            get { return this.deletebtn.Visible; }
            set { this.deletebtn.Visible = value; }
        }

        public bool CancelVisible
        {
            get { return this.Cancelbtn.Visible; }
            set { this.Cancelbtn.Visible = value; }
        }

        public bool SaveVisible
        {
            get { return this.savebtn.Visible; }
            set { this.savebtn.Visible = value; }
        }

        public bool RefreshVisible
        {
            get { return this.refreshbtn.Visible; }
            set { this.refreshbtn.Visible = value; }
        }
        public bool AppendVisible
        {
            get { return this.newbtn.Visible; }
            set { this.newbtn.Visible = value; }
        }
        public bool EditVisible
        {
            get { return this.editbtn.Visible; }
            set { this.editbtn.Visible = value; }
        }
        public bool OpenVisible
        {
            get { return this.openBtn.Visible; }
            set { this.openBtn.Visible = value; }
        }

        /// <summary>
        /// Puts the bar in the browse state: Save and Cancel are disabled and the other buttons are
        /// enabled. The Open button is hidden here even though the designer leaves it visible, so
        /// hosts must set OpenVisible to show it.
        /// </summary>
        public controlbar()
        {
            InitializeComponent();
            this.newbtn.Enabled = true;
            this.editbtn.Enabled = true;
            this.savebtn.Enabled = false;
            this.deletebtn.Enabled = true;
            this.Cancelbtn.Enabled = false;
            this.refreshbtn.Enabled = true;
            this.firstbtn.Enabled = true;
            this.nextbtn.Enabled = true;
            this.previousbtn.Enabled = true;
            this.lastbtn.Enabled = true;
            this.sendbtn.Enabled = true;
            this.closebtn.Enabled = true;
            this.openBtn.Visible = false;
            isappend = false;
        }

        /// <summary>
        /// Same effect as setting SendVisible to false.
        /// </summary>
        public void hidesendBth()
        {
            sendbtn.Visible = false;
        }

        //刷新
        private void refreshbtn_Click(object sender, EventArgs e)
        {
            if (OnRefresh != null)
            {
                isappend = false;
                OnRefresh(sender, e);
            }
        }

        //新增
        private void newbtn_Click(object sender, EventArgs e)
        {
            // The state switch runs before OnAppend is raised, so the handler already sees
            // IsAppend true and the grid disabled. Close is disabled as well, so the bar offers
            // only Save or Cancel until the edit ends.
            if (OnAppend != null) 
            {
                isappend = true;
                this.newbtn.Enabled = false;
                this.editbtn.Enabled = false;
                this.savebtn.Enabled = true;
                this.deletebtn.Enabled = false;
                this.Cancelbtn.Enabled = true;
                this.refreshbtn.Enabled = false;
                this.firstbtn.Enabled = false;
                this.nextbtn.Enabled = false;
                this.previousbtn.Enabled = false;
                this.lastbtn.Enabled = false;
                this.sendbtn.Enabled= false;
                this.closebtn.Enabled = false;
                if (fgridcontrl != null) fgridcontrl.Enabled = false;
                OnAppend(sender, e);
            }
        }

        /// <summary>
        /// Passes null EventArgs, so OnEdit handlers must not dereference e. Like a click, it does
        /// nothing when OnEdit has no subscriber.
        /// </summary>
        public void Edit()
        {
            editbtn_Click(this, null);
        }

        //修改
        private void editbtn_Click(object sender, EventArgs e)
        {
            // Same Enabled pattern as the New button but with isappend false, which marks the
            // pending save as an edit of the current record.
            if (OnEdit != null)
            {
                isappend = false;
                this.newbtn.Enabled = false;
                this.editbtn.Enabled = false;
                this.savebtn.Enabled = true;
                this.deletebtn.Enabled = false;
                this.Cancelbtn.Enabled = true;
                this.refreshbtn.Enabled = false;
                this.firstbtn.Enabled = false;
                this.nextbtn.Enabled = false;
                this.previousbtn.Enabled = false;
                this.lastbtn.Enabled = false;
                this.sendbtn.Enabled = false;
                this.closebtn.Enabled = false;
                if (fgridcontrl != null) fgridcontrl.Enabled = false;
                OnEdit(sender, e);
            }
        }

       
       //保存
        private void savebtn_Click(object sender, EventArgs e)
        {
            // Only raises the event. The buttons stay in the edit state until the host calls
            // SaveOk, so a failed save leaves the user able to retry or cancel.
            if (OnSave != null) 
            {
                OnSave(sender,e);
            }
        }

        //取消
        private void Cancelbtn_Click(object sender, EventArgs e)
        {
            // Restores the same Enabled values as the constructor and SaveOk before OnCancel runs,
            // so the handler sees the bar already back in the browse state.
            if (OnCancel != null)
            {
                isappend = false;
                this.newbtn.Enabled = true;
                this.editbtn.Enabled = true;
                this.savebtn.Enabled = false;
                this.deletebtn.Enabled = true;
                this.Cancelbtn.Enabled = false;
                this.refreshbtn.Enabled = true;
                this.firstbtn.Enabled = true;
                this.nextbtn.Enabled = true;
                this.previousbtn.Enabled = true;
                this.lastbtn.Enabled = true;
                this.sendbtn.Enabled = true;
                this.closebtn.Enabled = true;
                if (fgridcontrl != null) fgridcontrl.Enabled = true;
                OnCancel(sender, e);
            }
        }

        //删除
        private void deletebtn_Click(object sender, EventArgs e)
        {
            // Delete and the navigation buttons are disabled in the edit state, so clearing
            // isappend here normally finds it already false.
            if (OnDelete != null)
            {
                isappend = false;
                OnDelete(sender, e);
            }
        }


        //到第一笔
        private void firstbtn_Click(object sender, EventArgs e)
        {
            if (OnFirst != null)
            {
                isappend = false;
                OnFirst(sender, e);
            }
        }

        //到上一笔
        private void previousbtn_Click(object sender, EventArgs e)
        {
            if (OnPrevious != null)
            {
                isappend = false;
                OnPrevious(sender, e);
            }
        }

        //到下一笔
        private void nextbtn_Click(object sender, EventArgs e)
        {

            if (OnNext != null)
            {
                isappend = false;
                OnNext(sender, e);
            }
        }

        //到最后一笔
        private void lastbtn_Click(object sender, EventArgs e)
        {
            if (OnLast != null)
            {
                isappend = false;
                OnLast(sender, e);
            }
        }

        //发送
        private void sendbtn_Click(object sender, EventArgs e)
        {
            if (OnSend != null)
            {
                isappend = false;
                OnSend(sender, e);
            }
        }


        //关闭
        private void closebtn_Click(object sender, EventArgs e)
        {
            // Close raises its event without touching isappend.
            if (OnClose != null)
            {
                OnClose(sender, e);
            }
        }

        private void detectbutton_Click(object sender, EventArgs e)
        {
            if (OnDetect != null)
            {
                OnDetect(sender, e);
            }
        }

        private void openBtn_Click(object sender, EventArgs e)
        {
            if (OnOpen != null)
            {
                isappend = false;
                OnOpen(sender, e);
            }
        }

        /// <summary>
        /// Re-enables any attached grid, then sets Tag to the int 99 on direct child controls and
        /// their own children, two levels only. On toolStrip1 this replaces the string "99"
        /// assigned in the designer.
        /// </summary>
        private void controlbar_Load(object sender, EventArgs e)
        {
            if (fgridcontrl != null) fgridcontrl.Enabled = true; 
            for (int i = 0; i < Controls.Count; i++)
            {
                System.Windows.Forms.Control control = Controls[i];
                control.Tag = 99;
                for (int k = 0; k < control.Controls.Count; k++)
                {
                    System.Windows.Forms.Control control1 = control.Controls[k];
                    control1.Tag = 99;
                }
            }
        }

        /// <summary>
        /// Enters the add state exactly like a New click, but without raising OnAppend and whether
        /// or not OnAppend has a subscriber. It lets a host start an add from code.
        /// </summary>
        public void SetEditStatus() 
        {
            isappend = true;
            this.newbtn.Enabled = false;
            this.editbtn.Enabled = false;
            this.savebtn.Enabled = true;
            this.deletebtn.Enabled = false;
            this.Cancelbtn.Enabled = true;
            this.refreshbtn.Enabled = false;
            this.firstbtn.Enabled = false;
            this.nextbtn.Enabled = false;
            this.previousbtn.Enabled = false;
            this.lastbtn.Enabled = false;
            this.sendbtn.Enabled = false;
            this.closebtn.Enabled = false;
            if (fgridcontrl != null) fgridcontrl.Enabled = false;
        }

        /// <summary>
        /// The exact counterpart of Cancel without raising OnCancel. The host calls it after a
        /// successful save to return to the browse state.
        /// </summary>
        public void SaveOk() 
        {
            this.newbtn.Enabled = true;
            this.editbtn.Enabled = true;
            this.savebtn.Enabled = false;
            this.deletebtn.Enabled = true;
            this.Cancelbtn.Enabled = false;
            this.refreshbtn.Enabled = true;
            this.firstbtn.Enabled = true;
            this.nextbtn.Enabled = true;
            this.previousbtn.Enabled = true;
            this.lastbtn.Enabled = true;
            this.sendbtn.Enabled = true;
            this.closebtn.Enabled = true;
            if (fgridcontrl != null) fgridcontrl.Enabled = true;
            isappend = false;
        }

        /// <summary>
        /// Each caption is looked up by the key "&lt;field name&gt;.Text" in the "ControlBar"
        /// group, so the keys must match the field names' exact casing, such as "Cancelbtn.Text".
        /// The constructor does not call it, so captions keep their designer text until a host
        /// calls it.
        /// </summary>
        public void Loadlanguage()
        {
            newbtn.Text = Pub.systemstringdefine1.IndexOf("newbtn.Text", "ControlBar");
            editbtn.Text = Pub.systemstringdefine1.IndexOf("editbtn.Text", "ControlBar");
            savebtn.Text = Pub.systemstringdefine1.IndexOf("savebtn.Text", "ControlBar");
            deletebtn.Text = Pub.systemstringdefine1.IndexOf("deletebtn.Text", "ControlBar");
            Cancelbtn.Text = Pub.systemstringdefine1.IndexOf("Cancelbtn.Text", "ControlBar");
            refreshbtn.Text = Pub.systemstringdefine1.IndexOf("refreshbtn.Text", "ControlBar");
            sendbtn.Text = Pub.systemstringdefine1.IndexOf("sendbtn.Text", "ControlBar");
            closebtn.Text = Pub.systemstringdefine1.IndexOf("closebtn.Text", "ControlBar");
            openBtn.Text = Pub.systemstringdefine1.IndexOf("openBtn.Text", "ControlBar");
            detectbutton.Text = Pub.systemstringdefine1.IndexOf("detectbutton.Text", "ControlBar");
            settingbtn.Text = Pub.systemstringdefine1.IndexOf("settingbtn.Text", "ControlBar");
            firstbtn.Text = Pub.systemstringdefine1.IndexOf("firstbtn.Text", "ControlBar");
            nextbtn.Text = Pub.systemstringdefine1.IndexOf("nextbtn.Text", "ControlBar");
            previousbtn.Text = Pub.systemstringdefine1.IndexOf("previousbtn.Text", "ControlBar");
            lastbtn.Text = Pub.systemstringdefine1.IndexOf("lastbtn.Text", "ControlBar");
            SaveAsBtn.Text = Pub.systemstringdefine1.IndexOf("SaveAsBtn.Text", "ControlBar");
            searchentrylbl1.Text = Pub.systemstringdefine1.IndexOf("searchentrylbl1.Text", "ControlBar");
        }

        /// <summary>
        /// Only Enter is forwarded. The sender is the search text box, and a handler can read
        /// SearchenTextBoxValue and SearchenFieldValue for the query.
        /// </summary>
        private void searchentryedt1_KeyDown(object sender, KeyEventArgs e)
        {
           
            if (e.KeyCode == Keys.Enter)
            {
                if (OnMyKeyDown != null)
                {
                    OnMyKeyDown(sender, e);
                }
            }
        }

        private void settingbtn_Click(object sender, EventArgs e)
        {
            if (OnSetting != null)
            {
                OnSetting(sender, e);
            }
        }

        /// <summary>
        /// Raises OnSaveAs only. Unlike New, Edit and Cancel, it changes neither the button states
        /// nor isappend.
        /// </summary>
        private void SaveAsBtn_Click(object sender, EventArgs e)
        {
            if (OnSaveAs != null)
            {
                OnSaveAs(sender, e);
            }
            
        }

        private void toolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

    }
}
