using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MINENEX.Tools.PFTemplateCreator
{
    /// <summary>
    /// 人脸图片名称格式设置窗口：从字段列表中选出字段并排好顺序，确定后生成格式化字符串交给主窗口
    /// </summary>
    public partial class FrmSet : Form
    {
        private MainWindow mainWindow;

        #region 设置窗口
        public FrmSet(MainWindow mainWindow)
        {
            InitializeComponent();

            this.mainWindow = mainWindow;

            this.Text = Program.Translator.Do("人脸图片名称格式设置");
            label_set_selected.Text = Program.Translator.Do("已选字段(按顺序)");
            label_set_fields.Text = Program.Translator.Do("可添加字段");
            button_set_add.Text = Program.Translator.Do("添加");
            button_set_remove.Text = Program.Translator.Do("删除");
            button_set_up.Text = Program.Translator.Do("上移");
            button_set_down.Text = Program.Translator.Do("下移");
            button_set_ok.Text = Program.Translator.Do("确定");
            button_set_cancel.Text = Program.Translator.Do("取消");
        }
        #endregion

        #region 对外提供方法
        /// <summary>
        /// 列出格式化字符串中的字段（已选）和其余可添加的字段
        /// </summary>
        /// <param name="formatString">主窗口当前的格式化字符串</param>
        public void SetFormatStrintValue(string formatString)
        {
            List<EM_NAME_FILED> fields = new List<EM_NAME_FILED>();
            // If the string cannot be parsed, the list is emptied, so nothing shows as selected
            // and every field from Code to Status shows as addable.
            if (!mainWindow.StringFormat.ParseFormatStringFileds(formatString, ref fields))
            {
                fields.Clear();
            }

            listBox_set_selected.Items.Clear();
            listBox_set_fields.Items.Clear();
            foreach (EM_NAME_FILED field in fields)
            {
                // Only fields from Code through Status are listed. A parsed value outside that
                // range is dropped from the selected list.
                if (field >= EM_NAME_FILED.Code && field <= EM_NAME_FILED.Status)
                {
                    listBox_set_selected.Items.Add(Program.Translator.Do(mainWindow.StringFormat.GetNameFieldString(field)));
                }
            }

            // This loop depends on Code through Status being consecutive enum values. The addable
            // list follows enum order, not the order of the format string.
            for (EM_NAME_FILED field = EM_NAME_FILED.Code; field <= EM_NAME_FILED.Status; field++)
            {
                if (!fields.Contains(field))
                {
                    listBox_set_fields.Items.Add(Program.Translator.Do(mainWindow.StringFormat.GetNameFieldString(field)));
                }
            }
        }
        #endregion

        #region 各个控件事件函数
        /// <summary>
        /// 把一个列表中选中的字段移到另一个列表的末尾
        /// </summary>
        private static void MoveSelectedItem(ListBox from, ListBox to)
        {
            if (-1 == from.SelectedIndex)
            {
                return;
            }

            // The item is added before it is removed, because SelectedItem and SelectedIndex can
            // only be read while it is still in the source list.
            to.Items.Add(from.SelectedItem);
            from.Items.RemoveAt(from.SelectedIndex);
        }

        /// <summary>
        /// 已选字段中选中的字段上移（step 为 -1）或下移（step 为 1）
        /// </summary>
        private void MoveSelectedField(int step)
        {
            int index = listBox_set_selected.SelectedIndex;
            // With no selection, or when the field is already first (up) or last (down), nothing
            // moves.
            if (index == -1 || index + step < 0 || index + step >= listBox_set_selected.Items.Count)
            {
                return;
            }

            object item = listBox_set_selected.Items[index];
            listBox_set_selected.Items.RemoveAt(index);
            listBox_set_selected.Items.Insert(index + step, item);
            // The field is reselected at its new position, so repeated clicks keep moving the same
            // field.
            listBox_set_selected.SelectedIndex = index + step;
        }

        private void button_set_add_Click(object sender, EventArgs e)
        {
            MoveSelectedItem(listBox_set_fields, listBox_set_selected);
        }

        private void button_set_remove_Click(object sender, EventArgs e)
        {
            MoveSelectedItem(listBox_set_selected, listBox_set_fields);
        }

        private void button_set_up_Click(object sender, EventArgs e)
        {
            MoveSelectedField(-1);
        }

        private void button_set_down_Click(object sender, EventArgs e)
        {
            MoveSelectedField(1);
        }

        /// <summary>
        /// 确定：已选字段按顺序以 %99 间隔转为格式化字符串，主窗口随之显示新的格式和演示
        /// </summary>
        private void button_set_ok_Click(object sender, EventArgs e)
        {
            List<string> names = new List<string>();
            foreach (object item in listBox_set_selected.Items)
            {
                // Items hold the translated display names added in SetFormatStrintValue, so these
                // strings are what gets mapped back to fields.
                names.Add(item.ToString());
            }

            // An empty selection gives an empty format string.
            string formatString = "";
            foreach (EM_NAME_FILED field in mainWindow.StringFormat.GetFiledStringFormatList(names))
            {
                formatString += mainWindow.StringFormat.SetIntToFormatChars((int)field);
            }

            mainWindow.FormatStringValue = formatString;
            // The form is hidden rather than closed, so the main window can show this same
            // instance again.
            this.Hide();
        }

        private void button_set_cancel_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        /// <summary>
        /// 主窗口一直使用同一个设置窗口，所以用户关闭时只隐藏
        /// </summary>
        private void FrmSet_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Close requests for other reasons, such as application exit, are not cancelled, so
            // the program can still end.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }
        #endregion
    }
}
