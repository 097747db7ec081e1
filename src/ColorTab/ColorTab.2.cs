using System.Windows.Forms;

namespace NORSALIO.ColorTab {
    /// <summary>
    /// ColorTabPosition enum definition
    /// </summary>
    public enum ColorTabPosition { Top, Bottom }
    /// <summary>
    /// ColorTabAlign enum definition
    /// </summary>
    public enum ColorTabAlign { Left, Center = 2, Right }
    /// <summary>
    /// ColorTabEdgeStyle enum definition
    /// </summary>
    public enum ColorTabEdgeStyle { Square, Round }
    /// <summary>
    /// ColorTabSelectorStyle enum definition
    /// </summary>
    public enum ColorTabSelectorStyle { DropDownList, Scrollable }
    /// <summary>
    /// ColorTabSeparatorStyle enum definition
    /// </summary>
    public enum ColorTabSeparatorStyle { StyleFlat, Style3D, StyleGradient }
    /// <summary>
    /// ColorTabSelectorShowMode enum definition
    /// </summary>
    public enum ColorTabSelectorShowMode { Always, Automatic, Never }
}
