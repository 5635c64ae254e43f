#pragma warning disable 1591

namespace RALRIVEL.Droid
{
	// The ids of the resources under Resources/ that the other designer files lack.
	public partial class Resource
	{
		public partial class Style
		{
			// aapt resource value: 0x7f0f0000
			public const int MainTheme = 2131689472;
		}

		public class Layout
		{
			// aapt resource value: 0x7f0b0000
			public const int Tabbar = 2131427328;
			// aapt resource value: 0x7f0b0001
			public const int Toolbar = 2131427329;
		}

		public class Mipmap
		{
			// aapt resource value: 0x7f0d0000
			public const int SplashBackground = 2131558400;
		}
	}
}
#pragma warning restore 1591
