/*
 * Holds a message label and two buttons whose captions and highlight are set through Type.
 * inicontrols paints a button grey with dark text for state 1, or green with white text for state
 * 2. With Type 1 the first button is green; with any other value the second one is.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace BrateTro.PlatForm
{
    /// <summary>
    /// UCExit.xaml 的交互逻辑
    /// </summary>
    public partial class UCExit : UserControl
    {
        private string text;
        /// <summary>
        /// 文本
        /// </summary>
        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
                lb_text.Content = text;
            }
        }

        private int type;
        /// <summary>
        /// 是否弹窗类型 1：是/否 2：确定/取消
        /// </summary>
        public int Type
        {
            get { return type; }
            set
            {
                type = value;
                // Only 1 picks the yes/no captions; every other value, including 0 and 2, gets the
                // OK/cancel pair.
                if (type == 1)
                {
                    this.btn_ok.Content = "是";
                    this.btn_cannel.Content = "否";
                    this.inicontrols(this.btn_ok, 2);
                    this.inicontrols(this.btn_cannel, 1);
                }
                else
                {
                    this.btn_ok.Content = "确定";
                    this.btn_cannel.Content = "取消";
                    this.inicontrols(this.btn_ok, 1);
                    this.inicontrols(this.btn_cannel, 2);
                }
            }
        }

        /// <summary>
        /// 初始化使用是否退出的已选和未选态的样式
        /// </summary>
        public UCExit()
        {
            InitializeComponent();
            // Applies the same colors as a Type other than 1, so the second button is highlighted
            // before Type is ever set.
            this.inicontrols(this.btn_ok, 1);
            this.inicontrols(this.btn_cannel, 2);
        }

        /// <summary>
        /// 初始化已选择控件的背景色和字体色
        /// </summary>
        /// <param name="btn">选择的按钮</param>
        /// <param name="state">1：未选择；2：已选择</param>
        private void inicontrols(Button btn, int state)
        {
            // A null button is ignored, and a state other than 1 or 2 leaves the button's colors
            // as they were.
            if (btn != null)
            {
                if (state == 1)
                {
                    btn.Background = Common.getBrush("#F1F2F5");
                    btn.Foreground = Common.getBrush("#6D727C");
                }
                else if (state == 2)
                {
                    btn.Background = Common.getBrush("#09CD5A");
                    btn.Foreground = Common.getBrush("#FFFFFF");
                }
            }
        }
    }
}
