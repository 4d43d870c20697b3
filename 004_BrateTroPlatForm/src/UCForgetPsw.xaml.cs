/*
 * Forgotten-password panel. Outside design mode it loads the logo image and sets the embedded
 * small caption's Type to 3, which shows the forgotten-password title.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace BrateTro.PlatForm
{
    /// <summary>
    /// UCForgetPsw.xaml 的交互逻辑
    /// </summary>
    public partial class UCForgetPsw : UserControl
    {
        public UCForgetPsw()
        {
            InitializeComponent();
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                this.img_log1.Source = Common.getImageSourceByString("log1.png");
                this.uCCaptionSmall1.Type = 3;
            }   
        }
    }
}
