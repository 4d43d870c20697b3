/*
 * WPF user control code-behind that adds no logic beyond loading its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrateTro.PlatForm
{
    /// <summary>
    /// UCPlantForgetPsw.xaml 的交互逻辑
    /// </summary>
    public partial class UCPlantForgetPsw : UserControl
    {
        public UCPlantForgetPsw()
        {
            // Named XAML elements stay null until this call builds them.
            InitializeComponent();
        }
    }
}
