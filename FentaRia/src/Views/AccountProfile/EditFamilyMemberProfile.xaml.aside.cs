// EditFamilyMemberProfile.xaml.cs's CallbackEventHandler; EditFamilyMemberProfile.Save.xaml.cs holds
// the parameterless one that MainUserViewModel subscribes and the page raises; kept here, out of
// the build.
namespace FentaRia.Views.AccountProfile
{
    public partial class EditFamilyMemberProfile
    {
        public delegate void CallbackEventHandler(object sender, ContentAppear e);
    }
}
