/*
 * WPF window whose button shuts down the whole application, not just this window.
 */
using System.Windows;
namespace 扫码
{
	public partial class notice : Window
	{
		public notice()
		{
			InitializeComponent();
		}
		private void button1_Click(object sender, RoutedEventArgs e)
		{
			Application.Current.Shutdown();
		}
	}
}
