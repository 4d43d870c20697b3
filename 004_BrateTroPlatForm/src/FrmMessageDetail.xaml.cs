/*
 * Code-behind for the draggable single-button message box that Common.showMsgInfo opens. The
 * constructor writes the text into uCEorroMsg1.txt_main. The OK button, identified by its element
 * name through a Click handler on gridmsg, closes the window.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrateTro.PlatForm
{
    /// <summary>
    /// FrmMessageDetail.xaml 的交互逻辑
    /// </summary>
    public partial class FrmMessageDetail : Window
    {
        public FrmMessageDetail(string text)
        {
            InitializeComponent();
            this.Loaded += (sender, e) => { this.MouseDown += (o, args) => { if (args.LeftButton == System.Windows.Input.MouseButtonState.Pressed) { this.DragMove(); } }; };
            gridmsg.AddHandler(Button.ClickEvent, new RoutedEventHandler(ButtonClicked));

            this.uCEorroMsg1.txt_main.Text = text;
        }

        private void ButtonClicked(object sender, RoutedEventArgs e)
        {
            string tag = (e.OriginalSource as FrameworkElement).Name;
            switch (tag)
            {
                case "btn_ok":
                    this.Close();
                    break;
            }
        }
    }
}
