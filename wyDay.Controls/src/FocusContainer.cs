using System.Windows.Forms;

namespace wyDay.Controls
{
    /// <summary>
    /// The container panel of a designer page. A click on its empty part takes the focus from the
    /// child that has it, so that child's Leave runs (and commits what was typed in it).
    /// </summary>
    public class FocusContainer : UserControl
    {
        public FocusContainer()
        {
            SetStyle(ControlStyles.Selectable, true);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();

            base.OnMouseDown(e);
        }
    }
}
