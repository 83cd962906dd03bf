// 替身：DevComponents DotNetBar 的整数输入框 IntegerInput 及其用到的枚举，DotNetBar 在此无法获得。
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// Only Square is defined here, whereas DotNetBar's eCornerType has further corner kinds, such
    /// as rounded.
    /// </summary>
    public enum eCornerType
    {
        Square
    }

    public enum eShortcut
    {
        F2
    }

    /// <summary>
    /// 背景样式.
    /// </summary>
    public class ElementStyle
    {
        public string Class { get; set; }
        public eCornerType CornerType { get; set; }
    }
}

namespace DevComponents.Editors
{
    /// <summary>
    /// 按钮设置.
    /// </summary>
    public class InputButtonSettings
    {
        public DevComponents.DotNetBar.eShortcut Shortcut { get; set; }
    }

    /// <summary>
    /// 整数上下调节框，取值为整个 int 范围.
    /// </summary>
    public class IntegerInput : NumericUpDown
    {
        public IntegerInput()
        {
            Minimum = int.MinValue;
            Maximum = int.MaxValue;
        }

        public DevComponents.DotNetBar.ElementStyle BackgroundStyle { get; } = new DevComponents.DotNetBar.ElementStyle();
        public InputButtonSettings ButtonFreeText { get; } = new InputButtonSettings();
        /// <summary>
        /// Setting this changes nothing in this stub, since NumericUpDown always shows its arrows;
        /// in DotNetBar it shows or hides the up/down buttons.
        /// </summary>
        public bool ShowUpDown { get; set; }

        public new int Value
        {
            get { return (int)base.Value; }
            set { base.Value = value; }
        }
    }
}
