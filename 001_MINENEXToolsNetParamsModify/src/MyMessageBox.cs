/*
 * Wraps FrmMessage so that callers can show a message window either modelessly or modally, with or
 * without an owner form. The Show overloads create the form and return at once, leaving it open.
 * The ShowDialog overloads block until the form closes, return its DialogResult, and dispose the
 * form through using. Overloads without button and type arguments default to MsgButton.OK and
 * MsgType.Info.
 */
using MINENEX.Tools.NetParamsModify.Dialogs;
using System.Windows.Forms;

namespace MINENEX.Tools.NetParamsModify {
	public static class MyMessageBox {
		//========================================================================
		public static void Show(string text, string caption) {
			FrmMessage frm  = new FrmMessage(text, caption, MsgButton.OK, MsgType.Info);
			// Returns before the user responds, so no result is available here; the form is left
			// for the user to close.
			frm.Show();
		}
		public static void Show(string text, string caption, MsgButton msgBtn, MsgType msgType) {
			FrmMessage frm  = new FrmMessage(text, caption, msgBtn, msgType);
			frm.Show();
		}
		public static DialogResult ShowDialog(string text, string caption) {
			using (FrmMessage frm  = new FrmMessage(text, caption, MsgButton.OK, MsgType.Info)) {
				// Disposal happens on leaving the using block, after ShowDialog has returned the
				// result.
				return frm.ShowDialog();
			}
		}
		public static DialogResult ShowDialog(string text, string caption, MsgButton msgBtn, MsgType msgType) {
			using (FrmMessage frm  = new FrmMessage(text, caption, msgBtn, msgType)) {
				return frm.ShowDialog();
			}
		}
		//========================================================================
		public static void Show(Form owner, string text, string caption) {
			FrmMessage frm  = new FrmMessage(text, caption, MsgButton.OK, MsgType.Info);
			frm.Show(owner);
		}
		public static void Show(Form owner, string text, string caption, MsgButton msgBtn, MsgType msgType) {
			FrmMessage frm  = new FrmMessage(text, caption, msgBtn, msgType);
			frm.Show(owner);
		}
		public static DialogResult ShowDialog(Form owner, string text, string caption) {
			using (FrmMessage frm  = new FrmMessage(text, caption, MsgButton.OK, MsgType.Info)) {
				return frm.ShowDialog(owner);
			}
		}
		public static DialogResult ShowDialog(Form owner, string text, string caption, MsgButton msgBtn, MsgType msgType) {
			using (FrmMessage frm  = new FrmMessage(text, caption, msgBtn, msgType)) {
				return frm.ShowDialog(owner);
			}
		}
	}
}
