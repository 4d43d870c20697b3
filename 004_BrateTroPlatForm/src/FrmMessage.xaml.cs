/*
 * Code-behind for a draggable yes/no dialog. The Text setter pushes the message into uCExit1. Each
 * of the two buttons stores its answer in Common.g_frmMessageFlag and closes the window, and the
 * caller reads the flag once ShowDialog returns.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BrateTro.Service;

namespace BrateTro.PlatForm
{
    /// <summary>
    /// FrmMessage.xaml 的交互逻辑
    /// </summary>
    public partial class FrmMessage : Window
    {

        private string text;
        public string Text
        {
            get { return text; }
            set { 
                text = value;
                uCExit1.Text = text;
            }
        }
        public FrmMessage()
        {
            InitializeComponent();
            // The drag handler is attached only after Loaded, and DragMove is called only while
            // the left button is down, because WPF throws otherwise.
            this.Loaded += (sender, e) => { this.MouseDown += (o, args) => { if (args.LeftButton == System.Windows.Input.MouseButtonState.Pressed) { this.DragMove(); } }; };
            gridExit.AddHandler(Button.ClickEvent, new RoutedEventHandler(ButtonClicked));
        }

        private void ButtonClicked(object sender, RoutedEventArgs e)
        {
            // Buttons are told apart by the x:Name of the element that raised the bubbled Click,
            // so renaming them in XAML silently disables this switch.
            string tag = (e.OriginalSource as FrameworkElement).Name;
            switch (tag)
            {
                case "btn_ok":
                    Common.g_frmMessageFlag = true;
                    this.Close();
                    break;
                case "btn_cannel":
                    Common.g_frmMessageFlag = false;
                    this.Close();
                    break;
            }
        }
    }
}
