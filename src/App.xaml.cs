using System.Windows;
using System.Windows.Threading;
using System.Windows.Interop;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using System.Web;
using System.Windows.Automation;
using System.Drawing.Imaging;
using System.Data.SqlClient;
using System.Management;
using System.Security.Cryptography;

namespace 扫码
{
	public partial class App : Application
	{
		/// <summary>
		/// Nothing runs here; the first window opened is logSet, set by StartupUri in App.xaml.
		/// </summary>
		public App()
		{
		}
	}
}
