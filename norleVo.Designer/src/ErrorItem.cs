using System.Windows.Forms;

namespace norleVo.Designer
{
    /// <summary>
    /// One message of the error list and the place in the designer it belongs to. Double-clicking
    /// it selects toolbox group DesignerGroup, item DesignerSubsection (a group of -1 stays on the
    /// current page), then revision tab Revision (-1 for none), focuses ControlToFocus, and selects
    /// ExtraData in its tree when it is a TreeNode.
    /// </summary>
    public class ErrorItem
    {
        public string Message;
        public int DesignerGroup;
        public int DesignerSubsection;
        public Control ControlToFocus;
        public object ExtraData;
        public int Revision;

        public ErrorItem(string message, int designerGroup, int designerSubsection, Control controlToFocus)
            : this(message, designerGroup, designerSubsection, controlToFocus, null, -1)
        {
        }

        public ErrorItem(string message, int designerGroup, int designerSubsection, Control controlToFocus, object extraData, int revision)
        {
            Message = message;
            DesignerGroup = designerGroup;
            DesignerSubsection = designerSubsection;
            ControlToFocus = controlToFocus;
            ExtraData = extraData;
            Revision = revision;
        }
    }
}
