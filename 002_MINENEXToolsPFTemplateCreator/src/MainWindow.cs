/*
 * Runs the main window of a tool that scans a chosen folder for face images of one extension and
 * writes a timestamped CSV into that folder, with one header row and then one row for each image
 * name that fits a user-defined format string. Change handlers copy the control settings into
 * fields. The create button checks the folder and the sample name, picks the CSV name and starts a
 * background worker. The worker reads those fields and asks stringFormat for the header and each
 * row. It reports through the Invoke wrappers, so the info box and controls are updated on the UI
 * thread, and each message is also appended to a log file named at load time.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Timers;

namespace MINENEX.Tools.PFTemplateCreator
{
    public partial class MainWindow : Form
    {
        /// <summary>
        /// Caps the info box: once it holds more than 5000 lines it is cleared before the next
        /// message. OnHelpTimer also uses this value as its interval in milliseconds.
        /// </summary>
        const int MAX_LINE_NUM = 5000;

        /// <summary>
        /// A Windows Forms timer, so its Tick handler runs on the UI thread and may show frmHelp
        /// directly.
        /// </summary>
        System.Windows.Forms.Timer helpTimer = new System.Windows.Forms.Timer();

        /// <summary>
        /// Translated caption for message boxes, filled in by InitializeOtherComponent.
        /// </summary>
        string notifyString = "";
        /// <summary>
        /// Only the first character is used as the separator, both for the sample name and by the
        /// worker thread.
        /// </summary>
        private string splitString = "_";
        private string extString = "jpg";
        /// <summary>
        /// Encoding.Default is the system ANSI code page on .NET Framework; the encoding combo
        /// switches this between Default and UTF8 for the CSV output.
        /// </summary>
        private Encoding encoding = Encoding.Default;
        private bool isOpenDirAfterCreate = true;
        private bool isImageFullName = false;
        /// <summary>
        /// Set from the trimmed text box when creation starts; the worker lists images here and the
        /// CSV is written into the same folder.
        /// </summary>
        private string imageDir = "";
        /// <summary>
        /// Full path of this session's log, set once at load; AppendInfo appends each logged
        /// message to it.
        /// </summary>
        private string logFile = "";
        /// <summary>
        /// Path of the CSV for the current run, chosen again each time creation starts.
        /// </summary>
        private string dstFile = "";

        /// <summary>
        /// Shared by the text-change handler, which parses the format string into its field list,
        /// and the worker thread, which builds the header and rows from it.
        /// </summary>
        MyStringFormat stringFormat = new MyStringFormat();    // 文件名格式定义

        private FrmHelp frmHelp;
        private FrmSet frmSet;
        /// <summary>
        /// Holds the current worker; StartCreateThread stops any previous one before replacing it.
        /// </summary>
        private Thread createThread;
        /// <summary>
        /// Starts true, so StopCreateThread does nothing harmful before the first run; the worker
        /// polls it before each image.
        /// </summary>
        private bool isStopThread = true;    // 终止线程

        /// <summary>
        /// Cleared by the create button when the parsed field list has no Code entry.
        /// </summary>
        private bool codeIncluded = true;    // 编号是否包含在名称格式化字符串中

        #region 主窗口
        public MainWindow()
        {
            // The designer controls must exist before InitializeOtherComponent retranslates and
            // repopulates them.
            InitializeComponent();

            InitializeOtherComponent();
        }
        #endregion

        #region 对外提供属性
        public MyStringFormat StringFormat
        {
            get
            {
                return stringFormat;
            }
        }

        public string FormatStringValue
        {
            get
            {
                // Returns the trimmed text; setting it raises TextChanged, which parses the format
                // again and refreshes the sample name.
                return textBox_format_string.Text.Trim();
            }

            set
            {
                textBox_format_string.Text = value;
            }
        }

        public string ThisVersion
        {
            get
            {
                // Appended straight after the translated title, with no separator.
                return "V1.03";
            }
        }
        #endregion

        #region 初始化
        /// <summary>
        /// 初始化其他控件
        /// </summary>
        private void InitializeOtherComponent()
        {
            this.Text = Program.Translator.Do("人员和人脸入库模板生成工具") + ThisVersion;
            label_mainwnd_select_pic_dir.Text = Program.Translator.Do("选择人脸图片所在目录");
            label_select_template_type.Text = Program.Translator.Do("选择模板类型");

            // Item order matters: comboBox_template_type_SelectedIndexChanged maps indexes 0 to 3
            // to these four template strings.
            comboBox_template_type.Items.Add(Program.Translator.Do("最小测试模板"));
            comboBox_template_type.Items.Add(Program.Translator.Do("人脸识别机人员人脸入库模板"));
            comboBox_template_type.Items.Add(Program.Translator.Do("门禁面板机人员人脸入库模板"));
            comboBox_template_type.Items.Add(Program.Translator.Do("完整模板"));

            label_mainwnd_sample_note.Text = Program.Translator.Do("(底库图片名称格式需与此一致，且禁止使用下划线)");
            label_mainwnd_format_string.Text = Program.Translator.Do("人脸图片名称的格式化字符串");
            label_mainwnd_encoding.Text = Program.Translator.Do("编码类型");
            label_mainwnd_name_split.Text = Program.Translator.Do("名称分隔符");
            label_mainwnd_faceimg_ext.Text = Program.Translator.Do("图片扩展名");
            label_mainwnd_face_name_sample.Text = Program.Translator.Do("人脸图片名称演示");

            checkBox_mainwnd_fullpath.Text = Program.Translator.Do("人脸图片名是否是全路径");
            checkBox_mainwnd_open_dir_after_create.Text = Program.Translator.Do("生成后打开文件目录");

            button_mainwnd_sel_pic_dir.Text = Program.Translator.Do("选择");
            button_open_folder.Text = Program.Translator.Do("打开目录");
            button_string_format_setting.Text = Program.Translator.Do("设置");
            button_mainwnd_create.Text = Program.Translator.Do("开始生成");
            button_mainwnd_stop_create.Text = Program.Translator.Do("终止生成");
            
            notifyString = Program.Translator.Do("通知");

            #region 初始化控件值
            // 编码格式
            comboBox_mainwnd_encoding.Items.Clear();
            // Replaces the designer's items; setting SelectedIndex raises the change handler,
            // which sets the encoding field to Encoding.Default.
            comboBox_mainwnd_encoding.Sorted = false;
            comboBox_mainwnd_encoding.Items.Add("ANSI");
            comboBox_mainwnd_encoding.Items.Add("UTF-8");
            comboBox_mainwnd_encoding.SelectedIndex = 0;

            // 名称分割符
            comboBox_mainwnd_name_split.Items.Clear();
            // Underscore is the only separator offered; it matches the %99 placeholder in the help
            // text and the note that forbids underscores inside name parts.
            comboBox_mainwnd_name_split.Items.Add("_");
            comboBox_mainwnd_name_split.SelectedIndex = 0;
            this.splitString = "_";

            // 图片扩展名
            comboBox_mainwnd_faceimg_ext.Items.Clear();
            comboBox_mainwnd_faceimg_ext.Items.Add("jpg");
            comboBox_mainwnd_faceimg_ext.Items.Add("png");
            comboBox_mainwnd_faceimg_ext.Items.Add("bmp");
            // Index 0 selects jpg, and the handler copies it into extString, which both the
            // template strings and the file search use.
            comboBox_mainwnd_faceimg_ext.SelectedIndex = 0;

            // 名称是否是全路径
            checkBox_mainwnd_fullpath.Checked = false;
            isImageFullName = false;

            // 生成后是否打开文件夹
            checkBox_mainwnd_open_dir_after_create.Checked = true;
            isOpenDirAfterCreate = true;

            // 格式化字符串说明窗口和设置窗口
            frmHelp = new FrmHelp();
            // Both helper windows are created once and reused; FrmSet receives this form.
            frmSet = new FrmSet(this);
            #endregion
        }

        /// <summary>
        /// 初始化帮助信息显示
        /// </summary>
        private void InitializeHelpInfo()
        {
            // Placeholders %11 to %27 are listed beside the translated field names passed as
            // arguments 1 to 17, and %99 beside the literal underscore passed as argument 18.
            string info = string.Format("\t%11    ----    {1}\r\n\t%12    ----    {2}\r\n\t%13    ----    {3}\r\n\t%14    ----    {4}\r\n\t%15    ----    {5}\r\n\t%16    ----    {6}\r\n\t%17    ----    {7}\r\n\t%18    ----    {8}\r\n\t%19    ----    {9}\r\n\t%20    ----    {10}\r\n\t%21    ----    {11}\r\n\t%22    ----    {12}\r\n\t%23    ----    {13}\r\n\t%24    ----    {14}\r\n\t%25    ----    {15}\r\n\t%26    ----    {16}\r\n\t%27    ----    {17}\r\n\r\n\r\n\t%99    ----    {18}\r\n",
                                        Program.Translator.Do("序号"),
                                        Program.Translator.Do("人员编号"),
                                        Program.Translator.Do("证件类型"),
                                        Program.Translator.Do("人员类型"),
                                        Program.Translator.Do("姓名"),
                                        Program.Translator.Do("性别"),
                                        Program.Translator.Do("出生日期"),
                                        Program.Translator.Do("权限组名称"),
                                        Program.Translator.Do("部门"),
                                        Program.Translator.Do("国家"),
                                        Program.Translator.Do("省份"),
                                        Program.Translator.Do("城市"),
                                        Program.Translator.Do("卡号"),
                                        Program.Translator.Do("卡号有效时间"),
                                        Program.Translator.Do("楼层"),
                                        Program.Translator.Do("证件号"),
                                        Program.Translator.Do("备注项"),
                                        Program.Translator.Do("启用状态"),
                                        "_"
                                        );

            // Puts a translated heading and blank lines before the list, then shows it in the help
            // box.
            info = "\r\n" + Program.Translator.Do("格式化字符串表示如下") + "\r\n\r\n" + info;
            SetInfo(info);
        }

        /// <summary>
        /// 设置帮助提示文本
        /// </summary>
        /// <param name="info"></param>
        private void SetInfo(string info)
        {
            richTextBox_help.Text = info;
        }
        #endregion

        #region 创建日志目录和模板目录
        private void CreateDirectory()
        {
            // Each directory is created separately, and a failure is ignored here.
            if (!Directory.Exists(MyPath.LogDirPath))
            {
                try
                {
                    Directory.CreateDirectory(MyPath.LogDirPath);
                }
                catch
                {
                }
            }

            if (!Directory.Exists(MyPath.TemplateFileDirPath))
            {
                try
                {
                    Directory.CreateDirectory(MyPath.TemplateFileDirPath);
                }
                catch
                {
                }
            }
        }

        private void CreateLogFile()
        {
            // Names the log after the current local time in yyyyMMddHHmmss form, so each program
            // start writes its own file in the log directory.
            logFile = string.Format("{0}\\{1}.log", MyPath.LogDirPath, DateTime.Now.ToString("yyyyMMddHHmmss"));
        }

        private void CreateDstFile()
        {
            // The .csv extension is not among the image extensions offered, so the output file is
            // not matched by the worker's file search in the same folder.
            dstFile = string.Format("{0}\\{1}.csv", imageDir, DateTime.Now.ToString("yyyyMMddHHmmss"));
        }
        #endregion

        #region 生成时禁用某些控件
        private void EnableControls(bool bStart)
        {
            // Called with true when a run starts and false when it ends: every input that feeds
            // the run is locked and only the stop button stays enabled.
            textBox_mainwnd_pic_dir.Enabled = (!bStart);
            textBox_format_string.Enabled = (!bStart);
            comboBox_template_type.Enabled = (!bStart);
            button_mainwnd_sel_pic_dir.Enabled = (!bStart);
            button_mainwnd_create.Enabled = (!bStart);
            button_mainwnd_stop_create.Enabled = (bStart);
            groupBox_set.Enabled = (!bStart);
        }

        private void AppendInfo(string info, bool bShowTime = true, bool bWriteLog = true)
        {
            // Going past 5000 lines clears the whole box, not just the oldest lines.
            if (richTextBox_info.Lines.Length > MAX_LINE_NUM)
            {
                richTextBox_info.Clear();
            }

            // Example: info "x" with bShowTime gives "yyyy-MM-dd HH:mm:ss | x" plus CRLF; without
            // it the line is just "x" and CRLF.
            string MyInfo = bShowTime ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " | " + info + "\r\n" : info + "\r\n";

            richTextBox_info.AppendText(MyInfo);
            richTextBox_info.ScrollToCaret();

            if (bWriteLog)
            {
                try
                {
                    // The log uses File.AppendAllText's default encoding, whatever the CSV
                    // encoding is, and any failure is ignored so logging never stops a run.
                    File.AppendAllText(logFile, MyInfo);
                }
                catch
                {
                }
            }
        }

        private void InvokeEnableControls(bool bStart)
        {
            // The worker thread calls these wrappers; Invoke blocks it until the UI thread has run
            // the update, so messages appear in order.
            if (InvokeRequired)
            {
                Invoke(new Action(() => { this.EnableControls(bStart); }));
            }
            else
            {
                EnableControls(bStart);
            }
        }

        private void InvokeAppendInfo(string info, bool bShowTime = true, bool bWriteLog = true)
        {
            if (InvokeRequired)
            {
                Invoke(new Action(() => { this.AppendInfo(info, bShowTime, bWriteLog); }));
            }
            else
            {
                AppendInfo(info, bShowTime, bWriteLog);
            }
        }
        #endregion

        #region 功能函数
        private bool AppendFileText(string text)
        {
            bool bAdd = false;

            try
            {
                // Opens, appends and closes the file on each call, using the chosen encoding; any
                // exception becomes a false return so the caller can report it.
                File.AppendAllText(dstFile, text, encoding);
                bAdd = true;
            }
            catch
            {
            }

            return bAdd;
        }
        #endregion

        #region 线程函数

        /// <summary>
        /// Worker entry point started by StartCreateThread; it reads imageDir, extString,
        /// splitString, encoding and the option flags set on the UI thread, and reaches controls
        /// only through the Invoke wrappers.
        /// </summary>
        private void CreateThreadFunc()
        {
            // 禁用某些控件
            InvokeEnableControls(true);

            InvokeAppendInfo("*****************************************************************************************", false, true);

            // Lists only the top level of the folder for files matching the selected extension,
            // for example "*.jpg".
            string[] strFilenames = Directory.GetFiles(imageDir, "*." + extString);

            // An empty folder reports its message, re-enables the controls and returns before any
            // file is written.
            if (strFilenames == null || strFilenames.Length == 0)
            {
                InvokeAppendInfo(Program.Translator.Do("目录下没有指定扩展名的图片"), true, true);
                InvokeEnableControls(false);
                return;
            }

            // Only the first character of the separator string is passed to the format methods.
            char splitChar = this.splitString[0];       // 分隔符
            string strHeader = "";                      // 文件名的族
            string strLine = "";                        // 文件名族的某一个值
            bool bAddFailed = false;                    // 文件添加是否失败

            // 生成族头
            if (!stringFormat.GetHeaderString(splitChar, ref strHeader))
            {
                // A header failure skips all rows and ends with the failure message.
                InvokeAppendInfo(Program.Translator.Do("生成头部数据") + " " + Program.Translator.Do("失败"), true, true);
                bAddFailed = true;
            }
            else
            {
                // 向文件增加族头数据
                if (!AppendFileText(strHeader))
                {
                    InvokeAppendInfo(Program.Translator.Do("向文件追加头部数据") + " " + Program.Translator.Do("失败"), true, true);
                    bAddFailed = true;
                }
                else
                {
                    InvokeAppendInfo(Program.Translator.Do("向文件追加头部数据") + " " + Program.Translator.Do("成功"), true, true);
                }

                // 生成族的每一行
                stringFormat.lineNum = 0;
                // lineNum is reset before the loop and incremented before each file, so the first
                // image gets 1, and files later rejected by the format check still use up a
                // number.
                foreach (string strFilename in strFilenames)
                {
                    // 终止生成
                    if (isStopThread)
                    {
                        // The flag is checked once per image; StopCreateThread also aborts the
                        // thread after 200 ms if it is still running.
                        InvokeAppendInfo(Program.Translator.Do("用户已终止生成文件"), true, true);
                        break;
                    }

                    stringFormat.lineNum++;

                    string strNoImgExt = Path.GetFileNameWithoutExtension(strFilename);

                    // A name that does not fit the format is logged and skipped without failing
                    // the run.
                    if (!stringFormat.GetImageNameString(strFilename, strNoImgExt, extString, splitChar, ref strLine, isImageFullName))
                    {
                        InvokeAppendInfo("\"" + strFilename + "\"" + Program.Translator.Do("图片名称不符合指定格式"), true, true);
                        continue;
                    }

                    if (!AppendFileText(strLine))
                    {
                        InvokeAppendInfo(string.Format("{0} {1}[{2}]",
                                            Program.Translator.Do("向文件追加行数据"),
                                            Program.Translator.Do("失败"),
                                            strNoImgExt,
                                            true, true
                                            ),
                                         true, true
                                        );
                        // A write failure ends the loop at once and marks the whole run as failed.
                        bAddFailed = true;
                        break;
                    }
                    else
                    {
                        // Success rows are shown without a timestamp and are not written to the
                        // log file.
                        InvokeAppendInfo(string.Format("{0} {1}[{2}]", Program.Translator.Do("向文件追加行数据"), Program.Translator.Do("成功"), strNoImgExt), false, false);
                    }
                }
            }

            if (bAddFailed)
            {
                InvokeAppendInfo(string.Format("{0} {1}", Program.Translator.Do("生成目标文件"), Program.Translator.Do("失败")), true, true);
            }
            else
            {
                InvokeAppendInfo(string.Format("{0} {1}", Program.Translator.Do("生成目标文件"), Program.Translator.Do("成功")), true, true);

                // 打开图片文件夹
                if (isOpenDirAfterCreate)
                {
                    try
                    {
                        // The folder opens only when no failure was recorded and the option is
                        // checked; the quotes keep a path with spaces as one argument.
                        System.Diagnostics.Process.Start("explorer.exe", "\"" + imageDir + "\"");
                    }
                    catch 
                    {
                    }
                }
            }

            InvokeAppendInfo("*****************************************************************************************", false, true);

            // 启用某些控件
            InvokeEnableControls(false);
        }

        private void StartCreateThread()
        {
            // Stopping first leaves only one worker writing at a time.
            StopCreateThread();

            // The flag must be cleared before Start, or the new worker would quit at its first
            // image check.
            isStopThread = false;
            createThread = new Thread(CreateThreadFunc);
            // A background thread does not keep the process alive after the window closes.
            createThread.IsBackground = true;
            createThread.Start();
        }

        private void StopCreateThread()
        {
            isStopThread = true;

            if (createThread != null)
            {
                // Gives the worker 200 ms to see the flag and finish on its own before Abort is
                // tried.
                Thread.Sleep(200);

                try
                {
                    if (createThread.ThreadState != ThreadState.Stopped)
                    {
                        createThread.Abort();
                    }
                }
                catch
                {
                }
                finally
                {
                    // The reference is dropped whether or not Abort succeeded.
                    createThread = null;
                }
            }
        }
        #endregion

        #region 各个控件事件函数
        /// <summary>
        /// 主窗口载入事件
        /// </summary>
        private void MainWindow_Load(object sender, EventArgs e)
        {
            // 显示帮助信息
            InitializeHelpInfo();

            // 创建目录
            CreateDirectory();

            // 创建日志
            CreateLogFile();

            // Runs last, after the help text, directories and log path are ready; it enables the
            // inputs and disables the stop button.
            this.InvokeEnableControls(false);
        }

        /// <summary>
        /// 选择人脸图片目录按钮click事件
        /// </summary>
        private void button_mainwnd_sel_pic_dir_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowserDlg = new FolderBrowserDialog();

            // The dialog opens at the application's path; cancelling leaves the text box
            // unchanged.
            folderBrowserDlg.SelectedPath = MyPath.AppPath;

            if (folderBrowserDlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            textBox_mainwnd_pic_dir.Text = folderBrowserDlg.SelectedPath;
        }

        private void button_open_folder_click(object sender, EventArgs e)
        {
            string strPath = textBox_mainwnd_pic_dir.Text.Trim();
            // Does nothing if the typed path is not an existing directory.
            if (Directory.Exists(strPath))
            {
                try
                {
                    System.Diagnostics.Process.Start("explorer.exe", "\"" + strPath + "\"");
                }
                catch 
                {
                }
            }
        }

        /// <summary>
        /// 打开“人脸图片格式示例的格式化字符串”按钮click事件
        /// </summary>
        private void button_mainwnd_format_string_help_Click(object sender, EventArgs e)
        {
            // Places the help window just right of the main window's right edge, level with its
            // top.
            frmHelp.Location = new Point(this.Location.X + this.Width + 1, this.Location.Y);
            frmHelp.Show();
        }

        private void button_string_format_setting_Click(object sender, EventArgs e)
        {
            // Example: a main window at X 100, Y 50 with size 1000 by 600 puts the settings window
            // at (550, 405).
            frmSet.Location = new Point((this.Location.X + this.Width) / 2, (this.Location.Y + this.Height) / 2 + 80);

            // Passes the current trimmed format string so the settings window starts from it.
            frmSet.SetFormatStrintValue(FormatStringValue);

            frmSet.Show();
        }

        private void textBox_mainwnd_format_string_TextChanged(object sender, EventArgs e)
        {
        }

        private void comboBox_mainwnd_name_split_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index -1 means nothing is selected, for example right after Items.Clear, so the
            // field keeps its value.
            if (-1 == comboBox_mainwnd_name_split.SelectedIndex)
            {
                return;
            }

            splitString = comboBox_mainwnd_name_split.SelectedItem.ToString();
        }

        private void comboBox_mainwnd_faceimg_ext_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (-1 == comboBox_mainwnd_faceimg_ext.SelectedIndex)
            {
                return;
            }

            extString = comboBox_mainwnd_faceimg_ext.SelectedItem.ToString();
        }

        private void comboBox_mainwnd_encoding_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (-1 == comboBox_mainwnd_encoding.SelectedIndex)
            {
                return;
            }

            // Index 0 maps to Encoding.Default, 1 to UTF8, and any other index falls back to
            // Default.
            encoding = (comboBox_mainwnd_encoding.SelectedIndex == 0) ? Encoding.Default : ((comboBox_mainwnd_encoding.SelectedIndex == 1) ? Encoding.UTF8 : Encoding.Default);
        }

        private void checkBox_mainwnd_fullpath_CheckedChanged(object sender, EventArgs e)
        {
            isImageFullName = checkBox_mainwnd_fullpath.Checked;
        }

        private void checkBox_mainwnd_open_dir_after_create_CheckedChanged(object sender, EventArgs e)
        {
            isOpenDirAfterCreate = checkBox_mainwnd_open_dir_after_create.Checked;
        }

        private void button_mainwnd_create_Click(object sender, EventArgs e)
        {
            imageDir = textBox_mainwnd_pic_dir.Text.Trim();

            // An empty path and a missing folder get the same message.
            if (string.IsNullOrEmpty(imageDir))
            {
                MessageBox.Show(Program.Translator.Do("请选择一个人脸图片文件夹"), notifyString);
                return;
            }

            if (!Directory.Exists(imageDir))
            {
                MessageBox.Show(Program.Translator.Do("请选择一个人脸图片文件夹"), notifyString);
                return;
            }

            // The sample box is empty whenever the format string failed to parse, so this check
            // stands in for checking the format string itself.
            if (string.IsNullOrEmpty(textBox_mainwnd_pic_name_sample.Text.Trim()))
            {
                MessageBox.Show(Program.Translator.Do("请确认人脸图片名称格式化字符串正确"), notifyString);
                return;
            }

            // Looks for a Code entry in stringFormat's current field list.
            if (!stringFormat.curNameFiledStringFormat.Contains(EM_NAME_FILED.Code))
            {
                codeIncluded = false;
            }

            // A fresh CSV name is chosen for every run before the worker starts.
            CreateDstFile();

            this.StartCreateThread();
        }

        private void button_mainwnd_stop_create_Click(object sender, EventArgs e)
        {
            this.StopCreateThread();

            // Re-enables the inputs here because an aborted worker may not reach its own final
            // InvokeEnableControls.
            InvokeEnableControls(false);
        }

        /// <summary>
        /// 选择生成文件类型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_template_type_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each template writes a format string into the text box, which raises TextChanged and
            // rebuilds the sample. The extension comes from extString at selection time, so
            // changing the extension later does not rewrite this text.
            int index = comboBox_template_type.SelectedIndex;
            if (index == -1)
                return;
            
            // 最小测试模板
            if (index == 0)
            {
                textBox_format_string.Text = "%14." + extString;
                return; 
            }

            // 人脸识别机模板
            if (index == 1)
            {
                // Fields are three-character codes joined by %99, the separator placeholder; the
                // minimal template "%14.jpg" holds a single field.
                textBox_format_string.Text = "%11%99%12%99%14%99%15%99%16%99%19%99%20%99%21." + extString;
                return;
            }

            // 门禁面板机模板
            if (index == 2)
            {
                textBox_format_string.Text = "%11%99%13%99%14%99%15%99%16%99%17%99%22%99%23." + extString;
                return;
            }

            // 完整模板
            if (index == 3)
            {
                textBox_format_string.Text =
                    "%11%99%12%99%13%99%14%99%15%99%16%99%17%99%22%99%23%99%18%99%19%99%20%99%21%99%24%99%25%99%26%99%27." + extString;
            }
        }

        /// <summary>
        /// 格式化字符串改变事件响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_fomat_string_TextChanged(object sender, EventArgs e)
        {
            // 1、字符串合法性判断
            string strParaString = textBox_format_string.Text.Trim();
            
            // 1、所有的扩展名都去掉
            strParaString = strParaString.Trim(new char[] { '.' });
            // Cuts from the last dot again and again, after leading and trailing dots were
            // trimmed: "%11%99%12.jpg" becomes "%11%99%12", and "a.b.c" becomes "a".
            while (strParaString.Contains("."))
            {
                try
                {
                    strParaString = strParaString.Substring(0, strParaString.LastIndexOf('.'));
                }
                catch
                {
                    break;
                }                
            }

            // 2、判断字符串是否是符合规范
            if (strParaString.Length % 3 != 0)
            {
                // Every code is three characters long, so a length not divisible by 3 cannot be
                // valid, and clearing the sample also makes the create button refuse. Example:
                // "%11%99%12" has length 9 and passes.
                textBox_mainwnd_pic_name_sample.Text = "";
                return;
            }
            // Parses the codes into stringFormat's current field list; a parse failure also clears
            // the sample.
            if (!stringFormat.GetCurNameFields(strParaString))
            {
                textBox_mainwnd_pic_name_sample.Text = "";
                return;
            }

            // 2、生成格式化的字符串
            string strNamePicFmt = "";
            // The sample uses the first separator character; the extension is added afterwards
            // because it was stripped above.
            stringFormat.SetFormatStringSample(splitString[0], ref strNamePicFmt);

            // 3、显示样例字符串
            textBox_mainwnd_pic_name_sample.Text = strNamePicFmt;

            // 加一个扩展名
            textBox_mainwnd_pic_name_sample.Text += "." + extString;
        }
        #endregion


        private void OnHelpTimer()
        {
            // The interval reuses MAX_LINE_NUM, so the help window appears after 5000 ms. Each
            // call adds one more Tick handler to the same timer.
            helpTimer.Interval = MAX_LINE_NUM;
            helpTimer.Tick += new EventHandler(ShowHelpFrm);
            helpTimer.Start();
        }

        private void ShowHelpFrm(object sender, EventArgs e)
        {
            frmHelp.Location = new Point(this.Location.X + this.Width + 1, this.Location.Y);
            frmHelp.Show();
            // Stopping on the first tick makes the timer fire only once.
            helpTimer.Stop();
        }
    }
}
