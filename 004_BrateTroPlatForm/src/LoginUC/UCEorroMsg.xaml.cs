/*
 * Code-behind that only loads the control's XAML-defined content and adds no behaviour.
 */
using System.Windows.Controls;

namespace BrateTro.PlatForm.LoginUC
{
    /// <summary>
    /// UCEorroMsg.xaml 的交互逻辑
    /// </summary>
    public partial class UCEorroMsg : UserControl
    {
        public UCEorroMsg()
        {
            InitializeComponent();
        }
    }
}
