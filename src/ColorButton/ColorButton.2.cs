/*
 * Declares three enums listing direction, alignment and shape choices, numbered from zero in
 * declaration order.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using System.Drawing.Drawing2D;

namespace NORSALIO.ColorButton {
    public enum Direction { Vertical, Horizontal }
    public enum ButtonAlign { User, Left, Center, Right }
    public enum ButtonShape { Rectangle, Ellipse }
    
}
