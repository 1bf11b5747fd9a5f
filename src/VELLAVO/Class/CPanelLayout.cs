/*
 * Draws a grid of cells on a Windows Forms control, lets the user select cells by dragging with
 * the left mouse button, fills the cells from a data table and prints them onto a sheet measured
 * in millimetres. PanelLayout owns the cells. Every layout property setter calls RefreshButtons,
 * which throws away the old ButtonLayoutCollection and builds a fresh row-major grid, so captions
 * loaded by LoadFormDb must be loaded again after any layout change. The mouse handlers feed
 * StartPoint and EndPoint, and RefreshButtonStatus turns the rectangle between them into each
 * ButtonLayout's Selected flag and the SelectedButtons list. ButtonLayout paints itself at its own
 * Bounds for the screen, or at a rectangle given by Preprint for printing, where millimetres are
 * converted to hundredths of an inch.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

namespace VELLAVO.Class
{
    public class PanelLayout : UserControl
    {
        /// <summary>
        /// Grid width in cells; together with rowsCount it fixes how many cells RefreshButtons
        /// creates, 4 x 3 = 12 by default.
        /// </summary>
        private int columnsCount = 4;

        public int ColumnsCount
        {
            get { return columnsCount; }
            // An equal value returns early; any change rebuilds every cell, which drops loaded
            // captions, colours and the current selection, then repaints.
            set
            {
                if (columnsCount == value) return;

                columnsCount = value;
                RefreshButtons();
                this.Invalidate();
            }
        }

        private int rowsCount = 3;

        public int RowsCount
        {
            get { return rowsCount; }
            set
            {
                if (rowsCount == value) return;

                rowsCount = value;
                RefreshButtons();
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gap in pixels between neighbouring cells, added to both the horizontal and vertical step
        /// in RefreshButtons.
        /// </summary>
        private int offset = 2;

        public int OffSet
        {
            get { return offset; }
            set
            {
                if (offset == value) return;

                offset = value;
                RefreshButtons();
                this.Invalidate();
            }
        }

        private int buttonWidth = 50;

        public int ButtonWidth
        {
            get { return buttonWidth; }
            set
            {
                if (buttonWidth == value) return;

                buttonWidth = value;
                RefreshButtons();
                this.Invalidate();
            }
        }

        private int buttonHeight = 50;

        public int ButtonHeight
        {
            set
            {
                if (buttonHeight == value) return;

                buttonHeight = value;
                RefreshButtons();
                this.Invalidate();
            }
        }

        private int width = 150;

        /// <summary>
        /// Hides Control.Width, so only code holding a PanelLayout reference goes through this
        /// setter; it keeps the private field and the real control width in step and rebuilds the
        /// cells, whose sizes come from ButtonWidth and ButtonHeight rather than from this value.
        /// </summary>
        public new int Width
        {
            get { return width; }
            set
            {
                if (width == value) return;

                width = value;
                base.Width = value;
                RefreshButtons();
                this.Invalidate();
            }
        }

        private int height = 150;

        public new int Height
        {
            get { return height; }
            set
            {
                if (height == value) return;

                height = value;
                base.Height = value;
                RefreshButtons();
                this.Invalidate();
            }
        }

        private Point startPoint;

        /// <summary>
        /// Anchor of the drag rectangle; unlike EndPoint, setting it neither reselects cells nor
        /// repaints, so callers set it before EndPoint.
        /// </summary>
        public Point StartPoint
        {
            get { return startPoint; }
            set
            {
                startPoint = value;
            }
        }

        private Point endPoint;

        public Point EndPoint
        {
            get { return endPoint; }
            set
            {
                // Skipping an equal point means a repeated value triggers no reselection, which is
                // why OnMouseDown calls RefreshButtonStatus itself.
                if (endPoint == value) return;
                endPoint = value;
                RefreshButtonStatus();

                this.Invalidate();
            }
        }

        /// <summary>
        /// Replaced wholesale by RefreshButtons; cell (row, column) is entry row * ColumnsCount +
        /// column.
        /// </summary>
        private ButtonLayoutCollection buttons;
        private ButtonLayoutCollection selectedButtons;

        /// <summary>
        /// Fixed 100 slots holding indexes to report as invalid; 255 marks an empty slot.
        /// </summary>
        private int[] InvalidList= new int[100];

        /// <summary>
        /// Write-only; takes comma-separated integers, e.g. "3,7" fills the first two slots with 3
        /// and 7 and leaves 255 in the rest, then repaints.
        /// </summary>
        public string InvalidVal
        {
            set
            {
                SetInvalidList(value);
                this.Invalidate();
            }
        }
        /// <summary>
        /// Double-buffered user painting keeps the grid from flickering while a selection is
        /// dragged; the cells are built here so Buttons and SelectedButtons are non-null right
        /// after construction.
        /// </summary>
        public PanelLayout()
        {
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetInvalidList(string.Empty);

            RefreshButtons();
        }

        /// <summary>
        /// Resets every slot to 255 before parsing, so a shorter list leaves nothing from an
        /// earlier call. Each entry goes through Convert.ToInt16, which throws on text that is not
        /// a number, such as the empty entry after a trailing comma; a null value throws at Split.
        /// </summary>
        private void SetInvalidList(string value)
        {
            string[] values = value.Split(',');
            for (int i = 0; i < InvalidList.Length; i++)
                InvalidList[i] = 255;

            // Checked after the reset because Split on an empty string yields one empty entry,
            // which would not convert.
            if (value == string.Empty)
                return;

            for (int i = 0; i < values.Length; i++)
                InvalidList[i] = Convert.ToInt16(values[i]);
        }

        /// <summary>
        /// Scans all 100 slots and returns -1 when index is listed and 0 otherwise, so callers test
        /// for -1 rather than use the result as an index.
        /// </summary>
        public int GetValidIndex(int index)
        {
            for (int i = 0; i < InvalidList.Length; i++)
            {
                if (InvalidList[i] == index)
                {
                    return -1;
                }
            }

            return 0;
        }

        private Size buttonBounds;
        /// <summary>
        /// Cell (r, c) starts at ((ButtonWidth + OffSet) * c, (ButtonHeight + OffSet) * r); with
        /// the defaults 50 and 2, row 1, column 3 sits at (156, 52) and is list entry 1 * 4 + 3 =
        /// 7. SelectedButtons is replaced too, so an existing selection is cleared.
        /// </summary>
        private void RefreshButtons()
        {
            buttonBounds = new Size(buttonWidth, buttonHeight);
            buttons = new ButtonLayoutCollection();
            selectedButtons = new ButtonLayoutCollection();

            for (int r = 0; r < rowsCount; r++)
            {
                for (int c = 0; c < columnsCount; c++)
                {
                    ButtonLayout btn = new ButtonLayout();
                    btn.Bounds = new Rectangle(
                        (buttonBounds.Width + offset) * c,
                        (buttonBounds.Height + offset) * r,
                        buttonBounds.Width,
                        buttonBounds.Height
                        );

                    // Buttons returns the collection assigned just above, so the new cells land in
                    // the new list.
                    this.Buttons.Add(btn);
                }
            }
        }

        /// <summary>
        /// Millimetres to hundredths of an inch: divides by 25.4, multiplies by 100 and rounds, so
        /// 25.4 gives 100 and 10 gives 39.
        /// </summary>
        public int LogX(double x, Graphics e)
        {
            float logX = 100;
            return Convert.ToInt32(Math.Round(x / 25.4 * logX));
        }

        public int LogY(double y, Graphics e)
        {
            float logY = 100;
            return Convert.ToInt32(Math.Round(y / 25.4 * logY));
        }

        //打印
        [DllImport("gdi32.dll")]
        static extern int GetDeviceCaps(IntPtr DC, int Index);
        /// <summary>
        /// Pixels per millimetre come from the display's pixel width (HORZRES) over its physical
        /// width in millimetres (HORZSIZE); a temporary Panel supplies the window handle. The added
        /// 0.5 lets a caller truncate to a rounded count: with 1920 pixels over 480 mm, 10 mm
        /// yields 40.5.
        /// </summary>
        public static double MillimetersToPixelsWidth(double length)
        {
            Panel dummy = new Panel();
            Graphics g = Graphics.FromHwnd(dummy.Handle);
            IntPtr desktop = g.GetHdc();
            const int HORZSIZE = 4;
            const int HORZRES = 8;

            int res = GetDeviceCaps(desktop, HORZRES);
            int size = GetDeviceCaps(desktop, HORZSIZE);
            // The device context is released before the Graphics that issued it is disposed.
            g.ReleaseHdc(desktop);
            g.Dispose();
            dummy.Dispose();
            return ((double)res / size) * length + .5;
        }
        /// <summary>
        /// Prints each cell Iconwidth by Iconheight millimetres, offset from the sheet's top-left
        /// corner, then frames the sheet. pageIndex 0 prints the whole grid using ColumnsCount;
        /// page 1 prints columns 0 to 4 and any other value prints columns 5 to 9, both with a
        /// fixed row stride of ten, so those two modes address the cells as a ten-column grid.
        /// </summary>
        public void Preprint(Graphics e, double SheetL, double SheetT, double SheetW, double SheetH, double Iconleft, double Icontop, double Iconheight, double Iconwidth, int pageIndex, bool Scale224Key = true)
        {
            double xBorder = SheetL;
            double yBorder = SheetT;

            double GlLeft = xBorder + Iconleft; //左边界
            double GlTop = yBorder + Icontop; //上边界
            double Gliconheight = Iconheight; //图片项高
            double Gliconwidth = Iconwidth; //图片项宽
            double paperWidth = SheetW;
            double paperHeight = SheetH;

            int row = 0;
            int column = 0;
            int keyIndex = 0;
            Pen thisPen = new Pen(Color.Black, 1);
            int startColumn = 0;
            int endColumn = 0;

            if (pageIndex == 1)
            {
                startColumn = 0;
                endColumn = 5;
            }
            else
            {
                startColumn = 5;
                endColumn = 10;
            }

            for (row = 0; row < rowsCount; row++)
            {
                if (pageIndex == 0)
                {
                    for (column = 0; column < columnsCount; column++)
                    {
                        // Same row-major index RefreshButtons uses, so the printed order matches
                        // the screen.
                        keyIndex = row * columnsCount + column;
                        Rectangle nrectangle = new Rectangle(LogX(GlLeft + Gliconwidth * column, e), LogY(GlTop + Gliconheight * row, e), LogX(Gliconwidth, e) + 1, LogY(Gliconheight, e) + 1);

                        buttons[keyIndex].Paint(e, nrectangle, true);
                    }
                }
                else
                {
                    for (column = startColumn; column < endColumn; column++)
                    {

                        // endColumn is 10 in the else branch, so both branches compute row * 10 +
                        // column; e.g. row 2, column 7 on the second page is cell 27, drawn two
                        // icon widths from the left because column - startColumn = 2.
                        if (pageIndex == 1)
                            keyIndex = row * 10 + column;
                        else
                            keyIndex = row * endColumn + column;
                        Rectangle nrectangle = new Rectangle(LogX(GlLeft + Gliconwidth * (column - startColumn), e), LogY(GlTop + Gliconheight * row, e), LogX(Gliconwidth, e) + 1, LogY(Gliconheight, e) + 1);

                        // isPrint true suppresses the Goldenrod cell outline drawn on screen.
                        buttons[keyIndex].Paint(e, nrectangle, true);
                    }
                }

            }

            // Frame in the same hundredths of an inch; height also goes through LogX, which uses
            // the same formula as LogY.
            int left = LogX(xBorder, e);
            int top = LogY(yBorder, e);
            int width = LogX(paperWidth, e);
            int height = LogX(paperHeight, e);
            Rectangle rect = new Rectangle(left, top, width, height);
            // Draws a closed six-point outline: from 9 mm left of the top-left corner it passes
            // 10.5 mm left of and 5 mm below the bottom-left, then 144.09 mm right of the left
            // edge at 10.5 mm below the bottom, then 9 mm below the bottom-right, and returns
            // through the top-right corner.
            if (Scale224Key == true)
            {
                Point[] pp = new Point[6];
                pp[0].X = rect.Left - LogX(9, e);
                pp[0].Y = rect.Top;
                pp[1].X = rect.Left - LogX(10.5, e);
                pp[1].Y = rect.Bottom + LogY(5, e);

                pp[2].X = rect.Left + LogX(144.09, e);
                pp[2].Y = rect.Bottom + LogY(10.5, e);

                pp[3].X = rect.Left + width;
                pp[3].Y = rect.Top + height + LogY(9, e);

                pp[4].X = rect.Right;
                pp[4].Y = rect.Top;

                pp[5].X = rect.Left - LogX(9, e);
                pp[5].Y = rect.Top;

                e.DrawLines(thisPen, pp);
            }
            else
            {
                e.DrawRectangle(new Pen(Color.Black, 1), rect);
            }
        }


        /// <summary>
        /// Live list, not a copy; a layout change replaces it, so references held across that
        /// change still point at the old cells.
        /// </summary>
        public ButtonLayoutCollection Buttons
        {
            get { return buttons; }
        }

        public ButtonLayoutCollection SelectedButtons
        {
            get { return selectedButtons; }
        }

        /// <summary>
        /// Normalises the two drag points into a rectangle whatever the drag direction, then marks
        /// each touching cell selected and clears the rest, rebuilding SelectedButtons in grid
        /// order. A click without movement gives a zero-size rectangle, which still selects the
        /// cell whose interior contains the point.
        /// </summary>
        private void RefreshButtonStatus()
        {
            int startX = Math.Min(startPoint.X, endPoint.X);
            int startY = Math.Min(startPoint.Y, endPoint.Y);
            int width = Math.Abs(startPoint.X - endPoint.X);
            int height = Math.Abs(startPoint.Y - endPoint.Y);

            Rectangle p = new Rectangle(startX, startY, width, height);
            selectedButtons.Clear();
            foreach (ButtonLayout btn in this.Buttons)
            {
                if (btn.Bounds.IntersectsWith(p))
                {
                    btn.Selected = true;
                    selectedButtons.Add(btn);
                }
                else
                {
                    btn.Selected = false;
                }
            }
        }

        /// <summary>
        /// Paints only the screen form of each cell at its Bounds; the drag rectangle itself is not
        /// drawn.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            foreach (ButtonLayout btn in buttons)
            {
                btn.Paint(e.Graphics);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // StartPoint goes first because its setter does not reselect; the explicit
            // RefreshButtonStatus covers a press at the same point as the last EndPoint, where
            // that setter returns early.
            if (e.Button == MouseButtons.Left)
            {
                StartPoint = e.Location;
                EndPoint = e.Location;
                RefreshButtonStatus();
                this.Invalidate();
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left)
            {
                // Each new position goes through the EndPoint setter, which reselects cells and
                // repaints while the button is held.
                EndPoint = e.Location;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left)
            {
            }
        }

        /// <summary>
        /// Copies table row i into cell i, so rows must be in grid order and no more numerous than
        /// the cells; a surplus row throws from the list indexer. Each row gives upper and lower
        /// caption, code, price, font name, size, style and colours, plus two type indexes and an
        /// isline flag. Colours are packed ARGB integers read by Color.FromArgb; style is cast to
        /// FontStyle flags, so 3 is bold and italic. Any numeric column that does not parse throws.
        /// </summary>
        public void LoadFormDb(System.Data.DataTable tb)
        {
            for (int i = 0; i < tb.Rows.Count; i++)
            {
                System.Data.DataRow tr = tb.Rows[i];
                //Up
                string fontname = tr["UpFontName"].ToString();
                int fontsize = Convert.ToInt32(tr["UpFontSize"].ToString());
                int style = Convert.ToInt32(tr["UpStyle"].ToString());

                Int32 fcolor = Convert.ToInt32(tr["Upfcolor"].ToString());
                Int32 bcolor = Convert.ToInt32(tr["Upbcolor"].ToString());
                System.Drawing.Font font2 = new System.Drawing.Font(fontname, fontsize, (System.Drawing.FontStyle)style);

                this.buttons[i].UpCaption = tr["UpCaption"].ToString();

                this.buttons[i].UpCode = tr["UpCode"].ToString();
                this.buttons[i].UpPrice = Convert.ToDouble(tr["UpPrice"].ToString());
                this.buttons[i].UpFont = font2;
                this.buttons[i].UpFontColor = Color.FromArgb(fcolor);
                this.buttons[i].UpBackColor = Color.FromArgb(bcolor);

                //Down
                fontname = tr["DownFontName"].ToString();
                fontsize = Convert.ToInt32(tr["DownFontSize"].ToString());
                style = Convert.ToInt32(tr["Downstyle"].ToString());

                fcolor = Convert.ToInt32(tr["Downfcolor"].ToString());
                bcolor = Convert.ToInt32(tr["Downbcolor"].ToString());
                font2 = new System.Drawing.Font(fontname, fontsize, (System.Drawing.FontStyle)style);

                this.buttons[i].DownCaption = tr["DownCaption"].ToString();

                buttons[i].DownCode = tr["DownCode"].ToString();
                buttons[i].DownPrice = Convert.ToDouble(tr["DownPrice"].ToString());
                buttons[i].DownFont = font2;
                buttons[i].DownFontColor = Color.FromArgb(fcolor);
                buttons[i].DownBackColor = Color.FromArgb(bcolor);

                buttons[i].UpTypeIndex = Convert.ToInt32(tr["uptypeindex"].ToString());
                buttons[i].DownTypeIndex = Convert.ToInt32(tr["downtypeindex"].ToString());

                // Only the exact text "1" turns on the split upper and lower display; any other
                // value turns it off.
                if (tr["isline"].ToString() == "1")
                    buttons[i].IsLine = true;
                else
                    buttons[i].IsLine = false;
            }
        }

       }

    /// <summary>
    /// List type used by both Buttons and SelectedButtons; a selected cell is in both at once.
    /// </summary>
    public class ButtonLayoutCollection : List<ButtonLayout>
    {
        public ButtonLayoutCollection()
        {
        }
    }

    /// <summary>
    /// 按钮布局
    /// </summary>
    public class ButtonLayout
    {
        #region 成员
        /// <summary>
        /// 按钮的边界
        /// </summary>
        private Rectangle bounds;

        /// <summary>
        /// 是否选择
        /// </summary>
        private bool selected;

        /// <summary>
        ///列num
        /// </summary>
        private int columnIndex;

        /// <summary>
        /// 行num
        /// </summary>
        private int rowIndex;

        /// <summary>
        /// 背景
        /// </summary>
        private string backBmp;

        /// <summary>
        /// 按钮上显示的内容的索引
        /// </summary>
        private int index;

        /// <summary>
        /// When true the cell is split into upper and lower halves; printing also requires a
        /// non-null lower caption.
        /// </summary>
        private bool isLine = false;

        private string upcaption;

        private string downcaption;

        private double upprice;

        private double downprice;

        private string upcode;

        private string downcode;

        /// <summary>
        /// 上字体
        /// </summary>
        private Font upfont = new Font("Arial", 12, FontStyle.Regular);

        /// <summary>
        /// 上字体颜色
        /// </summary>
        private Color upfontcolor = Color.Black;

        /// <summary>
        /// 下字体
        /// </summary>
        private Font downfont = new Font("Arial", 12, FontStyle.Regular);

        /// <summary>
        /// 下字体颜色
        /// </summary>
        private Color downfontcolor = Color.Black;

        /// <summary>
        ///上背景
        /// </summary>
        private Color upbackcolor = Color.White;

        /// <summary>
        ///下背景
        /// </summary>
        private Color downbackcolor = Color.White;

        private int uptypeindex=0;

        private int downtypeindex=0;
        #endregion

        #region 属性

        public int Index
        {
            get { return index; }
            set
            {
                index = value;
            }
        }

        public int DownTypeIndex
        {
            get { return downtypeindex; }
            set { downtypeindex = value; }
        }

        public int UpTypeIndex
        {
            get { return uptypeindex; }
            set { uptypeindex = value; }
        }

        /// <summary>
        /// Pixel rectangle in the panel's client area, set by RefreshButtons and tested against the
        /// drag rectangle.
        /// </summary>
        public Rectangle Bounds
        {
            get { return bounds; }
            set { bounds = value; }
        }

        public bool Selected
        {
            get { return selected; }
            set { selected = value; }
        }

        public int ColumnIndex
        {
            get { return columnIndex; }
            set { columnIndex = value; }
        }

        public int RowIndex
        {
            get { return rowIndex; }
            set { rowIndex = value; }
        }

        public bool IsLine
        {
            get { return isLine; }
            set { isLine = value; }
        }

        public string UpCaption
        {
            get { return upcaption; }
            set { upcaption = value; }
        }

        public string DownCaption
        {
            get { return downcaption; }
            set { downcaption = value; }
        }

        public Font UpFont
        {
            get { return upfont; }
            set { upfont = value; }
        }

        public Color UpFontColor
        {
            get { return upfontcolor; }
            set { upfontcolor = value; }
        }

        public Font DownFont
        {
            get { return downfont; }
            set { downfont = value; }
        }

        public Color DownFontColor
        {
            get { return downfontcolor; }
            set { downfontcolor = value; }
        }

        public Color UpBackColor
        {
            get { return upbackcolor; }
            set { upbackcolor = value; }
        }

        public Color DownBackColor
        {
            get { return downbackcolor; }
            set { downbackcolor = value; }
        }

        public string BackBmp
        {
            get { return backBmp; }
            set { backBmp = value; }
        }

        public double UpPrice
        {
            get { return upprice; }
            set { upprice = value;}
        }

        public double DownPrice
        {
            get { return downprice; }
            set { downprice = value; }
        }

        public string UpCode
        {
            get { return upcode; }
            set { upcode = value; }
        }

        public string DownCode
        {
            get { return downcode; }
            set { downcode = value; }
        }

        #endregion

        /// <summary>
        /// Printing variant that draws into the given rectangle instead of Bounds. Without the
        /// split, the upper background fills the whole cell and either the BackBmp image or the
        /// upper caption is drawn. A selected cell is filled light steel blue in place of its
        /// colours, with captions still drawn on top. The Goldenrod outline appears only when
        /// isPrint is false.
        /// </summary>
        public void Paint(Graphics graphics, Rectangle rectangle, bool isPrint = false)
        {
            Point pleft = new Point(rectangle.Left, (rectangle.Bottom - rectangle.Top) / 2 + rectangle.Top);
            Point pright = new Point(rectangle.Right, (rectangle.Bottom - rectangle.Top) / 2 + rectangle.Top);

            Brush b_up = new SolidBrush(upbackcolor);
            Brush b_down = new SolidBrush(downbackcolor);

            Brush u_fontcolor = new SolidBrush(upfontcolor);
            Brush d_fontcolor = new SolidBrush(downfontcolor);

            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;

            if (isLine && downcaption != null)
            {
                // Halves use integer division, so a height of 51 gives two 25-unit halves, 50 in
                // all.
                Rectangle Urect = new Rectangle(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height / 2);
                Rectangle Drect = new Rectangle(Urect.X, Urect.Bottom, Urect.Width, Urect.Height);


                if (Selected)
                {
                    graphics.FillRectangle(Brushes.LightSteelBlue, rectangle);
                }
                else
                {
                    graphics.FillRectangle(b_up, Urect);
                    graphics.FillRectangle(b_down, Drect);
                }

                Pen mypen = new Pen(Color.Black, 1);
                // Black divider on the vertical midpoint, half the height below Top.
                graphics.DrawLine(mypen, pleft, pright);
                mypen.Dispose();

                graphics.DrawString(upcaption, upfont, u_fontcolor, Urect, sf);
                graphics.DrawString(downcaption, downfont, d_fontcolor, Drect, sf);
            }
            else
            {
                if (Selected)
                    graphics.FillRectangle(Brushes.LightSteelBlue, rectangle);
                else
                {
                    graphics.FillRectangle(b_up, rectangle);

                }


                // A null path fails File.Exists and falls back to the caption. The image is copied
                // into a Bitmap, and both are disposed right after drawing, which releases the
                // file Image.FromFile opened.
                if (backBmp != "" && System.IO.File.Exists(backBmp))
                {
                    using (System.Drawing.Image image = System.Drawing.Image.FromFile(backBmp))
                    using (Bitmap bitmap = new Bitmap(image))
                        graphics.DrawImage(bitmap, rectangle);
                }
                else
                {
                    graphics.DrawString(upcaption, upfont, u_fontcolor, rectangle, sf);
                }
            }

            if (isPrint == false)
            {
                graphics.DrawRectangle(Pens.Goldenrod, rectangle);
            }
            // Brushes and the string format are made per call and disposed here; the fonts belong
            // to the cell and are kept.
            b_up.Dispose(); b_down.Dispose(); u_fontcolor.Dispose(); d_fontcolor.Dispose(); sf.Dispose();
        }
        /// <summary>
        /// Screen variant called by OnPaint: draws at Bounds, splits on isLine alone even when the
        /// lower caption is null, uses a dark orange divider and always adds the Goldenrod outline.
        /// </summary>
        public void Paint(Graphics graphics)
        {
            Rectangle rectangle = this.Bounds;
            Point pleft = new Point(rectangle.Left, (rectangle.Bottom - rectangle.Top) / 2 + rectangle.Top);
            Point pright = new Point(rectangle.Right, (rectangle.Bottom - rectangle.Top) / 2 + rectangle.Top);

            Brush b_up = new SolidBrush(upbackcolor);
            Brush b_down = new SolidBrush(downbackcolor);

            Brush u_fontcolor = new SolidBrush(upfontcolor);
            Brush d_fontcolor = new SolidBrush(downfontcolor);

            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;

            if (isLine)
            {
                Rectangle Urect = new Rectangle(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height / 2);
                Rectangle Drect = new Rectangle(Urect.X, Urect.Bottom, Urect.Width, Urect.Height);


                if (Selected)
                {
                    graphics.FillRectangle(Brushes.LightSteelBlue, rectangle);
                }
                else
                {
                    graphics.FillRectangle(b_up, Urect);
                    graphics.FillRectangle(b_down, Drect);
                }

                Pen mypen = new Pen(Color.DarkOrange, 1);
                graphics.DrawLine(mypen, pleft, pright);
                mypen.Dispose();

                graphics.DrawString(upcaption, upfont, u_fontcolor, Urect, sf);
                graphics.DrawString(downcaption, downfont, d_fontcolor, Drect, sf);
            }
            else
            {
                if (Selected)
                {
                    graphics.FillRectangle(Brushes.LightSteelBlue, rectangle);
                }
                else
                {
                    graphics.FillRectangle(b_up, rectangle);
                }

                // Loads the image from disk on every paint and disposes it after drawing.
                if (backBmp != "" && System.IO.File.Exists(backBmp))
                {
                    using (Bitmap bitmap = new Bitmap(backBmp))
                        graphics.DrawImage(bitmap, rectangle);
                }
                else
                {
                    graphics.DrawString(upcaption, upfont, u_fontcolor, rectangle, sf);
                }
            }

            graphics.DrawRectangle(Pens.Goldenrod, rectangle);
            b_up.Dispose(); b_down.Dispose(); u_fontcolor.Dispose(); d_fontcolor.Dispose(); sf.Dispose();
        }

    }
}
