/*
 * Top bar of the window: three tab labels, minimise, maximise and close images, and hover artwork.
 * Clicking a tab raises clickLable with 1, 2 or 3 and restyles the tabs through iniLableStatus,
 * which enlarges the active label, shifts later labels right and centres the rect1 underline
 * beneath it. IsNormal chooses which icon pair the maximise image uses in the hover and click
 * handlers.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BrateTro.PlatForm
{
    public delegate void ClickMyLable(int type);

    /// <summary>
    /// UCTop.xaml 的交互逻辑
    /// </summary>
    public partial class UCTop : UserControl
    {
        /// <summary>
        /// Raised with the tab number 1, 2 or 3 before the tabs are restyled.
        /// </summary>
        public event ClickMyLable clickLable;
        /// <summary>
        /// true shows the 放大 icons on img_max and false the 设计 icons; only Img_max_MouseDown flips
        /// it.
        /// </summary>
        private bool IsNormal = true;
        public UCTop()
        {
            InitializeComponent();
            // Images and tab state are set only at run time; tab 1 starts active.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                this.img_log1.Source = Common.getImageSourceByString("top1.png");
                this.img_close.Source = Common.getImageSourceByString("关闭1.png");
                this.img_min.Source = Common.getImageSourceByString("缩小1.png");
                this.img_max.Source = Common.getImageSourceByString("放大1.png");
                iniLableStatus(1);
            }
            
        }

        /// <summary>
        /// Hover swaps each image to its "2" variant and MouseLeave restores the "1" variant;
        /// img_max picks the pair that matches IsNormal.
        /// </summary>
        private void img_MouseEnter(object sender, MouseEventArgs e)
        {
            Image img = sender as Image;
            if(img!=null)
            {
                if(img.Name== "img_min")
                {
                    this.img_min.Source = Common.getImageSourceByString("缩小2.png");
                }
                else if(img.Name == "img_max")
                {
                    if(IsNormal)
                    {
                        this.img_max.Source = Common.getImageSourceByString("放大2.png");
                    }
                    else
                    {
                        this.img_max.Source = Common.getImageSourceByString("设计2.png");
                    }
                    
                }
                else if(img.Name == "img_close")
                {
                    this.img_close.Source = Common.getImageSourceByString("关闭2.png");
                }
            }
        }

        private void img_MouseLeave(object sender, MouseEventArgs e)
        {
            Image img = sender as Image;
            if (img != null)
            {
                if (img.Name == "img_min")
                {
                    this.img_min.Source = Common.getImageSourceByString("缩小1.png");
                }
                else if (img.Name == "img_max")
                {
                    if (IsNormal)
                    {
                        this.img_max.Source = Common.getImageSourceByString("放大1.png");
                    }
                    else
                    {
                        this.img_max.Source = Common.getImageSourceByString("设计1.png");
                    }
                }
                else if (img.Name == "img_close")
                {
                    this.img_close.Source = Common.getImageSourceByString("关闭1.png");
                }
            }
        }

        /// <summary>
        /// 下划线切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lb_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Labels other than the three tab names are ignored.
            Label lb = sender as Label;
            if (lb.Name == "lb_bycourse")
            {
                this.clickLable(1);
                iniLableStatus(1);
               
            }else if (lb.Name == "lb_coursecenter")
            {
                this.clickLable(2);
                iniLableStatus(2);
                
            }
            else if (lb.Name == "lb_helpcenter")
            {
                this.clickLable(3);
                iniLableStatus(3);
                
            }
        }

        /// <summary>
        /// Base Left values are 253, 349 and 445. The active label gets Top 29 instead of 30 and
        /// the 72-wide style, and each label to its right moves 16 right, the width gained (72
        /// minus 56). Type 1, for example, puts lb_coursecenter at 365 and lb_helpcenter at 461.
        /// </summary>
        public void iniLableStatus(int type)
        {
            //直播课
            if (type == 1)
            {
                setlable(lb_bycourse, true);
                Thickness mg = new Thickness();
                mg.Left = 253;
                mg.Top = 29;
                this.lb_bycourse.Margin = mg;
                Thickness mg1 = new Thickness();
                // rect1 is centred under the active label, 31 below its top, and is computed after
                // setlable so the width is already 72; a 20-wide rect1 would land at Left 279, Top
                // 60.
                mg1.Left = lb_bycourse.Margin.Left + (lb_bycourse.Width - this.rect1.Width)/2 ;
                mg1.Top = lb_bycourse.Margin.Top + 31;
                this.rect1.Margin = mg1;
                setlable(lb_coursecenter, false);
                Thickness mg2 = new Thickness();
                mg2.Left = 365;
                mg2.Top = 30;
                this.lb_coursecenter.Margin = mg2;
                setlable(lb_helpcenter, false);
                Thickness mg3 = new Thickness();
                mg3.Left = 461;
                mg3.Top = 30;
                this.lb_helpcenter.Margin = mg3;

            }//课程专区
            else if(type == 2)
            {
                setlable(lb_bycourse, false);
                Thickness mg = new Thickness();
                mg.Left = 253;
                mg.Top = 30;
                this.lb_bycourse.Margin = mg;
                setlable(lb_coursecenter, true);
                Thickness mg2 = new Thickness();
                mg2.Left = 349;
                mg2.Top = 29;
                this.lb_coursecenter.Margin = mg2;
                Thickness mg1 = new Thickness();
                mg1.Left = lb_coursecenter.Margin.Left + (lb_coursecenter.Width - this.rect1.Width) / 2;
                mg1.Top = lb_coursecenter.Margin.Top + 31;
                this.rect1.Margin = mg1;
                setlable(lb_helpcenter, false);
                Thickness mg3 = new Thickness();
                mg3.Left = 461;
                mg3.Top = 30;
                this.lb_helpcenter.Margin = mg3;
            }//帮助中心
            else if (type == 3)
            {
                setlable(lb_bycourse, false);
                Thickness mg = new Thickness();
                mg.Left = 253;
                mg.Top = 30;
                this.lb_bycourse.Margin = mg;
                setlable(lb_coursecenter, false);
                Thickness mg2 = new Thickness();
                mg2.Left = 349;
                mg2.Top = 30;
                this.lb_coursecenter.Margin = mg2;
                setlable(lb_helpcenter, true);
                Thickness mg3 = new Thickness();
                mg3.Left = 445;
                mg3.Top = 29;
                this.lb_helpcenter.Margin = mg3;
                Thickness mg1 = new Thickness();
                mg1.Left = lb_helpcenter.Margin.Left + (lb_helpcenter.Width - this.rect1.Width) / 2;
                mg1.Top = lb_helpcenter.Margin.Top + 31;
                this.rect1.Margin = mg1;
            }

        }

        /// <summary>
        /// true gives the active style, 72 by 22 at size 18 in white; false the inactive 56 by 20
        /// at size 14 in light blue. A null label is ignored.
        /// </summary>
        private void setlable(Label lb,bool flag)
        {
            if (lb != null)
            {
                if (flag)
                {
                    lb.Width = 72;
                    lb.Height = 22;
                    lb.FontSize = 18;
                    lb.Foreground = Common.getBrush("#FFFFFF");
                }
                else
                {
                    lb.Width = 56;
                    lb.Height = 20;
                    lb.FontSize = 14;
                    lb.Foreground = Common.getBrush("#99C9FF");
                }
            }
        }

        /// <summary>
        /// Only flips IsNormal and swaps the icon; this handler does not change the window size.
        /// </summary>
        private void Img_max_MouseDown(object sender, MouseButtonEventArgs e)
        {
            IsNormal = !IsNormal;
            if (IsNormal)
            {
                this.img_max.Source = Common.getImageSourceByString("放大1.png");
            }
            else
            {
                this.img_max.Source = Common.getImageSourceByString("设计1.png");
            }
        }
    }
}
