/*
 * A drop-down list that groups its bound items under category headers taken from one property of
 * each item. Assigning DataSource looks up the property named by CategoryMember and sizes the
 * drop-down. In the owner-drawn variable mode, OnMeasureItem doubles the height of each item that
 * starts a new category, and OnDrawItem paints a header band in the top half with the item text
 * below it. OnPaint draws the closed box itself and reuses OnDrawItem with the ComboBoxEdit state
 * for the selected text, so headers appear only in the open list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;


namespace RecMicConfigurationTool
{
    internal class CategorizedComboBox : ComboBox
    {
        private BindingSource bindingSource;
        private string categoryMember;
        /// <summary>
        /// Descriptor for the category property. It is null until DataSource finds a property whose
        /// name equals categoryMember, and while it is null every category lookup returns empty or
        /// false.
        /// </summary>
        private PropertyDescriptor categoryProperty;
        private Font categoryFont;

        
        /// <summary>
        /// Shadows the base property so the control can resolve the category descriptor and resize
        /// the drop-down whenever a source is bound.
        /// </summary>
        public new object DataSource
        {
            get
            {
                if (bindingSource == null) return null;
                return bindingSource.DataSource;
            }
            set
            {
                if (value != null)
                {
                    
                    // The BindingSource is used only to read the item properties of the list.
                    // CategoryMember must already be set, because the descriptor is looked up only
                    // here.
                    bindingSource = new BindingSource(value, string.Empty);

                    
                    foreach (PropertyDescriptor descriptor in bindingSource.GetItemProperties(null))
                    {
                        if (descriptor.Name.Equals(this.categoryMember))
                        {
                            categoryProperty = descriptor;
                            break; 
                        }
                    }

                    // The base control binds to the original list object, not to the BindingSource
                    // wrapper.
                    base.DataSource = bindingSource.DataSource;

                    UpdateInternalData();
                }
                else
                {
                    bindingSource = null;
                    base.DataSource = null;
                }
            }
        }

        /// <summary>
        /// Hidden and read-only because the drawing code depends on the OwnerDrawVariable mode set
        /// in the constructor.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new DrawMode DrawMode => base.DrawMode;

        [DefaultValue("")]
        public string CategoryMember
        {
            get { return categoryMember; }
            set { categoryMember = value; }
        }

        public CategorizedComboBox() : base()
        {
            // OwnerDrawVariable makes the list call OnMeasureItem for each item, which is how
            // header rows get double height.
            base.DrawMode = DrawMode.OwnerDrawVariable;
            this.categoryMember = string.Empty;
            // Bold copy of the current font, used for header text; OnFontChanged rebuilds it.
            categoryFont = new Font(Font, FontStyle.Bold);
            // UserPaint routes painting of the closed box to OnPaint, and DropDownList prevents
            // typing, so this control always draws the edit area.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                          ControlStyles.SupportsTransparentBackColor, true);
            this.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);

            // SelectedIndex is -1 when nothing is selected, and OnPaint passes it through
            // unchanged; such calls draw nothing.
            if (e.Index < 0 || e.Index >= Items.Count) return;

            
            if (e.State.HasFlag(DrawItemState.Disabled))
            {
                e.Graphics.FillRectangle(Brushes.WhiteSmoke, e.Bounds);
                e.Graphics.DrawString(this.GetItemText(this.Items[e.Index]), this.Font, SystemBrushes.GrayText,
                    e.Bounds);
                return;
            }

            // ComboBoxEdit marks the closed-box text drawn from OnPaint, while Focus and Selected
            // come from the open list.
            bool isCombobox = e.State.HasFlag(DrawItemState.ComboBoxEdit);
            bool isFocused = e.State.HasFlag(DrawItemState.Focus);
            bool isSelected = e.State.HasFlag(DrawItemState.Selected);
            bool isCategory = IsCategoryStart(e.Index);

            // In the list, text is indented 12 pixels, and on a header row it starts halfway down.
            // For example, bounds Y=40 and height 30 give a header band from 40 to 55 and item
            // text from 55.
            var itemBounds = new Rectangle(
                e.Bounds.X + (isCombobox ? 0 : 12), 
                e.Bounds.Y + (isCategory && !isCombobox ? (e.Bounds.Height / 2) : 0), 
                e.Bounds.Width,
                e.Bounds.Height);
            var categoryBounds = new Rectangle(
                e.Bounds.X, 
                e.Bounds.Y,
                e.Bounds.Width,
                (e.Bounds.Height / 2)); 
            
            
            if (isCategory && !isCombobox)
            {
                // A selected header row is highlighted across its full height, and then its top
                // half is repainted gray so the header keeps its band.
                if (isSelected)
                {
                    e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
                    e.Graphics.FillRectangle(Brushes.LightGray, categoryBounds);
                }
                else
                {
                    e.DrawBackground();
                    
                    e.Graphics.FillRectangle(Brushes.LightGray, categoryBounds);
                }
            }
            else if (!isCombobox)
            {
                // The closed box gets no background here; when visual styles are supported,
                // DrawComboBox in OnPaint has already painted the button face behind the text.
                e.DrawBackground();
            }
            
            
            
            if (isCategory && !isCombobox)
            {
                var category = GetCategoryName(e.Index);
                e.Graphics.DrawString(category, categoryFont, SystemBrushes.ControlText, categoryBounds);
            }

            Brush textBrush;
            // The highlight text colour applies only to selected rows in the open list; the closed
            // box always uses the normal text colour.
            if (!isCombobox && isSelected)
                textBrush = SystemBrushes.HighlightText;
            else
                textBrush = SystemBrushes.ControlText;

            e.Graphics.DrawString(GetItemText(Items[e.Index]), Font, textBrush, itemBounds);
        }

        
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            // Keeps the header font in step with the control font.
            categoryFont = new Font(Font, FontStyle.Bold);
        }

        
        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            base.OnMeasureItem(e);
            // Each row is one line of the control font, and a header row gets two. For example,
            // Font.Height 15 gives 30, and the width becomes the width of the bold category text.
            e.ItemHeight = Font.Height;
            if (IsCategoryStart(e.Index))
            {
                string category = this.GetCategoryName(e.Index);
                e.ItemHeight *= 2; 
                e.ItemWidth = TextRenderer.MeasureText(category, categoryFont).Width;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (ComboBoxRenderer.IsSupported)
            {
                
                DrawComboBox(e.Graphics, ClientRectangle);
            }

            // The selected item is drawn in the ComboBoxEdit state. Focus is added when the
            // control is focused and closed, and Disabled when the control is disabled.
            var state = DrawItemState.ComboBoxEdit;
            if (Focused && !DroppedDown)
                state = state | DrawItemState.Focus;
            if (!Enabled)
                state = state | DrawItemState.Disabled;
         
          
            
            // Leaves room on the right for the 17-pixel arrow button plus a margin. For Width 200
            // and Height 24, the rectangle (0,0,179,24) becomes (1,3,177,18) after Inflate and
            // (3,3,177,18) after Offset.
            var rect = new Rectangle(0, 0, Width - 21, Height);
            
            rect.Inflate(-1, -3);
            rect.Offset(2, 0);
            OnDrawItem(new DrawItemEventArgs(e.Graphics, Font, rect, SelectedIndex, state));
        }

        private void UpdateInternalData()
        {
            // With no items, the drop-down height is left as it was.
            if (Items.Count == 0) return;

            var categories = new List<string>();
            // Counts distinct category values; when items are grouped by category, this equals the
            // number of header rows.
            for (int i = 0; i < Items.Count; i++)
            {
                string category = GetCategoryName(i);
                if (categoryProperty != null && !categories.Contains(category))
                {
                    categories.Add(category);
                }
            }

            int numHeaders = categories.Count;

            
            // Reserves one ItemHeight per item and per header. For example, 5 items in 2
            // categories with ItemHeight 20 give 20 * 7 - 10 = 130 pixels.
            this.DropDownHeight = (this.ItemHeight * (this.Items.Count + numHeaders)) - 10;
        }

        private void DrawComboBox(Graphics graphics, Rectangle baseRect)
        {
            ComboBoxState state = this.GetComboBoxState();

            Rectangle buttonBounds = baseRect;
            // Inflating by one pixel pushes the button border just outside the client area, so the
            // button face fills the box background.
            buttonBounds.Inflate(1, 1);
            ButtonRenderer.DrawButton(graphics, buttonBounds, this.GetPushButtonState(state));

            int width = 17;
            // The arrow occupies the rightmost 17 pixels and is one pixel shorter unless pressed.
            var buttonRect = new Rectangle(baseRect.X + (baseRect.Width - width), baseRect.Y, width, baseRect.Height - ((state == ComboBoxState.Pressed) ? 0 : 1));
            Rectangle clipRect = buttonRect;
            clipRect.Inflate(-2, -2);
            // The arrow is drawn through a clip shrunk 2 pixels on each side, so only the glyph
            // area of the drop-down button is painted; the saved clip is restored afterwards.
            using (Region clip = (Region)graphics.Clip.Clone())
            {
                
                graphics.SetClip(clipRect, CombineMode.Intersect);
                ComboBoxRenderer.DrawDropDownButton(graphics, buttonRect, state);
                graphics.SetClip(clip, CombineMode.Replace);
            }
            
            
        }

        private bool IsCategoryStart(int index)
        {
            bool isCategoryStart = false;
            if (categoryProperty != null && index >= 0 && index < this.Items.Count)
            {
                // Convert.ToString turns a null value into an empty string, so null and empty
                // categories compare equal.
                string category = Convert.ToString(categoryProperty.GetValue(Items[index]));
                // The first item opens a header only when its category is non-empty. Later items
                // open one whenever their value differs from the previous item's, including a
                // change to empty.
                if (index == 0 && !string.IsNullOrEmpty(category))
                {
                    isCategoryStart = true;
                }
                else if (index >= 1)
                {
                    string prevCategory = Convert.ToString(categoryProperty.GetValue(Items[index - 1]));
                    if (category != prevCategory) isCategoryStart = true;
                }
            }

            return isCategoryStart;
        }

        private string GetCategoryName(int index)
        {
            if (categoryProperty == null || index < 0 || index >= Items.Count)
                return string.Empty;

            return Convert.ToString(categoryProperty.GetValue(Items[index]));
        }

        private ComboBoxState GetComboBoxState()
        {
            // Checked in order: disabled wins over dropped-down, which wins over the mouse
            // hovering. Hovering with the left button held counts as pressed.
            if (!this.Enabled)
                return ComboBoxState.Disabled;
            else if (this.DroppedDown)
                return ComboBoxState.Pressed;
            else if (this.ClientRectangle.Contains(this.PointToClient(Cursor.Position)))
                return Control.MouseButtons.HasFlag(MouseButtons.Left) ? ComboBoxState.Pressed : ComboBoxState.Hot;

            return ComboBoxState.Normal;
        }

        private PushButtonState GetPushButtonState(ComboBoxState state)
        {
            // Maps each combo box state to the push-button state of the same name, falling back to
            // Normal.
            switch (state)
            {
                case ComboBoxState.Disabled:
                    return PushButtonState.Disabled;
                case ComboBoxState.Hot:
                    return PushButtonState.Hot;
                case ComboBoxState.Normal:
                    return PushButtonState.Normal;
                case ComboBoxState.Pressed:
                    return PushButtonState.Pressed;
                default:
                    return PushButtonState.Normal;
            }
        }
    }
}
