// Stand-in for ZXing.Net.Mobile.Forms (ZXingScannerView, ZXingDefaultOverlay) and ZXing.Mobile
// (MobileBarcodeScanningOptions). There is no camera: the host feeds a code with Scan on the live view
// (ZXingScannerView.Current). ZXing.Result comes from the real ZXing.Net package.
using System;
using Plugins;
using Xamarin.Forms;
using ZXing.Mobile;

namespace ZXing.Mobile
{
    public class MobileBarcodeScanningOptions
    {
        public bool? PureBarcode { get; set; }
        public bool? TryHarder { get; set; }
        public bool DisableAutofocus { get; set; }
    }
}

namespace ZXing.Net.Mobile.Forms
{
    public class ZXingScannerView : View
    {
        public delegate void ScanResultDelegate(Result result);

        public event ScanResultDelegate OnScanResult;

        /// <summary>The view that most recently started scanning.</summary>
        public static ZXingScannerView Current { get; private set; }

        bool isScanning;

        public bool IsScanning
        {
            get => isScanning;
            set { isScanning = value; if (value) Current = this; }
        }

        public bool IsAnalyzing { get; set; }
        public bool IsTorchOn { get; set; }
        public MobileBarcodeScanningOptions Options { get; set; } = new MobileBarcodeScanningOptions();

        public void AutoFocus() => PluginLog.Add("ZXingScannerView.AutoFocus");

        /// <summary>
        /// The host holds a code in front of the camera: while the view is scanning and analyzing it
        /// raises OnScanResult with that code and returns true; otherwise the frame is not decoded.
        /// </summary>
        public bool Scan(string text, BarcodeFormat format = BarcodeFormat.UPC_A)
        {
            PluginLog.Add("ZXingScannerView.Scan " + text);
            if (!IsScanning || !IsAnalyzing) return false;
            OnScanResult?.Invoke(new Result(text, null, null, format));
            return true;
        }
    }

    /// <summary>A top text and a flash button, bound to the overlay's BindingContext like the real one.</summary>
    public class ZXingDefaultOverlay : Grid
    {
        public static readonly BindableProperty TopTextProperty =
            BindableProperty.Create(nameof(TopText), typeof(string), typeof(ZXingDefaultOverlay), string.Empty);

        public static readonly BindableProperty ShowFlashButtonProperty =
            BindableProperty.Create(nameof(ShowFlashButton), typeof(bool), typeof(ZXingDefaultOverlay), false);

        public event EventHandler FlashButtonClicked;

        public ZXingDefaultOverlay()
        {
            var topText = new Label();
            topText.SetBinding(Label.TextProperty, new Binding(nameof(TopText)));
            var flash = new Button { Text = "Flash" };
            flash.SetBinding(IsVisibleProperty, new Binding(nameof(ShowFlashButton)));
            flash.Clicked += (sender, e) => FlashButtonClicked?.Invoke(flash, e);
            Children.Add(topText, 0, 0);
            Children.Add(flash, 0, 1);
        }

        public string TopText
        {
            get => (string)GetValue(TopTextProperty);
            set => SetValue(TopTextProperty, value);
        }

        public bool ShowFlashButton
        {
            get => (bool)GetValue(ShowFlashButtonProperty);
            set => SetValue(ShowFlashButtonProperty, value);
        }
    }
}
