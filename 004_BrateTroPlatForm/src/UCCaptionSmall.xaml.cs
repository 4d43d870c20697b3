/*
 * Shows a small caption whose label text and size are picked by an integer code, next to a close
 * icon that changes image while the mouse is over it. Assigning Type stores the code and at once
 * calls setCaption, so the label follows every assignment. The constructor never calls setCaption,
 * so the label keeps its XAML content until Type is first set. Images come from
 * Common.getImageSourceByString and are not loaded at design time.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BrateTro.PlatForm
{
    /// <summary>
    /// UCCaptionSmall.xaml 的交互逻辑
    /// </summary>
    public partial class UCCaptionSmall : UserControl
    {
        private int m_type = 0;
        /// <summary>
        /// 小标题的类型：1：登录；2、课程登录；3、忘记密码；4、课程购买
        /// </summary>
        public int Type
        {
            get { return m_type; }
            set
            {
                m_type = value;
                // Runs on every assignment, even when the value is unchanged.
                setCaption(m_type);
            }
        }

        public UCCaptionSmall()
        {
            InitializeComponent();
            if (!DesignerProperties.GetIsInDesignMode(this))
                this.img_small_close.Source = Common.getImageSourceByString("关闭1.png");
        }

        /// <summary>
        /// Codes 1 to 5 each set a fixed text, a width fitted to it and height 20. Any other code
        /// only clears the text, so width and height keep their last values: setting 3 and then 0
        /// leaves an empty label 73 wide.
        /// </summary>
        private void setCaption(int type)
        {
            switch (type)
            {
                case 1:
                    this.lb_caption.Content = "登录";
                    this.lb_caption.Width = 32;
                    this.lb_caption.Height = 20;
                    break;
                case 2:
                    this.lb_caption.Content = "课程登录";
                    this.lb_caption.Width = 64;
                    this.lb_caption.Height = 20;
                    break;
                case 3:
                    this.lb_caption.Content = "忘记密码?";
                    this.lb_caption.Width = 73;
                    this.lb_caption.Height = 20;
                    break;
                case 4:
                    this.lb_caption.Content = "课程购买";
                    this.lb_caption.Width = 64;
                    this.lb_caption.Height = 20;
                    break;
                case 5:
                    this.lb_caption.Content = "客服电话";
                    this.lb_caption.Width = 64;
                    this.lb_caption.Height = 20;
                    break;
                default:
                    this.lb_caption.Content = "";
                    break;
            }
        }

        /// <summary>
        /// Hover swaps to the second close image; MouseLeave restores the first.
        /// </summary>
        private void img_small_close_MouseEnter(object sender, MouseEventArgs e)
        {
            this.img_small_close.Source = Common.getImageSourceByString("关闭2.png");
        }

        private void img_small_close_MouseLeave(object sender, MouseEventArgs e)
        {
            this.img_small_close.Source = Common.getImageSourceByString("关闭1.png");
        }
    }
}
