/*
 * Builds the app-wide ResourceDictionary in code: colors, a converter, a navigation bar template,
 * keyed Label and Button styles, and class-based Label styles. Small helpers turn setters into
 * styles. Font families are chosen per platform through OnPlatform. The finished dictionary is
 * assigned to Resources only at the end.
 */
using System;
using FentaRia.Converters;
using FentaRia.Helpers;
using OpenNETCF.IoC;
using Plugin.Settings;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace FentaRia
{
    public partial class App : Xamarin.Forms.Application
    {
        public App()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            var resources = new ResourceDictionary();

            resources.Add("UnreadCount", new ReadCountConverter());

            resources.Add("Transparent", Color.Transparent);
            resources.Add("ColorOrange", Color.FromHex("#FF6600"));
            resources.Add("ColorWhite", Color.FromHex("#FFFFFF"));
            resources.Add("ColorBlack", Color.FromHex("#000000"));
            resources.Add("ColorNavy", Color.FromHex("#030D4F"));
            resources.Add("ColorBlue", Color.FromHex("#5705DB"));
            resources.Add("ColorGray", Color.FromHex("#4D4D4D"));
            resources.Add("GrayPlaceHolderColor", Color.FromHex("#4D4D4D"));
            resources.Add("GrayFrameBorderColor", Color.FromHex("#D5D5D5"));
            resources.Add("ColorPacificBlue", Color.FromHex("#00A8B6"));
            resources.Add("ColorPageBackground", Color.FromHex("#FCFCFC"));
            resources.Add("ColorPinkSwan", Color.FromHex("#B2B2B2"));
            resources.Add("ColorBoxView", Color.FromHex("#F6F6F9"));
            resources.Add("lblOpenTextColor", Color.FromHex("#A4FCF1"));
            resources.Add("lblClosedTextColor", Color.FromHex("#FFDE3C"));
            resources.Add("frameBorderColor", Color.FromHex("#F0F0F0"));
            resources.Add("SimmerGrayColor", Color.FromHex("#E3E3E3"));
            resources.Add("IndicatorGrayColor", Color.FromHex("#E7E9EB"));
            resources.Add("EntryPlaceHolderColor", Color.FromHex("#C0C0C0"));
            resources.Add("EntryLabelColor", Color.FromHex("#C0C0C0"));
            resources.Add("EntryFrameColor", Color.FromHex("#F0F0F0"));

            resources.Add("NavigationBarTemplate", new ControlTemplate(LoadHeaderTemplate));

            double medium = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
            double large = Device.GetNamedSize(NamedSize.Large, typeof(Label));

            resources.Add("CommanLabelColor", NewStyle(typeof(Label),
                Set(Label.TextColorProperty, Color.FromHex("#5705DB")),
                Set(Label.FontSizeProperty, 14d)));
            resources.Add("FloatingLabelColor", NewStyle(typeof(Label),
                Set(Label.TextColorProperty, Color.White),
                Set(Label.FontSizeProperty, 14d)));
            resources.Add("AppointmentTitleLabel", NewStyle(typeof(Label),
                Set(Label.TextColorProperty, resources["ColorNavy"]),
                Set(Label.FontSizeProperty, 18d),
                Set(Label.FontFamilyProperty, new DynamicResource("Poppins-Bold"))));
            resources.Add("MediumFontSize", NewStyle(typeof(Label),
                Set(Label.FontSizeProperty, 14d)));
            resources.Add("headerTitleAttribute", NewStyle(typeof(Label),
                Set(Label.FontSizeProperty, medium),
                Set(Label.TextColorProperty, Color.FromHex("#030D4F")),
                Set(Label.FontFamilyProperty, new DynamicResource("Poppins-Bold"))));

            var buttonFontSize = new OnPlatform<double>();
            buttonFontSize.Platforms.Add(new On { Platform = new[] { Device.iOS }, Value = 18d });
            buttonFontSize.Platforms.Add(new On { Platform = new[] { Device.Android }, Value = 18d });
            resources.Add("buttonStyle", NewStyle(typeof(Button),
                Set(Button.FontSizeProperty, (double)buttonFontSize),
                Set(Button.TextColorProperty, Color.FromHex("#030D4F")),
                Set(Button.FontFamilyProperty, new DynamicResource("Poppins-Medium")),
                Set(Button.CornerRadiusProperty, 10)));

            // Stored as this platform's string: pages read these entries with a (string) cast.
            resources.Add("Poppins-Medium", (string)FontFamilyFor("Poppins-Medium", "Poppins-Medium.ttf#Poppins Medium"));
            resources.Add("Poppins-Bold", (string)FontFamilyFor("Poppins-Bold", "Poppins-Bold.ttf#Poppins-Bold"));
            resources.Add("Poppins-Regular", (string)FontFamilyFor("Poppins-Regular", "Poppins-Regular.ttf#Poppins Regular"));

            resources.Add("headerImageBgAttribute", NewStyle(typeof(Image),
                Set(VisualElement.BackgroundColorProperty, Color.FromHex("#FCFCFC"))));
            resources.Add("titleAttribute", NewStyle(typeof(Label),
                Set(Label.FontSizeProperty, large),
                Set(Label.TextColorProperty, Color.FromHex("#5705D8")),
                Set(Label.FontFamilyProperty, new DynamicResource("Poppins-Bold"))));
            resources.Add("subTitleAttribute", NewStyle(typeof(Label),
                Set(Label.FontSizeProperty, 17d),
                Set(Label.TextColorProperty, Color.FromHex("#4D4D4D")),
                Set(Label.FontFamilyProperty, new DynamicResource("Poppins-Medium"))));
            resources.Add("visitUsAttribute", NewStyle(typeof(Label),
                Set(Label.TextColorProperty, Color.FromHex("#FF6600")),
                Set(Label.FontSizeProperty, 20d),
                Set(Label.FontFamilyProperty, new DynamicResource("Poppins-Medium"))));
            resources.Add("weekAttribute", NewStyle(typeof(Label),
                Set(Label.TextColorProperty, Color.FromHex("#4D4D4D")),
                Set(Label.FontSizeProperty, 18d),
                Set(Label.FontFamilyProperty, new DynamicResource("Poppins-Medium"))));

            resources.Add(ClassStyle("txt-orange", Set(Label.TextColorProperty, Color.FromHex("#FF6600"))));
            resources.Add(ClassStyle("txt-white", Set(Label.TextColorProperty, Color.FromHex("#FFFFFF"))));
            resources.Add(ClassStyle("txt-black", Set(Label.TextColorProperty, Color.FromHex("#000000"))));
            resources.Add(ClassStyle("txt-navy", Set(Label.TextColorProperty, Color.FromHex("#030D4F"))));
            resources.Add(ClassStyle("txt-blue", Set(Label.TextColorProperty, Color.FromHex("#5705DB"))));
            resources.Add(ClassStyle("txt-grey", Set(Label.TextColorProperty, Color.FromHex("#4D4D4D"))));
            resources.Add(ClassStyle("txt-teal", Set(Label.TextColorProperty, Color.FromHex("#00A8B6"))));
            resources.Add(ClassStyle("txt-teal-light", Set(Label.TextColorProperty, Color.FromHex("#A4FCF1"))));
            resources.Add(ClassStyle("txt-yellow", Set(Label.TextColorProperty, Color.FromHex("#FFDE3C"))));

            resources.Add(FontClass("txt-r-medium", medium, "Poppins-Regular"));
            resources.Add(FontClass("txt-1", 24d, "Poppins-Regular"));
            resources.Add(FontClass("txt-2", 20d, "Poppins-Regular"));
            resources.Add(FontClass("txt-3", 18d, "Poppins-Regular"));
            resources.Add(FontClass("txt-4", 16d, "Poppins-Regular"));
            resources.Add(FontClass("txt-5", 14d, "Poppins-Regular"));
            resources.Add(FontClass("txt-6", 12d, "Poppins-Regular"));
            resources.Add(FontClass("txt-7", 10d, "Poppins-Regular"));

            resources.Add(FontClass("txt-b-medium", medium, "Poppins-Bold"));
            resources.Add(FontClass("txt-1-b", 24d, "Poppins-Bold"));
            resources.Add(FontClass("txt-2-b", 20d, "Poppins-Bold"));
            resources.Add(FontClass("txt-3-b", 18d, "Poppins-Bold"));
            resources.Add(FontClass("txt-4-b", 16d, "Poppins-Bold"));
            resources.Add(FontClass("txt-5-b", 14d, "Poppins-Bold"));
            resources.Add(FontClass("txt-6-b", 12d, "Poppins-Bold"));

            resources.Add(FontClass("txt-medium", medium, "Poppins-Medium"));
            resources.Add(FontClass("txt-1-medium", 24d, "Poppins-Medium"));
            resources.Add(FontClass("txt-2-medium", 20d, "Poppins-Medium"));
            resources.Add(FontClass("txt-3-medium", 18d, "Poppins-Medium"));
            resources.Add(FontClass("txt-4-medium", 16d, "Poppins-Medium"));
            resources.Add(FontClass("txt-5-medium", 14d, "Poppins-Medium"));
            resources.Add(FontClass("txt-6-medium", 12d, "Poppins-Medium"));

            resources.Add(ClassStyle("txt-hor-opt-start", Set(View.HorizontalOptionsProperty, LayoutOptions.Start)));
            resources.Add(ClassStyle("txt-hor-opt-center", Set(View.HorizontalOptionsProperty, LayoutOptions.Center)));
            resources.Add(ClassStyle("txt-hor-opt-end", Set(View.HorizontalOptionsProperty, LayoutOptions.End)));
            resources.Add(ClassStyle("txt-hor-opt-fill", Set(View.HorizontalOptionsProperty, LayoutOptions.Fill)));
            resources.Add(ClassStyle("txt-hor-opt-SE", Set(View.HorizontalOptionsProperty, LayoutOptions.StartAndExpand)));
            resources.Add(ClassStyle("txt-hor-opt-CE", Set(View.HorizontalOptionsProperty, LayoutOptions.CenterAndExpand)));
            resources.Add(ClassStyle("txt-hor-opt-EE", Set(View.HorizontalOptionsProperty, LayoutOptions.EndAndExpand)));
            resources.Add(ClassStyle("txt-hor-opt-FE", Set(View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand)));

            resources.Add(ClassStyle("txt-hor-ali-start", Set(Label.HorizontalTextAlignmentProperty, TextAlignment.Start)));
            resources.Add(ClassStyle("txt-hor-ali-center", Set(Label.HorizontalTextAlignmentProperty, TextAlignment.Center)));
            resources.Add(ClassStyle("txt-hor-ali-end", Set(Label.HorizontalTextAlignmentProperty, TextAlignment.End)));

            resources.Add(ClassStyle("txt-ver-opt-start", Set(View.VerticalOptionsProperty, LayoutOptions.Start)));
            resources.Add(ClassStyle("txt-ver-opt-center", Set(View.VerticalOptionsProperty, LayoutOptions.Center)));
            resources.Add(ClassStyle("txt-ver-opt-end", Set(View.VerticalOptionsProperty, LayoutOptions.End)));
            resources.Add(ClassStyle("txt-ver-opt-fill", Set(View.VerticalOptionsProperty, LayoutOptions.Fill)));
            resources.Add(ClassStyle("txt-ver-opt-SE", Set(View.VerticalOptionsProperty, LayoutOptions.StartAndExpand)));
            resources.Add(ClassStyle("txt-ver-opt-CE", Set(View.VerticalOptionsProperty, LayoutOptions.CenterAndExpand)));
            resources.Add(ClassStyle("txt-ver-opt-EE", Set(View.VerticalOptionsProperty, LayoutOptions.EndAndExpand)));
            resources.Add(ClassStyle("txt-ver-opt-FE", Set(View.VerticalOptionsProperty, LayoutOptions.FillAndExpand)));

            resources.Add(ClassStyle("txt-ver-ali-start", Set(Label.VerticalTextAlignmentProperty, TextAlignment.Start)));
            resources.Add(ClassStyle("txt-ver-ali-center", Set(Label.VerticalTextAlignmentProperty, TextAlignment.Center)));
            resources.Add(ClassStyle("txt-ver-ali-end", Set(Label.VerticalTextAlignmentProperty, TextAlignment.End)));

            Resources = resources;
        }

        private static Setter Set(BindableProperty property, object value)
        {
            return new Setter { Property = property, Value = value };
        }

        private static Style NewStyle(Type targetType, params Setter[] setters)
        {
            var style = new Style(targetType);
            foreach (var setter in setters)
                style.Setters.Add(setter);
            return style;
        }

        private static Style ClassStyle(string className, params Setter[] setters)
        {
            var style = NewStyle(typeof(Label), setters);
            // A Label picks up a class style by listing this name in its StyleClass.
            style.Class = className;
            return style;
        }

        private static Style FontClass(string className, double fontSize, string fontFamily)
        {
            // DynamicResource looks up the family by key at runtime, so font entries added after
            // these styles still apply.
            return ClassStyle(className,
                Set(Label.FontSizeProperty, fontSize),
                Set(Label.FontFamilyProperty, new DynamicResource(fontFamily)));
        }

        private static OnPlatform<string> FontFamilyFor(string iosFont, string androidFont)
        {
            // Only iOS and Android get a value; on other platforms the cast yields the OnPlatform
            // default.
            var font = new OnPlatform<string>();
            font.Platforms.Add(new On { Platform = new[] { Device.iOS }, Value = iosFont });
            font.Platforms.Add(new On { Platform = new[] { Device.Android }, Value = androidFont });
            return font;
        }
    }
}
