using System.Drawing;
using System.Windows.Forms;

namespace NORSALIO.ColorPicker {
    /// <summary>
    /// ButtonAlign enum definition
    /// </summary>
    public enum ButtonAlign { User, Left, Center, Right }
    /// <summary>
    /// ButtonShape enum definition
    /// </summary>
    public enum ButtonShape { Rectangle, Ellipse }

    /// <summary>
    /// Direction enum definition
    /// </summary>
    public enum Direction { Vertical, Horizontal }

    /// <summary>
    /// ColorPalette enum definition
    /// </summary>
    public enum ColorPalette { Basic, Office }


}
