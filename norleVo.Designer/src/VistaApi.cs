using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace norleVo.VistaApi
{
    /// <summary>
    /// A TreeView that draws a drop insertion mark, can show other text while a label is edited,
    /// and can refuse labels that are not valid file names.
    /// </summary>
    public class TreeView : System.Windows.Forms.TreeView
    {
        public enum InsertType
        {
            Before,
            After,
            Leave,
            Underline,
            AboveAndBelow
        }

        const int WM_PAINT = 0x000F;

        TreeNode m_MarkNode;
        InsertType m_MarkType;

        /// <summary>
        /// When true, a label holding a character not allowed in a file name is refused.
        /// </summary>
        public bool FileNodeValidation { get; set; }

        /// <summary>
        /// Set in a BeforeLabelEdit handler to start the edit with this text instead of the node's.
        /// </summary>
        public string LabelEditText { get; set; }

        /// <summary>
        /// Marks where a dragged node would go. A null node removes the mark.
        /// </summary>
        public void SetInsertionMark(TreeNode node, InsertType type)
        {
            if (node == m_MarkNode && type == m_MarkType)
                return;

            m_MarkNode = node;
            m_MarkType = type;
            Invalidate();
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);

            if (m.Msg == WM_PAINT && m_MarkNode != null && m_MarkNode.TreeView == this)
            {
                using (Graphics g = CreateGraphics())
                    DrawInsertionMark(g);
            }
        }

        void DrawInsertionMark(Graphics g)
        {
            Rectangle b = m_MarkNode.Bounds;

            using (Pen pen = new Pen(SystemColors.WindowText, 2))
            {
                switch (m_MarkType)
                {
                    case InsertType.Before:
                        g.DrawLine(pen, b.Left, b.Top, ClientSize.Width, b.Top);
                        break;
                    case InsertType.After:
                        g.DrawLine(pen, b.Left, b.Bottom, ClientSize.Width, b.Bottom);
                        break;
                    case InsertType.Underline:
                        g.DrawLine(pen, b.Left, b.Bottom - 1, b.Right, b.Bottom - 1);
                        break;
                    case InsertType.AboveAndBelow:
                        g.DrawLine(pen, b.Left, b.Top, b.Right, b.Top);
                        g.DrawLine(pen, b.Left, b.Bottom - 1, b.Right, b.Bottom - 1);
                        break;
                }
            }
        }

        protected override void OnBeforeLabelEdit(NodeLabelEditEventArgs e)
        {
            LabelEditText = null;

            base.OnBeforeLabelEdit(e);

            // the label is edited in a child text box, which already holds the node's text
            if (!e.CancelEdit && LabelEditText != null)
            {
                foreach (Control c in Controls)
                {
                    if (c is TextBox)
                    {
                        c.Text = LabelEditText;
                        ((TextBox)c).SelectAll();
                    }
                }
            }
        }

        protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
        {
            if (FileNodeValidation && e.Label != null && e.Label.IndexOfAny("\\/:*?\"<>|".ToCharArray()) != -1)
            {
                e.CancelEdit = true;
                return;
            }

            base.OnAfterLabelEdit(e);
        }
    }

    public class ListView : System.Windows.Forms.ListView
    {
    }

    /// <summary>
    /// The dialogs are Components around the sealed Windows Forms dialogs, so that the callers
    /// can dispose them.
    /// </summary>
    public abstract class CommonDialogComponent<T> : Component where T : CommonDialog, new()
    {
        protected readonly T m_Dialog = new T();

        public DialogResult ShowDialog()
        {
            return m_Dialog.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                m_Dialog.Dispose();

            base.Dispose(disposing);
        }
    }

    public class OpenFileDialog : CommonDialogComponent<System.Windows.Forms.OpenFileDialog>
    {
        public string Filter
        {
            get { return m_Dialog.Filter; }
            set { m_Dialog.Filter = value; }
        }

        public bool Multiselect
        {
            get { return m_Dialog.Multiselect; }
            set { m_Dialog.Multiselect = value; }
        }

        public string FileName
        {
            get { return m_Dialog.FileName; }
            set { m_Dialog.FileName = value; }
        }

        public string[] FileNames
        {
            get { return m_Dialog.FileNames; }
        }
    }

    public class SaveFileDialog : CommonDialogComponent<System.Windows.Forms.SaveFileDialog>
    {
        public string Filter
        {
            get { return m_Dialog.Filter; }
            set { m_Dialog.Filter = value; }
        }

        public bool AddExtension
        {
            get { return m_Dialog.AddExtension; }
            set { m_Dialog.AddExtension = value; }
        }

        public string FileName
        {
            get { return m_Dialog.FileName; }
            set { m_Dialog.FileName = value; }
        }
    }

    public class FolderBrowserDialog : CommonDialogComponent<System.Windows.Forms.FolderBrowserDialog>
    {
        public string Description
        {
            get { return m_Dialog.Description; }
            set { m_Dialog.Description = value; }
        }

        public bool ShowNewFolderButton
        {
            get { return m_Dialog.ShowNewFolderButton; }
            set { m_Dialog.ShowNewFolderButton = value; }
        }

        public string SelectedPath
        {
            get { return m_Dialog.SelectedPath; }
            set { m_Dialog.SelectedPath = value; }
        }
    }
}
