// 替身：DORTATEC 客户端框架的按钮控件 DORTATECTableControlItem，宿主本身在此无法获得。
using System.Drawing;
using System.Windows.Forms;

namespace DORTATEC.DORTATECControls
{
    /// <summary>
    /// 可点击的按钮项，按普通、鼠标悬停、选中三种颜色绘制.
    /// </summary>
    public class DORTATECTableControlItem : Button
    {
        private bool mouseOver;

        public Color ColorNormal { get; set; }
        public Color ColorMouseOver { get; set; }
        public Color ColorSelect { get; set; }
        public string DisplayText { get; set; }
        public int Index { get; set; }
        public bool Selected { get; set; }
        public Control TabControl { get; set; }
        public Control TabPanel { get; set; }
        public new StringAlignment TextAlign { get; set; }
        public Color TextColor { get; set; }
        public Font TextFont { get; set; }
        public int TextLeft { get; set; }
        public int TextTop { get; set; }

        protected override void OnMouseEnter(System.EventArgs e)
        {
            mouseOver = true;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            mouseOver = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Color color = Selected ? ColorSelect : (mouseOver ? ColorMouseOver : ColorNormal);
            e.Graphics.Clear(color);
            using (Brush brush = new SolidBrush(TextColor))
            {
                e.Graphics.DrawString(DisplayText, TextFont ?? Font, brush, TextLeft, TextTop);
            }
        }
    }
}
