#pragma warning disable 1591

namespace GTA.Postpaid.Mobile.Droid {
	
	
	/// <summary>Helper class which generates custom resource ids at build time.</summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues() {
		}
		
		public partial class Array {
			
			// aapt resource value: 0x7f070000
			public const int settings_env_entries = 2131165184;
			
			// aapt resource value: 0x7f070001
			public const int settings_env_values = 2131165185;
			
			static Array() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Array() {
			}
		}
		
		public partial class Attribute {
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public partial class Color {
			
			// aapt resource value: 0x7f08002c
			public const int aliceblue = 2131230764;
			
			// aapt resource value: 0x7f080022
			public const int antiquewhite = 2131230754;
			
			// aapt resource value: 0x7f08007c
			public const int aqua = 2131230844;
			
			// aapt resource value: 0x7f080061
			public const int aquamarine = 2131230817;
			
			// aapt resource value: 0x7f08002a
			public const int azure = 2131230762;
			
			// aapt resource value: 0x7f080027
			public const int beige = 2131230759;
			
			// aapt resource value: 0x7f08000d
			public const int bisque = 2131230733;
			
			// aapt resource value: 0x7f08008b
			public const int black = 2131230859;
			
			// aapt resource value: 0x7f08000b
			public const int blanchedalmond = 2131230731;
			
			// aapt resource value: 0x7f080087
			public const int blue = 2131230855;
			
			// aapt resource value: 0x7f08005a
			public const int blueviolet = 2131230810;
			
			// aapt resource value: 0x7f08004e
			public const int brown = 2131230798;
			
			// aapt resource value: 0x7f080034
			public const int burlywood = 2131230772;
			
			// aapt resource value: 0x7f08006c
			public const int cadetblue = 2131230828;
			
			// aapt resource value: 0x7f080062
			public const int chartreuse = 2131230818;
			
			// aapt resource value: 0x7f08003e
			public const int chocolate = 2131230782;
			
			// aapt resource value: 0x7f080017
			public const int coral = 2131230743;
			
			// aapt resource value: 0x7f08006b
			public const int cornflowerblue = 2131230827;
			
			// aapt resource value: 0x7f080007
			public const int cornsilk = 2131230727;
			
			// aapt resource value: 0x7f080037
			public const int crimson = 2131230775;
			
			// aapt resource value: 0x7f08007d
			public const int cyan = 2131230845;
			
			// aapt resource value: 0x7f080089
			public const int darkblue = 2131230857;
			
			// aapt resource value: 0x7f080083
			public const int darkcyan = 2131230851;
			
			// aapt resource value: 0x7f080046
			public const int darkgoldenrod = 2131230790;
			
			// aapt resource value: 0x7f08004d
			public const int darkgray = 2131230797;
			
			// aapt resource value: 0x7f080086
			public const int darkgreen = 2131230854;
			
			// aapt resource value: 0x7f080043
			public const int darkkhaki = 2131230787;
			
			// aapt resource value: 0x7f080058
			public const int darkmagenta = 2131230808;
			
			// aapt resource value: 0x7f08006d
			public const int darkolivegreen = 2131230829;
			
			// aapt resource value: 0x7f080016
			public const int darkorange = 2131230742;
			
			// aapt resource value: 0x7f080051
			public const int darkorchid = 2131230801;
			
			// aapt resource value: 0x7f080059
			public const int darkred = 2131230809;
			
			// aapt resource value: 0x7f080031
			public const int darksalmon = 2131230769;
			
			// aapt resource value: 0x7f080056
			public const int darkseagreen = 2131230806;
			
			// aapt resource value: 0x7f080070
			public const int darkslateblue = 2131230832;
			
			// aapt resource value: 0x7f080076
			public const int darkslategray = 2131230838;
			
			// aapt resource value: 0x7f080081
			public const int darkturquoise = 2131230849;
			
			// aapt resource value: 0x7f080053
			public const int darkviolet = 2131230803;
			
			// aapt resource value: 0x7f08001b
			public const int deeppink = 2131230747;
			
			// aapt resource value: 0x7f080082
			public const int deepskyblue = 2131230850;
			
			// aapt resource value: 0x7f080069
			public const int dimgray = 2131230825;
			
			// aapt resource value: 0x7f08007a
			public const int dodgerblue = 2131230842;
			
			// aapt resource value: 0x7f080047
			public const int firebrick = 2131230791;
			
			// aapt resource value: 0x7f080005
			public const int floralwhite = 2131230725;
			
			// aapt resource value: 0x7f080078
			public const int forestgreen = 2131230840;
			
			// aapt resource value: 0x7f08001c
			public const int fuchsia = 2131230748;
			
			// aapt resource value: 0x7f080036
			public const int gainsboro = 2131230774;
			
			// aapt resource value: 0x7f080024
			public const int ghostwhite = 2131230756;
			
			// aapt resource value: 0x7f080011
			public const int gold = 2131230737;
			
			// aapt resource value: 0x7f080039
			public const int goldenrod = 2131230777;
			
			// aapt resource value: 0x7f08005d
			public const int gray = 2131230813;
			
			// aapt resource value: 0x7f080085
			public const int green = 2131230853;
			
			// aapt resource value: 0x7f08004b
			public const int greenyellow = 2131230795;
			
			// aapt resource value: 0x7f08002b
			public const int honeydew = 2131230763;
			
			// aapt resource value: 0x7f080018
			public const int hotpink = 2131230744;
			
			// aapt resource value: 0x7f080040
			public const int indianred = 2131230784;
			
			// aapt resource value: 0x7f08006e
			public const int indigo = 2131230830;
			
			// aapt resource value: 0x7f080001
			public const int ivory = 2131230721;
			
			// aapt resource value: 0x7f08002d
			public const int khaki = 2131230765;
			
			// aapt resource value: 0x7f080032
			public const int lavender = 2131230770;
			
			// aapt resource value: 0x7f080009
			public const int lavenderblush = 2131230729;
			
			// aapt resource value: 0x7f080063
			public const int lawngreen = 2131230819;
			
			// aapt resource value: 0x7f080006
			public const int lemonchiffon = 2131230726;
			
			// aapt resource value: 0x7f08004c
			public const int lightblue = 2131230796;
			
			// aapt resource value: 0x7f08002e
			public const int lightcoral = 2131230766;
			
			// aapt resource value: 0x7f080033
			public const int lightcyan = 2131230771;
			
			// aapt resource value: 0x7f080020
			public const int lightgoldenrodyellow = 2131230752;
			
			// aapt resource value: 0x7f080055
			public const int lightgreen = 2131230805;
			
			// aapt resource value: 0x7f08003c
			public const int lightgrey = 2131230780;
			
			// aapt resource value: 0x7f080013
			public const int lightpink = 2131230739;
			
			// aapt resource value: 0x7f080015
			public const int lightsalmon = 2131230741;
			
			// aapt resource value: 0x7f080079
			public const int lightseagreen = 2131230841;
			
			// aapt resource value: 0x7f08005b
			public const int lightskyblue = 2131230811;
			
			// aapt resource value: 0x7f080065
			public const int lightslategray = 2131230821;
			
			// aapt resource value: 0x7f080049
			public const int lightsteelblue = 2131230793;
			
			// aapt resource value: 0x7f080002
			public const int lightyellow = 2131230722;
			
			// aapt resource value: 0x7f08007f
			public const int lime = 2131230847;
			
			// aapt resource value: 0x7f080075
			public const int limegreen = 2131230837;
			
			// aapt resource value: 0x7f080021
			public const int linen = 2131230753;
			
			// aapt resource value: 0x7f08001d
			public const int magenta = 2131230749;
			
			// aapt resource value: 0x7f080060
			public const int maroon = 2131230816;
			
			// aapt resource value: 0x7f08006a
			public const int mediumaquamarine = 2131230826;
			
			// aapt resource value: 0x7f080088
			public const int mediumblue = 2131230856;
			
			// aapt resource value: 0x7f080045
			public const int mediumorchid = 2131230789;
			
			// aapt resource value: 0x7f080054
			public const int mediumpurple = 2131230804;
			
			// aapt resource value: 0x7f080074
			public const int mediumseagreen = 2131230836;
			
			// aapt resource value: 0x7f080064
			public const int mediumslateblue = 2131230820;
			
			// aapt resource value: 0x7f080080
			public const int mediumspringgreen = 2131230848;
			
			// aapt resource value: 0x7f08006f
			public const int mediumturquoise = 2131230831;
			
			// aapt resource value: 0x7f080041
			public const int mediumvioletred = 2131230785;
			
			// aapt resource value: 0x7f08007b
			public const int midnightblue = 2131230843;
			
			// aapt resource value: 0x7f080025
			public const int mintcream = 2131230757;
			
			// aapt resource value: 0x7f08000c
			public const int mistyrose = 2131230732;
			
			// aapt resource value: 0x7f08000e
			public const int moccasin = 2131230734;
			
			// aapt resource value: 0x7f08000f
			public const int navajowhite = 2131230735;
			
			// aapt resource value: 0x7f08008a
			public const int navy = 2131230858;
			
			// aapt resource value: 0x7f08001f
			public const int oldlace = 2131230751;
			
			// aapt resource value: 0x7f08005e
			public const int olive = 2131230814;
			
			// aapt resource value: 0x7f080067
			public const int olivedrab = 2131230823;
			
			// aapt resource value: 0x7f080014
			public const int orange = 2131230740;
			
			// aapt resource value: 0x7f08001a
			public const int orangered = 2131230746;
			
			// aapt resource value: 0x7f08003a
			public const int orchid = 2131230778;
			
			// aapt resource value: 0x7f08002f
			public const int palegoldenrod = 2131230767;
			
			// aapt resource value: 0x7f080052
			public const int palegreen = 2131230802;
			
			// aapt resource value: 0x7f08004a
			public const int paleturquoise = 2131230794;
			
			// aapt resource value: 0x7f080038
			public const int palevioletred = 2131230776;
			
			// aapt resource value: 0x7f08000a
			public const int papayawhip = 2131230730;
			
			// aapt resource value: 0x7f080010
			public const int peachpuff = 2131230736;
			
			// aapt resource value: 0x7f08003f
			public const int peru = 2131230783;
			
			// aapt resource value: 0x7f080012
			public const int pink = 2131230738;
			
			// aapt resource value: 0x7f080035
			public const int plum = 2131230773;
			
			// aapt resource value: 0x7f080048
			public const int powderblue = 2131230792;
			
			// aapt resource value: 0x7f08005f
			public const int purple = 2131230815;
			
			// aapt resource value: 0x7f08001e
			public const int red = 2131230750;
			
			// aapt resource value: 0x7f080044
			public const int rosybrown = 2131230788;
			
			// aapt resource value: 0x7f080072
			public const int royalblue = 2131230834;
			
			// aapt resource value: 0x7f080057
			public const int saddlebrown = 2131230807;
			
			// aapt resource value: 0x7f080023
			public const int salmon = 2131230755;
			
			// aapt resource value: 0x7f080029
			public const int sandybrown = 2131230761;
			
			// aapt resource value: 0x7f080077
			public const int seagreen = 2131230839;
			
			// aapt resource value: 0x7f080008
			public const int seashell = 2131230728;
			
			// aapt resource value: 0x7f08004f
			public const int sienna = 2131230799;
			
			// aapt resource value: 0x7f080042
			public const int silver = 2131230786;
			
			// aapt resource value: 0x7f08005c
			public const int skyblue = 2131230812;
			
			// aapt resource value: 0x7f080068
			public const int slateblue = 2131230824;
			
			// aapt resource value: 0x7f080066
			public const int slategray = 2131230822;
			
			// aapt resource value: 0x7f080004
			public const int snow = 2131230724;
			
			// aapt resource value: 0x7f08007e
			public const int springgreen = 2131230846;
			
			// aapt resource value: 0x7f080071
			public const int steelblue = 2131230833;
			
			// aapt resource value: 0x7f08003d
			public const int tan = 2131230781;
			
			// aapt resource value: 0x7f080084
			public const int teal = 2131230852;
			
			// aapt resource value: 0x7f08003b
			public const int thistle = 2131230779;
			
			// aapt resource value: 0x7f080019
			public const int tomato = 2131230745;
			
			// aapt resource value: 0x7f080073
			public const int turquoise = 2131230835;
			
			// aapt resource value: 0x7f080030
			public const int violet = 2131230768;
			
			// aapt resource value: 0x7f080028
			public const int wheat = 2131230760;
			
			// aapt resource value: 0x7f080000
			public const int white = 2131230720;
			
			// aapt resource value: 0x7f080026
			public const int whitesmoke = 2131230758;
			
			// aapt resource value: 0x7f080003
			public const int yellow = 2131230723;
			
			// aapt resource value: 0x7f080050
			public const int yellowgreen = 2131230800;
			
			static Color() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color() {
			}
		}
		
		public partial class Drawable {
			
			// aapt resource value: 0x7f020000
			public const int arrow = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int bill = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int Btn_Red = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int cell = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int cont = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int faq = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int GTABackground = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int GTABackground2 = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int GTALogo = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int GTALogoIcon = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int GTALogoImage = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int GTAProa = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int Icon = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int Invoice = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int loc = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int srv = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int tele = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int tv = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int UnderConstruction = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int web = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int icon_internet_selector = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int icon_landline_phone_selector = 2130837525;
			
			// aapt resource value: 0x7f020016
			public const int icon_video_selector = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int icon_wireless_selector = 2130837527;
			
			// aapt resource value: 0x7f020018
			public const int internet = 2130837528;
			
			// aapt resource value: 0x7f020019
			public const int landline = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public const int wireless = 2130837530;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public partial class Id {
			
			// aapt resource value: 0x7f0a0045
			public const int ArrowImageView = 2131361861;
			
			// aapt resource value: 0x7f0a0063
			public const int BillIconImageView = 2131361891;
			
			// aapt resource value: 0x7f0a0064
			public const int BillLabelTextView = 2131361892;
			
			// aapt resource value: 0x7f0a0062
			public const int BillLinearLayout = 2131361890;
			
			// aapt resource value: 0x7f0a0070
			public const int ContactIconImageView = 2131361904;
			
			// aapt resource value: 0x7f0a0071
			public const int ContactLabelTextView = 2131361905;
			
			// aapt resource value: 0x7f0a006f
			public const int ContactLinearLayout = 2131361903;
			
			// aapt resource value: 0x7f0a0055
			public const int ContactUsLayout = 2131361877;
			
			// aapt resource value: 0x7f0a0044
			public const int CreditCardTextView = 2131361860;
			
			// aapt resource value: 0x7f0a0058
			public const int EmailHeader = 2131361880;
			
			// aapt resource value: 0x7f0a0059
			public const int EmailLabel = 2131361881;
			
			// aapt resource value: 0x7f0a004b
			public const int FAQAnswer = 2131361867;
			
			// aapt resource value: 0x7f0a004a
			public const int FAQAnswerHeader = 2131361866;
			
			// aapt resource value: 0x7f0a0047
			public const int FAQAnswerLinearLayout = 2131361863;
			
			// aapt resource value: 0x7f0a004c
			public const int FAQCategory = 2131361868;
			
			// aapt resource value: 0x7f0a006d
			public const int FAQIconImageView = 2131361901;
			
			// aapt resource value: 0x7f0a006e
			public const int FAQLabelTextView = 2131361902;
			
			// aapt resource value: 0x7f0a006c
			public const int FAQLinearLayout = 2131361900;
			
			// aapt resource value: 0x7f0a0050
			public const int FAQProductListView = 2131361872;
			
			// aapt resource value: 0x7f0a004f
			public const int FAQProducts = 2131361871;
			
			// aapt resource value: 0x7f0a004d
			public const int FAQProductsLinearLayout = 2131361869;
			
			// aapt resource value: 0x7f0a0049
			public const int FAQQuestion = 2131361865;
			
			// aapt resource value: 0x7f0a0048
			public const int FAQQuestionHeader = 2131361864;
			
			// aapt resource value: 0x7f0a0051
			public const int FAQQuestionListView = 2131361873;
			
			// aapt resource value: 0x7f0a0053
			public const int FAQSubProduct = 2131361875;
			
			// aapt resource value: 0x7f0a0052
			public const int FAQSubProductLinearLayout = 2131361874;
			
			// aapt resource value: 0x7f0a0054
			public const int FAQSubProductListView = 2131361876;
			
			// aapt resource value: 0x7f0a006a
			public const int FindStoreIconImageView = 2131361898;
			
			// aapt resource value: 0x7f0a006b
			public const int FindStoreLabelTextView = 2131361899;
			
			// aapt resource value: 0x7f0a0069
			public const int FindStoreLinearLayout = 2131361897;
			
			// aapt resource value: 0x7f0a0072
			public const int GTALogoImageView = 2131361906;
			
			// aapt resource value: 0x7f0a0061
			public const int HomeLinearLayout = 2131361889;
			
			// aapt resource value: 0x7f0a0060
			public const int HomeScrollView = 2131361888;
			
			// aapt resource value: 0x7f0a0080
			public const int LoginWebView = 2131361920;
			
			// aapt resource value: 0x7f0a0030
			public const int MakePaymentLinearLayout = 2131361840;
			
			// aapt resource value: 0x7f0a0056
			public const int PhoneHeader = 2131361878;
			
			// aapt resource value: 0x7f0a0057
			public const int PhoneLabel = 2131361879;
			
			// aapt resource value: 0x7f0a004e
			public const int ProductImageView = 2131361870;
			
			// aapt resource value: 0x7f0a009b
			public const int ProductLinearLayout = 2131361947;
			
			// aapt resource value: 0x7f0a009e
			public const int ServiceCelllinearLayout = 2131361950;
			
			// aapt resource value: 0x7f0a0067
			public const int ServicesIconImageView = 2131361895;
			
			// aapt resource value: 0x7f0a0068
			public const int ServicesLabelTextView = 2131361896;
			
			// aapt resource value: 0x7f0a0066
			public const int ServicesLinearLayout = 2131361894;
			
			// aapt resource value: 0x7f0a005d
			public const int StoreAddress = 2131361885;
			
			// aapt resource value: 0x7f0a005e
			public const int StoreHours = 2131361886;
			
			// aapt resource value: 0x7f0a005f
			public const int StoreLocationListView = 2131361887;
			
			// aapt resource value: 0x7f0a005c
			public const int StoreNameHeader = 2131361884;
			
			// aapt resource value: 0x7f0a005a
			public const int SupportHeader = 2131361882;
			
			// aapt resource value: 0x7f0a005b
			public const int SupportLabel = 2131361883;
			
			// aapt resource value: 0x7f0a008c
			public const int btnPay = 2131361932;
			
			// aapt resource value: 0x7f0a0034
			public const int button2 = 2131361844;
			
			// aapt resource value: 0x7f0a0043
			public const int buttonDelete = 2131361859;
			
			// aapt resource value: 0x7f0a0042
			public const int buttonDone = 2131361858;
			
			// aapt resource value: 0x7f0a000f
			public const int buttonDoneAutopay = 2131361807;
			
			// aapt resource value: 0x7f0a000d
			public const int buttonEndDate = 2131361805;
			
			// aapt resource value: 0x7f0a0083
			public const int buttonLogInConfirm = 2131361923;
			
			// aapt resource value: 0x7f0a0099
			public const int buttonPayConfirm = 2131361945;
			
			// aapt resource value: 0x7f0a000a
			public const int buttonStartDate = 2131361802;
			
			// aapt resource value: 0x7f0a0084
			public const int cbAutoLogin = 2131361924;
			
			// aapt resource value: 0x7f0a008d
			public const int checkBoxPayOption = 2131361933;
			
			// aapt resource value: 0x7f0a0082
			public const int editPassword = 2131361922;
			
			// aapt resource value: 0x7f0a0038
			public const int editTextAddress = 2131361848;
			
			// aapt resource value: 0x7f0a0041
			public const int editTextCVV = 2131361857;
			
			// aapt resource value: 0x7f0a003f
			public const int editTextCardNumber = 2131361855;
			
			// aapt resource value: 0x7f0a0039
			public const int editTextCity = 2131361849;
			
			// aapt resource value: 0x7f0a0037
			public const int editTextCompany = 2131361847;
			
			// aapt resource value: 0x7f0a003c
			public const int editTextCountry = 2131361852;
			
			// aapt resource value: 0x7f0a003d
			public const int editTextDescription = 2131361853;
			
			// aapt resource value: 0x7f0a0040
			public const int editTextExpirationDate = 2131361856;
			
			// aapt resource value: 0x7f0a0035
			public const int editTextFirstName = 2131361845;
			
			// aapt resource value: 0x7f0a0036
			public const int editTextLastName = 2131361846;
			
			// aapt resource value: 0x7f0a003b
			public const int editTextPostalCode = 2131361851;
			
			// aapt resource value: 0x7f0a003a
			public const int editTextState = 2131361850;
			
			// aapt resource value: 0x7f0a0081
			public const int editUserID = 2131361921;
			
			// aapt resource value: 0x7f0a002c
			public const int imageView1 = 2131361836;
			
			// aapt resource value: 0x7f0a00aa
			public const int layoutChildServiceList = 2131361962;
			
			// aapt resource value: 0x7f0a00a9
			public const int layoutChildServices = 2131361961;
			
			// aapt resource value: 0x7f0a00a4
			public const int layoutComponentList = 2131361956;
			
			// aapt resource value: 0x7f0a00a3
			public const int layoutComponents = 2131361955;
			
			// aapt resource value: 0x7f0a00a8
			public const int layoutSurchargeList = 2131361960;
			
			// aapt resource value: 0x7f0a00a7
			public const int layoutSurcharges = 2131361959;
			
			// aapt resource value: 0x7f0a00a5
			public const int layoutUsage = 2131361957;
			
			// aapt resource value: 0x7f0a00a6
			public const int layoutUsageList = 2131361958;
			
			// aapt resource value: 0x7f0a0001
			public const int linearLayout1 = 2131361793;
			
			// aapt resource value: 0x7f0a0073
			public const int linearLayout2 = 2131361907;
			
			// aapt resource value: 0x7f0a0076
			public const int linearLayout3 = 2131361910;
			
			// aapt resource value: 0x7f0a002d
			public const int linearLayoutActions = 2131361837;
			
			// aapt resource value: 0x7f0a0018
			public const int listActions = 2131361816;
			
			// aapt resource value: 0x7f0a00b8
			public const int listActivity = 2131361976;
			
			// aapt resource value: 0x7f0a0046
			public const int listCreditCards = 2131361862;
			
			// aapt resource value: 0x7f0a0016
			public const int listCurrentBill = 2131361814;
			
			// aapt resource value: 0x7f0a0014
			public const int listLastPayment = 2131361812;
			
			// aapt resource value: 0x7f0a007b
			public const int listPrimary = 2131361915;
			
			// aapt resource value: 0x7f0a009d
			public const int listProducts = 2131361949;
			
			// aapt resource value: 0x7f0a007d
			public const int listSecondary = 2131361917;
			
			// aapt resource value: 0x7f0a00ab
			public const int listServices = 2131361963;
			
			// aapt resource value: 0x7f0a007a
			public const int primaryListLayout = 2131361914;
			
			// aapt resource value: 0x7f0a0092
			public const int radioBtnCurBal = 2131361938;
			
			// aapt resource value: 0x7f0a0095
			public const int radioBtnFakeCurBal = 2131361941;
			
			// aapt resource value: 0x7f0a0094
			public const int radioBtnFakeMinAmt = 2131361940;
			
			// aapt resource value: 0x7f0a0091
			public const int radioBtnMinAmt = 2131361937;
			
			// aapt resource value: 0x7f0a000e
			public const int radioGroupCreditCards = 2131361806;
			
			// aapt resource value: 0x7f0a0090
			public const int radioGroupCurrentBillPay = 2131361936;
			
			// aapt resource value: 0x7f0a0093
			public const int radioGroupFakeCurrentBillPay = 2131361939;
			
			// aapt resource value: 0x7f0a0008
			public const int relativeLayout1 = 2131361800;
			
			// aapt resource value: 0x7f0a000b
			public const int relativeLayout2 = 2131361803;
			
			// aapt resource value: 0x7f0a0019
			public const int scrollView1 = 2131361817;
			
			// aapt resource value: 0x7f0a0000
			public const int scrollViewAutopay = 2131361792;
			
			// aapt resource value: 0x7f0a00a2
			public const int scrollViewServiceDetail = 2131361954;
			
			// aapt resource value: 0x7f0a00b9
			public const int settings = 2131361977;
			
			// aapt resource value: 0x7f0a0086
			public const int settings_fragment = 2131361926;
			
			// aapt resource value: 0x7f0a003e
			public const int spinnerCardType = 2131361854;
			
			// aapt resource value: 0x7f0a0006
			public const int spinnerDayOfMonth = 2131361798;
			
			// aapt resource value: 0x7f0a007c
			public const int switcPaperlessBills = 2131361916;
			
			// aapt resource value: 0x7f0a0002
			public const int switchAutopayInvoices = 2131361794;
			
			// aapt resource value: 0x7f0a002f
			public const int switchPaperlessBills = 2131361839;
			
			// aapt resource value: 0x7f0a0020
			public const int tableLayoutCurrentBillPay = 2131361824;
			
			// aapt resource value: 0x7f0a001a
			public const int tableLayoutLastPaymentBillPay = 2131361818;
			
			// aapt resource value: 0x7f0a0017
			public const int textActions = 2131361815;
			
			// aapt resource value: 0x7f0a00af
			public const int textAdditionalAmount = 2131361967;
			
			// aapt resource value: 0x7f0a00ae
			public const int textAdditionalLabel = 2131361966;
			
			// aapt resource value: 0x7f0a00a1
			public const int textAmount = 2131361953;
			
			// aapt resource value: 0x7f0a00b7
			public const int textAmtHeader = 2131361975;
			
			// aapt resource value: 0x7f0a00b3
			public const int textBillPayAmt = 2131361971;
			
			// aapt resource value: 0x7f0a00b1
			public const int textBillPayDate = 2131361969;
			
			// aapt resource value: 0x7f0a00b2
			public const int textBillPayId = 2131361970;
			
			// aapt resource value: 0x7f0a008b
			public const int textCreditCard = 2131361931;
			
			// aapt resource value: 0x7f0a0015
			public const int textCurrentBill = 2131361813;
			
			// aapt resource value: 0x7f0a00b5
			public const int textDateHeader = 2131361973;
			
			// aapt resource value: 0x7f0a00ac
			public const int textDescription = 2131361964;
			
			// aapt resource value: 0x7f0a000c
			public const int textEndDate = 2131361804;
			
			// aapt resource value: 0x7f0a00b6
			public const int textIdHeader = 2131361974;
			
			// aapt resource value: 0x7f0a0013
			public const int textLastPayment = 2131361811;
			
			// aapt resource value: 0x7f0a0011
			public const int textLeftAligned = 2131361809;
			
			// aapt resource value: 0x7f0a007e
			public const int textListDetailViewCaptionLeft = 2131361918;
			
			// aapt resource value: 0x7f0a007f
			public const int textListDetailViewCaptionRight = 2131361919;
			
			// aapt resource value: 0x7f0a009a
			public const int textLocation = 2131361946;
			
			// aapt resource value: 0x7f0a0005
			public const int textMonthDay = 2131361797;
			
			// aapt resource value: 0x7f0a00a0
			public const int textName = 2131361952;
			
			// aapt resource value: 0x7f0a0088
			public const int textPayAmt = 2131361928;
			
			// aapt resource value: 0x7f0a0087
			public const int textPayAmtHeader = 2131361927;
			
			// aapt resource value: 0x7f0a008a
			public const int textPayDate = 2131361930;
			
			// aapt resource value: 0x7f0a0089
			public const int textPayDateHeaders = 2131361929;
			
			// aapt resource value: 0x7f0a008e
			public const int textPayOptionsListAdapterlViewCaptionRight = 2131361934;
			
			// aapt resource value: 0x7f0a008f
			public const int textPaymentAmount = 2131361935;
			
			// aapt resource value: 0x7f0a0097
			public const int textPaymentDate = 2131361943;
			
			// aapt resource value: 0x7f0a0096
			public const int textPaymentDateHeader = 2131361942;
			
			// aapt resource value: 0x7f0a0098
			public const int textPaymentMethod = 2131361944;
			
			// aapt resource value: 0x7f0a009c
			public const int textProductName = 2131361948;
			
			// aapt resource value: 0x7f0a0012
			public const int textRightAligned = 2131361810;
			
			// aapt resource value: 0x7f0a009f
			public const int textServiceReference = 2131361951;
			
			// aapt resource value: 0x7f0a00b0
			public const int textSpinnerTest = 2131361968;
			
			// aapt resource value: 0x7f0a0009
			public const int textStartDate = 2131361801;
			
			// aapt resource value: 0x7f0a00ad
			public const int textUsage = 2131361965;
			
			// aapt resource value: 0x7f0a0003
			public const int textView1 = 2131361795;
			
			// aapt resource value: 0x7f0a0007
			public const int textView2 = 2131361799;
			
			// aapt resource value: 0x7f0a002e
			public const int textViewActionsHeaderBillPay = 2131361838;
			
			// aapt resource value: 0x7f0a001d
			public const int textViewAmountBillPay = 2131361821;
			
			// aapt resource value: 0x7f0a001c
			public const int textViewAmountHeaderBillPay = 2131361820;
			
			// aapt resource value: 0x7f0a0074
			public const int textViewBillPay = 2131361908;
			
			// aapt resource value: 0x7f0a0079
			public const int textViewContactGTA = 2131361913;
			
			// aapt resource value: 0x7f0a0026
			public const int textViewCurrentBalanceBillPay = 2131361830;
			
			// aapt resource value: 0x7f0a0025
			public const int textViewCurrentBalanceHeaderBillPay = 2131361829;
			
			// aapt resource value: 0x7f0a0021
			public const int textViewCurrentHeaderBillPay = 2131361825;
			
			// aapt resource value: 0x7f0a001f
			public const int textViewDateBillPay = 2131361823;
			
			// aapt resource value: 0x7f0a001e
			public const int textViewDateHeaderBillPay = 2131361822;
			
			// aapt resource value: 0x7f0a0029
			public const int textViewDueDateBillPay = 2131361833;
			
			// aapt resource value: 0x7f0a0028
			public const int textViewDueDateHeaderBillPay = 2131361832;
			
			// aapt resource value: 0x7f0a0078
			public const int textViewFAQ = 2131361912;
			
			// aapt resource value: 0x7f0a0077
			public const int textViewFindStore = 2131361911;
			
			// aapt resource value: 0x7f0a001b
			public const int textViewLastPaymentHeaderBillPay = 2131361819;
			
			// aapt resource value: 0x7f0a0031
			public const int textViewMakePaymentBillPay = 2131361841;
			
			// aapt resource value: 0x7f0a0023
			public const int textViewMinAmtDueBillPay = 2131361827;
			
			// aapt resource value: 0x7f0a0022
			public const int textViewMinAmtDueHeaderBillPay = 2131361826;
			
			// aapt resource value: 0x7f0a0075
			public const int textViewServices = 2131361909;
			
			// aapt resource value: 0x7f0a0032
			public const int textViewSetupAutopayBillPay = 2131361842;
			
			// aapt resource value: 0x7f0a0033
			public const int textViewSetupCreditCardsBillPay = 2131361843;
			
			// aapt resource value: 0x7f0a002b
			public const int textViewTransactions = 2131361835;
			
			// aapt resource value: 0x7f0a0085
			public const int textViewURL = 2131361925;
			
			// aapt resource value: 0x7f0a0004
			public const int viewLineSeparator1 = 2131361796;
			
			// aapt resource value: 0x7f0a0024
			public const int viewLineSeparator2 = 2131361828;
			
			// aapt resource value: 0x7f0a0027
			public const int viewLineSeparator3 = 2131361831;
			
			// aapt resource value: 0x7f0a002a
			public const int viewLineSeparator4 = 2131361834;
			
			// aapt resource value: 0x7f0a0065
			public const int viewLineSeparatorHome = 2131361893;
			
			// aapt resource value: 0x7f0a00b4
			public const int viewLineSeparatorViewBillPay = 2131361972;
			
			// aapt resource value: 0x7f0a0010
			public const int webView1 = 2131361808;
			
			// aapt resource value: 0x7f0a00ba
			public const int BillPayViewRowImageViewBillPayIcon = 2131361978;
			
			// aapt resource value: 0x7f0a00bb
			public const int BillPayViewRowMainListView = 2131361979;
			
			// aapt resource value: 0x7f0a00bc
			public const int BillPayViewRowTextViewAmountBalance = 2131361980;
			
			// aapt resource value: 0x7f0a00bd
			public const int BillPayViewRowTextViewBillDate = 2131361981;
			
			// aapt resource value: 0x7f0a00be
			public const int BillPayViewRowTextViewTransactionDescription = 2131361982;
			
			// aapt resource value: 0x7f0a00bf
			public const int creditCardDescription = 2131361983;
			
			// aapt resource value: 0x7f0a00c0
			public const int CreditCardsListViewMainListView = 2131361984;
			
			// aapt resource value: 0x7f0a00c1
			public const int fragment_autopayLinearLayout = 2131361985;
			
			// aapt resource value: 0x7f0a00c2
			public const int HomeImageViewBillPay = 2131361986;
			
			// aapt resource value: 0x7f0a00c3
			public const int HomeImageViewContactGTA = 2131361987;
			
			// aapt resource value: 0x7f0a00c4
			public const int HomeImageViewFAQ = 2131361988;
			
			// aapt resource value: 0x7f0a00c5
			public const int HomeImageViewFindStore = 2131361989;
			
			// aapt resource value: 0x7f0a00c6
			public const int HomeImageViewServices = 2131361990;
			
			// aapt resource value: 0x7f0a00c7
			public const int HomeMainLinearLayout = 2131361991;
			
			// aapt resource value: 0x7f0a00c8
			public const int HomeTextViewServices = 2131361992;
			
			// aapt resource value: 0x7f0a00c9
			public const int HomeViewTextViewBillPay = 2131361993;
			
			// aapt resource value: 0x7f0a00ca
			public const int HomeViewTextViewContactGTA = 2131361994;
			
			// aapt resource value: 0x7f0a00cb
			public const int HomeViewTextViewFAQ = 2131361995;
			
			// aapt resource value: 0x7f0a00cc
			public const int HomeViewTextViewFindStore = 2131361996;
			
			// aapt resource value: 0x7f0a00cd
			public const int imageProductType = 2131361997;
			
			// aapt resource value: 0x7f0a00ce
			public const int ImageView_ListItemImage = 2131361998;
			
			// aapt resource value: 0x7f0a00cf
			public const int LinearLayout_IdFAQAnswerPanel = 2131361999;
			
			// aapt resource value: 0x7f0a00d0
			public const int listFAQsActivity = 2131362000;
			
			// aapt resource value: 0x7f0a00d1
			public const int ListView_IdFAQquestion = 2131362001;
			
			// aapt resource value: 0x7f0a00d2
			public const int ListView_IdFAQSubProduct = 2131362002;
			
			// aapt resource value: 0x7f0a00d3
			public const int menu_settings = 2131362003;
			
			// aapt resource value: 0x7f0a00d4
			public const int ProductOfferingListViewMainListView = 2131362004;
			
			// aapt resource value: 0x7f0a00d5
			public const int ServiceDetailComponentTextViewComponentCharge = 2131362005;
			
			// aapt resource value: 0x7f0a00d6
			public const int ServiceDetailComponentTextViewComponentName = 2131362006;
			
			// aapt resource value: 0x7f0a00d7
			public const int ServiceDetailLinearLayoutChildServices = 2131362007;
			
			// aapt resource value: 0x7f0a00d8
			public const int ServiceDetailLinearLayoutChildServicesList = 2131362008;
			
			// aapt resource value: 0x7f0a00d9
			public const int ServiceDetailLinearLayoutComponentList = 2131362009;
			
			// aapt resource value: 0x7f0a00da
			public const int ServiceDetailLinearLayoutComponents = 2131362010;
			
			// aapt resource value: 0x7f0a00db
			public const int ServiceDetailLinearLayoutSurchargeList = 2131362011;
			
			// aapt resource value: 0x7f0a00dc
			public const int ServiceDetailLinearLayoutSurcharges = 2131362012;
			
			// aapt resource value: 0x7f0a00dd
			public const int ServiceDetailLinearLayoutUsage = 2131362013;
			
			// aapt resource value: 0x7f0a00de
			public const int ServiceDetailLinearLayoutUsageList = 2131362014;
			
			// aapt resource value: 0x7f0a00df
			public const int ServiceDetailTextViewServiceReference = 2131362015;
			
			// aapt resource value: 0x7f0a00e0
			public const int ServiceDetailUsageTextViewTitle = 2131362016;
			
			// aapt resource value: 0x7f0a00e1
			public const int ServiceDetailUsageTextViewUsageName = 2131362017;
			
			// aapt resource value: 0x7f0a00e2
			public const int ServiceDetailUsageTextViewUsageValue = 2131362018;
			
			// aapt resource value: 0x7f0a00e3
			public const int ServiceDetailUsageTextViewValue = 2131362019;
			
			// aapt resource value: 0x7f0a00e4
			public const int ServiceServiceReference = 2131362020;
			
			// aapt resource value: 0x7f0a00e5
			public const int storeHour = 2131362021;
			
			// aapt resource value: 0x7f0a00e6
			public const int StoreListLayoutMainListView = 2131362022;
			
			// aapt resource value: 0x7f0a00e7
			public const int storeLocation = 2131362023;
			
			// aapt resource value: 0x7f0a00e8
			public const int storeName = 2131362024;
			
			// aapt resource value: 0x7f0a00e9
			public const int textItem = 2131362025;
			
			// aapt resource value: 0x7f0a00ea
			public const int textProductDescription = 2131362026;
			
			// aapt resource value: 0x7f0a00eb
			public const int TextView_ListItemTitle = 2131362027;
			
			// aapt resource value: 0x7f0a00ec
			public const int TextView_ListItemTitle_Answer = 2131362028;
			
			// aapt resource value: 0x7f0a00ed
			public const int TextView_ListItemTitle_Category = 2131362029;
			
			// aapt resource value: 0x7f0a00ee
			public const int TextView_ListItemTitle_Question = 2131362030;
			
			// aapt resource value: 0x7f0a00ef
			public const int TransactionViewRowTextViewBottomRight = 2131362031;
			
			// aapt resource value: 0x7f0a00f0
			public const int TransactionViewRowTextViewTopLeft = 2131362032;
			
			// aapt resource value: 0x7f0a00f1
			public const int usageDescription = 2131362033;
			
			// aapt resource value: 0x7f0a00f2
			public const int usageItem = 2131362034;
			
			// aapt resource value: 0x7f0a00f3
			public const int webView = 2131362035;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public partial class Layout {
			
			// aapt resource value: 0x7f030000
			public const int AutopayView = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int BilledInvoiceView = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int BillPayListAdapterView = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int BillPayView = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int BillPayView_Alternative = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int ButtonColorTest = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int ComingSoonView = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int CreditCardInfoView = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int CreditCardListCell = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int CreditCardsView = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int FAQAnswerView = 2130903050;
			
			// aapt resource value: 0x7f03000b
			public const int FAQCategoryCell = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int FAQProductCell = 2130903052;
			
			// aapt resource value: 0x7f03000d
			public const int FAQProductView = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int FAQQuestionCell = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public const int FAQQuestionView = 2130903055;
			
			// aapt resource value: 0x7f030010
			public const int FAQSubProductCell = 2130903056;
			
			// aapt resource value: 0x7f030011
			public const int FAQSubProductView = 2130903057;
			
			// aapt resource value: 0x7f030012
			public const int GTAInfoContactUsView = 2130903058;
			
			// aapt resource value: 0x7f030013
			public const int GTAInfoStoreLocationAdapterView = 2130903059;
			
			// aapt resource value: 0x7f030014
			public const int GTAInfoStoreLocationView = 2130903060;
			
			// aapt resource value: 0x7f030015
			public const int HomeView = 2130903061;
			
			// aapt resource value: 0x7f030016
			public const int HomeView_Alternative = 2130903062;
			
			// aapt resource value: 0x7f030017
			public const int HomeView_OLD = 2130903063;
			
			// aapt resource value: 0x7f030018
			public const int ListAdapterView = 2130903064;
			
			// aapt resource value: 0x7f030019
			public const int LoginView = 2130903065;
			
			// aapt resource value: 0x7f03001a
			public const int LoginView_Orig = 2130903066;
			
			// aapt resource value: 0x7f03001b
			public const int MySettings = 2130903067;
			
			// aapt resource value: 0x7f03001c
			public const int PayConfirmView = 2130903068;
			
			// aapt resource value: 0x7f03001d
			public const int PayOptionsListAdapterView = 2130903069;
			
			// aapt resource value: 0x7f03001e
			public const int PayOptionsView = 2130903070;
			
			// aapt resource value: 0x7f03001f
			public const int ProductOfferingLocationCell = 2130903071;
			
			// aapt resource value: 0x7f030020
			public const int ProductOfferingProductCell = 2130903072;
			
			// aapt resource value: 0x7f030021
			public const int ProductOfferingView = 2130903073;
			
			// aapt resource value: 0x7f030022
			public const int ServiceCell = 2130903074;
			
			// aapt resource value: 0x7f030023
			public const int ServiceDetailCell = 2130903075;
			
			// aapt resource value: 0x7f030024
			public const int ServiceDetailView = 2130903076;
			
			// aapt resource value: 0x7f030025
			public const int ServiceDetailView2 = 2130903077;
			
			// aapt resource value: 0x7f030026
			public const int ServicesListView = 2130903078;
			
			// aapt resource value: 0x7f030027
			public const int ServiceUsageCell = 2130903079;
			
			// aapt resource value: 0x7f030028
			public const int SpinnerTest = 2130903080;
			
			// aapt resource value: 0x7f030029
			public const int TestLayout = 2130903081;
			
			// aapt resource value: 0x7f03002a
			public const int TransactionListAdapterView = 2130903082;
			
			// aapt resource value: 0x7f03002b
			public const int TransactionView = 2130903083;
			
			// aapt resource value: 0x7f03002c
			public const int AccountPayScreenListRow = 2130903084;
			
			// aapt resource value: 0x7f03002d
			public const int AccountUsageScreenListRow = 2130903085;
			
			// aapt resource value: 0x7f03002e
			public const int activity_bill_pay_view = 2130903086;
			
			// aapt resource value: 0x7f03002f
			public const int activity_billed_invoice_view = 2130903087;
			
			// aapt resource value: 0x7f030030
			public const int BillPayViewRow = 2130903088;
			
			// aapt resource value: 0x7f030031
			public const int faqanswerview = 2130903089;
			
			// aapt resource value: 0x7f030032
			public const int FAQList = 2130903090;
			
			// aapt resource value: 0x7f030033
			public const int faqquestionview = 2130903091;
			
			// aapt resource value: 0x7f030034
			public const int faqsubproductview = 2130903092;
			
			// aapt resource value: 0x7f030035
			public const int fragment_autopay = 2130903093;
			
			// aapt resource value: 0x7f030036
			public const int layout_listitem_category = 2130903094;
			
			// aapt resource value: 0x7f030037
			public const int layout_listitem_faqproduct = 2130903095;
			
			// aapt resource value: 0x7f030038
			public const int layout_listitem_faqsubproduct = 2130903096;
			
			// aapt resource value: 0x7f030039
			public const int layout_listitem_question = 2130903097;
			
			// aapt resource value: 0x7f03003a
			public const int ProductOfferingListView = 2130903098;
			
			// aapt resource value: 0x7f03003b
			public const int ServiceDetail = 2130903099;
			
			// aapt resource value: 0x7f03003c
			public const int ServiceDetailComponentRow = 2130903100;
			
			// aapt resource value: 0x7f03003d
			public const int ServiceDetailUsageRow = 2130903101;
			
			// aapt resource value: 0x7f03003e
			public const int ServiceList = 2130903102;
			
			// aapt resource value: 0x7f03003f
			public const int ServiceListRowLayout = 2130903103;
			
			// aapt resource value: 0x7f030040
			public const int SingleListItem = 2130903104;
			
			// aapt resource value: 0x7f030041
			public const int StoreListItem = 2130903105;
			
			// aapt resource value: 0x7f030042
			public const int StoreView = 2130903106;
			
			// aapt resource value: 0x7f030043
			public const int TransactionViewRow = 2130903107;
			
			// aapt resource value: 0x7f030044
			public const int UsageDetail = 2130903108;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public partial class Menu {
			
			// aapt resource value: 0x7f090000
			public const int optionsmenu = 2131296256;
			
			static Menu() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Menu() {
			}
		}
		
		public partial class String {
			
			// aapt resource value: 0x7f050001
			public const int app_name = 2131034113;
			
			// aapt resource value: 0x7f050000
			public const int hello = 2131034112;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		public partial class Style {
			
			// aapt resource value: 0x7f060000
			public const int AlertDialogTheme = 2131099648;
			
			// aapt resource value: 0x7f060001
			public const int button_text = 2131099649;
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
		
		public partial class Xml {
			
			// aapt resource value: 0x7f040000
			public const int preferences = 2130968576;
			
			static Xml() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Xml() {
			}
		}
	}
}
#pragma warning restore 1591
