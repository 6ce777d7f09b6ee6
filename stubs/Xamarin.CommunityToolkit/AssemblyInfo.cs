// Stand-in for Xamarin.CommunityToolkit: its XAML namespace, mapped to the CLR namespaces whose
// types FentaRia's XAML uses (xct:MultiValidationBehavior, xct:TouchEffect.*).
using Xamarin.Forms;

[assembly: XmlnsDefinition("http://xamarin.com/schemas/2020/toolkit", "Xamarin.CommunityToolkit.Behaviors")]
[assembly: XmlnsDefinition("http://xamarin.com/schemas/2020/toolkit", "Xamarin.CommunityToolkit.Effects")]
