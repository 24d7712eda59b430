/*
 * A reusable button-like user control that shows a mark text, a title text and an icon, each
 * driven by its own dependency property. Each property's change callback copies the new value into
 * a named XAML element (MarkText, TitleText or IconImage), so the visuals follow the property as
 * soon as it is set or bound. Mouse enter and leave handlers, hooked in the constructor, give
 * hover feedback by recolouring BackgroundGrid.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace lanvalin.ui
{
    /// <summary>
    /// dyButton.xaml 的交互逻辑
    /// </summary>
    public partial class dyButton : UserControl
    {
        /// <summary>
        /// Registered under the lower-case name "mark", the same as its CLR wrapper; the change
        /// callback is the only code that pushes this value into MarkText.
        /// </summary>
        public static readonly DependencyProperty MarkProperty =
           DependencyProperty.Register("mark", typeof(string), typeof(dyButton), new PropertyMetadata(new
           PropertyChangedCallback(OnMarkChanged)));
        public static readonly DependencyProperty TitleProperty =
           DependencyProperty.Register("Title", typeof(string), typeof(dyButton), new PropertyMetadata(new
           PropertyChangedCallback(OnTitlePropertyChanged)));
        public static readonly DependencyProperty ImgSourceProperty =
           DependencyProperty.Register("imgSource", typeof(Uri), typeof(dyButton), new PropertyMetadata(new
           PropertyChangedCallback(OnIconChanged)));

        public dyButton()
        {
            InitializeComponent();
            // Hover colours are set in code, so after the first hover BackgroundGrid's background
            // is always one of these two brushes, whatever the XAML set.
            this.MouseEnter += dyButton_MouseEnter;
            this.MouseLeave += dyButton_MouseLeave;
           
        }

        void dyButton_MouseLeave(object sender, MouseEventArgs e)
        {
            BackgroundGrid.Background = new SolidColorBrush(Colors.Transparent);
        }

        void dyButton_MouseEnter(object sender, MouseEventArgs e)
        {
            BackgroundGrid.Background = new SolidColorBrush(Colors.YellowGreen);
        }

        /// <summary>
        /// The wrapper only forwards to GetValue and SetValue; XAML and bindings set the property
        /// through the dependency property system, so extra logic placed here would be skipped.
        /// </summary>
        public string mark
        {
            get { return (string)GetValue(MarkProperty); }
            set { SetValue(MarkProperty, value); }
        }
        private static void OnMarkChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            dyButton ctrl = (dyButton)d;
            // A cleared value leaves NewValue null, which clears the text; the same holds for
            // Title below.
            ctrl.MarkText.Text = Convert.ToString(e.NewValue);
        }

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }
        private static void OnTitlePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

            dyButton button = (dyButton)d;
            button.TitleText.Text = Convert.ToString(e.NewValue);

        }

        public Uri imgSource
        {
            get { return (Uri)GetValue(ImgSourceProperty); }
            set { SetValue(ImgSourceProperty, value); }
        }
        private static void OnIconChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            dyButton ctrl = (dyButton)d;
            // Each new Uri builds a fresh BitmapImage; the callback runs only when the value
            // really changes, so assigning the same Uri again does not reload the icon.
            ctrl.IconImage.Source = new BitmapImage((Uri)e.NewValue);
            
        }
    }
}
