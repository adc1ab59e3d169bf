/*
 * Wraps FrmMessage in static helpers that build the form from text, caption, an optional image, a
 * button set and a message kind. When the button set and kind are left out, they default to
 * MsgButton.OK and MsgType.Info. Show overloads display the form modelessly and return at once,
 * while ShowDialog overloads block until it closes and return its DialogResult. Overloads taking a
 * Form pass it on as the owner.
 */
namespace MINENEX.Window.Forms
{
    using System.Drawing;
    using System.Windows.Forms;

    public static class MyMessageBox
    {
        /// <summary>
        /// Returns as soon as the form is visible, so the form is not disposed here because it is
        /// still open; WinForms disposes a modeless form itself when it is closed.
        /// </summary>
        public static void Show(string text, string caption)
        {
            FrmMessage frmm = new FrmMessage(text, caption, MsgButton.OK, MsgType.Info);
            frmm.Show();
        }

        public static void Show(string text, string caption, Image image)
        {
            FrmMessage frmm = new FrmMessage(text, caption, image, MsgButton.OK, MsgType.Info);
            frmm.Show();
        }

        /// <summary>
        /// Hands the caller's button set and message kind straight to FrmMessage, using its
        /// constructor without an image.
        /// </summary>
        public static void Show(string text, string caption, MsgButton msgBtn, MsgType msgType)
        {
            FrmMessage frmm = new FrmMessage(text, caption, msgBtn, msgType);
            frmm.Show();
        }

        public static void Show(string text, string caption, Image image, MsgButton msgBtn, MsgType msgType)
        {
            FrmMessage frmm = new FrmMessage(text, caption, image, msgBtn, msgType);
            frmm.Show();
        }

        /// <summary>
        /// The using block matters because closing a form shown with ShowDialog only hides it. The
        /// return value is read before Dispose runs at the end of the block.
        /// </summary>
        public static DialogResult ShowDialog(string text, string caption)
        {
            using (FrmMessage frmm = new FrmMessage(text, caption, MsgButton.OK, MsgType.Info))
            {
                return frmm.ShowDialog();
            }
        }

        public static DialogResult ShowDialog(string text, string caption, Image image)
        {
            using (FrmMessage frmm = new FrmMessage(text, caption, image, MsgButton.OK, MsgType.Info))
            {
                return frmm.ShowDialog();
            }
        }

        public static DialogResult ShowDialog(string text, string caption, MsgButton msgBtn, MsgType msgType)
        {
            using (FrmMessage frmm = new FrmMessage(text, caption, msgBtn, msgType))
            {
                return frmm.ShowDialog();
            }
        }

        public static DialogResult ShowDialog(string text, string caption, Image image, MsgButton msgBtn, MsgType msgType)
        {
            using (FrmMessage frmm = new FrmMessage(text, caption, image, msgBtn, msgType))
            {
                return frmm.ShowDialog();
            }
        }


        /// <summary>
        /// These overloads mirror the ownerless ones above. Passing an owner keeps the message form
        /// above that form and closes or minimizes it along with the owner.
        /// </summary>
        public static void Show(Form owner, string text, string caption)
        {
            FrmMessage frmm = new FrmMessage(text, caption, MsgButton.OK, MsgType.Info);
            frmm.Show(owner);
        }

        public static void Show(Form owner, string text, string caption, Image image)
        {
            FrmMessage frmm = new FrmMessage(text, caption, image, MsgButton.OK, MsgType.Info);
            frmm.Show(owner);
        }

        public static void Show(Form owner, string text, string caption, MsgButton msgBtn, MsgType msgType)
        {
            FrmMessage frmm = new FrmMessage(text, caption, msgBtn, msgType);
            frmm.Show(owner);
        }

        public static void Show(Form owner, string text, string caption, Image image, MsgButton msgBtn, MsgType msgType)
        {
            FrmMessage frmm = new FrmMessage(text, caption, image, msgBtn, msgType);
            frmm.Show(owner);
        }

        /// <summary>
        /// Works like the ownerless ShowDialog, with owner set as the modal form's owner for the
        /// dialog's run; disposal still happens when the using block ends.
        /// </summary>
        public static DialogResult ShowDialog(Form owner, string text, string caption)
        {
            using (FrmMessage frmm = new FrmMessage(text, caption, MsgButton.OK, MsgType.Info))
            {
                return frmm.ShowDialog(owner);
            }
        }

        public static DialogResult ShowDialog(Form owner, string text, string caption, Image image)
        {
            using (FrmMessage frmm = new FrmMessage(text, caption, image, MsgButton.OK, MsgType.Info))
            {
                return frmm.ShowDialog(owner);
            }
        }

        public static DialogResult ShowDialog(Form owner, string text, string caption, MsgButton msgBtn, MsgType msgType)
        {
            using (FrmMessage frmm = new FrmMessage(text, caption, msgBtn, msgType))
            {
                return frmm.ShowDialog(owner);
            }
        }

        public static DialogResult ShowDialog(Form owner, string text, string caption, Image image, MsgButton msgBtn, MsgType msgType)
        {
            using (FrmMessage frmm = new FrmMessage(text, caption, image, msgBtn, msgType))
            {
                return frmm.ShowDialog(owner);
            }
        }
    }
}
