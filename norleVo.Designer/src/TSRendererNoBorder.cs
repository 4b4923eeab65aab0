/*
 * A tool strip renderer that draws no border and fills the whole background with the system
 * control colour, keeping the rest of the system rendering.
 */
using System.Windows.Forms;
using System.Drawing;

namespace norleVo.Designer
{
    public class TSRendererNoBorder : ToolStripSystemRenderer
    {
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
        }

        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            e.Graphics.FillRectangle(SystemBrushes.Control, e.AffectedBounds);
        }
    }
}
