#pragma warning disable 1591

namespace FenvaTix.App.Student {
	public partial class Resource {
		public partial class Styleable {
			
			private Styleable() {
			}
		}
		
		public partial class Xml {
			
			// aapt resource value: 0x7f150000
			public const int image_share_filepaths = 2132082688;
			
			// aapt resource value: 0x7f150001
			public const int microsoft_maui_essentials_fileprovider_file_paths = 2132082689;
			
			static Xml()
			{
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Xml() {
			}
		}
		
	}
}
#pragma warning restore 1591
