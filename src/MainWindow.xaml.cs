/*
 * Runs the scanning window. Each change to the scan box is split at the first slash, the first
 * lowercase m and the first # into model, meters and roll number. Enter or the add button then
 * merges that scan into an observable product list bound to the grid, and in add-and-print mode it
 * prints the label area. Rows are keyed by model: a repeat scan adds its meters, appends to the
 * detail text, raises the piece count and recomputes the amount from the unit price. Grid edits
 * check the price cell and remember the row so a later handler can recompute its amount. A
 * four-line set.ini holds the three field captions and the print mode, and a trial state set by
 * logSet starts a two-minute timer that shows a notice once.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Timers;
using System.IO;

namespace 扫码
{
    /// <summary>
    /// Observable, so the grid bound to it in the constructor shows rows added by checkContains and
    /// the clearing done by renew.
    /// </summary>
    public class prolist : System.Collections.ObjectModel.ObservableCollection<product>
    {
    }
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {

        public static string money;
        private prolist list = new prolist();
        private System.Timers.Timer t = new System.Timers.Timer();//试用计时器
        private bool inputValid;//扫码输入能否解析出型号、米数、卷号
        /// <summary>
        /// Row index recorded by CEE when a cell edit ends and read by lf; it is 0 until the first
        /// edit.
        /// </summary>
        private int index;

        public MainWindow()
        {
            InitializeComponent();
            // Set here so Application.Current.MainWindow refers to this window and not to the
            // logSet window that created it.
            Application.Current.MainWindow = this;
            //绑定列表
            productGrid.ItemsSource = list;
            //加载配置文件
            if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + "set.ini"))
            {
                try
                {
                    // Lines are read by position: 0 to 2 are the captions for model, meters and
                    // roll number, and 3 is the print mode. A file with fewer lines throws at the
                    // missing index, and the empty catch leaves the remaining settings as they
                    // were.
                    string[] o = File.ReadAllLines(AppDomain.CurrentDomain.BaseDirectory + "/set.ini", Encoding.GetEncoding("GB2312"));

                    if (o[0] != "")
                    {
                        modelLabel.Text = o[0]+"：";
                    }
                    if (o[1] != "")
                    {
                        meterLabel.Text = o[1]+"：";
                    }
                    if (o[2] != "")
                    {
                        rollNumberLabel.Text = o[2]+"：";
                    }
                    if (o[3] != "")
                    {
                        // Any number other than 1 selects add-only mode; a value that is not a
                        // number throws into the empty catch.
                        if (Convert.ToInt32(o[3]) == 1)
                        {
                            TPrint.IsChecked = true;
                            // The button caption also serves as the mode flag: Button_Click and kd
                            // compare it with this exact text to decide whether to print.
                            btn_print.Content = "添加并打印";
                        }
                        else
                        {
                            FPrint.IsChecked = true;
                            btn_print.Content = "添加";
                        }
                    }
                    else
                    {
                        btn_print.Content = "添加并打印";
                    }
                }
                catch (Exception)
                {
                }
            }
        }
        private void load(object sender, RoutedEventArgs e)
        {
            // Trial sessions are marked through the static state set by logSet's trial button;
            // activated sessions start no timer.
            if (logSet.state == "试用")
            {
                // 120 * 1000 ms gives a two-minute interval.
                t.Interval = 120*1000;
                t.Elapsed += t_Elapsed;
                t.Start();
            }
   

        }
        private void t_Elapsed(object sender, ElapsedEventArgs e)
        {

            // Closing the timer stops further Elapsed events, so the notice appears once even
            // though AutoReset would otherwise repeat it.
            t.Close();

            // Elapsed runs on a thread-pool thread, so the dialog is created on the UI thread
            // through the dispatcher; Invoke blocks the pool thread until the modal dialog closes.
            Dispatcher.Invoke(new Action(() =>
            {
                notice n = new notice();
                n.Owner = this;
                n.ShowDialog();
            })
            );
        }
  
        /// <summary>
        /// Commits the current scan only when all three parsed fields are filled and the last parse
        /// in tc succeeded.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (modelText.Text != "" && meterText.Text != "" && rollNumberText.Text != "" && inputValid)
            {
                checkContains(modelText.Text);
                PrintDialog d = new PrintDialog();

                // In print mode the fields are kept, so the printed visual still shows this scan.
                if (btn_print.Content.ToString() == "添加并打印")
                {
                    // PrintVisual on a PrintDialog that was never shown prints printobj with the
                    // default print settings and shows no dialog.
                    d.PrintVisual(printobj, "tm");
                }
                else
                {
                    // Clearing txttm raises TextChanged, and tc's parse of the empty text fails
                    // and sets inputValid to false until the next scan.
                    txttm.Clear();
                    modelText.Text = "" ;
                    meterText.Text = "";
                    rollNumberText.Text = "";
                }
                txttm.Focus();
            }
            else
            {
              
                MessageBox.Show("输入可能有误");
                modelText.Text = "";
                meterText.Text = "";
                rollNumberText.Text = "";
                txttm.Clear();
                // Reset after txttm.Clear(), whose TextChanged handler has just set inputValid to
                // false on the empty text, so the next attempt is not rejected because of the
                // earlier failure.
                inputValid = true;
            }

        }
        /// <summary>
        /// Takes the meters from meterText but the roll number and the fields of a new row from
        /// txttm, so tc must already have parsed that same text.
        /// </summary>
        public void checkContains( string XH)
        {
            int listCount = list.Count;
            int exist = 0; int i;
            //小循环
            for (i = 0; i < listCount; i++)
            {
               
                    // The comparison is exact and case-sensitive. New rows store the model in
                    // upper case, as tc writes it to modelText, so repeat scans of one model
                    // match.
                    if (list[i].XH == XH)
                    {

                        // Example: a row with SL 50.5 scanned again with 30 and roll 008 becomes
                        // SL 80.5, its MX gains ", 30(008#)", and JS goes from 1 to 2.
                        list[i].SL = (Convert.ToDecimal(list[i].SL) + Convert.ToDecimal(meterText.Text)).ToString();
                        list[i].MX = list[i].MX + ", " + meterText.Text + "(" + txttm.Text.Substring(txttm.Text.IndexOf("m") + 1, (txttm.Text.IndexOf("#") - txttm.Text.IndexOf("m") - 1)) + "#)";
                        // JE is rebuilt from the updated SL times DJ, so it reflects the running
                        // total.
                        list[i].JE = (Convert.ToDecimal(list[i].SL) * (Convert.ToDecimal(list[i].DJ))).ToString();
                        list[i].JS=(Convert.ToInt32(list[i].JS)+1).ToString();
                        exist = 1;
                        break;
                    }
                    else
                    {
                        exist = 0;
                    }

               
            }

            if (exist == 0)//列表中不存在该型号，添加一行新数据
            {
                product newList = new product();

                try
                {
                    // Example: the scan "ab12/50.5m007#" gives XH "AB12", MX "50.5(007#)", SL
                    // "50.5" and JS "1". DJ and JE are not set here; lf fills JE once a price is
                    // entered.
                    newList.XH = txttm.Text.Substring(0, txttm.Text.IndexOf("/")).ToUpper();
                    newList.MX = txttm.Text.Substring(txttm.Text.IndexOf("/") + 1, txttm.Text.IndexOf("m") - txttm.Text.IndexOf("/") - 1) + "(" + txttm.Text.Substring(txttm.Text.IndexOf("m") + 1, (txttm.Text.IndexOf("#") - txttm.Text.IndexOf("m") - 1)) + "#)";
                    // SL keeps the raw substring, while meterText holds the decimal-converted
                    // form, for example "050" here against "50" there.
                    newList.SL = txttm.Text.Substring(txttm.Text.IndexOf("/") + 1, txttm.Text.IndexOf("m") - txttm.Text.IndexOf("/") - 1);
                    newList.JS = "1";
                    list.Add(newList);
                }
                catch (Exception)
                {
                    // list.Add is the last step, so any failure before it leaves the list
                    // unchanged.
                    MessageBox.Show("输入的格式可能有误");
                }
            }
        }
        /// <summary>
        /// Refreshes the barcode preview and splits the scan text into the three display fields. A
        /// split that throws marks the input invalid.
        /// </summary>
        private void tc(object sender, TextChangedEventArgs e)
        {
            inputValid = true;
            try
            {
                C128 x = new C128();
                // A failing barcode preview is ignored so that it cannot block the field parse
                // below.
                barcodeDisplay.Text = x.GetCode128A(txttm.Text.ToUpper());
                rawCodeText.Text = txttm.Text.ToUpper();
            }
            catch (Exception)
            {
            }
            try
            {
            // Example: "ab12/50.5m007#" gives model "AB12", meters "50.5" and roll "007#". The
            // first lowercase m in the text ends the meters, so it must come after the slash, and
            // a missing /, m or # makes a length negative and throws.
            modelText.Text = txttm.Text.Substring(0,txttm.Text.IndexOf("/")).ToUpper();
            meterText.Text = Convert.ToDecimal(txttm.Text.Substring(txttm.Text.IndexOf("/") + 1, txttm.Text.IndexOf("m") - txttm.Text.IndexOf("/") - 1)).ToString();
            rollNumberText.Text = txttm.Text.Substring(txttm.Text.IndexOf("m") + 1, (txttm.Text.IndexOf("#") - txttm.Text.IndexOf("m") - 1)) + "#";
            }
            catch (Exception)
            {
                inputValid = false;
   
            }
        }
        private void renew(object sender,RoutedEventArgs e)
        {
            // Clearing txttm re-runs tc, which throws on the empty text before it touches the
            // field boxes, so they keep the last scan and inputValid stays false.
            txttm.Text = "";
            list.Clear();
           
        }
        //导出列表为 CSV
        private void DC(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.SaveFileDialog s = new Microsoft.Win32.SaveFileDialog();
            s.Filter = "CSV 文件|*.csv";
            if (s.ShowDialog() == true)
            {
                // Builds the header plus one row per product. Each value is wrapped in double
                // quotes so that commas inside MX, such as "50(007#), 30(008#)", stay in one cell.
                System.Collections.Generic.List<string> o = new System.Collections.Generic.List<string>();
                o.Add("型号,明细,数量,单价,金额,件数");
                foreach (product p in list)
                {
                    o.Add("\"" + string.Join("\",\"", p.XH, p.MX, p.SL, p.DJ, p.JE, p.JS) + "\"");
                }
                // Written in GB2312, the same code page used for the settings files.
                File.WriteAllLines(s.FileName, o, Encoding.GetEncoding("GB2312"));
                MessageBox.Show("导出完成");
            }
        }

        /// <summary>
        /// Runs when a grid cell edit ends: it checks that the text in column 3 of the edited row
        /// parses as a decimal and remembers the row for lf.
        /// </summary>
        private void CEE(object sender, DataGridCellEditEndingEventArgs e)
        {
            DataGridRow d = (DataGridRow)( this.productGrid.ItemContainerGenerator.ContainerFromIndex(e.Row.GetIndex()));
            
            // Column 3 is checked whichever column was edited.
            string listValue = (productGrid.Columns[3].GetCellContent(d) as TextBox).Text;
            decimal x;
            if (!decimal.TryParse(listValue, out x))
            {
                // On bad input the cell is emptied and focused again so the number can be retyped.
                MessageBox.Show("请输入数字");
                (productGrid.Columns[3].GetCellContent(d) as TextBox).Text = "";
                (productGrid.Columns[3].GetCellContent(d) as TextBox).Focus();
            }
            // Stored even when the check fails, because lf relies on it.
            index = e.Row.GetIndex();
        }

        /// <summary>
        /// Recomputes JE for the row last recorded by CEE. An SL or DJ that is empty or not a
        /// number throws into the empty catch and leaves JE as it was.
        /// </summary>
        private void lf(object sender, RoutedEventArgs e)
        {
            try
            {
                list[index].JE = (Convert.ToDecimal(list[index].SL) * (Convert.ToDecimal(list[index].DJ))).ToString();
            }
            catch (Exception)
            {
            }
        }
                             
        /// <summary>
        /// Opens an external link chosen by the exact text of the clicked TextBlock; any other text
        /// does nothing.
        /// </summary>
        private void mlbd(object sender, MouseButtonEventArgs e)
        {
            string tag = (sender as TextBlock).Text;
            switch (tag)
            {
                case "10000001":
                    System.Diagnostics.Process.Start("tencent://message/?uin=10000001&Site=www.vendor.example&Menu=yes");
                    break;
                case "10000002":
                    System.Diagnostics.Process.Start("tencent://message/?uin=10000002&Site=www.vendor.example&Menu=yes");
                    break;
                case "供应商网站":
                    System.Diagnostics.Process.Start("http://www.vendor.example");
                    break;

                default:
                    break;
            }
        }
     
        
       
        private void Setting(object sender, RoutedEventArgs e)
        {
            settingGD.Visibility = Visibility.Visible;
            if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + "set.ini"))
            {
                string[] o = File.ReadAllLines(AppDomain.CurrentDomain.BaseDirectory + "/set.ini", Encoding.GetEncoding("GB2312"));
                try
                {
                    if (o[0] != "")
                    {
                        txtxh.Text = o[0];
                    }
                    else
                    {
                        txtxh.Text = "型号";
                    }
                    if (o[1] != "")
                    {
                        txtms.Text = o[1];
                    }
                    else 
                    {
                        txtms.Text = "米数";
                    }
                    if (o[2] != "")
                    {
                        txtjh.Text = o[2];
                    }
                    else
                    {
                        txtjh.Text = "卷号";
                    }
                }
                catch (Exception)
                {
                }
   
               
            }
             else
            {
                txtxh.Text = "型号";
               txtms.Text = "米数";
                txtjh.Text = "卷号";
                // With no settings file the button returns to add-and-print mode, which matches
                // what resave restores.
                btn_print.Content = "添加并打印";
            }
        }

        private void Save(object sender, RoutedEventArgs e)
        {
            // Create followed by Close truncates any existing file before the four lines are
            // written.
            File.Create(AppDomain.CurrentDomain.BaseDirectory + "/set.ini").Close();
            string[] oo = new string[4];
            oo[0] = txtxh.Text;
            oo[1] = txtms.Text;
            oo[2] = txtjh.Text;
            if ((bool)TPrint.IsChecked)
            {
                oo[3] = "1";
            }
            else
            {
                oo[3] = "2";
            }
            File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "/set.ini", oo, Encoding.GetEncoding("GB2312"));
           
            try
            {
                // Applies the saved values to the live labels and button at once, with the default
                // caption wherever a box was left empty, so no restart is needed.
                if (oo[0] != "")
                {
                    modelLabel.Text = oo[0]+"：";
                }
                else
                {
                    modelLabel.Text = "型号" + "：";
                }
                if (oo[1] != "")
                {
                    meterLabel.Text = oo[1]+"：";
                }
                else
                {
                    meterLabel.Text = "米数" + "：";
                }
                if (oo[2] != "")
                {
                    rollNumberLabel.Text = oo[2]+"：";
                }
                else
                {
                    rollNumberLabel.Text = "卷号" + "：";
                }
                if (oo[3] != "")
                {

                    if (Convert.ToInt32(oo[3]) == 1)
                    {
                        TPrint.IsChecked = true;
                        btn_print.Content = "添加并打印";
                    }
                    else
                    {
                        FPrint.IsChecked = true;
                        btn_print.Content = "添加";
                    }
                }
                else
                {
                    btn_print.Content = "添加并打印";
                }
            }
            catch (Exception)
            {
            }

            settingGD.Visibility = Visibility.Hidden;
        }

        private void Cancel(object sender, RoutedEventArgs e)
        {
            settingGD.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Deletes set.ini and restores the default captions and add-and-print mode; when there is
        /// no file it only hides the panel.
        /// </summary>
        private void resave(object sender, RoutedEventArgs e)
        {   
            if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + "set.ini"))
            {
                File.Delete(AppDomain.CurrentDomain.BaseDirectory + "/set.ini");
                modelLabel.Text = "型号" + "：";
                meterLabel.Text = "米数" + "：";
                rollNumberLabel.Text = "卷号" + "：";
                TPrint.IsChecked = true;
                btn_print.Content = "添加并打印";
                settingGD.Visibility = Visibility.Hidden;
            }
            else
            {
                settingGD.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Runs the same commit as Button_Click on Enter, so a scan that ends with Return is
        /// committed without a click.
        /// </summary>
        private void kd(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                if (modelText.Text != "" && meterText.Text != "" && rollNumberText.Text != "" && inputValid)
                {
                    checkContains(modelText.Text);
                    PrintDialog d = new PrintDialog();

                    if (btn_print.Content.ToString() == "添加并打印")
                    {
                        d.PrintVisual(printobj, "tm");
                    }
                    else
                    {
                        txttm.Clear();
                        modelText.Text = "";
                        meterText.Text = "";
                        rollNumberText.Text = "";
                    }
                    txttm.Focus();
                }
                else
                {

                    MessageBox.Show("输入可能有误");
                    modelText.Text = "";
                    meterText.Text = "";
                    rollNumberText.Text = "";
                    txttm.Clear();
                    inputValid = true;
                }
            }
        }
    }
}
