#pragma warning disable 1591

namespace PokeNotify {
	/// <summary>
	///  Fallback methods for working with resources in Xamarin.Android Library Projects.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public class Resource {
		static Resource() { Android.Runtime.ResourceIdManager.UpdateIdValues(); }
		public static void UpdateIdValues() {
		}
		public Resource() {
		}
		public class Attribute {
			static Attribute() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			private Attribute() {
			}
		}
		public class Drawable {
			// aapt resource value: 0x7f020000
			public const int Icon0 = 2130837504;
			// aapt resource value: 0x7f020001
			public const int Icon1 = 2130837505;
			// aapt resource value: 0x7f020002
			public const int Icon10 = 2130837506;
			// aapt resource value: 0x7f020003
			public const int Icon100 = 2130837507;
			// aapt resource value: 0x7f020004
			public const int Icon101 = 2130837508;
			// aapt resource value: 0x7f020005
			public const int Icon102 = 2130837509;
			// aapt resource value: 0x7f020006
			public const int Icon103 = 2130837510;
			// aapt resource value: 0x7f020007
			public const int Icon104 = 2130837511;
			// aapt resource value: 0x7f020008
			public const int Icon105 = 2130837512;
			// aapt resource value: 0x7f020009
			public const int Icon106 = 2130837513;
			// aapt resource value: 0x7f02000a
			public const int Icon107 = 2130837514;
			// aapt resource value: 0x7f02000b
			public const int Icon108 = 2130837515;
			// aapt resource value: 0x7f02000c
			public const int Icon109 = 2130837516;
			// aapt resource value: 0x7f02000d
			public const int Icon11 = 2130837517;
			// aapt resource value: 0x7f02000e
			public const int Icon110 = 2130837518;
			// aapt resource value: 0x7f02000f
			public const int Icon111 = 2130837519;
			// aapt resource value: 0x7f020010
			public const int Icon112 = 2130837520;
			// aapt resource value: 0x7f020011
			public const int Icon113 = 2130837521;
			// aapt resource value: 0x7f020012
			public const int Icon114 = 2130837522;
			// aapt resource value: 0x7f020013
			public const int Icon115 = 2130837523;
			// aapt resource value: 0x7f020014
			public const int Icon116 = 2130837524;
			// aapt resource value: 0x7f020015
			public const int Icon117 = 2130837525;
			// aapt resource value: 0x7f020016
			public const int Icon118 = 2130837526;
			// aapt resource value: 0x7f020017
			public const int Icon119 = 2130837527;
			// aapt resource value: 0x7f020018
			public const int Icon12 = 2130837528;
			// aapt resource value: 0x7f020019
			public const int Icon120 = 2130837529;
			// aapt resource value: 0x7f02001a
			public const int Icon121 = 2130837530;
			// aapt resource value: 0x7f02001b
			public const int Icon122 = 2130837531;
			// aapt resource value: 0x7f02001c
			public const int Icon123 = 2130837532;
			// aapt resource value: 0x7f02001d
			public const int Icon124 = 2130837533;
			// aapt resource value: 0x7f02001e
			public const int Icon125 = 2130837534;
			// aapt resource value: 0x7f02001f
			public const int Icon126 = 2130837535;
			// aapt resource value: 0x7f020020
			public const int Icon127 = 2130837536;
			// aapt resource value: 0x7f020021
			public const int Icon128 = 2130837537;
			// aapt resource value: 0x7f020022
			public const int Icon129 = 2130837538;
			// aapt resource value: 0x7f020023
			public const int Icon13 = 2130837539;
			// aapt resource value: 0x7f020024
			public const int Icon130 = 2130837540;
			// aapt resource value: 0x7f020025
			public const int Icon131 = 2130837541;
			// aapt resource value: 0x7f020026
			public const int Icon132 = 2130837542;
			// aapt resource value: 0x7f020027
			public const int Icon133 = 2130837543;
			// aapt resource value: 0x7f020028
			public const int Icon134 = 2130837544;
			// aapt resource value: 0x7f020029
			public const int Icon135 = 2130837545;
			// aapt resource value: 0x7f02002a
			public const int Icon136 = 2130837546;
			// aapt resource value: 0x7f02002b
			public const int Icon137 = 2130837547;
			// aapt resource value: 0x7f02002c
			public const int Icon138 = 2130837548;
			// aapt resource value: 0x7f02002d
			public const int Icon139 = 2130837549;
			// aapt resource value: 0x7f02002e
			public const int Icon14 = 2130837550;
			// aapt resource value: 0x7f02002f
			public const int Icon140 = 2130837551;
			// aapt resource value: 0x7f020030
			public const int Icon141 = 2130837552;
			// aapt resource value: 0x7f020031
			public const int Icon142 = 2130837553;
			// aapt resource value: 0x7f020032
			public const int Icon143 = 2130837554;
			// aapt resource value: 0x7f020033
			public const int Icon144 = 2130837555;
			// aapt resource value: 0x7f020034
			public const int Icon145 = 2130837556;
			// aapt resource value: 0x7f020035
			public const int Icon146 = 2130837557;
			// aapt resource value: 0x7f020036
			public const int Icon147 = 2130837558;
			// aapt resource value: 0x7f020037
			public const int Icon148 = 2130837559;
			// aapt resource value: 0x7f020038
			public const int Icon149 = 2130837560;
			// aapt resource value: 0x7f020039
			public const int Icon15 = 2130837561;
			// aapt resource value: 0x7f02003a
			public const int Icon150 = 2130837562;
			// aapt resource value: 0x7f02003b
			public const int Icon151 = 2130837563;
			// aapt resource value: 0x7f02003c
			public const int Icon16 = 2130837564;
			// aapt resource value: 0x7f02003d
			public const int Icon17 = 2130837565;
			// aapt resource value: 0x7f02003e
			public const int Icon18 = 2130837566;
			// aapt resource value: 0x7f02003f
			public const int Icon19 = 2130837567;
			// aapt resource value: 0x7f020040
			public const int Icon2 = 2130837568;
			// aapt resource value: 0x7f020041
			public const int Icon20 = 2130837569;
			// aapt resource value: 0x7f020042
			public const int Icon21 = 2130837570;
			// aapt resource value: 0x7f020043
			public const int Icon22 = 2130837571;
			// aapt resource value: 0x7f020044
			public const int Icon23 = 2130837572;
			// aapt resource value: 0x7f020045
			public const int Icon24 = 2130837573;
			// aapt resource value: 0x7f020046
			public const int Icon25 = 2130837574;
			// aapt resource value: 0x7f020047
			public const int Icon26 = 2130837575;
			// aapt resource value: 0x7f020048
			public const int Icon27 = 2130837576;
			// aapt resource value: 0x7f020049
			public const int Icon28 = 2130837577;
			// aapt resource value: 0x7f02004a
			public const int Icon29 = 2130837578;
			// aapt resource value: 0x7f02004b
			public const int Icon3 = 2130837579;
			// aapt resource value: 0x7f02004c
			public const int Icon30 = 2130837580;
			// aapt resource value: 0x7f02004d
			public const int Icon31 = 2130837581;
			// aapt resource value: 0x7f02004e
			public const int Icon32 = 2130837582;
			// aapt resource value: 0x7f02004f
			public const int Icon33 = 2130837583;
			// aapt resource value: 0x7f020050
			public const int Icon34 = 2130837584;
			// aapt resource value: 0x7f020051
			public const int Icon35 = 2130837585;
			// aapt resource value: 0x7f020052
			public const int Icon36 = 2130837586;
			// aapt resource value: 0x7f020053
			public const int Icon37 = 2130837587;
			// aapt resource value: 0x7f020054
			public const int Icon38 = 2130837588;
			// aapt resource value: 0x7f020055
			public const int Icon39 = 2130837589;
			// aapt resource value: 0x7f020056
			public const int Icon4 = 2130837590;
			// aapt resource value: 0x7f020057
			public const int Icon40 = 2130837591;
			// aapt resource value: 0x7f020058
			public const int Icon41 = 2130837592;
			// aapt resource value: 0x7f020059
			public const int Icon42 = 2130837593;
			// aapt resource value: 0x7f02005a
			public const int Icon43 = 2130837594;
			// aapt resource value: 0x7f02005b
			public const int Icon44 = 2130837595;
			// aapt resource value: 0x7f02005c
			public const int Icon45 = 2130837596;
			// aapt resource value: 0x7f02005d
			public const int Icon46 = 2130837597;
			// aapt resource value: 0x7f02005e
			public const int Icon47 = 2130837598;
			// aapt resource value: 0x7f02005f
			public const int Icon48 = 2130837599;
			// aapt resource value: 0x7f020060
			public const int Icon49 = 2130837600;
			// aapt resource value: 0x7f020061
			public const int Icon5 = 2130837601;
			// aapt resource value: 0x7f020062
			public const int Icon50 = 2130837602;
			// aapt resource value: 0x7f020063
			public const int Icon51 = 2130837603;
			// aapt resource value: 0x7f020064
			public const int Icon52 = 2130837604;
			// aapt resource value: 0x7f020065
			public const int Icon53 = 2130837605;
			// aapt resource value: 0x7f020066
			public const int Icon54 = 2130837606;
			// aapt resource value: 0x7f020067
			public const int Icon55 = 2130837607;
			// aapt resource value: 0x7f020068
			public const int Icon56 = 2130837608;
			// aapt resource value: 0x7f020069
			public const int Icon57 = 2130837609;
			// aapt resource value: 0x7f02006a
			public const int Icon58 = 2130837610;
			// aapt resource value: 0x7f02006b
			public const int Icon59 = 2130837611;
			// aapt resource value: 0x7f02006c
			public const int Icon6 = 2130837612;
			// aapt resource value: 0x7f02006d
			public const int Icon60 = 2130837613;
			// aapt resource value: 0x7f02006e
			public const int Icon61 = 2130837614;
			// aapt resource value: 0x7f02006f
			public const int Icon62 = 2130837615;
			// aapt resource value: 0x7f020070
			public const int Icon63 = 2130837616;
			// aapt resource value: 0x7f020071
			public const int Icon64 = 2130837617;
			// aapt resource value: 0x7f020072
			public const int Icon65 = 2130837618;
			// aapt resource value: 0x7f020073
			public const int Icon66 = 2130837619;
			// aapt resource value: 0x7f020074
			public const int Icon67 = 2130837620;
			// aapt resource value: 0x7f020075
			public const int Icon68 = 2130837621;
			// aapt resource value: 0x7f020076
			public const int Icon69 = 2130837622;
			// aapt resource value: 0x7f020077
			public const int Icon7 = 2130837623;
			// aapt resource value: 0x7f020078
			public const int Icon70 = 2130837624;
			// aapt resource value: 0x7f020079
			public const int Icon71 = 2130837625;
			// aapt resource value: 0x7f02007a
			public const int Icon72 = 2130837626;
			// aapt resource value: 0x7f02007b
			public const int Icon73 = 2130837627;
			// aapt resource value: 0x7f02007c
			public const int Icon74 = 2130837628;
			// aapt resource value: 0x7f02007d
			public const int Icon75 = 2130837629;
			// aapt resource value: 0x7f02007e
			public const int Icon76 = 2130837630;
			// aapt resource value: 0x7f02007f
			public const int Icon77 = 2130837631;
			// aapt resource value: 0x7f020080
			public const int Icon78 = 2130837632;
			// aapt resource value: 0x7f020081
			public const int Icon79 = 2130837633;
			// aapt resource value: 0x7f020082
			public const int Icon8 = 2130837634;
			// aapt resource value: 0x7f020083
			public const int Icon80 = 2130837635;
			// aapt resource value: 0x7f020084
			public const int Icon81 = 2130837636;
			// aapt resource value: 0x7f020085
			public const int Icon82 = 2130837637;
			// aapt resource value: 0x7f020086
			public const int Icon83 = 2130837638;
			// aapt resource value: 0x7f020087
			public const int Icon84 = 2130837639;
			// aapt resource value: 0x7f020088
			public const int Icon85 = 2130837640;
			// aapt resource value: 0x7f020089
			public const int Icon86 = 2130837641;
			// aapt resource value: 0x7f02008a
			public const int Icon87 = 2130837642;
			// aapt resource value: 0x7f02008b
			public const int Icon88 = 2130837643;
			// aapt resource value: 0x7f02008c
			public const int Icon89 = 2130837644;
			// aapt resource value: 0x7f02008d
			public const int Icon9 = 2130837645;
			// aapt resource value: 0x7f02008e
			public const int Icon90 = 2130837646;
			// aapt resource value: 0x7f02008f
			public const int Icon91 = 2130837647;
			// aapt resource value: 0x7f020090
			public const int Icon92 = 2130837648;
			// aapt resource value: 0x7f020091
			public const int Icon93 = 2130837649;
			// aapt resource value: 0x7f020092
			public const int Icon94 = 2130837650;
			// aapt resource value: 0x7f020093
			public const int Icon95 = 2130837651;
			// aapt resource value: 0x7f020094
			public const int Icon96 = 2130837652;
			// aapt resource value: 0x7f020095
			public const int Icon97 = 2130837653;
			// aapt resource value: 0x7f020096
			public const int Icon98 = 2130837654;
			// aapt resource value: 0x7f020097
			public const int Icon99 = 2130837655;
			// aapt resource value: 0x7f020098
			public const int logo = 2130837656;
			// aapt resource value: 0x7f020099
			public const int logo_1024_500 = 2130837657;
			// aapt resource value: 0x7f02009a
			public const int logo_128 = 2130837658;
			// aapt resource value: 0x7f02009b
			public const int logo_512 = 2130837659;
			// aapt resource value: 0x7f02009c
			public const int logo_64 = 2130837660;
			// aapt resource value: 0x7f02009d
			public const int unresponsive = 2130837661;
			// aapt resource value: 0x7f02009e
			public const int unresponsive_64 = 2130837662;
			static Drawable() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			private Drawable() {
			}
		}
		public class Id {
			// aapt resource value: 0x7f060003
			public const int distanceToNotifyOn = 2131034115;
			// aapt resource value: 0x7f060002
			public const int distanceToNotifyOnText = 2131034114;
			// aapt resource value: 0x7f060005
			public const int donate = 2131034117;
			// aapt resource value: 0x7f060006
			public const int setupHelp = 2131034118;
			// aapt resource value: 0x7f060000
			public const int Layout = 2131034112;
			// aapt resource value: 0x7f060001
			public const int noMaps = 2131034113;
			// aapt resource value: 0x7f060004
			public const int notificationEnableDisable = 2131034116;
			// aapt resource value: 0x7f06000a
			public const int list_view = 2131034122;
			// aapt resource value: 0x7f060009
			public const int PokemonNamesScrollView = 2131034121;
			// aapt resource value: 0x7f060007
			public const int selectAll = 2131034119;
			// aapt resource value: 0x7f060008
			public const int sort = 2131034120;
			static Id() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			private Id() {
			}
		}
		public class Layout {
			// aapt resource value: 0x7f030000
			public const int Main = 2130903040;
			static Layout() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			private Layout() {
			}
		}
		public class String {
			// aapt resource value: 0x7f040000
			public const int ApplicationName = 2130968576;
			// aapt resource value: 0x7f040007
			public const int Cancel = 2130968583;
			// aapt resource value: 0x7f040004
			public const int ChangeAccount = 2130968580;
			// aapt resource value: 0x7f040002
			public const int NotificationsButtonEnabled = 2130968578;
			// aapt resource value: 0x7f040012
			public const int NotifyOnTextFormat = 2130968594;
			// aapt resource value: 0x7f040008
			public const int Donate = 2130968584;
			// aapt resource value: 0x7f04000f
			public const int DonationAlertMessage = 2130968591;
			// aapt resource value: 0x7f04000e
			public const int DonationAlertTitle = 2130968590;
			// aapt resource value: 0x7f040001
			public const int NotificationsButtonDisabled = 2130968577;
			// aapt resource value: 0x7f04000d
			public const int PokemonNearbyNotificationDescription = 2130968589;
			// aapt resource value: 0x7f04000b
			public const int NearbyPokemonAlert = 2130968587;
			// aapt resource value: 0x7f040006
			public const int Help = 2130968582;
			// aapt resource value: 0x7f040003
			public const int Login = 2130968579;
			// aapt resource value: 0x7f04000c
			public const int PokemonLocalTrackingMessage = 2130968588;
			// aapt resource value: 0x7f04000a
			public const int Note = 2130968586;
			// aapt resource value: 0x7f040009
			public const int NewVersionAvailable = 2130968585;
			// aapt resource value: 0x7f040005
			public const int Okay = 2130968581;
			// aapt resource value: 0x7f040010
			public const int SelectAll = 2130968592;
			// aapt resource value: 0x7f040011
			public const int UnselectAll = 2130968593;
			// aapt resource value: 0x7f040014
			public const int SortAlphabetically = 2130968596;
			// aapt resource value: 0x7f040013
			public const int RestoreDefaultSort = 2130968595;
			// aapt resource value: 0x7f040015
			public const int RunningNotificationText = 2130968597;
			static String() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			private String() {
			}
		}
	}
}
#pragma warning restore 1591
