// Stand-in for DevComponents DotNetBar: the enumerations (only the members that 003 uses).
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eCornerType { Square }
    public enum eDotNetBarStyle { Office2003, VS2005, Office2007, Office2010, Metro, StyleManagerControlled }
    public enum eStyle { Metro = 1 }
    public enum eButtonColor { Flat, BlueWithBackground, MagentaWithBackground, Office2007WithBackground, OrangeWithBackground }
    public enum eColorSchemePart
    {
        None, BarBackground, BarBackground2, BarDockedBorder, ItemPressedBorder, ItemPressedText, ItemText,
        PanelBackground, PanelBackground2, PanelBorder, PanelText, WindowBackground
    }
    public enum eBorderType { None, SingleLine }
    public enum eStyleBorderType { Solid = 1 }
    public enum eBorderSide { None }
    public enum eButtonStyle { Default, ImageAndText }
    public enum eButtonTextAlignment { Left = 1 }
    public enum eOrientation { Horizontal, Vertical }
    public enum eCheckBoxStyle { RadioButton = 1 }
    public enum eDockSide { Document = 1 }
    public enum eTooltipColor { System }
    public enum eStyleTextTrimming { None }
    public enum eBackgroundImagePosition { Center = 1 }
    public enum eProgressItemType { Standard, Marquee }

    public enum eShortcut
    {
        CtrlA = Keys.Control | Keys.A,
        CtrlE = Keys.Control | Keys.E,
        CtrlF = Keys.Control | Keys.F,
        CtrlH = Keys.Control | Keys.H,
        CtrlP = Keys.Control | Keys.P,
        CtrlR = Keys.Control | Keys.R,
        CtrlS = Keys.Control | Keys.S,
        CtrlT = Keys.Control | Keys.T,
        CtrlU = Keys.Control | Keys.U,
        Del = Keys.Delete,
        AltDown = Keys.Alt | Keys.Down,
        F2 = Keys.F2
    }
}

namespace DevComponents.Editors
{
    public enum eDateTimePickerFormat { ShortTime = 1 }
}

namespace DevComponents.AdvTree
{
    public enum eSelectionStyle { FullRowSelect, HighlightCells }
    public enum eExpandButtonType { Triangle }
    public enum eCellPartAlignment { NearTop }
}
