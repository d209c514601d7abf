/*
 * Holds one list row as six string fields and raises PropertyChanged with the property's name on
 * every set, so a bound view can refresh that cell. Setters do not compare old and new values.
 */
using System.ComponentModel;

namespace 扫码
{
    /// <summary>
    /// 列表中的一行：型号、明细、数量、单价、金额、件数
    /// </summary>
    public class product : INotifyPropertyChanged
    {
        private string xh, mx, sl, dj, je, js;

        public event PropertyChangedEventHandler PropertyChanged;

        public string XH { get { return xh; } set { xh = value; Changed("XH"); } }
        public string MX { get { return mx; } set { mx = value; Changed("MX"); } }
        public string SL { get { return sl; } set { sl = value; Changed("SL"); } }
        public string DJ { get { return dj; } set { dj = value; Changed("DJ"); } }
        public string JE { get { return je; } set { je = value; Changed("JE"); } }
        public string JS { get { return js; } set { js = value; Changed("JS"); } }

        private void Changed(string name)
        {
            // Skips raising when nothing has subscribed, because invoking a null delegate would
            // throw.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
