/*
 * Gates entry to the main window behind an activation check tied to the disk ID. The constructor
 * reads a key from ddt.txd and a marker from config.ini, then opens MainWindow when the marker
 * equals Encrypt("1") and the key equals Encrypt(Encrypt(disk ID) + marker). The activate button
 * checks a typed key against the same formula, writes both files and opens MainWindow. The trial
 * button sets the static state that MainWindow.load reads to start its timer.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.IO;

namespace 扫码
{
    /// <summary>
    /// logSet.xaml 的交互逻辑
    /// </summary>
    public partial class logSet : Window
    {
        /// <summary>
        /// Read by MainWindow.load; neither activation path here sets it.
        /// </summary>
        public static string state;
        public logSet()
        {

            InitializeComponent();
            hdinfo hd = new hdinfo();
            if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + "ddt.txd") && File.Exists(AppDomain.CurrentDomain.BaseDirectory + "/config.ini"))
            {
                try
                {
                    string[] j = File.ReadAllLines(AppDomain.CurrentDomain.BaseDirectory + "/ddt.txd", Encoding.GetEncoding("GB2312"));
                    string[] jj = File.ReadAllLines(AppDomain.CurrentDomain.BaseDirectory + "/config.ini", Encoding.GetEncoding("GB2312"));
                    string jjj = jj[0];
                    string jjii = j[0];
                    string jjk = jj[1];
                    if (jjj == DESEncryptHelper.Encrypt("1")&&DESEncryptHelper.Encrypt(DESEncryptHelper.Encrypt(hd.GetHardDiskID() )+ jjj)==jjii)
                    {
                        Hide();
                        MainWindow m = new MainWindow();
                        m.Show();
                    }
                }
                catch (Exception ex)
                {
                }
            }
            machineCodeBox.Text =DESEncryptHelper.Encrypt(hd.GetHardDiskID());

        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Both files are created empty before the key is checked, so a wrong key leaves them
            // empty and the constructor's check fails on the next start.
            File.Create(AppDomain.CurrentDomain.BaseDirectory + "/ddt.txd").Close();
            File.Create(AppDomain.CurrentDomain.BaseDirectory + "/config.ini").Close();
            if (DESEncryptHelper.Encrypt(machineCodeBox.Text+DESEncryptHelper.Encrypt("1")) == keyBox.Text)
            {
                string[] o = new string[2];
                o[0] = DESEncryptHelper.Encrypt("1");
                o[1] = machineCodeBox.Text;
                string[] oo = new string[1];
                oo[0] = keyBox.Text;
                File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "/ddt.txd", oo, Encoding.GetEncoding("GB2312"));
                File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "/config.ini", o, Encoding.GetEncoding("GB2312"));
                MessageBox.Show("激活成功", "提示", MessageBoxButton.OK);
                Hide();
                MainWindow m = new MainWindow();
                m.Show();     
            }
            else
            {
                MessageBox.Show("激活码不正确");
            }
            

        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            state = "试用";
            Hide();
            MainWindow m = new MainWindow();
            m.Show();

        }
    }
}
