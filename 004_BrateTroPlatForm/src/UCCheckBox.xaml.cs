/*
 * Draws a check box as an image plus a label. Setting IsCheck swaps the image between the checked
 * and unchecked pictures, and setting Text copies the string into the label.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace BrateTro.PlatForm
{
    /// <summary>
    /// UCCheckBox.xaml 的交互逻辑
    /// </summary>
    public partial class UCCheckBox : UserControl
    {
        private bool ischeck;
        public bool IsCheck
        {
            get
            {
                return ischeck;
            }
            set
            {
                ischeck = value;
                if (ischeck)
                {
                    this.image1.Source = Common.getImageSourceByString("记住密码已勾选.png");
                }
                else
                {
                    this.image1.Source = Common.getImageSourceByString("记住密码未勾选.png");
                }
            }
        }

        private string text;
        public string Text
        {
            get { return text; }
            set
            {
                text = value;
                lb_text.Content = text;
            }
        }

        public UCCheckBox()
        {
            InitializeComponent();
            // Starts unchecked without going through IsCheck. The ischeck field already defaults
            // to false, so the property still matches the image.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                this.image1.Source = Common.getImageSourceByString("记住密码未勾选.png");
                this.Text = "记住密码";
            }
                
        }
    }
}
