/*
 * Filters the messages of a native edit window so that, when FileNodeValidation is on, characters
 * from the invalid file name list cannot be typed or pasted. WndProc inspects each message and
 * tracks whether Ctrl is held. It then either swallows the message by setting its result to zero
 * or passes it to the default procedure. Blocked input shows a warning tooltip on the owner
 * control at BottomLocation, and accepted typed characters hide it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

namespace wyDay.Controls
{
    public class LabelEditBox : NativeWindow
    {
        private const int WM_KEYDOWN = 0x100;
        private const int WM_KEYUP = 0x101;

        private const int WM_PASTE = 0x302;
        private const int WM_CHAR = 0x0102;
        private const int VK_BACK = 0x08;
        private const int VK_TAB = 0x09;
        private const int VK_CLEAR = 0x0C;
        private const int VK_RETURN = 0x0D;

        /// <summary>
        /// When false, every message goes straight to the default procedure with no filtering.
        /// </summary>
        public bool FileNodeValidation;

        private Control m_Owner;

        /// <summary>
        /// Position, relative to the owner control, where the warning tooltip appears.
        /// </summary>
        private Point m_BottomLocation;

        public Point BottomLocation
        {
            get { return m_BottomLocation; }
            set { m_BottomLocation = value; }
        }

        private bool _ctrlDown;
        private List<char> invalidFilenameChars = new List<char>(Path.GetInvalidFileNameChars());
        private ToolTip errorTooltip = new ToolTip();
        private bool handledMessage;

        public LabelEditBox(Control owner)
        {
            m_Owner = owner;
        }

        protected override void WndProc(ref Message m)
        {
            // Reset for each message; a true value keeps the message from reaching the edit
            // window.
            handledMessage = false;

            if(FileNodeValidation)
            {
                switch (m.Msg)
                {
                    case WM_CHAR:
                        char c = (char)m.WParam.ToInt32();

                        switch (c)
                        {
                            // Backspace, tab, clear and return are passed on at once and hide any
                            // warning, even if the invalid list contains their characters.
                            case (char)VK_BACK:
                            case (char)VK_TAB:
                            case (char)VK_CLEAR:
                            case (char)VK_RETURN:
                                errorTooltip.Hide(m_Owner);
                                base.WndProc(ref m);
                                return;
                            default:
                                // While Ctrl is held, typed characters are not checked against the
                                // invalid list.
                                if (!_ctrlDown && invalidFilenameChars.IndexOf(c) != -1)
                                {
                                    ShowErrorTooltip();
                                    handledMessage = true;
                                }
                                else
                                {
                                    errorTooltip.Hide(m_Owner);
                                }

                                break;
                        }

                        break;
                    case WM_KEYDOWN:
                        // The down and up messages of the Ctrl key track whether it is held.
                        if (m.WParam.ToInt32() == (int)Keys.ControlKey)
                            _ctrlDown = true;
                        break;
                    case WM_KEYUP:
                        if (m.WParam.ToInt32() == (int)Keys.ControlKey)
                            _ctrlDown = false;
                        break;
                    case WM_PASTE:
                        // A true result means the paste was handled or dropped here, so the
                        // default paste does not also run.
                        handledMessage = PerformPaste();
                        break;
                }
            }

            if (handledMessage)
            {
                m.Result = new IntPtr(0);
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// Performs a paste operation.  Returns whether the paste was valid.
        /// </summary>
        private bool PerformPaste()
        {
            // Returns false only when the clipboard text has no invalid characters, which lets the
            // default paste insert it unchanged; clipboard data without text is swallowed.
            // Otherwise the invalid characters are stripped and the rest replaces the selection.
            // Example: pasting "a:b?.txt" inserts "ab.txt" and shows the warning.
            IDataObject data = Clipboard.GetDataObject();

            // Verify the data object contains data we can paste.
            if (!data.GetDataPresent(DataFormats.Text))
                return true;

            string pasteText = (string)data.GetData(DataFormats.Text);

            // Check whether there are any invalid filename characters.
            if (pasteText.IndexOfAny(invalidFilenameChars.ToArray()) == -1)
                return false;

            StringBuilder validText = new StringBuilder(pasteText.Length - 1);
            for (int i = 0; i < pasteText.Length; i++)
            {
                if (invalidFilenameChars.IndexOf(pasteText[i]) == -1)
                    validText.Append(pasteText[i]);
            }

            SetSelectedText(validText.ToString());

            ShowErrorTooltip();

            return true;
        }
                
        public void SelectText(int StartIndex, int EndIndex)
        {
            // EM_SETSEL selects from StartIndex to EndIndex.
            NativeMethods.SendMessage(Handle, NativeMethods.EM_SETSEL, StartIndex, EndIndex);
        }

        public void SetSelectedText(string text)
        {
            // A wParam of 1 lets the change be undone.
            NativeMethods.SendMessage(Handle, NativeMethods.EM_REPLACESEL, 1, text);
        }

        public void SetText(string text)
        {
            // WM_SETTEXT replaces all of the text.
            NativeMethods.SendMessage(Handle, NativeMethods.WM_SETTEXT, 1, text);
        }

        /// <summary>
        /// Shows the warning, listing the forbidden characters, at BottomLocation on the owner
        /// control.
        /// </summary>
        private void ShowErrorTooltip()
        {
            errorTooltip.ToolTipIcon = ToolTipIcon.Warning;
            errorTooltip.ToolTipTitle = "Invalid characters";
            errorTooltip.Show("A filename cannot contain any of the following characters:\r\n\t\\ / : * ? \" < > |", m_Owner, m_BottomLocation);
        }

        public override void ReleaseHandle()
        {
            // Hides any open warning and frees the tooltip before the window handle is released.
            errorTooltip.Hide(m_Owner);
            errorTooltip.Dispose();
            base.ReleaseHandle();
        }
    }
}
