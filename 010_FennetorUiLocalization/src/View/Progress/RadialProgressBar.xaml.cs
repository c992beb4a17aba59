/*
 * A circular progress control whose XAML is driven by the dependency properties declared here.
 * These cover a value range, the indicator's brushes, colour and thickness, a central image or
 * path geometry, and a central circle. IsIndeterminate swaps which of two named grids is visible.
 * The constructor sets a range of 0 to 100 with value 0 as local values, and any value a consumer
 * sets afterwards in markup or code replaces them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Fennetor.Ui.Localization.View.Progress
{
    /// <summary>
    /// Interaction logic for RadialProgressBar.xaml
    /// </summary>
    public partial class RadialProgressBar : UserControl
    {
        /// <summary>
        /// The registered default is 0 for Minimum, Maximum and Value alike. The 0–100 range comes
        /// from the constructor, not from this metadata.
        /// </summary>
        public static readonly DependencyProperty MinimumProperty =
            DependencyProperty.Register("Minimum", typeof(int), typeof(RadialProgressBar), new PropertyMetadata(0));

        public static readonly DependencyProperty MaximumProperty =
            DependencyProperty.Register("Maximum", typeof(int), typeof(RadialProgressBar), new PropertyMetadata(0));

        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(int), typeof(RadialProgressBar), new PropertyMetadata(0));

        public static readonly DependencyProperty IndicatorBackgroundProperty =
            DependencyProperty.Register("IndicatorBackground", typeof(Brush), typeof(RadialProgressBar), new PropertyMetadata(null));

        /// <summary>
        /// Unlike the other indicator properties, this one is a Color rather than a Brush, so
        /// anything bound to it must supply a Color.
        /// </summary>
        public static readonly DependencyProperty IndicatorFillProperty =
            DependencyProperty.Register("IndicatorFill", typeof(Color), typeof(RadialProgressBar), new PropertyMetadata(default(Color)));

        /// <summary>
        /// Defaults to 0.0 until a consumer sets a thickness.
        /// </summary>
        public static readonly DependencyProperty IndicatorThicknessProperty =
            DependencyProperty.Register("IndicatorThickness", typeof(double), typeof(RadialProgressBar), new PropertyMetadata(default(double)));

        /// <summary>
        /// Image and PathImage are separate properties, one an ImageSource and one a Geometry, and
        /// they share ImagesSize.
        /// </summary>
        public static readonly DependencyProperty ImageProperty =
            DependencyProperty.Register("Image", typeof(ImageSource), typeof(RadialProgressBar), new PropertyMetadata(null));

        public static readonly DependencyProperty PathImageProperty =
            DependencyProperty.Register("PathImage", typeof(Geometry), typeof(RadialProgressBar), new PropertyMetadata(null));

        public static readonly DependencyProperty PathFillProperty =
            DependencyProperty.Register("PathFill", typeof(Brush), typeof(RadialProgressBar), new PropertyMetadata(null));

        /// <summary>
        /// Defaults to 0.0, as does CentralCircleSize.
        /// </summary>
        public static readonly DependencyProperty ImagesSizeProperty =
            DependencyProperty.Register("ImagesSize", typeof(double), typeof(RadialProgressBar), new PropertyMetadata(default(double)));

        public static readonly DependencyProperty CentralCircleFillProperty =
            DependencyProperty.Register("CentralCircleFill", typeof(Brush), typeof(RadialProgressBar), new PropertyMetadata(null));

        public static readonly DependencyProperty CentralCircleSizeProperty =
            DependencyProperty.Register("CentralCircleSize", typeof(double), typeof(RadialProgressBar), new PropertyMetadata(default(double)));

        /// <summary>
        /// Runs only when IsIndeterminate actually changes. Before its first change, the two grids
        /// keep whatever visibility the XAML gives them.
        /// </summary>
        private static void IsIndeterminatePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The callback is registered only in this type's metadata, so d is a RadialProgressBar
            // or a subclass of it.
            var bar = (RadialProgressBar)d;
            // True shows DetermGrid and collapses DefaultGrid; false does the reverse.
            if ((bool)e.NewValue)
            {
                bar.DefaultGrid.Visibility = Visibility.Collapsed;
                bar.DetermGrid.Visibility = Visibility.Visible;
            }
            else
            {
                bar.DefaultGrid.Visibility = Visibility.Visible;
                bar.DetermGrid.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Registered with a default of false and with the change callback above.
        /// </summary>
        public static readonly DependencyProperty IsIndeterminateProperty =
            DependencyProperty.Register("IsIndeterminate", typeof(bool), typeof(RadialProgressBar), new PropertyMetadata(false, IsIndeterminatePropertyChanged));

        /// <summary>
        /// The CLR wrappers only call GetValue and SetValue; WPF bindings and styles bypass them,
        /// so logic placed here would not run for bound values.
        /// </summary>
        public int Minimum
        {
            get { return (int)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        public int Maximum
        {
            get { return (int)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

        /// <summary>
        /// Value is not coerced or checked against Minimum and Maximum anywhere in this class.
        /// </summary>
        public int Value
        {
            get { return (int)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public Brush IndicatorBackground
        {
            get { return (Brush)GetValue(IndicatorBackgroundProperty); }
            set { SetValue(IndicatorBackgroundProperty, value); }
        }

        public Color IndicatorFill
        {
            get { return (Color)GetValue(IndicatorFillProperty); }
            set { SetValue(IndicatorFillProperty, value); }
        }

        public double IndicatorThickness
        {
            get { return (double)GetValue(IndicatorThicknessProperty); }
            set { SetValue(IndicatorThicknessProperty, value); }
        }

        public ImageSource Image
        {
            get { return (ImageSource)GetValue(ImageProperty); }
            set { SetValue(ImageProperty, value); }
        }

        public Geometry PathImage
        {
            get { return (Geometry)GetValue(PathImageProperty); }
            set { SetValue(PathImageProperty, value); }
        }

        public Brush PathFill
        {
            get { return (Brush)GetValue(PathFillProperty); }
            set { SetValue(PathFillProperty, value); }
        }

        public double ImagesSize
        {
            get { return (double)GetValue(ImagesSizeProperty); }
            set { SetValue(ImagesSizeProperty, value); }
        }

        public Brush CentralCircleFill
        {
            get { return (Brush)GetValue(CentralCircleFillProperty); }
            set { SetValue(CentralCircleFillProperty, value); }
        }

        public double CentralCircleSize
        {
            get { return (double)GetValue(CentralCircleSizeProperty); }
            set { SetValue(CentralCircleSizeProperty, value); }
        }

        public bool IsIndeterminate
        {
            get { return (bool)GetValue(IsIndeterminateProperty); }
            set { SetValue(IsIndeterminateProperty, value); }
        }

        public RadialProgressBar()
        {
            // Named elements such as DefaultGrid and DetermGrid exist only after
            // InitializeComponent, so the change callback relies on this having run.
            InitializeComponent();
            // Assigning 0 to Minimum matches its default but still stores it as a local value.
            Minimum = 0;
            // Local value 100 overrides the registered default of 0. A style setter cannot replace
            // it, but markup attributes or bindings on the instance can.
            Maximum = 100;
            Value = 0;
        }
    }
}
