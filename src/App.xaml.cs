/*
 * WPF application object; its constructor adds no setup of its own.
 */
using System.Windows;

namespace 扫码
{
	public partial class App : Application
	{
		public App()
		{
		}
	}
}
