/*
 * A list view that raises Scrolled after the base control has handled a horizontal scroll,
 * vertical scroll or mouse-wheel message.
 */
using System.Windows.Forms;


namespace RecMicConfigurationTool
{
    class CustomListView : ListView
    {
        const int WM_HSCROLL = 0x0114;
        const int WM_VSCROLL = 0x0115;
        const int WM_MOUSEWHEEL = 0x020A;
        const int KEYDOWN = 0x0100;

        public event ScrollEventHandler Scrolled;

        protected virtual void OnScroll(ScrollEventArgs e)
        {
            if (Scrolled != null)
                Scrolled(this, e);
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_HSCROLL || m.Msg == WM_VSCROLL || m.Msg == WM_MOUSEWHEEL)
            {
                // The low word of WParam is cast to the scroll event type, and the new value is
                // always 0.
                OnScroll(new ScrollEventArgs((ScrollEventType)(m.WParam.ToInt32() & 0xffff), 0));
            }
        }
    }
}
