/*
 * Drives the template creator through its forms without a user. Start performs the start page's
 * language choice and then shows a MainWindow. Generate fills in the folder and pattern, clicks
 * create and pumps messages until the button is enabled again and new info text has appeared.
 * CloseMessageBoxes uses a WinForms timer to record and close the message boxes that the code
 * shows, and NewFolder creates empty files whose names are the input to be parsed. The tests then
 * check the resulting CSV, the info and log text, and the folder-open command that the tests read
 * from the stub log.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MINENEX.Tools.PFTemplateCreator;
using Xunit;

namespace PFTemplateCreator.Tests
{
    /// <summary>
    /// 起始页、主窗口和设置窗口按 Program 的连接方式由控件驱动：设置文字、选择条目、PerformClick。
    /// </summary>
    public class PFTemplateCreatorTests
    {
        /// <summary>
        /// The expected first CSV line has 23 columns; every data row checked below also has 23
        /// fields, with the image name in column 14 and the enabled flag last.
        /// </summary>
        const string Header = "人员编号,证件类型,人员类型,姓名,性别,出生日期,权限组名称,卡号,卡号有效时间,部门,国家,省份,城市,人脸图片名称1,人脸特征值1,人脸图片名称2,人脸特征值2,人脸图片名称3,人脸特征值3,楼层,证件号,备注项,启用状态";

        /// <summary>
        /// Falls back to a fixed /tmp path when the environment variable is not set.
        /// </summary>
        static string StubLog => Environment.GetEnvironmentVariable("MINENEX_STUB_LOG") ?? "/tmp/minenex-stubs.log";

        static T Find<T>(Form form, string name) where T : Control
        {
            // Searches child controls recursively and takes the first match; indexing throws when
            // no control has that name.
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>起始页选择语言并点击“开始访问”，然后像 Program 一样打开主窗口</summary>
        static MainWindow Start(string lang)
        {
            // The start form is disposed when the block ends; a DialogResult of OK shows that the
            // access click accepted the choice.
            using (FrmInit init = new FrmInit())
            {
                init.Show();
                Find<ComboBox>(init, "comboBox_frmInit_lang").SelectedItem = lang;
                Find<Button>(init, "button_frmInit_access").PerformClick();
                Assert.Equal(DialogResult.OK, init.DialogResult);
            }
            MainWindow main = new MainWindow();
            main.Show();
            return main;
        }

        /// <summary>处理窗口消息，直到条件成立或超时</summary>
        static bool Pump(Func<bool> done, double seconds = 10)
        {
            // Each turn handles pending messages and then sleeps 10 ms; the final call to done()
            // lets a condition met right at the deadline still count.
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return done();
        }

        /// <summary>运行 act，其间由定时器关闭代码弹出的消息框（Mono 的 MessageBoxForm），返回各消息框的“标题:文字”</summary>
        static List<string> CloseMessageBoxes(Action act)
        {
            List<string> shown = new List<string>();
            // The timer keeps firing while act is blocked in a modal message box, because the
            // box's own message loop dispatches its ticks.
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    // The list is copied with ToList before any box is closed, because closing a
                    // form changes Application.OpenForms during the loop.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        shown.Add(box.Text + ":" + box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        box.Close();
                    }
                };
                timer.Start();
                act();
            }
            return shown;
        }

        static string NewFolder(params string[] files)
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            foreach (string file in files)
            {
                File.WriteAllText(Path.Combine(dir, file), "");
            }
            return dir;
        }

        /// <summary>填目录和格式，点击“开始生成”并等到运行结束；返回目录中的 CSV（没有则为 null）</summary>
        static string Generate(MainWindow main, string dir, string format)
        {
            Find<TextBox>(main, "textBox_mainwnd_pic_dir").Text = dir;
            Find<TextBox>(main, "textBox_format_string").Text = format;
            Button create = Find<Button>(main, "button_mainwnd_create");
            RichTextBox info = Find<RichTextBox>(main, "richTextBox_info");
            // The length is taken before the click, so text from earlier runs cannot satisfy the
            // wait.
            int before = info.TextLength;
            create.PerformClick();
            // 运行先禁用“开始生成”再写信息，结束时才重新启用
            Assert.True(Pump(() => create.Enabled && info.TextLength > before));
            // Returns null when the run wrote no CSV, and throws if there is more than one.
            return Directory.GetFiles(dir, "*.csv").SingleOrDefault();
        }

        [Fact]
        public void StartPageLanguageIsUsedByEveryTextAndAccessOpensTheMainWindow()
        {
            List<string> seen = new List<string>();
            string help = null;
            // The whole program runs through its entry point while the timer plays the user. It
            // picks English on the start page, then on the main window selects the first template
            // and records the title, type, sample and help, and closes the form so that the entry
            // point returns.
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                timer.Tick += delegate
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                    {
                        if (form is FrmInit)
                        {
                            Find<ComboBox>(form, "comboBox_frmInit_lang").SelectedItem = "English";
                            Find<Button>(form, "button_frmInit_access").PerformClick();
                        }
                        else if (form is MainWindow)
                        {
                            ComboBox types = Find<ComboBox>(form, "comboBox_template_type");
                            types.SelectedIndex = 0;
                            seen.Add(form.Text);
                            seen.Add(types.Text);
                            seen.Add(Find<TextBox>(form, "textBox_mainwnd_pic_name_sample").Text);
                            help = Find<RichTextBox>(form, "richTextBox_help").Text;
                            form.Close();
                        }
                    }
                };
                timer.Start();
                typeof(FrmInit).Assembly.EntryPoint.Invoke(null, null);
            }
            // The sample comes from the first template type, whose fields render as WangEr with
            // the default .jpg extension.
            Assert.Equal(new[] { "Personnel and Face Import Template Creator V1.03", "Minimal test template", "WangEr\r\n.jpg" }, seen);
            Assert.Contains("%14    ----    Name", help);
        }

        [Fact]
        public void TemplateTypeFillsThePatternAndSampleAndATypedPatternGivesItsSample()
        {
            using (MainWindow main = Start("SimplifiedChiness"))
            {
                TextBox format = Find<TextBox>(main, "textBox_format_string");
                TextBox sample = Find<TextBox>(main, "textBox_mainwnd_pic_name_sample");
                // The extension is chosen before the type, so the pattern filled in by the type
                // ends in .png.
                Find<ComboBox>(main, "comboBox_mainwnd_faceimg_ext").SelectedItem = "png";
                Find<ComboBox>(main, "comboBox_template_type").SelectedIndex = 1;
                // Each %99 in the pattern shows up in the sample as a comma between the field
                // values.
                Assert.Equal("%11%99%12%99%14%99%15%99%16%99%19%99%20%99%21.png", format.Text);
                Assert.Equal("编号,身份证,王二,男,2000-01-01,中国,浙江省,杭州市\r\n.png", sample.Text);

                // A typed pattern updates the sample at once: %14 gives the name and %18 gives the
                // two-level department.
                format.Text = "%14%99%18";
                Assert.Equal("王二,一级部门-二级部门\r\n.png", sample.Text);
            }
        }

        [Theory]
        [InlineData("%11%99%1")]    // 长度不是 3 的倍数
        [InlineData("%11_99")]      // 块中没有 %
        [InlineData("%11%9x")]      // 块不是数字
        [InlineData("%11%99%50")]   // 50 不是字段代码
        public void BadPatternEmptiesTheSample(string pattern)
        {
            using (MainWindow main = Start("SimplifiedChiness"))
            {
                TextBox format = Find<TextBox>(main, "textBox_format_string");
                // A valid pattern is set first, so the sample is non-empty and the bad pattern
                // must actively clear it.
                format.Text = "%14";
                format.Text = pattern;
                Assert.Equal("", Find<TextBox>(main, "textBox_mainwnd_pic_name_sample").Text);
            }
        }

        [Fact]
        public void SettingsWindowBuildsAPatternFromChosenFieldsForTheMainWindow()
        {
            using (MainWindow main = Start("English"))
            {
                Find<TextBox>(main, "textBox_format_string").Text = "%11%99%14";
                Find<Button>(main, "button_string_format_setting").PerformClick();
                // The last visible FrmSet is the one just opened by the settings button.
                using (FrmSet set = Application.OpenForms.OfType<FrmSet>().Last(f => f.Visible))
                {
                    ListBox chosen = Find<ListBox>(set, "listBox_set_selected");
                    ListBox fields = Find<ListBox>(set, "listBox_set_fields");
                    // The chosen list is pre-filled from the current pattern %11%99%14, and the
                    // other 15 fields are offered.
                    Assert.Equal(new[] { "Person code", "Name" }, chosen.Items.Cast<string>());
                    Assert.Equal(15, fields.Items.Count);

                    // Department is added and moved above Name, and Person code is removed, which
                    // returns it to the field list; OK then writes %18%99%14.
                    fields.SelectedItem = "Department";
                    Find<Button>(set, "button_set_add").PerformClick();
                    chosen.SelectedItem = "Department";
                    Find<Button>(set, "button_set_up").PerformClick();
                    chosen.SelectedItem = "Person code";
                    Find<Button>(set, "button_set_remove").PerformClick();
                    Assert.Contains("Person code", fields.Items.Cast<string>());
                    Find<Button>(set, "button_set_ok").PerformClick();

                    Assert.False(set.Visible);
                    Assert.Equal("%18%99%14", Find<TextBox>(main, "textBox_format_string").Text);
                    Assert.Equal("Dept1-Dept2,WangEr\r\n.jpg", Find<TextBox>(main, "textBox_mainwnd_pic_name_sample").Text);
                }
            }
        }

        [Fact]
        public void GenerateWritesTheCsvBesideThePhotosLogsTheRunAndOpensTheFolder()
        {
            // Only the first two names carry all four parts. 003 has three parts and is reported
            // as skipped, and the .png file produces no row.
            string dir = NewFolder("001_张三_男_研发部-软件组.jpg", "002_李四_女_财务部.jpg", "003_王五_男.jpg", "004_赵六_男_行政部.png");
            using (MainWindow main = Start("SimplifiedChiness"))
            {
                Find<ComboBox>(main, "comboBox_mainwnd_encoding").SelectedItem = "UTF-8";
                string csv = Generate(main, dir, "%11%99%14%99%15%99%18");

                // UTF-8 output starts with the byte order mark EF BB BF.
                Assert.Equal(new byte[] { 0xEF, 0xBB, 0xBF }, File.ReadAllBytes(csv).Take(3));
                string[] lines = File.ReadAllLines(csv);
                Assert.Equal(Header, lines[0]);
                // Rows are compared after an ordinal sort, so the order in which files are
                // processed does not matter. The '-' in the department part becomes '/', and the
                // birth date, validity and enabled columns are filled with fixed values.
                Assert.Equal(new[]
                {
                    "001,,1,张三,男,2000-01-01,1,,2000/01/01-2037/12/31,研发部/软件组,,,,001_张三_男_研发部-软件组.jpg,,,,,,,,,1",
                    "002,,1,李四,女,2000-01-01,1,,2000/01/01-2037/12/31,财务部,,,,002_李四_女_财务部.jpg,,,,,,,,,1",
                }, lines.Skip(1).OrderBy(line => line, StringComparer.Ordinal));

                // The skip message quotes the full path, joined with '/', and the same text must
                // appear in the newest log file under the application's Log folder.
                string skipped = "\"" + dir + "/003_王五_男.jpg\"图片名称不符合指定格式";
                Assert.Contains(skipped, Find<RichTextBox>(main, "richTextBox_info").Text);
                FileInfo log = new DirectoryInfo(Path.Combine(MyPath.AppPath, "Log")).GetFiles("*.log").OrderBy(f => f.LastWriteTime).Last();
                Assert.Contains(skipped, File.ReadAllText(log.FullName));
                // Waits until the stub log holds the folder-open command for dir, ended by a
                // newline.
                Assert.True(Pump(() => File.Exists(StubLog) && File.ReadAllText(StubLog).Contains("explorer.exe " + dir + "\n")));
            }
        }

        [Fact]
        public void RowWithoutCodeTakesTheLineNumberAndTheFullPathAndTheFolderStaysClosedWhenUnchecked()
        {
            string dir = NewFolder("张三_A-B.jpg");
            using (MainWindow main = Start("SimplifiedChiness"))
            {
                Find<CheckBox>(main, "checkBox_mainwnd_fullpath").Checked = true;
                Find<CheckBox>(main, "checkBox_mainwnd_open_dir_after_create").Checked = false;
                string csv = Generate(main, dir, "%14%99%18");

                // With no code in the pattern, the first column takes the row number 1, and the
                // checked full-path box puts dir plus the file name into the image column.
                Assert.Equal("1,,1,张三,男,2000-01-01,1,,2000/01/01-2037/12/31,A/B,,,," + dir + "/张三_A-B.jpg,,,,,,,,,1", File.ReadAllLines(csv)[1]);
                // The wait gives a folder-open command time to appear before asserting that none
                // was logged.
                Thread.Sleep(500);
                Assert.DoesNotContain("explorer.exe " + dir, File.Exists(StubLog) ? File.ReadAllText(StubLog) : "");
            }
        }

        [Fact]
        public void RowWithoutNameKeepsTheWholeNameInOneColumnForAnySeparator()
        {
            string dir = NewFolder("001_女.jpg");
            using (MainWindow main = Start("SimplifiedChiness"))
            {
                Find<CheckBox>(main, "checkBox_mainwnd_open_dir_after_create").Checked = false;
                string csv = Generate(main, dir, "%11%99%15");
                // With no name field, the name column holds the whole stem with the separator
                // turned into a space ("001 女"), and the department falls back to 默认部门.
                Assert.Equal("001,,1,001 女,女,2000-01-01,1,,2000/01/01-2037/12/31,默认部门,,,,001_女.jpg,,,,,,,,,1", File.ReadAllLines(csv)[1]);

                // 分隔符不是下划线时，行内的字段同样以逗号分列
                string row = "";
                // Called directly with '-' as separator, the method fills row with one
                // comma-separated line ending in "\n" and returns true.
                Assert.True(main.StringFormat.GetImageNameString("001-女.jpg", "001-女", "jpg", '-', ref row));
                Assert.Equal("001,,1,001 女,女,2000-01-01,1,,2000/01/01-2037/12/31,默认部门,,,,001-女.jpg,,,,,,,,,1\n", row);
            }
        }

        [Fact]
        public void CreateRefusesAnEmptyOrMissingFolderAndAnEmptySampleAndMakesNoCsvWithoutPhotos()
        {
            // The folder holds only a.png. The three clicks are refused for a blank path, for a
            // folder that does not exist and for pattern %1, whose sample is empty.
            string dir = NewFolder("a.png");
            using (MainWindow main = Start("SimplifiedChiness"))
            {
                TextBox picDir = Find<TextBox>(main, "textBox_mainwnd_pic_dir");
                TextBox format = Find<TextBox>(main, "textBox_format_string");
                Button create = Find<Button>(main, "button_mainwnd_create");
                List<string> shown = CloseMessageBoxes(() =>
                {
                    format.Text = "%14";
                    picDir.Text = " ";
                    create.PerformClick();
                    picDir.Text = dir + "/missing";
                    create.PerformClick();
                    picDir.Text = dir;
                    format.Text = "%1";
                    create.PerformClick();
                });
                Assert.Equal(new[] { "通知:请选择一个人脸图片文件夹", "通知:请选择一个人脸图片文件夹", "通知:请确认人脸图片名称格式化字符串正确" }, shown);

                // With a valid pattern the run goes ahead, but no file has the extension in use,
                // so no CSV is written and an info line says so.
                Assert.Null(Generate(main, dir, "%14"));
                Assert.Contains("目录下没有指定扩展名的图片", Find<RichTextBox>(main, "richTextBox_info").Text);
            }
        }

        [Fact]
        public void StopEndsARunAndEnablesTheControlsAgain()
        {
            // Fifty matching files make the run long enough for stop to act on it.
            string dir = NewFolder(Enumerable.Range(1, 50).Select(i => i + "_张三.jpg").ToArray());
            using (MainWindow main = Start("SimplifiedChiness"))
            {
                Button create = Find<Button>(main, "button_mainwnd_create");
                Button stop = Find<Button>(main, "button_mainwnd_stop_create");
                Find<CheckBox>(main, "checkBox_mainwnd_open_dir_after_create").Checked = false;
                // 运行一开始（“终止生成”变为可用）用户就点击它
                bool clicked = false;
                stop.EnabledChanged += delegate
                {
                    if (stop.Enabled)
                    {
                        // The click is posted with BeginInvoke, so it runs from the message loop
                        // after the create click has started the run, rather than inside the
                        // enable change.
                        main.BeginInvoke(new Action(() => { stop.PerformClick(); clicked = true; }));
                    }
                };
                Generate(main, dir, "%11%99%14");
                // Once Generate returns, stop is disabled again and the settings group is usable.
                Assert.True(clicked && !stop.Enabled && Find<GroupBox>(main, "groupBox_set").Enabled);

                // Pumps for a full second, since the condition never holds, so that any leftover
                // work can finish. A CSV, if present, must have fewer than 51 lines, the header
                // plus 50 rows.
                Pump(() => false, 1);
                string csv = Directory.GetFiles(dir, "*.csv").SingleOrDefault();
                Assert.True(csv == null || File.ReadAllLines(csv).Length < 51);
                Assert.True(create.Enabled);
            }
        }
    }
}
